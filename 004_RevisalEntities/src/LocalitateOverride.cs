/*
 * Maps Localitate through the shared Nomenclator extension and nothing else.
 */
using FluentNHibernate.Automapping;
using FluentNHibernate.Automapping.Alterations;

namespace Revisal.Entities;

public class LocalitateOverride: IAutoMappingOverride<Localitate>
{
	public void Override(AutoMapping<Localitate> mapping)
	{
		mapping.Nomenclator();
	}
}
