using System;
using NHibernate.Validator.Constraints;
using uNhAddIns.Entities;

namespace Revisal.Entities
{
	/// <summary>
	/// De unde a fost preluat un contract mutat (import transfer / schimbare loc munca / gestiune).
	/// </summary>
	public class ContractMutareDetalii : Entity, IAlreadyValid
	{
		[NotNullNotEmpty]
		public virtual string AngajatorSursaCui { get; set; }

		public virtual string AngajatorSursaDenumire { get; set; }

		[Date, NotNull]
		public virtual DateTime DataImport { get; set; }

		[NotNull]
		public virtual TipMutare TipMutare { get; set; }
	}
}
