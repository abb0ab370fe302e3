/*
 * Static helpers for the UI screens. They cover NHibernate session extensions that query the
 * employer, contracts and employees, LINQ projections that load only the columns a contract list
 * needs, and WindowManager dialogs that ask the user to confirm an operation. Query helpers return
 * IQueryable, so callers can add filters before anything runs, while the check methods run Count
 * or Any and return a boolean. GetStareCorectata rebuilds an earlier contract state from audit
 * rows; its two-argument overload wraps the live contract in a ContractAudit and delegates to the
 * three-argument one. Each dialog helper derives its result from the answer passed to the
 * message-box callback.
 */
using Caliburn.ShellFramework;
using Caliburn.ShellFramework.Questions;
using Microsoft.VisualBasic;
using NHibernate.Linq;
using Revisal.Entities;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Windows;
using uNhAddIns.Adapters;
using uNhAddIns.Entities;
using Caliburn.PresentationFramework.ApplicationModel;

namespace Draverix.Revisal.UI.Common
{
    public static class UIUtils
    {
        /// <summary>
        /// Projects each contract into a new Contract filled only with id, employee name and CNP,
        /// current state type, number and dates, so the query selects those columns; every other
        /// property of the returned objects keeps its default value.
        /// </summary>
        public static IQueryable<Contract> DeMutat(this IQueryable<Contract> contracte)
        {
            return contracte.Select(c => new Contract
            {
                Id = c.Id,
                Salariat = new Salariat
                {
                    Nume = c.Salariat.Nume,
                    Prenume = c.Salariat.Prenume,
                    Cnp = c.Salariat.Cnp
                },
                StareCurenta = new ContractStare
                {
                    Tip = c.StareCurenta.Tip
                },
                NumarContract = c.NumarContract,
                DataContract = c.DataContract,
                DataInceputContract = c.DataInceputContract,
                DataSfarsitContract = c.DataSfarsitContract
            });
        }

        public static ContractStare GetStareCorectata<TStareAudit>(this NHibernate.ISession session, Contract contract) where TStareAudit : ContractStareAudit, IStareTemporaraAudit, new()
        {
            // AuditId int.MaxValue makes the filter ca.AuditId < contractAudit.AuditId accept
            // every audit row of the contract, so the search covers its whole history up to the
            // present.
            return session.GetStareCorectata<TStareAudit>(new ContractAudit(contract) { AuditId = int.MaxValue }, contract);
        }

        /// <summary>
        /// A passing checksum returns true without a dialog; only an invalid CNP asks the user
        /// whether to continue anyway.
        /// </summary>
        public static bool VerificaCNPSumaControl(string cnp, IWindowManager windowManager)
        {
            if (Validari.VerificaCNPSumaControl(cnp))
                return true;
            // result starts true and the callback overwrites it with answer == Answer.Yes, so No
            // gives false and Yes gives true.
            bool result = true;
            windowManager.ShowMessageBox("CNP invalid. Vreti totusi sa continuati?", "Atentie",
                answer => result = answer == Answer.Yes, Answer.Yes, Answer.No);

            return result;
        }

        /// <summary>
        /// The title is the string value of tipMutare followed by "/Preluare", and the dialog
        /// offers a database backup before the move.
        /// </summary>
        public static void SalveazaBazaDeDate(this Lazy<ISalveazaBazaDeDate> backup, IWindowManager windowManager, TipMutare tipMutare)
        {
            windowManager.ShowMessageBox("Se recomanda efectuarea unui backup al baze de date inainte de efectuarea operatiei.\r\nDoriti sa efectuati operatia de backup?",
                                                                       string.Format("{0}/Preluare", StringEnum.GetStringValue(tipMutare)),
                                                                        answer =>
                                                                        {
                                                                            if (answer == Answer.Yes)
                                                                            {
                                                                                // Lazy creates the ISalveazaBazaDeDate instance on
                                                                                // first access to Value, so it is only built when
                                                                                // the user answers Yes.
                                                                                backup.Value.Save();
                                                                            }
                                                                        },
                                                                       Answer.Yes, Answer.No);
        }

        /// <summary>
        /// True means the employer is excluded from moves; in that case, a natural-person employer,
        /// the message is shown before returning.
        /// </summary>
        public static bool NuPoateParticipaLaMutari(this Angajator angajator, IWindowManager windowManager)
        {
            if (angajator.EstePersoanaFizica())
            {
                windowManager.ShowMessageBox(string.Format("Angajatorul este persoana fizica. Nu poate participa la operatiuni de mutare."));
                return true;
            }
            return false;
        }

