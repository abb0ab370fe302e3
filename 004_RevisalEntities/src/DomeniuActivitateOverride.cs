using FluentNHibernate.Automapping;
using FluentNHibernate.Automapping.Alterations;

namespace Revisal.Entities;

public partial class DomeniuActivitateOverride: IAutoMappingOverride<DomeniuActivitate>
{
	/// <summary>
	/// A tree of CAEN codes: the children point to their parent through ParentId.
	/// </summary>
	public void Override(AutoMapping<DomeniuActivitate> mapping)
	{
		mapping.HasMany(x => x.Children).KeyColumn("ParentId").Inverse();
	}
}
