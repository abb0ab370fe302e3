using System.ComponentModel;
using System.Runtime.Serialization;
using NHibernate.Validator.Constraints;

namespace Revisal.Entities
{
	/// <summary>
	/// Spor salarial al unui contract. IEditableObject cu corpuri goale: lista din UI il editeaza ca
	/// IEditableObject; comportamentul real il adauga proxy-ul.
	/// </summary>
	public class Spor : AuditableEntity, IEditableObject
	{
		[NotNull]
		[Valid]
		public virtual TipSpor Tip { get; set; }

		[Min]
		[Digits(6, 2)]
		[NotNull]
		public virtual double Valoare { get; set; }

		[IgnoreDataMember]
		[NotNull]
		[Auditable]
		public virtual Contract Contract { get; set; }

		[Optional]
		[NotNull]
		public virtual bool IsProcent { get; set; }

		public virtual void BeginEdit() { }
		public virtual void CancelEdit() { }
		public virtual void EndEdit() { }
	}
}
