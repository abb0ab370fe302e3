using System;
using System.Linq.Expressions;
using uNhAddIns.Entities;
using NHibernate.Validator.Constraints;
using System.Runtime.Serialization;

namespace Revisal.Entities {
	/// <summary>
	/// Persistent locality keyed by CodSiruta and required to belong to a Judet; name and Judet are
	/// left out of serialization.
	/// </summary>
	public class Localitate : Entity {
		[DomainKey]
		[NotNull]
		public virtual Int32 CodSiruta { get; set; }
		
		[NotNullNotEmpty]
		[IgnoreDataMember]
		public virtual String Nume { get; set; }

		[NotNull]
		[IgnoreDataMember]
		[Indexable]
		public virtual Judet Judet { get; set; }

		#region Overrides

		/// <summary>
		/// Only the code is printed, not the name.
		/// </summary>
		public override String ToString() {
			return "cod siruta " + CodSiruta;
		}

		#endregion
	}
}
