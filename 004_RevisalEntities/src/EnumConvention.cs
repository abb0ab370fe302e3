/*
 * Maps enum and nullable enum properties, and only those, through a custom type taken from their
 * enum type.
 */
using FluentNHibernate.Conventions;
using FluentNHibernate.Conventions.AcceptanceCriteria;
using FluentNHibernate.Conventions.Inspections;
using FluentNHibernate.Conventions.Instances;

namespace Revisal.Entities;

public partial class EnumConvention: IUserTypeConvention
{
	public void Apply(IPropertyInstance target)
	{
		var type = target.Property.PropertyType;			
		// The custom type is the enum type itself, for plain and nullable properties alike.
		target.CustomType(type.GetEnumType());
	}

	/// <summary>
	/// Only enum and nullable enum properties.
	/// </summary>
	public void Accept(IAcceptanceCriteria<IPropertyInspector> criteria)
	{
		criteria.Expect(x => x.Property.PropertyType.GetEnumType().IsEnum);
	}
}
