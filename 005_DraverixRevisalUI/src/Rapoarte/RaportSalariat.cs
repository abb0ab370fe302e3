/*
 * Builds seniority intervals (RaportVechime) for a Salariat by replaying each contract's audit
 * history, plus numbered flat rows for GetSporuri, GetSuspendari and GetDetasari.
 * GetIntervaleVechimi resets the shared static lists, then for each contract LoadAudit fills
 * ContractAudits, AdaugaPrimaInregistrare seeds Result with one open interval, and every audit
 * entry goes through PrelucreazaOperatie, which splits, overwrites or restores intervals in
 * Result. Splits keep Result in date order, with each new interval ending the day before the next
 * one starts and the last one open at DateTime.MaxValue. All helpers read and write the static
 * properties, so they only work in the order GetIntervaleVechimi calls them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Revisal.Entities;
using NHibernate.Linq;
using NHibernate;
using Draverix.Revisal.UI.Common;

namespace Draverix.Revisal.UI.Rapoarte
{
    public partial class RaportSalariat
    {
        /// <summary>
        /// Collects the finished intervals of every contract of the Salariat, in contract order;
        /// GetIntervaleVechimi numbers them and returns this list.
        /// </summary>
        private static List<RaportVechime> ResultatToateContractele { get; set; }
        /// <summary>
        /// Working list of intervals for the contract being replayed; it is cleared after each
        /// contract and may be replaced wholesale by a restored snapshot.
        /// </summary>
        private static List<RaportVechime> Result { get; set; }
        /// <summary>
        /// Snapshot of Result taken just before an IncetareContractIndividualDeMunca split;
        /// AnulareIncetareContract restores Result from it to undo that split.
        /// </summary>
        private static List<RaportVechime> CopieIncetare { get; set; }
        /// <summary>
        /// Snapshot of Result taken just before a split caused by a ContractStareMutareAudit state.
        /// </summary>
        private static List<RaportVechime> CopieMutare { get; set; }

        /// <summary>
        /// Audit rows of the current contract ordered by AuditId, so index i - 1 is always the
        /// state just before index i.
        /// </summary>
        private static List<ContractAudit> ContractAudits { get; set; }

        #region Intervale de vechime

        /// <summary>
        /// Returns one flat, numbered list of intervals across all contracts of the salariat;
        /// contracts for which AdaugaPrimaInregistrare refuses a first interval contribute nothing.
        /// </summary>
        public static List<RaportVechime> GetIntervaleVechimi(Salariat salariat, ISession session)
        {
            // Both lists are recreated on every call so no intervals leak from a previous
            // salariat.
            ResultatToateContractele = new List<RaportVechime>();
            Result = new List<RaportVechime>();

            foreach (Contract contract in salariat.Contracte)
            {
                LoadAudit(session, contract);

                // Skips the contract when it has no audits, starts in the future or ended on or
                // before Utils.RevisalStartDateValue.
                if (!AdaugaPrimaInregistrare())
                    continue;

                // EsteActualizareCor runs first for every index and, when it returns true, has
                // already copied the new Cor into the last interval; such rows are then not
                // replayed unless they are reactivations.
                for (var i = 0; i < ContractAudits.Count; i++)
                    if (!EsteActualizareCor(i) || IsOperatieCuActualizareCorLaUpdate(i))
                        PrelucreazaOperatie(i);

                // AddRange copies the references, so clearing Result afterwards leaves the
                // collected intervals intact.
                ResultatToateContractele.AddRange(Result);
                Result.Clear();
            }

            // NrCrt is assigned only after all contracts are merged, so numbering runs 1, 2, 3
            // continuously across contracts.
            for (var i = 0; i < ResultatToateContractele.Count; i++)
                ResultatToateContractele[i].NrCrt = i + 1;

            return ResultatToateContractele;
        }

        /// <summary>
        /// Returns true only for ReactivareIncetareContract, which lets a reactivation be replayed
        /// even when the same row also raises the Cor version.
        /// </summary>
        private static bool IsOperatieCuActualizareCorLaUpdate(Int32 currentIndex)
        {
            ContractAudit current = ContractAudits[currentIndex];
            TipOperatie operatie = current.StareCurenta.TipOperatie;

            // ReSharper disable once RedundantIfElseBlock
            if (operatie == TipOperatie.ReactivareIncetareContract)
                // ReSharper disable once RedundantJumpStatement
                return true;
            else
                return false;
        }

        /// <summary>
        /// Dispatches one audit row by its TipOperatie; operation types with no case are ignored,
        /// and most cases skip rows whose relevant date satisfies EsteInViitor.
        /// </summary>
        private static void PrelucreazaOperatie(Int32 currentIndex)
        {
            ContractAudit current = ContractAudits[currentIndex];
            DateTime operationDate;

            switch (current.StareCurenta.TipOperatie)
            {
                case TipOperatie.Corectie:
                    operationDate = current.DataConsemnare;

                    if (operationDate.EsteInViitor())
                        break;

                    PrelucreazaCorectie(currentIndex);
                    break;

                case TipOperatie.Modificare:
                    operationDate = current.DataConsemnare;

                    if (operationDate.EsteInViitor())
                        break;

                    PrelucreazaModificare(currentIndex);
                    break;

                // PrelucreazaIncetare checks the state type and date itself, so no check is needed
                // here.
                case TipOperatie.IncetareContractIndividualDeMunca:
                    PrelucreazaIncetare(current);
                    break;

                case TipOperatie.MutareDefinitivaLocuInstitutie:
                    // A definitive move whose audited state is still active does not alter the
                    // intervals.
                    if (current.StareCurenta is ContractStareActivAudit)
                        break;

                    // Both calls run, but each returns early unless StareCurenta is of its own
                    // state type.
                    PrelucreazaIncetare(current);
                    PrelucreazaMutare(current);
                    break;

                case TipOperatie.AnulareIncetareContract:
                    // The cast throws InvalidCastException if the state of this row is not a
                    // ContractStareIncetareAudit.
                    operationDate = ((ContractStareIncetareAudit)current.StareCurenta).DataIncetare;

                    if (operationDate.EsteInViitor())
                        break;

                    // Discards everything after the termination split by going back to the
                    // snapshot taken before it, then splits again at the same date with the values
                    // of this row; if no termination was seen, CopyList yields an empty list.
                    Result = CopyList(CopieIncetare);
                    PrelucreazaComun(current, operationDate);
                    break;

                case TipOperatie.DocumentAnularePrinStergereIL:
                    PrelucreazaAnulareStare<ContractStareIncetareAudit>(null);
                    break;

                case TipOperatie.ReactivareIncetareContract:
                    operationDate = ((ContractStareReactivareAudit)current.StareCurenta).DataReactivare;

                    if (operationDate.EsteInViitor())
                        break;

                    PrelucreazaComun(current, operationDate);
                    break;

                // These three operations all carry a ContractStareMutareAudit and split the
                // intervals at its DataMutare.
                case TipOperatie.SuspendareLegaleMASSRom:
                case TipOperatie.ReluareActivitate:
                case TipOperatie.TransformareContract:
                    PrelucreazaMutare(current);
                    break;

                case TipOperatie.AnulareSuspendareLegaleMASSRom:
                    PrelucreazaAnulareStare<ContractStareMutareAudit>(ContractStareCod.Transfer);
                    break;

                case TipOperatie.AnulareReluareAtivitate:
                    PrelucreazaAnulareStare<ContractStareMutareAudit>(ContractStareCod.Reluare);
                    break;

                case TipOperatie.AnulareTransformareContract:
                    PrelucreazaAnulareStare<ContractStareMutareAudit>(ContractStareCod.Transformare);
                    break;
            }
        }

        /// <summary>
        /// Splits Result at DataMutare, after saving the current intervals in CopieMutare; returns
        /// without change when the state is not a mutare state or the date is in the future.
        /// </summary>
        private static void PrelucreazaMutare(ContractAudit contractAudit)
        {
            ContractStareMutareAudit starecurenta = contractAudit.StareCurenta as ContractStareMutareAudit;
            if (starecurenta == null)
                return;

            DateTime data = starecurenta.DataMutare;

            if (starecurenta.DataMutare.EsteInViitor())
                return;

            CopieMutare = CopyList(Result);
            PrelucreazaComun(contractAudit, data);
        }

        /// <summary>
        /// Same as PrelucreazaMutare but for termination states: saves Result into CopieIncetare,
        /// then splits at DataIncetare.
        /// </summary>
        private static void PrelucreazaIncetare(ContractAudit contractAudit)
        {
            ContractStareIncetareAudit starecurenta = contractAudit.StareCurenta as ContractStareIncetareAudit;
            if (starecurenta == null)
                return;

            DateTime data = starecurenta.DataIncetare;

            if (data.EsteInViitor())
                return;

            CopieIncetare = CopyList(Result);
            PrelucreazaComun(contractAudit, data);            
        }

        /// <summary>
        /// Incarcare toate valorile audit pentru un contract
        /// </summary>
        /// <param name="session"></param>
        /// <param name="contract"></param>
        private static void LoadAudit(ISession session, Contract contract)
        {
            // Projects into new ContractAudit objects whose Entity is a stub Contract carrying
            // only Id; the AuditId ordering is what makes index-based comparison with the previous
            // row valid.
            ContractAudits = session.Query<ContractAudit>()
                                    .Where(ca => ca.Entity == contract)
                                    .OrderBy(ca => ca.AuditId)
                                    .Select(ca => new ContractAudit
                                    {
                                        // Proprietati din tabela de baza
                                        AuditId = ca.AuditId,
                                        Cor = ca.Cor,
                                        DataConsemnare = ca.DataConsemnare,
                                        DataContract = ca.DataContract,
                                        DataInceputContract = ca.DataInceputContract,
                                        DataSfarsitContract = ca.DataSfarsitContract,
                                        DetaliiMutare = ca.DetaliiMutare,

                                        Entity = new Contract
                                        {
                                            Id = ca.Entity.Id
                                        },
                                        ExceptieDataSfarsit = ca.ExceptieDataSfarsit,
                                        NumarContract = ca.NumarContract,
                                        Salariu = ca.Salariu,
                                        StareCurenta = ca.StareCurenta,
                                        TimpMunca = ca.TimpMunca,
                                        TipActualizare = ca.TipActualizare,
                                        TipContract = ca.TipContract,
                                        TipDurata = ca.TipDurata,
                                        TipNorma = ca.TipNorma
                                    })
                                    .ToList();
        }

        /// <summary>
        /// In cazul unei actualizari de cor, se prelucreaza doar in RaportVechime datele asociate cu Cor-ul
        /// </summary>
        /// <param name="indexCurent"></param>
        /// <returns></returns>
        private static bool EsteActualizareCor(int indexCurent)
        {
            // Index 0 has no previous row to compare with, so it is never treated as a Cor update.
            if (indexCurent >= ContractAudits.Count || indexCurent < 1)
                return false;

            // A Cor counts as updated only when Versiune grows and Cod stays the same, for example
            // Cod unchanged with Versiune going from 1 to 2; a changed Cod is replayed as a normal
            // operation.
            if (ContractAudits[indexCurent].Cor.Versiune <= ContractAudits[indexCurent - 1].Cor.Versiune)
                return false;

            // Pentru o corectie de cor se prelucreaza doar sectiunea corespunzatoare, deci Continut Contract din XML
            if (ContractAudits[indexCurent].Cor.Cod != ContractAudits[indexCurent - 1].Cor.Cod)
                return false;

            // The new Cor is written onto the most recent interval instead of starting a new
            // interval.
            Result[Result.Count - 1].Cor = ContractAudits[indexCurent].Cor;
            return true;
        }

        /// <summary>
        /// Pentru fiecare contract se adauga intervalul in care se incadreaza
        /// </summary>
        /// <returns></returns>
        private static bool AdaugaPrimaInregistrare()
        {
            // Returning false makes GetIntervaleVechimi skip the contract and add no intervals for
            // it.
            if (ContractAudits.Count == 0)
                return false;

            ContractAudit initialContractAudit = ContractAudits[0];
            DateTime infoData = initialContractAudit.DataInceputContract;

            // For a contract brought in through DetaliiMutare, seniority starts at DataImport
            // rather than at DataInceputContract.
            if (initialContractAudit.DetaliiMutare != null)
                infoData = initialContractAudit.DetaliiMutare.DataImport;

            if (infoData.EsteInViitor())
                return false;

            ContractAudit ultimContractAudit = ContractAudits[ContractAudits.Count - 1];

            // A contract whose last state is a termination dated on or before
            // Utils.RevisalStartDateValue yields no interval at all.
            if (ultimContractAudit.StareCurenta is ContractStareIncetareAudit
                && ((ContractStareIncetareAudit)ultimContractAudit.StareCurenta).DataIncetare <= Utils.RevisalStartDateValue)
                return false;

            // Adaugarea primului interval de vechime
            RaportVechime info = RaportVechimeNou(initialContractAudit);
            // Clamps the start: a contract that began before Utils.RevisalStartDateValue starts
            // its first interval at that value instead.
            info.DataInceputVechime = (infoData >= Utils.RevisalStartDateValue ? infoData : Utils.RevisalStartDateValue);

            Result.Add(info);
            return true;
        }

        /// <summary>
        /// Poate creea o copie a unei liste
        /// </summary>
        /// <param name="sursa"></param>
        /// <returns></returns>
        private static List<RaportVechime> CopyList(List<RaportVechime> sursa)
        {
            // A null source gives an empty list rather than null, so callers can assign the result
            // to Result directly.
            List<RaportVechime> copy = new List<RaportVechime>();

            if (sursa == null)
                return copy;

            // Each element goes through Clone, so the returned list is a new list distinct from
            // the source.
            foreach (RaportVechime raport in sursa)
                copy.Add(raport.Clone());

            return copy;
        }

        /// <summary>
        /// Creeaza un nou obiect de tip RaportVechime cu toate datele din contractAudit
        /// </summary>
        /// <param name="contractAudit"></param>
        /// <returns></returns>
        private static RaportVechime RaportVechimeNou(ContractAudit contractAudit)
        {
            // Start and end are set to the widest range; callers overwrite the start, and the end
            // stays MaxValue unless a later interval follows.
            RaportVechime raport = new RaportVechime();
            raport.CopyOriginalValues(contractAudit);
            raport.DataInceputVechime = DateTime.MinValue;
            raport.DataSfarsitVechime = DateTime.MaxValue;
            return raport;
        }

        /// <summary>
        /// Prelucreaza toate corectiile (excluzand doar cazul in care data de consemnare este in viitor)
        /// </summary>
        /// <param name="indexCurent"></param>
        private static void PrelucreazaCorectie(Int32 indexCurent)
        {
            // 26.11.2012
            // La corectii si modificari, prima data se verifica daca DataInceputContract-ul nou este mai mic sau mai mare decat DataInceputContract-ul vechi
            // Daca este mai mic, o sa creeze un interval nou
            // Altfel, nu mai trebuie verificat mai departe, pentru ca sa nu se creeze inca unul nou
            bool hasInceputContract = PrelucreazaDataInceputContract(indexCurent);

            // Index 0 has no previous row, so there is nothing to compare for number or date
            // changes.
            if (indexCurent < 1)
                return;

            // Unlike PrelucreazaModificare, a correction of NumarContract or DataContract is
            // written onto every interval of the contract, including earlier ones.
            if (ContractAudits[indexCurent - 1].NumarContract != ContractAudits[indexCurent].NumarContract
                || ContractAudits[indexCurent - 1].DataContract != ContractAudits[indexCurent].DataContract)
                foreach (RaportVechime interval in Result)
                {
                    interval.NumarContract = ContractAudits[indexCurent].NumarContract;
                    interval.DataContract = ContractAudits[indexCurent].DataContract;
                }

            if (hasInceputContract)
                return;

            // In RaportSalarium nu se pastreaza raportcor, decat in cazul in care se modifica valoarea pe numar contract sau data contract! (in RaportAngajator se pastreaza daca modifica orice)
            ComunModificareCorectie(indexCurent);
        }

        /// <summary>
        /// Prelucreaza toate modificarile, mai putin cazul in care data consemnarii este in viitor
        /// Va tine cont de numele, data contractului
        /// </summary>
        /// <param name="indexCurent"></param>
        private static void PrelucreazaModificare(Int32 indexCurent)
        {
            // When the start date changed, the intervals were already reshaped there and
            // startIndex stays 0, so a number change below applies to all intervals.
            bool hasInceputContract = PrelucreazaDataInceputContract(indexCurent);
            int startIndex = 0;

            // Daca se schimba inceputul contractului, se va creea un nou interval 
            // Nu mai trebuie prelucrat in continuare
            if (hasInceputContract == false)
                startIndex = ComunModificareCorectie(indexCurent);

            // La schimbarea numarului contractului, se schimba numarul doar in perioada in care se 
            // prelucreaza aceasta modificare
            if (indexCurent >= 1 && ContractAudits[indexCurent - 1].NumarContract != ContractAudits[indexCurent].NumarContract)
                for (int i = startIndex; i < Result.Count; i++)
                    Result[i].NumarContract = ContractAudits[indexCurent].NumarContract;
        }

        /// <summary>
        /// Returns true when the row changes DataInceputContract and the intervals were reshaped
        /// for it; returns false for index 0 or an unchanged start date.
        /// </summary>
        private static bool PrelucreazaDataInceputContract(Int32 indexCurent)
        {
            ContractAudit contractAudit = ContractAudits[indexCurent];

            // Daca este o corectie, data inceput va fi aceeasi
            if (indexCurent < 1 || ContractAudits[indexCurent - 1].DataInceputContract == contractAudit.DataInceputContract)
                return false;

            DateTime inceputContract = contractAudit.DataInceputContract;

            // daca se schimba data de inceput sa fie mai mica, se face copy peste tot
            if (inceputContract < Result[0].DataInceputVechime)
            {
                Result[0].CopyOriginalValues(contractAudit);
                Result[0].DataInceputVechime = inceputContract;
            }
            else
            {
                // Daca se schimba data de inceput, sa fie mai mare mica ,se face copy pana gaseste fiecare interval in parte
                // Se sterg toate intervalele anterioare, pentru ca acestea nu sunt valabile
                for (int i = 0; i < Result.Count; i++)
                {
                    // Finds the interval containing the new start; for intervals from day 1 to day
                    // 30 and from day 31 to MaxValue, a new start of day 40 matches the second
                    // one, which takes the new values and start, and the first is removed.
                    if (Result[i].DataInceputVechime <= inceputContract && inceputContract < Result[i].DataSfarsitVechime)
                    {
                        Result[i].CopyOriginalValues(contractAudit);
                        Result[i].DataInceputVechime = inceputContract;

                        // Aici sterge intervalele anterioare
                        Result.RemoveRange(0, i);
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Applies a correction or modification at DataConsemnare and returns the index of the
        /// interval that now holds the values of this row.
        /// </summary>
        private static Int32 ComunModificareCorectie(Int32 indexCurent)
        {
            int startIndex;
            ContractAudit contractAudit = ContractAudits[indexCurent];

            for (startIndex = 0; startIndex < Result.Count; startIndex++)
            {
                //daca data de consemnare a corectiei intervine dupa data de inceput a intervalului si inainte de data de sfarsit a intervalului
                if (Result[startIndex].DataInceputVechime <= contractAudit.DataConsemnare
                    && contractAudit.DataConsemnare < Result[startIndex].DataSfarsitVechime)
                {
                    //daca data de consemnare este egala cu data de inceput a intervalului, doar se suprascrie intervalul existent
                    if (Result[startIndex].DataInceputVechime == contractAudit.DataConsemnare)
                    {
                        // No split is needed when the change takes effect on the first day of an
                        // existing interval.
                        Result[startIndex].CopyOriginalValues(contractAudit);
                        break;
                    }

                    Result[startIndex].DataSfarsitVechime = contractAudit.DataConsemnare.AddDays(-1);

                    // Adauga intervalul nou
                    RaportVechime info = RaportVechimeNou(contractAudit);
                    info.DataInceputVechime = contractAudit.DataConsemnare;
                    
                    // Ultima valoare safrsit de vechime trebuie sa fie MaxValue
                    if (startIndex < Result.Count - 1)
                        info.DataSfarsitVechime = Result[startIndex + 1].DataInceputVechime.AddDays(-1);

                    Result.Insert(++startIndex, info);
                    break;
                }
            }

            // Reached only when DataConsemnare precedes the start of the first interval, since the
            // last interval always runs to MaxValue.
            if (startIndex == Result.Count)
            {
                startIndex = 0;
                if (contractAudit.DataConsemnare < Utils.RevisalStartDateValue)
                {
                    // Changes recorded before Utils.RevisalStartDateValue are folded into the
                    // first interval instead of adding an interval before that value.
                    Result[0].CopyOriginalValues(contractAudit);
                }
                else
                {
                    RaportVechime info = RaportVechimeNou(contractAudit);
                    info.DataInceputVechime = contractAudit.DataConsemnare;
                    Result.Insert(0, info);
                    // The prepended interval ends the day before the former first interval begins.
                    Result[0].DataSfarsitVechime = Result[1].DataInceputVechime.AddDays(-1);
                }
            }

            return startIndex;
        }

        /// <summary>
        /// Moves the start of the last termination interval to the DataIncetare of the given row;
        /// FindLast returns null when no interval has a termination state, and the cast requires a
        /// termination state on the row.
        /// </summary>
        private static void PrelucreazaCorectieIncetareContract(ContractAudit contractAudit)
        {
            RaportVechime ultimulInterval = Result.FindLast(interval => interval.StareCurenta is ContractStareIncetareAudit);
            ultimulInterval.DataInceputVechime = ((ContractStareIncetareAudit)contractAudit.StareCurenta).DataIncetare;
        }

        /// <summary>
        /// Splits the interval that contains data into one ending the day before data and a new
        /// interval with the values of the row starting on data; if no interval contains data,
        /// Result is left unchanged.
        /// </summary>
        private static void PrelucreazaComun(ContractAudit contractAudit, DateTime data)
        {
            // Only the first matching interval is split, because the loop breaks right after the
            // insert.
            for (var i = 0; i < Result.Count; i++)
                if (Result[i].DataInceputVechime <= data && Result[i].DataSfarsitVechime > data)
                {
                    Result[i].DataSfarsitVechime = data.AddDays(-1);

                    var rap = RaportVechimeNou(contractAudit);
                    rap.DataInceputVechime = data;

                    // Data de sfarsit de vechime pretotdeauna == DateTime.MaxValue, exceptie sunt
                    // anulari, prin care se va copia ultimul interval
                    if (i < Result.Count - 1)
                        rap.DataSfarsitVechime = Result[i + 1].DataInceputVechime.AddDays(-1);

                    // ++i inserts the new interval directly after the one that was shortened.
                    Result.Insert(++i, rap);
                    break;
                }
        }        
        #endregion

        #region Sporuri

        /// <summary>
        /// Lists every Spor of every contract of the salariat as report rows numbered in the order
        /// the query returns them.
        /// </summary>
        public static List<RaportSporuri> GetSporuri(Salariat salariat, ISession session)
        {
            int nrCrt = 1;

            // The database query returns only the entities; ToList materializes them, so the
            // numbering and string formatting below run in memory.
            return (from s in session.Query<Spor>()
                    where s.Contract.Salariat.Id == salariat.Id
                    select new
                    {
                        Spor = s
                    })
                    .ToList()
                    .Select(s => new RaportSporuri
                    {
                        NrCrt = nrCrt++,
                        NumarDataContract = s.Spor.Contract.NumarContract + "/" + s.Spor.Contract.DataContract.ToString("dd.MM.yyyy"),
                        Denumire = s.Spor.Tip.NumeAfisat,
                        Valoare = Math.Round(s.Spor.Valoare, 2),
                        Procentual = s.Spor.IsProcent ? "Da" : "Nu"
                    })
                    .ToList();
        }

        #endregion

        #region Suspendari

        /// <summary>
        /// Flattens the suspensions of every given Intervale into one list; nrCrt is shared across
        /// contracts, so numbering does not restart per contract.
        /// </summary>
        public static List<RaportSuspendare> GetSuspendari(Intervale[] contracte, ISession session)
        {
            int nrCrt = 1;

            var list = new List<RaportSuspendare>();

            foreach (var intervale in contracte)
            {
                // ToList evaluates the query at once, so nrCrt++ runs in the order contracts and
                // suspensions are enumerated.
                list.AddRange(
                    (from susp in intervale.Suspendari
                        select
                            new RaportSuspendare
                                {
                                    NrCrt = nrCrt++,
                                    NumarDataContract =
                                        intervale.Contract.NumarContract + "/" +
                                        intervale.Contract.DataContract.ToString(Utils.ReportDateFormat),
                                    DataInceput = susp.DataInceput.ToString(Utils.ReportDateFormat),
                                    DataSfarsit = susp.DataSfarsit.HasValue
                                                      ? susp.DataSfarsit.Value.ToString(Utils.ReportDateFormat)
                                                      : string.Empty,
                                    DataIncetare =
                                        susp.DataIncetare.HasValue
                                            ? susp.DataIncetare.Value.ToString(Utils.ReportDateFormat)
                                            : string.Empty,
                                            TemeiSuspendare = StringEnum.GetExtraInfo(susp.TemeiLegal)
                                }
                        ).ToList());
            }

            return list;
        }
        #endregion


        #region Detasari

        /// <summary>
        /// Flattens the detasari of every given Intervale into one continuously numbered list,
        /// using the same pattern as GetSuspendari.
        /// </summary>
        public static List<RaportDetasare> GetDetasari(Intervale[] contracte, ISession session)
        {
            int nrCrt = 1;

            var list = new List<RaportDetasare>();

            foreach (var intervale in contracte)
            {
                list.AddRange(
                    (from detasare in intervale.Detasari
                     select
                         new RaportDetasare
                         {
                             NrCrt = nrCrt++,
                             NumarDataContract = intervale.Contract.NumarContract + "/" + intervale.Contract.DataContract.ToString(Utils.ReportDateFormat),
                             DataInceput = detasare.DataInceput.ToString(Utils.ReportDateFormat),
                             DataIncetare = detasare.DataIncetare.HasValue ? detasare.DataIncetare.Value.ToString(Utils.ReportDateFormat) : String.Empty,
                             DataSfarsit = detasare.DataSfarsit.ToString(Utils.ReportDateFormat),
                             AngajatorCui = detasare.AngajatorCui,
                             AngajatorNume = detasare.AngajatorNume,
                             AngajatorNationalitate = detasare.Nationalitate.Nume
                         }
                        ).ToList());
            }

            return list;
        }
        #endregion

    }
}
