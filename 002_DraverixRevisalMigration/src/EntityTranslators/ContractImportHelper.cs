/*
 * Converts a contract source row into a Contract entity and writes the conversion time to Trace.
 * Translate copies the row's fields and resolves its ids through NomenclatoareV5, and
 * GetStareCurenta picks the contract's current state from the ending flag, the end date and the
 * reactivation id.
 */
using System;
using System.Diagnostics;
using static Draverix.Revisal.Migration.Revisal206;
using Revisal.Entities;

namespace Draverix.Revisal.Migration.EntityTranslators
{
    public class ContractImportHelper : IEntityTranslator
    {

        public AuditableEntity TranslateEntity(AutoMappedAuditableEntity entity)
        {
            // Both type checks must pass, so any other entity or row type yields null rather than
            // an exception.
            if (entity.SourceRow as TblContracteRow != null && entity as AutoMappedContract != null)
            {
                var sw = new Stopwatch();
                sw.Start();
                var result = Translate(entity.SourceRow as TblContracteRow);
                sw.Stop();
                Trace.WriteLine(string.Format("-------------------{0} for {1}", sw.ElapsedMilliseconds, entity.EntityName));
                return result;
            }
            return null;
        }

        public Contract Translate(TblContracteRow toBeTranslated)
        {
            // Starts from the instance NhConfiguration.Get returns and overwrites its fields from
            // the row.
            Contract contract = NhConfiguration.Get<Contract>();
            contract.NumarContract = toBeTranslated.ContractNumar;
            contract.Detalii = toBeTranslated.ContractDetalii.MaxLenght(255);
            contract.DataInceputContract = toBeTranslated.ContractDataInceput.ToDateTime();
            contract.DataSfarsitContract = toBeTranslated.ContractDataSfirsit.ToNullableDateTime();
            contract.DataContract = toBeTranslated.ContractData.ToDateTime();
            contract.TipContract=NomenclatoareV5.GetTipContract(toBeTranslated.ContractTipID);
            contract.TipDurata = NomenclatoareV5.GetTipDurata(toBeTranslated.TipDurataID);
            contract.TipNorma = NomenclatoareV5.GetTipNorma(toBeTranslated.TipNormaID);
            contract.Cor = NomenclatoareV5.GetCor(toBeTranslated.CorID);
            // TipDurata must already be set, because the state choice reads it to decide whether a
            // past end date counts as an ending.
            ContractStare contractStare = GetStareCurenta(toBeTranslated, contract.TipDurata);
            contract.StareCurenta = contractStare;
            // Links the state back to its contract so both sides of the relation refer to each
            // other.
            contract.StareCurenta.Contract = contract;
            contract.DataConsemnare = toBeTranslated.ContractDataInf.ToDateTimeMultiFormat();
            return contract;
        }

        /// <summary>
        /// Picks one state in priority order: ending, then reactivation, then active. The end-date
        /// test compares with DateTime.Today, so the same row can map to active on one day and to
        /// ended on a later one.
        /// </summary>
        private static ContractStare GetStareCurenta(Revisal206.TblContracteRow toBeTranslated, TipDurata durata)
        {
            ContractStare stareCurenta;

            bool isBefinitivExpirat = false;
            // Example: an indefinite contract with an end date of yesterday and ContractIncetat 0
            // still becomes ContractStareIncetare through this flag.
            if (durata == TipDurata.Nedeterminata)
            {
                var dataSfirsit = toBeTranslated.ContractDataSfirsit.ToNullableDateTime();
                if (dataSfirsit.HasValue)
                {
                    if (dataSfirsit < DateTime.Today) {
                        isBefinitivExpirat = true;
                    }
                }
            }



            // Ending wins over reactivation, so a row with ContractIncetat 1 and a positive
            // TemeiReactivareID is mapped as ended.
            if (toBeTranslated.ContractIncetat == 1 || isBefinitivExpirat) //cand e expirat e ca posibil s-a incerat, dar nu s-a trecut situatie in warning
            {
                var stare = new ContractStareIncetare();
                stare.Explicatie = toBeTranslated.ContractTemeiIncetare;
                stare.DataIncetare = toBeTranslated.ContractDataIncetarii.ToDateTime();
                stare.TemeiLegal = NomenclatoareV5.GetTemeiIncetare(toBeTranslated.TemeiIncetareID);
                stareCurenta = stare;
            }
            else if (toBeTranslated.TemeiReactivareID > 0)
            {
                // Reached only for a positive TemeiReactivareID; zero or a negative id falls
                // through to the active state.
                var stare = new ContractStareReactivare();
                stare.TemeiLegal = NomenclatoareV5.GetTemeiReactivare(toBeTranslated.TemeiReactivareID);
                stare.DataReactivare = toBeTranslated.ContractDataReactivare.ToDateTime();
                stare.Explicatie = toBeTranslated.MotivModificareExplicatie;
                stareCurenta = stare;
            }
            else
            {
                var stare = new ContractStareActiv();
                stareCurenta = stare;
            }
            return stareCurenta;
        }
    }
}
