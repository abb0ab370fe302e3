/*
 * Fluent NHibernate automapping override that applies the Nomenclator mapping extension to
 * TipSporPredefinit.
 */
using FluentNHibernate.Automapping;
using FluentNHibernate.Automapping.Alterations;

namespace Revisal.Entities
{
    public class TipSporPredefinitOverride : IAutoMappingOverride<TipSporPredefinit>
    {
        public void Override(AutoMapping<TipSporPredefinit> mapping)
        {
            mapping.Nomenclator();
        }
    }
}
