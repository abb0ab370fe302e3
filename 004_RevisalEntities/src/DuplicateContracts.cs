using System;
using System.Collections.Generic;
using uNhAddIns.Adapters;

namespace Revisal.Entities
{
	public class DuplicateContracts : ValidateState
	{
		/// <summary>
		/// Identifiers seen by earlier calls on this instance; nothing here clears them, so
		/// duplicates are detected across every contract this object validates.
		/// </summary>
		private HashSet<string> contractIds = new HashSet<string>();
        public DuplicateContracts(Func<IRootEntity, List<IInvalidValueInfo>> validator)
            : base(validator, false, null)
        {
        }

        public override List<IInvalidValueInfo> Validate(Contract contract)
        {
            var invalidValues = base.Validate(contract);

            var identifier = contract.GetIdentifier();
            // Add returns false for an identifier already present, so the first contract passes
            // and each later one with the same identifier is flagged.
            if (!contractIds.Add(identifier))
            {
                // adaugam mesajul si entitatea parinte (salariat)

                var parent = invalidValues.FindLast(v => Utils.IsRoot(v));
                // Adds a root entry unless the last root entry already refers to this contract.
                if (parent == null || parent.Entity != contract)
                    invalidValues.Add(Utils.GetRootValue(contract));
                
                var invalid = Utils.GetValue(contract, $"Contractul nu este unic identificat (numar si data); salariat {contract.Salariat}", "Numar si data contract");
                invalidValues.Add(invalid);
            }

            return invalidValues;
        }
    }
}
