/*
 * Base types for contract commands and their handlers. ChangeEntity first checks the contract
 * against Preconditie, which throws on failure, and then records TipOperatie on the contract.
 * Subclasses override either property; the defaults are ModificareContract and Contracte.Activ.
 * Cauta finds the target contract for commands that name an existing one.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using Revisal.BusinessLogicLayer.Contracts.Managers.InregistrariMEF;

namespace Revisal.Entities
{
    public abstract class ContractCommand : IEntityCommand
    {
        public abstract String Id { get; }
        public DateTime DataConsemnare { get; set; }
    }

    public abstract class ContractCommandHandler<TCommand> : EntityCommandHandler<TCommand, Contract> where TCommand : ContractCommand
    {
        protected override void ChangeEntity(TCommand command, Contract contract)
        {
            Verifica(command, contract);
            contract.SetTipOperatie(TipOperatie);
        }

        public void Verifica(TCommand command, Contract contract)
        {
            // The message holds the contract and the operation's string value in lower case.
            if (!Preconditie(contract))
                throw new Exception(string.Format("Contractul {0} nu este valid pentru operatia {1}", contract, StringEnum.GetStringValue(TipOperatie, false).ToLower()));
        }

        /// <summary>
        /// The contract in force matched by CNP and number (ignoring case) and contract date.
        /// </summary>
        protected Contract Cauta(string cnp, string nrContract, DateTime dataContract)
        {
            // Matches on the upper-cased CNP and contract number. SingleOrDefault returns null
            // when nothing matches and throws when more than one contract matches.
            return Entities().Where(Contracte.InVigoare).SingleOrDefault(c => c.Salariat.Cnp.ToUpper() == cnp.ToUpper() && c.NumarContract.ToUpper() == nrContract.ToUpper() && c.DataContract == dataContract);
        }

        public virtual TipOperatie TipOperatie {
            get { return TipOperatie.ModificareContract; }
        }

        public virtual Func<Contract, bool> Preconditie
        {
            get { return Contracte.Activ; }
        }
    }
}
