using FluentNHibernate.Automapping;
using FluentNHibernate.Automapping.Alterations;
using FluentNHibernate.Mapping;

namespace Revisal.Entities;

public partial class SalariatOverride: IAutoMappingOverride<Salariat>
{
	/// <summary>
	/// Struck-off employees, and struck-off contracts in Contracte, are hidden while the session has
	/// FiltruRadiat enabled (Radiaza then sees only the contracts not struck off).
	/// </summary>
	public void Override(AutoMapping<Salariat> mapping)
	{
		mapping.ApplyFilter<FiltruRadiat>();
		mapping.HasMany(x => x.Contracte).ApplyFilter<FiltruRadiat>();
	}
}
