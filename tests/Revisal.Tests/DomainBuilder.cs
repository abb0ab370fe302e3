/*
 * Builds one employer, one employee under it and one contract for that employee in a test
 * database, and saves each through Save. Save runs its steps inside a session transaction: the
 * optional before-save action, SaveOrUpdate, an audit call for root entities, then the optional
 * after-save action. The builders must run in order, because Salariat needs the employer and
 * reuses its locality, and Contract needs the employee. Each builder looks up nomenclature rows
 * that must already exist in the database (activity domain, locality, COR code, allowance type).
 * Mesaj reads rule messages from the entities assembly so tests can match validation text.
 */
using System;
using System.Linq;
using System.Resources;
using NHibernate;
using NHibernate.Linq;
using Revisal.Entities;
using uNhAddIns.Entities;

namespace Revisal.Tests
{
    /// <summary>
    /// A valid employer, employee and contract, made with NhConfiguration.Get as the screens make them
    /// and saved as WizardViewModel.Save saves: one transaction, OnSaving, SaveOrUpdate, audit, OnSaved.
    /// </summary>
    public static class DomainBuilder
    {
        /// <summary>
        /// Start date given to every date that Contract sets. Tests derive their suspension, move
        /// and report dates from it with AddDays and AddMonths.
        /// </summary>
        public static readonly DateTime Inceput = new DateTime(2020, 3, 2);

        private static readonly ResourceManager Mesaje = new ResourceManager("Revisal.Entities.Properties.ValidationMessages", typeof(Contract).Assembly);

        /// <summary>
        /// The text of a rule's message key.
        /// </summary>
        public static string Mesaj(string cheie)
        {
            // ResourceManager returns null rather than throwing when the key is absent for the
            // current culture and its fallbacks.
            return Mesaje.GetString(cheie);
        }

        public static void Save(ISession session, Entity entity, Action onSaving = null, Action onSaved = null)
        {
            session.Transaction(() =>
            {
                onSaving?.Invoke();
                session.SaveOrUpdate(entity);
                // Only IRootEntity instances get an audit row. The audit comes after SaveOrUpdate
                // and before onSaved, in the same transaction action.
                if (entity is IRootEntity root)
                    root.Audit(session);
                onSaved?.Invoke();
            });
        }

        public static Angajator Angajator(ISession session)
        {
            var detalii = NhConfiguration.Get<DetaliiAngajatorPersoanaJuridica>();
            detalii.Nume = "Draverix Test";
            detalii.Cui = "18547290";
            detalii.FormaJuridicaPJ = FormaJuridicaPJ.SocietateComerciala;
            detalii.FormaOrganizarePJ = FormaOrganizarePJ.SocietateCuRaspundereLimitata;
            detalii.NivelInfiintare = NivelInfiintare.SedSo;
            detalii.FormaProprietate = FormaProprietate.Privata;
            // First throws InvalidOperationException when no domain has code 6201, so the test
            // database must already hold that row.
            detalii.DomeniuActivitate = session.Query<DomeniuActivitate>().First(d => d.Cod == "6201");
            var angajator = NhConfiguration.Get<Angajator>();
            angajator.Detalii = detalii;
            angajator.Adresa = "Str. Lunga 1";
            angajator.Localitate = session.Query<Localitate>().First(l => l.CodSiruta == 179132);
            Save(session, angajator);
            return angajator;
        }

        public static Salariat Salariat(ISession session, Angajator angajator, string cnp = "1800101221144")
        {
            var salariat = NhConfiguration.Get<Salariat>();
            salariat.Angajator = angajator;
            salariat.Nume = "Popescu";
            salariat.Prenume = "Ion";
            salariat.Cnp = cnp;
            salariat.Adresa = "Str. Scurta 2";
            // Nationality and home country both point to the one object that GetRomania returns.
            salariat.Nationalitate = salariat.TaraDomiciliu = session.GetRomania();
            // Reuses the employer's locality, so the employee needs no lookup of its own.
            salariat.Localitate = angajator.Localitate;
            Save(session, salariat);
            return salariat;
        }

        /// <summary>
        /// As ContractAdaugareWizard: Contracte.CreateContract, the employee, the details and one allowance.
        /// </summary>
        public static Contract Contract(ISession session, Salariat salariat, string numar = "1")
        {
            var contract = Contracte.CreateContract();
            contract.Salariat = salariat;
            contract.NumarContract = numar;
            // Contract, registration and start dates are all Inceput, so later operations dated
            // from it fall after the contract's start.
            contract.DataContract = contract.DataConsemnare = contract.DataInceputContract = Inceput;
            contract.Salariu = 3000;
            contract.Cor = session.GetCor(251202);
            var spor = NhConfiguration.Get<Spor>();
            spor.Contract = contract;
            spor.Tip = session.Query<TipSporPredefinit>().First(t => t.Nume == "SporNoapte");
            spor.Valoare = 15;
            spor.IsProcent = true;
            // The allowance points back to the contract and sits in its collection. The database
            // test finds it after reopening, so saving the contract stores the allowance too.
            contract.SporuriSalariu.Add(spor);
            Save(session, contract);
            return contract;
        }
    }
}
