using System;
using System.Linq.Expressions;
using FluentNHibernate;
using FluentNHibernate.Automapping;
using FluentNHibernate.Mapping;

namespace Revisal.Entities;

public class AutomappingConfiguration: DefaultAutomappingConfiguration
{
	private static readonly string AuditIdName;

	/// <summary>
	/// Resolved once so id detection below compares against a fixed property name.
	/// </summary>
	static AutomappingConfiguration()
	{
		AuditIdName = Utils.NameOf<AuditEntity, int>(i => i.AuditId);
	}

	public override bool ShouldMap(Type type)
	{
		var result = type.IsEntityType();
		return result;
	}

	public override bool IsId(Member member)
	{
		var type = member.MemberInfo.ReflectedType;
		// Audit rows use AuditId as key; the inherited Id is then not the identifier.
		if (type != null && (type.IsAuditType() || type == typeof(ContractAuditView)))
		{
			return member.Name == AuditIdName;
		}
		return base.IsId(member);
	}
	public override bool ShouldMap(Member member)
	{
		// Properties without a setter (Entity.Exists) are not columns.
		var result = base.ShouldMap(member) && member.CanWrite;

		// verificare sa nu fie una din proprietatile marcate cu atributul NotMappedAttribute
		// (doar unde e scris: TipSpor lasa afara numele pe care subclasele le mapeaza)
		if (result && Attribute.IsDefined(member.MemberInfo, typeof(NotMappedAttribute), false))
		{
			return false;
		}

		return result;
	}

	public override bool IsComponent(Type type)
	{
		return IsNhComponent(type);
	}

	/// <summary>
	/// Public so other code can tell these two value types apart from entities.
	/// </summary>
	public static bool IsNhComponent(Type type)
	{
		return type == typeof(Contact) || type == typeof(TimpMunca);
	}
}
