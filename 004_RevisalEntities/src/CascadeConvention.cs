/*
 * Names the columns, keys and indexes of many-to-one, one-to-many and many-to-many relations, and
 * makes every one of them cascade save-update. Key columns are a type or property name plus Id. In
 * audit types, the Entity reference and the AuditEntries key use the Id column itself. Many-to-one
 * keys get an index unless they are marked DomainKey. One-to-many sides are inverse.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using FluentNHibernate.Conventions;
using FluentNHibernate.Conventions.Inspections;
using FluentNHibernate.Conventions.Instances;

namespace Revisal.Entities;

public class CascadeConvention: IReferenceConvention, IHasManyConvention, IHasManyToManyConvention
{
	private static readonly string EntityPropertyName;
	private static readonly string AuditEntriesPropertyName;

	static CascadeConvention()
	{
		// Both names come from lambdas, so renaming Entity or AuditEntries keeps these checks
		// matching.
		EntityPropertyName = Utils.NameOf<IAuditRootInfo<Angajator>, Angajator>(i => i.Entity);
		AuditEntriesPropertyName = Utils.NameOf<IRootEntity<AngajatorAudit>, IList<AngajatorAudit>>(i => i.AuditEntries);
	}

	public void Apply(IManyToOneInstance instance)
	{
		var reference = instance.EntityType.Name + instance.Name;
		var info = instance.Property.MemberInfo;

		if (info.HasAttribute<DomainKeyAttribute>())
		{
			// This is the same key name that DomainKeyConvention uses, so marked references and
			// marked properties form one composite unique key.
			instance.UniqueKey(instance.EntityType.Name + "DomainKey");
		}
		else
		{
			instance.Index("IX_" + reference); // un index non unique in connector pentru fiecare FK
		}

		if (instance.EntityType.IsAuditType() && instance.Name == EntityPropertyName)
		{
			instance.Column("Id");
		}
		else
		{
			instance.Column(instance.Property.Name + "Id");
		}

		instance.Cascade.SaveUpdate();
		instance.ForeignKey("FK_" + reference);
		instance.LazyLoad();
	}

	public void Apply(IOneToManyCollectionInstance instance)
	{
		ApplyCore(instance);
		instance.Inverse();
	}

	private static void ApplyCore(ICollectionInstance instance)
	{
		var name = ((ICollectionInspector)instance).Name;

		instance.Cascade.SaveUpdate();

		// A key column is filled in only when none was set explicitly, as in the ParentId
		// overrides.
		if (instance.Key.Columns.IsEmpty())
		{
			if (instance.Relationship.Class.GetUnderlyingSystemType().IsAuditType() && name == AuditEntriesPropertyName)
			{
				instance.Key.Column("Id");
				return;
			}
			instance.Key.Column(instance.EntityType.Name + "Id");
		}
	}

	public void Apply(IManyToManyCollectionInstance instance)
	{
		if (instance.Relationship.Columns.IsEmpty())
		{
			instance.Relationship.Column(instance.ChildType.Name + "Id");
		}

		ApplyCore(instance);
	}
}
