/*
 * Properties marked Indexable get a non-unique index named IX_ plus the entity name plus the
 * attribute's Name, or the property name when Name is empty.
 */
using System;
using FluentNHibernate.Conventions;
using FluentNHibernate.Conventions.Instances;

namespace Revisal.Entities;

public sealed class IndexableAttribute: Attribute
{
	public string Name { get; set; }

	public override string ToString()
	{
		return "Indexable" + (Name.IsNullOrEmpty() ? string.Empty : string.Format("(Name = \"{0}\")", Name));
	}
}

public sealed class IndexableConvention : AttributePropertyConvention<IndexableAttribute>
{
	protected override void Apply(IndexableAttribute attribute, IPropertyInstance instance)
	{
		var name = string.IsNullOrEmpty(attribute.Name) ? instance.Name : attribute.Name;
		// Example: property Nume on Salariat with no Name gives IX_SalariatNume.
		instance.Index("IX_" + instance.EntityType.Name + name);
	}
}
