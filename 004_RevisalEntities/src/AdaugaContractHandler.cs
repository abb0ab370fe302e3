/*
 * Handles the command that adds a new contract. The contract carried by the command is the entity
 * to change. The base handler runs its check and stamps the operation type. Then the occupation
 * code and the employee are resolved in the current NHibernate session. Reading Id on the command
 * throws NotSupportedException.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using NHibernate.Linq;
using Revisal.BusinessLogicLayer.Contracts.Managers.InregistrariMEF;

namespace Revisal.Entities
{
    public class AdaugaContract : ContractCommand
    {
        public Contract ContractNou { get; set; }
        public int CodCor { get; set; }
        public string Cnp { get; set; }
        public override String Id { get { throw new NotSupportedException(); } }
    }

    public class AdaugaContractHandler : ContractCommandHandler<AdaugaContract>
    {
        /// <summary>
        /// Unlike handlers that look up an existing contract, this one works on the instance
        /// carried by the command.
        /// </summary>
        protected override Contract GetEntity(AdaugaContract command)
        {
            return command.ContractNou;
        }

        protected override void ChangeEntity(AdaugaContract command, Contract contract)
        {
            // Runs first so that Verifica and SetTipOperatie act before Cor and Salariat are
            // assigned. Since Preconditie always returns true here, Verifica never throws.
            base.ChangeEntity(command, contract);
            contract.Cor = NhConfiguration.GetCor(Session, command.CodCor);
            // If no Salariat has this exact Cnp, FirstOrDefault gives null and Salariat is left
            // null.
            contract.Salariat = Session.Query<Salariat>().FirstOrDefault(s => s.Cnp == command.Cnp);
        }

        public override TipOperatie TipOperatie {
            get { return TipOperatie.AdaugareContract; }
        }

        public override Func<Contract, bool> Preconditie {
            get { return contract => true; }
        }
    }
}
