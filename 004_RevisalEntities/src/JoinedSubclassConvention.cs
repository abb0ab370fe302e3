/*
 * Each joined subclass table keys to its parent through the base type name plus Id, so subclass B
 * of A gets column AId and foreign key FK_BA.
 */
using FluentNHibernate.Conventions;
using FluentNHibernate.Conventions.Instances;

namespace Revisal.Entities;

public class JoinedSubclassConvention : IJoinedSubclassConvention 
{ 
	public void Apply(IJoinedSubclassInstance instance) 
	{
		var baseName = instance.EntityType.BaseType.Name;
		instance.Key.Column(baseName + "Id");
		instance.Key.ForeignKey("FK_" + instance.EntityType.Name + baseName);
	} 
}
