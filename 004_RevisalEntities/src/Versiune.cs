using System;
using uNhAddIns.Entities;
using NHibernate.Validator.Constraints;

namespace Revisal.Entities {
	/// <summary>
	/// Persistent record of four required integers named Aplicatie, Caen, Cor and Spor.
	/// </summary>
	public class Versiune : Entity {
		[NotNull]
		public virtual Int32 Aplicatie { get; set; }

		[NotNull]
		public virtual Int32 Caen { get; set; }

		[NotNull]
		public virtual Int32 Cor { get; set; }

		[NotNull]
		public virtual Int32 Spor { get; set; }
	}
}
