/*
 * Versiune is mapped read-only, so changes to loaded instances are not saved.
 */
using FluentNHibernate.Automapping;
using FluentNHibernate.Automapping.Alterations;

namespace Revisal.Entities;

public class VersiuneOverride: IAutoMappingOverride<Versiune>
{
	public void Override(AutoMapping<Versiune> mapping)
	{
		mapping.ReadOnly();
	}
}
