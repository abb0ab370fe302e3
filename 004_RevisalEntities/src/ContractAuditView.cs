using System;
using uNhAddIns.Entities;

namespace Revisal.Entities
{
	/// <summary>
	/// Rand din istoricul unui contract (vedere in baza de date): Id este contractul, AuditId intrarea
	/// de audit. Proprietatile publice sunt coloanele listei de istoric.
	/// </summary>
	public class ContractAuditView : Entity
	{
		public virtual int AuditId { get; set; }
		public virtual DateTime AuditTimestamp { get; set; }
		public virtual string NumarContract { get; set; }
		public virtual DateTime DataContract { get; set; }
		public virtual DateTime DataConsemnare { get; set; }
		public virtual ContractStareCod Stare { get; set; }
		public virtual TipOperatie TipOperatie { get; set; }
	}
}
