using System;
using System.Collections.Generic;

namespace Revisal.Entities
{
	/// <summary>
	/// Aggregate root with its own history (Angajator, Salariat, Contract); Utils.Audit snapshots it.
	/// </summary>
	public interface IRootEntity
	{
		bool Radiat { get; }
		TipActualizare TipActualizare { get; set; }
		void OnAuditing();
		string Identificator();
	}

	public interface IRootEntity<TAudit> : IRootEntity
	{
		IList<TAudit> AuditEntries { get; set; }
	}

	/// <summary>
	/// Root audit snapshot (AngajatorAudit, SalariatAudit, ContractAudit); passed to the audit
	/// constructors of the children.
	/// </summary>
	public interface IAuditRootInfo
	{
		DateTime AuditTimestamp { get; set; }
	}

	public interface IAuditRootInfo<TEntity> : IAuditRootInfo
	{
		TEntity Entity { get; set; }
	}
}
