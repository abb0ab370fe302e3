/*
 * Applies a ModificaContract command to a matching active contract, using the same partial-update
 * rules as the correction handler. Only supplied values are copied, and end-date and part-time
 * fields are cleared when the resulting duration or norm makes them inapplicable. Bonus deletions
 * are applied before additions, all through the handler's Session.
 */
namespace Revisal.Entities
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using uNhAddIns.Entities;
    using NHibernate;
    using NHibernate.Linq;


    public class ModificaContractHandler : ContractCommandHandler<ModificaContract>
    {
        protected override Contract GetEntity(ModificaContract command)
        {
            // Searches contracts filtered by Contracte.Active rather than in-force ones. CNP and
            // number are compared case-insensitively and the date exactly; the call returns null
            // on no match and throws on several matches.
            return Entities().Where(Contracte.Active).SingleOrDefault(c => c.Salariat.Cnp.ToUpper() == command.Cnp.ToUpper() && c.NumarContract.ToUpper() == command.NrContract.ToUpper() && c.DataContract == command.DataContract);
        }

        protected override void ChangeEntity(ModificaContract command, Contract contract)
        {
            base.ChangeEntity(command, contract);
            contract.DataConsemnare = command.DataConsemnare;

            if (command.Salariu.HasValue)
            {
                contract.Salariu = command.Salariu.Value;
            }
            if (command.Cor.HasValue)
            {
                contract.Cor = NhConfiguration.GetCor(Session, command.Cor.Value, 10);
            }
            if (command.TipContract.HasValue)
            {
                contract.TipContract = command.TipContract.Value;
            }
            if (command.DurataContract.HasValue)
            {
                contract.TipDurata = command.DurataContract.Value;
            }

            // Uses the contract's value after the update. For example, an indefinite contract with
            // DataIncheiereActivitate supplied still ends with no end date.
            if (contract.TipDurata == TipDurata.Nedeterminata)
            {
                contract.DataSfarsitContract = null;
                contract.ExceptieDataSfarsit = null;
            }
            else
            {
                if (command.DataIncheiereActivitate.HasValue)
                {
                    contract.DataSfarsitContract = command.DataIncheiereActivitate.Value;
                }
            }

            if (command.TipNorma.HasValue)
            {
                contract.TipNorma = command.TipNorma.Value;
            }

            if (command.DurataTipMunca.HasValue)
            {
                contract.TimpMunca.Norma = command.DurataTipMunca.Value;
            }

            // A full-time norm nulls interval and hours regardless of what the command sends.
            if (contract.TipNorma == TipNorma.Intreaga)
            {
                contract.TimpMunca.IntervalTimp = null;
                contract.TimpMunca.Durata = null;
            }
            else
            {
                if (command.TipIntervalRepartizare.HasValue)
                {
                    contract.TimpMunca.IntervalTimp = command.TipIntervalRepartizare.Value;
                }

                if (command.TimpMuncaOre.HasValue)
                {
                    contract.TimpMunca.Durata = command.TimpMuncaOre.Value;
                }
            }

            var sporuriStergere = command.Sporuri.Where(x => x.TipOperatieSpor == TipOperatieSpor.Stergere);
            var sporuriAdaugare = command.Sporuri.Where(x => x.TipOperatieSpor == TipOperatieSpor.Adaugare);

            // Deleting before adding lets a command replace a bonus of the same type in one step.
            foreach (var sporDeSters in sporuriStergere)
            {
                var spor = contract.SporuriSalariu.FirstOrDefault(x => x.Tip.NumeAfisat.ToUpper() == sporDeSters.TipSpor.ToUpper());

                if (spor == null) continue;

                contract.SporuriSalariu.Remove(spor);

                // Only persisted bonuses are deleted through the session; unsaved ones just leave
                // the collection.
                if (spor.Exists)
                {
                    Session.Delete(spor);
                }
            }

            foreach (var sporDeAdaugat in sporuriAdaugare)
            {
                // An add entry whose type is already present is skipped; new bonuses need
                // IsProcent and Valoare set.
                if (!contract.SporuriSalariu.Any(s => s.Tip != null && s.Tip.NumeAfisat.ToUpper() == sporDeAdaugat.TipSpor.ToUpper()))
                {
                    Spor spor = NhConfiguration.Get<Spor>();
                    spor.Contract = contract;
                    spor.Tip = Session.Query<TipSporPredefinit>().FirstOrDefault(x => x.NumeAfisat.ToUpper() == sporDeAdaugat.TipSpor.ToUpper());
                    spor.IsProcent = sporDeAdaugat.IsProcent.Value;
                    spor.Valoare = (double)sporDeAdaugat.Valoare.Value;

                    contract.SporuriSalariu.Add(spor);
                }
            }
        }
    }
}
