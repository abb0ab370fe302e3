using System;
using System.Collections.Generic;
using uNhAddIns.Entities;
using NHibernate.Validator.Constraints;
using System.Runtime.Serialization;

namespace Revisal.Entities
{
	/// <summary>
	/// Persistent entry keyed by a string Cod and an integer Versiune and linked into a
	/// parent/children tree; the name and tree links are excluded from data-contract serialization.
	/// </summary>
	public class DomeniuActivitate : Entity, IValidationCriterion
	{
		#region Properties

		[IgnoreDataMember]
		[Indexable]
		[NotNullNotEmpty]
		public virtual String Nume { get; set; }

		[NotNullNotEmpty]
		[DomainKey]
		public virtual String Cod { get; set; }

		[DomainKey]
		[NotNull]
		public virtual Int32 Versiune { get; set; }

		[IgnoreDataMember]
		public virtual DomeniuActivitate Parent { get; set; }

		[IgnoreDataMember]
		public virtual IList<DomeniuActivitate> Children { get; set; }
		#endregion

		#region overrides

		/// <summary>
		/// Cod is a string, so leading zeros survive: Cod "0111" and Versiune 2 give "cod CAEN 0111
		/// versiunea 2".
		/// </summary>
		public override String ToString() {
			return "cod CAEN " + Cod + " versiunea " + Versiune;
		}
		#endregion
	}
}
