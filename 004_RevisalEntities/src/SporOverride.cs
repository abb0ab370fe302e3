using FluentNHibernate.Automapping;
using FluentNHibernate.Automapping.Alterations;

namespace Revisal.Entities;

public partial class SporOverride: IAutoMappingOverride<Spor>
{
	/// <summary>
	/// Tip is loaded as its real subclass (predefined or the employer's own).
	/// </summary>
	public void Override(AutoMapping<Spor> mapping)
	{
		mapping.References(x => x.Tip).Not.LazyLoad();
	}
}

public partial class SporAuditOverride: IAutoMappingOverride<SporAudit>
{
	public void Override(AutoMapping<SporAudit> mapping)
	{
		mapping.References(x => x.Tip).Not.LazyLoad();
	}
}