        public static ContractStare GetStareCorectata<TStareAudit>(this NHibernate.ISession session, ContractAudit contractAudit, Contract contract) where TStareAudit : ContractStareAudit, IStareTemporaraAudit
        {
            //Codul de mai jos, e destul de dificil de explicat: exista un join implicit cu tabela Contract / ContractAudit
            //Pentru ca sa fac eager loading la entitatea Contract, trebuia sa fac join cu aceasta. Insa, fiind implicit
            //nu stiam ce proprietatii sa fa fac join.
            //
            //Solutia propusa de mine, care pare destul de functionala,  e ca sa fac join-ul cu contractAudit,
            //pentru ca sa stea in cache tot contractul, nu doar starile (e ca in loc sa alergam de 2 ori pt proprietatile
            //joinii (cate unu pt stari si unu pt contract,  pentru fiecaree stare din istorie)

            var istorie = from ca in session.Query<ContractAudit>()
                          join cs in session.Query<TStareAudit>() on ca.StareCurenta equals cs
                          where ca.Entity == contractAudit.Entity &&
                              cs.DataIncetare != null && //the reason is to speed up the query
                              ca.AuditId < contractAudit.AuditId
                          orderby cs.AuditId descending
                          select cs;

            // Newest ended state of type TStareAudit among audit rows older than contractAudit;
            // First throws InvalidOperationException when no such state exists.
            TStareAudit stareCurenta = istorie.First();

            // Evicting the state and its contract detaches them from the session before
            // CorecteazaDataIncetare modifies the state, so that change is not tracked as an
            // update of the persisted audit rows.
            session.Evict(stareCurenta);
            session.Evict(stareCurenta.Contract);
            // The end date is adjusted against the state held by contractAudit, and GetOriginal
            // then turns the audit row into a ContractStare for the given contract.
            stareCurenta.CorecteazaDataIncetare(contractAudit.StareCurenta);
            return stareCurenta.GetOriginal(contract);
        }

        public static global::Revisal.Entities.Angajator Angajator(this NHibernate.ISession session)
        {
            // Single requires exactly one Angajator row and throws when there are none or several.
            return session.Query<global::Revisal.Entities.Angajator>().Single();
        }

        public static global::Revisal.Entities.Angajator AngajatorOrNull(this NHibernate.ISession session)
        {
            // SingleOrDefault returns null when there is no employer but still throws when there
            // are several.
            return session.Query<global::Revisal.Entities.Angajator>().SingleOrDefault();
        }

        /// <summary>
        /// British employees with a contract in force must have work-permit details and a passport,
        /// residence card or residence permit (Brexit).
        /// </summary>
        public static bool ExistaSalariatiUKCuDetaliiObsolete(this NHibernate.ISession session)
        {
            // The identity document types accepted for a British employee with a contract in
            // force.
            var acte = new[] { TipActIdentitate.Pasaport, TipActIdentitate.CarteDeRezidenta, TipActIdentitate.PermisDeSedere };
            // ToList loads every non-removed employee, so the nationality, contract-in-force and
            // document checks that follow run in memory over the loaded entities. An employee is
            // flagged when British, holding a contract in force, and either missing
            // foreign-employee details or having a document type outside the three above.
            return session.Query<Salariat>().Where(s => !s.Radiat).ToList()
                .Any(s => s.Nationalitate != null && s.Nationalitate.EsteMareaBritanie
                          && s.Contracte.Any(c => c.EsteInVigoare())
                          && (s.DetaliiSalariatStrain == null || !acte.Contains(s.TipActIdentitate)));
        }

        /// <summary>
        /// Only contracts whose current state is a transfer can have it cancelled.
        /// </summary>
        public static IQueryable<ContractMutat> DeAnulat(this IQueryable<ContractMutat> contracte)
        {
            // The is test keeps only contracts whose current state is a move state; the filter is
            // added to the query without running it.
            return contracte.Where(c => c.StareCurenta is ContractStareMutare);
        }

        public static bool ExistaAngajator(this NHibernate.ISession session)
        {
            // True as soon as at least one employer row exists.
            return session.Query<global::Revisal.Entities.Angajator>().Any();
        }

