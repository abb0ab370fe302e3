/*
 * Maps Nationalitate through the shared Nomenclator extension, as Localitate does.
 */
using FluentNHibernate.Automapping;
using FluentNHibernate.Automapping.Alterations;

namespace Revisal.Entities;

public class NationalitateOverride: IAutoMappingOverride<Nationalitate>
{
	public void Override(AutoMapping<Nationalitate> mapping)
	{
		mapping.Nomenclator();
	}
}
