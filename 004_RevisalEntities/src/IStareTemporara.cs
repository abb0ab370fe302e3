/*
 * Two contracts for time-bounded contract states: one linked to a Contract with a read-only end
 * date, and an audit form with settable dates.
 */
using System;

namespace Revisal.Entities
{
    public interface IStareTemporara
    {
        DateTime DataInceput { get; set; }
        DateTime? DataIncetare { get; set; }
        DateTime? DataSfarsit { get; }
        Contract Contract { get; set; }
    }

    public interface IStareTemporaraAudit
    {
        DateTime? DataIncetare { get; set; }
        DateTime DataInceput { get; set; }
        DateTime? DataSfarsit { get; set; }

        /// <summary>
        /// Audit states can be copied, tested against and corrected from another
        /// ContractStareAudit.
        /// </summary>
        void CorecteazaDataIncetare(ContractStareAudit stare);
        bool IsStareDupaIncetare(ContractStareAudit stare);
        IStareTemporaraAudit Copy();

        bool Incetata { get; }
    }
}
