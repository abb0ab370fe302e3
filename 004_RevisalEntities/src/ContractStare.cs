/*
 * Contract-state entity: each state stores its Tip code, an operation type, a link to the
 * preceding state, the owning Contract and two nullable dates. Subclasses pass
 * DataIncetareSuspendare and DataIncetareDetasare along the chain of states through
 * SeteazaDateIncetareDin and CopiazaDateIncetareIn, and may override either method. KnownType
 * lists the subclasses so that data-contract serialization can handle them where a ContractStare
 * is declared.
 */
using System;
using System.Linq;
using System.Runtime.Serialization;
using NHibernate.Validator.Constraints;

namespace Revisal.Entities
{
    [KnownType(typeof(ContractStareDetasare))]
    [KnownType(typeof(ContractStareMutare))]
    [KnownType(typeof(ContractStareIncetare))]
    [KnownType(typeof(ContractStareReactivare))]
    [KnownType(typeof(ContractStareActiv))]
    [KnownType(typeof(ContractStareSuspendare))]
    public class ContractStare : AuditableEntity
    {
        public ContractStare()
        {
            DataIncetareSuspendare = null;
            DataIncetareDetasare = null;
        }

        [Indexable]
        [NotNull]
        [IgnoreDataMember]
        public virtual ContractStareCod Tip { get; set; }
        [IgnoreDataMember]
        public virtual TipOperatie TipOperatie { get; set; }

        /// <summary>
        /// [Valid] makes the validator also check the referenced preceding state.
        /// </summary>
        [Valid]
        public virtual ContractStare StarePrecedenta { get; set; }

        [Auditable]
        [IgnoreDataMember]
        public virtual Contract Contract { get; set; }


        [Date]
        public virtual DateTime? DataIncetareSuspendare { get; set; }
        [Date]
        public virtual DateTime? DataIncetareDetasare { get; set; }

        public override string ToString()
        {
            // Returns the string value that StringEnum attaches to the Tip code.
            return StringEnum.GetStringValue(Tip);
        }

        /// <summary>
        /// The base rule is valid only when there is no preceding state. ContractStareSuspendare
        /// widens this to also accept a ContractStareDetasare predecessor that itself has none.
        /// </summary>
        public virtual Boolean StarePrecedentaValida()
        {
            return StarePrecedenta == null;
        }

        public virtual void SeteazaDateIncetareDin(ContractStare stare)
        {
            DataIncetareDetasare = stare.DataIncetareDetasare;
            DataIncetareSuspendare = stare.DataIncetareSuspendare;
        }

        public virtual void CopiazaDateIncetareIn(ContractStare stare)
        {
            stare.DataIncetareSuspendare = DataIncetareSuspendare;
            stare.DataIncetareDetasare = DataIncetareDetasare;
        }

        /// <summary>
        /// Operation types that EsteAnulare counts as cancellations. Any TipOperatie not in this
        /// array makes it return false.
        /// </summary>
        private static readonly TipOperatie[] anulari = new TipOperatie[]
        {
            TipOperatie.AnulareIncetareContract, TipOperatie.AnulareSuspendareContract, TipOperatie.AnulareDetasareContract,
            TipOperatie.AnulareTransferContract, TipOperatie.AnulareSchimbareLocMuncaContract, TipOperatie.AnulareSchimbareGestiuneRegistruContract
        };

        public virtual Boolean EsteAnulare()
        {
            return anulari.Contains(TipOperatie);
        }

    }
}
