/*
 * TipSpor rows use a non-strict read-write second-level cache and load in batches of 15.
 */
using FluentNHibernate.Automapping;
using FluentNHibernate.Automapping.Alterations;

namespace Revisal.Entities;

public class TipSporOverride: IAutoMappingOverride<TipSpor>
{
	public void Override(AutoMapping<TipSpor> mapping)
	{
		mapping.Cache.NonStrictReadWrite();
		mapping.BatchSize(15);
	}
}
