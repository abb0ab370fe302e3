using FluentNHibernate.Automapping;
using FluentNHibernate.Automapping.Alterations;

namespace Revisal.Entities;

public partial class AngajatorOverride: IAutoMappingOverride<Angajator>
{
	/// <summary>
	/// Detalii is loaded as its real subclass (EstePersoanaFizica tests its type).
	/// </summary>
	public void Override(AutoMapping<Angajator> mapping)
	{
		mapping.References(x => x.Detalii).Not.LazyLoad();
	}
}
