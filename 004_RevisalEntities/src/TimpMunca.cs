using NHibernate.Validator.Constraints;

namespace Revisal.Entities
{
	/// <summary>
	/// Componenta NHibernate a contractului (AutomappingConfiguration.IsNhComponent), ca Contact.
	/// </summary>
	public class TimpMunca
	{
		[NotNull]
		public virtual NormaTimpMunca Norma { get; set; }

		/// <summary>
		/// Ore pentru timp partial; null sau 0 la norma intreaga.
		/// </summary>
		public virtual double? Durata { get; set; }

		public virtual RepartizareIntervalTimp? IntervalTimp { get; set; }

		public virtual RepartizareTimpMunca? Repartizare { get; set; }

		/// <summary>
		/// Auditul primeste o copie: o componenta nu se imparte intre doua entitati.
		/// </summary>
		public virtual TimpMunca Copie()
		{
			return new TimpMunca { Norma = Norma, Durata = Durata, IntervalTimp = IntervalTimp, Repartizare = Repartizare };
		}
	}
}
