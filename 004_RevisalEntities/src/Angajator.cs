/*
 * Models an employer as a root entity with an address, a locality, an optional contact block and a
 * polymorphic details object. The details decide whether the employer is a natural or a legal
 * person. Name, identifier and the export field map are all delegated to the details. The root
 * entity then adds its own address and contact values on top.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using NHibernate.Validator.Constraints;
using Revisal.Entities.Istorice;
using uNhAddIns.Entities;

namespace Revisal.Entities
{
	public class Angajator : AuditableEntity, IRootEntity<AngajatorAudit>
	{
		public const string Namespace = "http://schemas.datacontract.org/2004/07/Revisal.Entities";

		[IgnoreDataMember]
		public virtual TipActualizare TipActualizare { get; set; }

		[NotNullNotEmpty]
		public virtual string Adresa { get; set; }

		[NotNull, Valid]
		public virtual Localitate Localitate { get; set; }

		[Valid]
		public virtual Contact Contact { get; set; }

		[Valid, NotNull]
		public virtual DetaliiAngajator Detalii { get; set; }

		[IgnoreDataMember]
		public virtual IList<Salariat> Salariati { get; set; }

		[Optional]
		public virtual IList<AngajatorAudit> AuditEntries { get; set; }

		public override string ToString()
		{
			return Detalii.SafeToString() + " " + Adresa;
		}

		public virtual IDictionary<string, string> GetFields()
		{
			// Every details class builds a fresh dictionary, so adding keys here does not leak
			// into another call's result.
			var result = Detalii.GetFields();

			result["adresa"] = Adresa;

			// Without a contact, the contact keys are absent rather than empty.
			if (this.Contact != null)
			{
				result["telefon"] = this.Contact.Telefon;
				result["fax"] = this.Contact.Fax;
				result["email"] = this.Contact.Email;
				result["nume"] = this.Contact.ReprezentantLegal;
				result["preunume"] = "";
				result["functia"] = "-";
			}

			return result;
		}

		public virtual string Denumire()
		{
			return Detalii.Denumire();
		}

		public virtual string Identificator()
		{
			return Detalii.Identificator();
		}

		public virtual bool EstePersoanaFizica()
		{
			return Detalii is DetaliiAngajatorPersoanaFizica;
		}

		/// <summary>
		/// The employer never reports itself as struck off, and auditing has no pre-step.
		/// </summary>
		bool IRootEntity.Radiat { get { return false; } }
		void IRootEntity.OnAuditing() { }
	}
}
