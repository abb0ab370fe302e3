using FluentNHibernate.Automapping;
using FluentNHibernate.Automapping.Alterations;

namespace Revisal.Entities;

public partial class CorOverride: IAutoMappingOverride<Cor>
{
	/// <summary>
	/// A tree of codes: the children point to their parent through ParentId.
	/// </summary>
	public void Override(AutoMapping<Cor> mapping)
	{
		mapping.HasMany(x => x.Children).KeyColumn("ParentId").Inverse();
	}
}
