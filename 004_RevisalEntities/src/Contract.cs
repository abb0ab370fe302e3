using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using NHibernate.Validator.Constraints;

namespace Revisal.Entities
{
	/// <summary>
	/// Contractul de munca al unui salariat. Pe fir sunt proprietatile publice get/set fara
	/// IgnoreDataMember. Operatia (TipOperatie) se tine pe starea curenta; StarePrecedenta leaga doar
	/// starile temporare care se aseaza una peste alta (suspendare/mutare peste detasare).
	/// </summary>
	public class Contract : AuditableEntity, IRootEntity<ContractAudit>
	{
		public Contract()
		{
			SporuriSalariu = new List<Spor>();
			TimpMunca = new TimpMunca();
		}

		[IgnoreDataMember]
		public virtual TipActualizare TipActualizare { get; set; }

		[Optional]
		public virtual IList<ContractAudit> AuditEntries { get; set; }

		[NotNull, IgnoreDataMember]
		public virtual Salariat Salariat { get; set; }

		[NotNullNotEmpty, Indexable]
		public virtual string NumarContract { get; set; }

		public virtual string NumereContractVechi { get; set; }

		[Date, NotNull]
		public virtual DateTime DataContract { get; set; }

		public virtual string DateContractVechi { get; set; }

		[Date, NotNull]
		public virtual DateTime DataInceputContract { get; set; }

		[Date]
		public virtual DateTime? DataSfarsitContract { get; set; }

		[Date, NotNull]
		public virtual DateTime DataConsemnare { get; set; }

		[NotNull]
		public virtual int Salariu { get; set; }

		[NotNull]
		public virtual TipContract TipContract { get; set; }

		[NotNull]
		public virtual TipNorma TipNorma { get; set; }

		[NotNull]
		public virtual TipDurata TipDurata { get; set; }

		[NotNull, Valid]
		public virtual TimpMunca TimpMunca { get; set; }

		[NotNull, Valid]
		public virtual Cor Cor { get; set; }

		public virtual string Detalii { get; set; }

		public virtual ExceptieDataSfarsit? ExceptieDataSfarsit { get; set; }

		[Valid]
		public virtual ContractMutareDetalii DetaliiMutare { get; set; }

		[NotNull]
		public virtual bool Radiat { get; set; }

		[NotNull, Valid]
		public virtual ContractStare StareCurenta { get; set; }

		/// <summary>
		/// Null inseamna fara sporuri (asa vine din XML).
		/// </summary>
		[Valid]
		public virtual IList<Spor> SporuriSalariu { get; set; }

		/// <summary>
		/// Operatia starii curente; ecranele de operatii o scriu direct pe stare.
		/// </summary>
		[NotMapped]
		public virtual TipOperatie TipOperatie
		{
			get { return StareCurenta.TipOperatie; }
		}

		public virtual void SetTipOperatie(TipOperatie tipOperatie)
		{
			StareCurenta.TipOperatie = tipOperatie;
		}

		/// <summary>
		/// Noua stare devine curenta si preia datele de incetare. Se aseaza peste cea veche doar cand
		/// lantul e valid (StarePrecedentaValida); altfel o inlocuieste si o intoarce, ca apelantul sa o
		/// stearga dupa salvare. Intoarce null cand nu e nimic de sters.
		/// </summary>
		public virtual ContractStare SeteazaStare(ContractStare nou)
		{
			var veche = StareCurenta;
			nou.Contract = this;
			nou.StarePrecedenta = veche;
			if (veche != null)
				nou.SeteazaDateIncetareDin(veche);
			StareCurenta = nou;

			if (nou.StarePrecedentaValida())
				return null;

			nou.StarePrecedenta = null;
			return veche;
		}

		/// <summary>
		/// Incheie (incetare/anulare) starea curenta: starea precedenta, sau o stare activa noua cand nu
		/// exista, redevine curenta si primeste datele de incetare. Intoarce starea renuntata.
		/// </summary>
		public virtual ContractStare ReseteazaStare()
		{
			var renuntata = StareCurenta;
			var stare = renuntata.StarePrecedenta ?? new ContractStareActiv();
			renuntata.CopiazaDateIncetareIn(stare);
			stare.Contract = this;
			StareCurenta = stare;
			return renuntata;
		}

		/// <summary>
		/// Starea curenta urmata de starile precedente, de la cea mai noua.
		/// </summary>
		public virtual IEnumerable<ContractStare> StariActuale()
		{
			for (var stare = StareCurenta; stare != null; stare = stare.StarePrecedenta)
				yield return stare;
		}

		public virtual IEnumerable<ContractStare> StariPrecedenteCronologic()
		{
			return StariActuale().Skip(1).Reverse();
		}

		public virtual void Radiaza()
		{
			Radiat = true;
		}

		/// <summary>
		/// Numar si data: cheia care trebuie sa fie unica.
		/// </summary>
		public virtual string GetIdentifier()
		{
			return NumarContract + " / " + DataContract.ToString(Utils.ReportDateFormat);
		}

		public virtual string GetCorFullName()
		{
			return Cor == null ? String.Empty : Cor.Cod + " - " + Cor.Nume;
		}

		/// <summary>
		/// Corectia datei de incetare a unei detasari deja incheiate (data e pe starea curenta).
		/// </summary>
		public virtual bool EsteCorectieIncetareDetasare()
		{
			return TipOperatie == TipOperatie.IncetareDetasare && StareCurenta.DataIncetareDetasare.HasValue;
		}

		public virtual bool EsteCorectieIncetareSuspendare()
		{
			return TipOperatie == TipOperatie.CorectareSuspendare && StareCurenta.DataIncetareSuspendare.HasValue;
		}

		public virtual void OnAuditing()
		{
		}

		public virtual string Identificator()
		{
			return GetIdentifier();
		}

		public override string ToString()
		{
			return GetIdentifier();
		}
	}
}