        public static IQueryable<ContractMutat> GetContracteMutate(this NHibernate.ISession session, ContractStareCod tip)
        {
            // Joins each contract to its current state when that state is a ContractStareMutare.
            // Both enums are cast to int so states of another enum type can be compared with tip.
            // The projection adds the move date and employer CUI from the state to the usual list
            // columns.
            IQueryable<ContractMutat> erori = from c in session.Query<Contract>()
                                              join cs in session.Query<ContractStareMutare>() on c.StareCurenta equals cs
                                              where (int)cs.Tip == (int)tip
                                              select new ContractMutat()
                                              {
                                                  Id = c.Id,
                                                  Salariat = new Salariat
                                                  {
                                                      Nume = c.Salariat.Nume,
                                                      Prenume = c.Salariat.Prenume,
                                                      Cnp = c.Salariat.Cnp
                                                  },
                                                  StareCurentaMutare = new ContractStareMutare()
                                                  {
                                                      Tip = c.StareCurenta.Tip,
                                                      DataMutare = cs.DataMutare,
                                                      AngajatorCui = cs.AngajatorCui
                                                  },
                                                  NumarContract = c.NumarContract,
                                                  DataContract = c.DataContract,
                                                  DataInceputContract = c.DataInceputContract,
                                                  DataSfarsitContract = c.DataSfarsitContract,
                                                  TipContract = c.TipContract,
                                                  TipNorma = c.TipNorma,
                                                  TipDurata = c.TipDurata,
                                                  Radiat = c.Radiat
                                              };

            return erori;
        }

        public static bool PreluareMutareFinalizata(this NHibernate.ISession session)
        {
            // The takeover counts as finished when no contract matches the
            // Contracte.DeCorectatNumarContract filter.
            return session.Query<Contract>().Count(Contracte.DeCorectatNumarContract) == 0;
        }

        public static bool ExistaContracteInvalidateTemeiSuspendareObsolete(this NHibernate.ISession session)
        {
            // True when at least one contract matches the
            // Contracte.DeCorectatNumarContractTemeiSuspendareInvalidat filter.
            return session.Query<Contract>().Count(Contracte.DeCorectatNumarContractTemeiSuspendareInvalidat) > 0;
        }

        public static bool ExistaContracteSuspendateTemeiSuspendareObsolete(this NHibernate.ISession session)
        {
            // Counts non-removed contracts whose current suspension state has the legal basis
            // Invalidare or ReluareInvalidare; one such contract is enough for true.
            return (from c in session.Query<Contract>()
                    join cs in session.Query<ContractStareSuspendare>() on c.StareCurenta equals cs
                    where (cs.TemeiLegal == TemeiSuspendare.Invalidare || cs.TemeiLegal == TemeiSuspendare.ReluareInvalidare)
                        && c.Radiat == false
                    select c.Id).Count() > 0;
        }

        public static bool AngajatorulAreFormaJuridicaObsoleteUK(this NHibernate.ISession session)
        {
            // AngajatorFull may return null, so a database without an employer yields false.
            var angajator = session.AngajatorFull();
            if (angajator != null && angajator.EstePersoanaFizica())
            {
                // The cast expects a natural-person employer to carry
                // DetaliiAngajatorPersoanaFizica; any other details type throws
                // InvalidCastException.
                DetaliiAngajatorPersoanaFizica detalii = (DetaliiAngajatorPersoanaFizica)angajator.Detalii;
                if (detalii.Nationalitate.EsteMareaBritanie)
                {
                    // Only these three legal forms of a British natural-person employer are
                    // reported.
                    if (detalii.FormaJuridicaPF == FormaJuridicaPF.PersoanaFizicaAutorizata ||
                        detalii.FormaJuridicaPF == FormaJuridicaPF.IntreprindereIndividuala ||
                        detalii.FormaJuridicaPF == FormaJuridicaPF.IntreprindereFamiliala)
                        return true;
                }
            }
            return false;
        }


        public static bool AreUltimulCor(this NHibernate.ISession session)
        {
            // True when no contract matches the DeUpdatatCor filter used by
            // GetContracteNeactualizate.
            return !session.GetContracteNeactualizate().Any();
        }

        public static IQueryable<Contract> GetContracteNeactualizate(this NHibernate.ISession session)
        {
            // Returns the filtered query unexecuted, so callers can page, count or test it with
            // Any.
            return session.Query<Contract>().Where(Contracte.DeUpdatatCor);
        }

        public static string ToStringLower(this TipMutare tipMutare)
        {
            // ToLower uses the current culture on the enum's string value.
            return StringEnum.GetStringValue(tipMutare).ToLower();
        }

