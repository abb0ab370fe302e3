using FluentNHibernate.Automapping;
using FluentNHibernate.Automapping.Alterations;
using FluentNHibernate.Mapping;

namespace Revisal.Entities;

public partial class SalariatOverride: IAutoMappingOverride<Salariat>
{
	/// <summary>
	/// Struck-off employees are hidden while the session has FiltruRadiat enabled.
	/// </summary>
	public void Override(AutoMapping<Salariat> mapping)
	{
		mapping.ApplyFilter<FiltruRadiat>();
	}
}
