/*
 * Guid identifiers are generated with guid.comb, and ids of other types keep the default
 * generator.
 */
using System;
using FluentNHibernate.Conventions;
using FluentNHibernate.Conventions.Instances;

namespace Revisal.Entities;

public class PrimaryKeyConvention: IIdConvention
{
	public void Apply(IIdentityInstance instance)
	{
		if (instance.Property.PropertyType == typeof(Guid))
		{
			instance.GeneratedBy.GuidComb();
		}
	}
}
