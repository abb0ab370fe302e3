/*
 * Persistent coded entry keyed by the pair of Cod and Versiune, arranged as a tree through Parent
 * and Children. The name and the tree links are excluded from data-contract serialization, so
 * serialized copies carry only the key pair.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using uNhAddIns.Entities;
using NHibernate.Validator.Constraints;
using System.Runtime.Serialization;

namespace Revisal.Entities
{
	public class Cor : Entity, IValidationCriterion
	{
		public const Int32 Version5 = 5;
		public const Int32 Version6 = 6;
		public const Int32 Version7 = 7;
		public const Int32 Version8 = 8;
		public const Int32 Version9 = 9;
		public const Int32 Version10 = 10;
		#region Properties
		[Indexable]
		[IgnoreDataMember]
		[NotNullNotEmpty]
		public virtual String Nume { get; set; }
	
		[NotNull]
		[DomainKey]
		public virtual Int32 Versiune { get; set; }

		[NotNull]

		[DomainKey]
		public virtual Int32 Cod { get; set; }

		[IgnoreDataMember]
		public virtual Cor Parent { get; set; }

		[IgnoreDataMember]
		public virtual IList<Cor> Children { get; set; }
		#endregion

		#region Overrides

		/// <summary>
		/// Prints only the key pair; for example, Cod 1234 with Versiune 8 gives "cod 1234
		/// versiunea 8".
		/// </summary>
		public override String ToString() {
			return "cod " + Cod + " versiunea " + Versiune;
		}
		#endregion
	}
}