        public static bool EsteInViitor(this DateTime data)
        {
            // Compared with the local DateTime.Now including time of day; a date at today's
            // midnight checked at 10:00 gives false.
            return data > DateTime.Now;
        }

        public static void SetEntity<TEntity>(this IEnumerable<INhScreen> items, TEntity entity) where TEntity : uNhAddIns.Entities.Entity
        {
            // Each item gets the entity; items that are not IEntityScreen<TEntity> are skipped
            // quietly by the single-item overload.
            foreach (var item in items)
                item.SetEntity(entity);
        }

        public static void SetEntity<TEntity>(this INhScreen item, TEntity entity) where TEntity : uNhAddIns.Entities.Entity
        {
            // TEntity comes from the static type at the call site, so the match is against
            // IEntityScreen of that exact type argument; a failed match leaves the screen
            // unchanged.
            var casted = item as IEntityScreen<TEntity>;
            if (casted == null)
                return;
            casted.Entity = entity;
        }

        public static IQueryable<ValidationMessage> AsQueryable(this IList<IInvalidValueInfo> errors)
        {
            List<ValidationMessage> toReturn = new List<ValidationMessage>();
            // Wraps each validation error in a ValidationMessage; the IQueryable returned is over
            // this in-memory list.
            errors.Select(e => new ValidationMessage(e)).ToList().ForEach(p => toReturn.Add(p));

            return toReturn.AsQueryable();
        }

        /// <summary>
        /// On a work area 1040 units high this gives 998.4.
        /// </summary>
        public static double GetWindowHeight()
        {
            //96% din inaltimea ecranului in care este rulata aplicatia (nu cu toate aplicatiile de sistem, taskbar, sidebar)
            return 0.96 * SystemParameters.WorkArea.Height;
        }

        /// <summary>
        /// Builds an explanation for the chosen operation and appends the question; result follows
        /// the same pattern as VerificaCNPSumaControl, starting true and set by the callback to
        /// answer == Yes.
        /// </summary>
        public static bool OperatieConfirmata(IWindowManager windowManager, TipOperatie tipOperatie = TipOperatie.ImportRVS)
        {
            bool result = true;

            Action<Answer> importTransfer = answer => result = answer == Answer.Yes;

            string message = "";
            // The dialog title defaults to the enum's string value; only ImportRVS replaces it
            // with a fixed title.
            string noteErr = StringEnum.GetStringValue(tipOperatie);
            switch (tipOperatie)
            {
                case TipOperatie.MutareTransfer:
                    message = "Operatia permite transferarea de contracte din registrul angajatorului cedent, contracte care fac obiectul unei operatiuni de: \n " +
                        ">transfer de intreprindere in baza Legii nr. 67/2006 \n sau " +
                        "\n >transfer individual in cadrul sistemului bugetar in baza Legii nr. 153/2017 (art. 32).\n\n";
                    break;
                case TipOperatie.MutareIntreAngajatorLocalitate:
                    message = "Operatia permite schimbarea locului de munca pentru contracte din registrul angajatorului cedent la o alta entitate a acestuia, in cazul in care cele doua entitati ale angajatorului gestioneaza in mod independent registrul.\n\n";
                    break;
                case TipOperatie.SchimbareGestiune:
                    message = "Operatia permite schimbarea gestiunii contractelor deja adaugate in aplicatie, intre doua entitati ale aceluiasi angajator, de regula, cu ocazia luarii / revocarii deciziei de delegare a competentei de gestionare a registrului pentru una sau mai multe unitati ale angajatorului fara personalitate juridica (de tip sucursala, agentie, reprezentanta).\n\n";
                    break;
                case TipOperatie.ImportRVS:
                    message = "Aplicatia poate contine date care vor fi suprascrise in urma operatiei de import RVS. " +
                              "Datele importate nu vor contine istoricul salariatilor sau al contractelor, " +
                              "iar starea acestora va fi preluata din starea raportata in fisierul RVS.\n\n";
                    noteErr = "Import RVS";
                    break;
                case TipOperatie.MutareInspector:
                // MutareInspector, MutareTransferUAT and any other value show only the question,
                // with the default title.
                case TipOperatie.MutareTransferUAT:
                default:
                    break;
            }
            message += "Doriti sa continuati?";
            windowManager.ShowMessageBox(message, noteErr, importTransfer, Answer.Yes, Answer.No);
            return result;
        }
    }
}
