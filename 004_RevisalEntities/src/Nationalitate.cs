using System;
using System.Linq.Expressions;
using uNhAddIns.Entities;
using NHibernate.Validator.Constraints;
using System.Runtime.Serialization;

namespace Revisal.Entities {
	/// <summary>
	/// Persistent nationality keyed by its name, with a required abbreviation and citizenship, plus
	/// two computed, unmapped checks derived from those values.
	/// </summary>
	public class Nationalitate : Entity {
		#region Properties

		[DomainKey]
		[NotNullNotEmpty]
		public virtual String Nume { get; set; }

		[IgnoreDataMember]
		[NotNullNotEmpty]
		public virtual String Abreviere { get; set; }

		[Indexable]
		[IgnoreDataMember]
		[NotNull]
		public virtual Cetatenie Cetatenie { get; set; }

		#endregion

		#region Overrides

		public override String ToString() {
			return Nume;
		}

		[NotMapped]
		public virtual Boolean EsteRomania {
			// True exactly when the linked citizenship equals Cetatenie.Romana.
			get { return Cetatenie == Cetatenie.Romana; }
		}

		[NotMapped]
		public virtual Boolean EsteMareaBritanie {
			// String == is an exact, case-sensitive ordinal match, so a differently cased or
			// spaced name yields false.
			get { return Nume == "Marea Britanie"; }
		}
		#endregion
	}
}
