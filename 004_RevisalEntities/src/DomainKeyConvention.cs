/*
 * Properties marked DomainKey join one unique key per entity, named entity plus DomainKey, which
 * it shares with marked references in CascadeConvention.
 */
using System;
using FluentNHibernate.Conventions;
using FluentNHibernate.Conventions.Instances;

namespace Revisal.Entities;

public sealed class DomainKeyAttribute: Attribute
{
}

public class DomainKeyConvention: AttributePropertyConvention<DomainKeyAttribute>
{
	protected override void Apply(DomainKeyAttribute attribute, IPropertyInstance instance)
	{
		instance.UniqueKey(instance.EntityType.Name + "DomainKey");
	}
}
