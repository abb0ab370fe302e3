/*
 * Applies a CorectieContract command to the matching contract that is in force, for operation
 * TipOperatie.CorectieContract. GetEntity finds the contract and ChangeEntity copies over only the
 * values the command supplies. It then clears end-date and part-time fields that no longer apply,
 * and applies bonus deletions before bonus additions. All lookups and deletions go through the
 * handler's shared Session.
 */
namespace Revisal.Entities
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using NHibernate.Linq;
    using uNhAddIns.Entities;

    public class CorectieContractHandler : ContractCommandHandler<CorectieContract>
    {
        public override TipOperatie TipOperatie
        {
            get { return TipOperatie.CorectieContract; }
        }
        public override Func<Contract, bool> Preconditie
        {
            // The contract must satisfy Contracte.EsteInVigoare before the correction is accepted.
            get { return Contracte.EsteInVigoare; }
        }
        protected override Contract GetEntity(CorectieContract command)
        {
            // Matches CNP and contract number case-insensitively and the date exactly, among
            // in-force contracts only. It returns null when nothing matches, and SingleOrDefault
            // throws if more than one contract matches.
            return Entities().Where(Contracte.InVigoare).SingleOrDefault(c => c.Salariat.Cnp.ToUpper() == command.Cnp.ToUpper() && c.NumarContract.ToUpper() == command.NrContract.ToUpper() && c.DataContract == command.DataContract);
        }

        protected override void ChangeEntity(CorectieContract command, Contract contract)
        {
            base.ChangeEntity(command, contract);
            contract.DataConsemnare = command.DataConsemnare;

            if (command.Salariu.HasValue)
            {
                contract.Salariu = command.Salariu.Value;
            }
            if (command.Cor.HasValue)
            {
                // The COR code is resolved to an entity through the session rather than stored as
                // the raw number.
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

            // Tests the contract's resulting duration, not the command's, so an indefinite
            // contract always loses its end date even when the command leaves DurataContract null.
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

            // Same pattern for working time: a full-time norm always clears interval and hours,
            // and only a part-time norm takes the command's values.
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

            // Deletions are applied first. A command that deletes "X" and adds "X" therefore
            // removes the old bonus and then creates a fresh one, because the add check finds no
            // "X" left. Sporuri must not be null.
            var sporuriStergere = command.Sporuri.Where(x => x.TipOperatieSpor == TipOperatieSpor.Stergere);
            var sporuriAdaugare = command.Sporuri.Where(x => x.TipOperatieSpor == TipOperatieSpor.Adaugare);

            foreach (var sporDeSters in sporuriStergere)
            {
                // Bonus types are matched by display name, case-insensitively; only the first
                // match is removed per delete entry.
                var spor = contract.SporuriSalariu.FirstOrDefault(x => x.Tip.NumeAfisat.ToUpper() == sporDeSters.TipSpor.ToUpper());

                if (spor == null) continue;

                contract.SporuriSalariu.Remove(spor);

                // A bonus not yet persisted is only dropped from the collection, while a persisted
                // one is also deleted through the session.
                if (spor.Exists)
                {
                    Session.Delete(spor);
                }
            }

            foreach (var sporDeAdaugat in sporuriAdaugare)
            {
                // Adds a bonus only if none of that type is already on the contract, so duplicate
                // add entries create one bonus.
                if (!contract.SporuriSalariu.Any(s => s.Tip != null && s.Tip.NumeAfisat.ToUpper() == sporDeAdaugat.TipSpor.ToUpper()))
                {
                    Spor spor = NhConfiguration.Get<Spor>();
                    spor.Contract = contract;
                    // The type is looked up by display name among predefined types; IsProcent and
                    // Valoare must be set on add entries or .Value throws.
                    spor.Tip = Session.Query<TipSporPredefinit>().FirstOrDefault(x => x.NumeAfisat.ToUpper() == sporDeAdaugat.TipSpor.ToUpper());
                    spor.IsProcent = sporDeAdaugat.IsProcent.Value;
                    spor.Valoare = (double)sporDeAdaugat.Valoare.Value;

                    contract.SporuriSalariu.Add(spor);
                }
            }
        }
    }
}
