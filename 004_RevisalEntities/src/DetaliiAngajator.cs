/*
 * Base details for an employer, with a name and an activity domain. KnownType lets data contract
 * serialization accept the natural-person and legal-person subclasses. Identificator and Denumire
 * throw here, so they return values only through the two subclass overrides. GetFields returns a
 * new export map, and each subclass extends it.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using NHibernate.Validator.Constraints;
using uNhAddIns.Entities;

namespace Revisal.Entities
{
	[KnownType(typeof(DetaliiAngajatorPersoanaJuridica))]
	[KnownType(typeof(DetaliiAngajatorPersoanaFizica))]
	public class DetaliiAngajator : AuditableEntity
	{
		[NotNullNotEmpty, Indexable]
		public virtual string Nume { get; set; }

		[Valid]
		public virtual DomeniuActivitate DomeniuActivitate { get; set; }

		public virtual string GetDomeniuActivitateFullName()
		{
			if (this.DomeniuActivitate != null)
			{
				// Gives "Cod - Nume" of the activity domain, or an empty string when no domain is
				// set.
				return this.DomeniuActivitate.Cod + " - " + this.DomeniuActivitate.Nume;
			}

			return String.Empty;
		}

		public virtual string Identificator()
		{
			throw new NotImplementedException();
		}

		public virtual string Denumire()
		{
			throw new NotImplementedException();
		}

		public virtual IDictionary<string, string> GetFields()
		{
			// The report month and year come from the current clock, not from stored data; the
			// last two keys are fixed "0" placeholders.
			return new Dictionary<string, string>
							 {
								{"nume_angajator", Nume},
								{"luna_r", DateTime.Now.Month.ToString()},
								{"an_r", DateTime.Now.Year.ToString()},
								{"d_rec", "0"},
								{"totalPlata_A", "0"},
							 };
		}
	}
}
