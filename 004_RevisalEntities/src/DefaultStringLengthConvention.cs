/*
 * Gives every string property a column length of 256 and leaves other property types unchanged.
 */
using FluentNHibernate.Conventions;
using FluentNHibernate.Conventions.Instances;

namespace Revisal.Entities;

public class DefaultStringLengthConvention: IPropertyConvention
{
	public const int Length = 256;

	public void Apply(IPropertyInstance instance)
	{
		if (instance.Property.PropertyType != typeof(string))
		{
			return;
		}
		instance.Length(Length);
	}
}
