using System;
using NHibernate.Validator.Constraints;

namespace Revisal.Entities
{
	/// <summary>
	/// Autorizatia de munca a salariatului strain. Data inceput se cere pentru orice tip in afara de UE;
	/// data sfarsit se poate completa tot in afara de UE si se cere doar pentru tipurile cu termen.
	/// </summary>
	public class DetaliiSalariatStrain : AuditableEntity
	{
		[Date]
		public virtual DateTime? DataInceputAutorizatie { get; set; }
		[Date]
		public virtual DateTime? DataSfarsitAutorizatie { get; set; }
		[NotNull]
		public virtual TipAutorizatie TipAutorizatie { get; set; }

		public virtual bool TrebuieDataInceputAutorizatie()
		{
			return TipAutorizatie != TipAutorizatie.UE;
		}

		public virtual bool SePoateCompletaDataSfarsitAutorizatie()
		{
			return TipAutorizatie != TipAutorizatie.UE;
		}

		public virtual bool TrebuieDataSfarsitAutorizatie()
		{
			return SePoateCompletaDataSfarsitAutorizatie() && TipAutorizatie != TipAutorizatie.AutorizatieDetSezDe12luni
				&& TipAutorizatie != TipAutorizatie.Alta && TipAutorizatie != TipAutorizatie.BlueCard;
		}
	}
}
