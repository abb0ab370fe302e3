/*
 * Extends the contract audit record with a seniority interval and a row counter, and adds
 * read-only text properties that format its dates, enum values and state for a report. The
 * interval dates and the contract date use the fixed pattern dd.MM.yyyy, while the end,
 * termination and reactivation dates use Utils.ReportDateFormat. CopyCorectieValues copies
 * contract fields from another audit record. CopyOriginalValues also copies the state and
 * employee, but only under a condition. Clone builds a copy through CopyOriginalValues and then
 * copies the two interval dates.
 */
using System;
using Revisal.Entities;

namespace Draverix.Revisal.UI.Rapoarte
{
    public class RaportVechime : ContractAudit
    {
        public int NrCrt { get; set; }

        /// <summary>
        /// DateTime.MaxValue marks an interval that is still open, and Vechime then prints Prezent
        /// instead of an end date.
        /// </summary>
        public DateTime DataSfarsitVechime { get; set; }

        public DateTime DataInceputVechime { get; set; }

        #region proprietati string

        /// <summary>
        /// Example: a start of 1 March 2015 and an end of DateTime.MaxValue give "01.03.2015 -
        /// Prezent"; any other end date is printed with the same pattern.
        /// </summary>
        public string Vechime
        {
            get
            {
                string result;
                result = DataInceputVechime.ToString("dd.MM.yyyy") + " - ";
                if (DataSfarsitVechime != DateTime.MaxValue)
                {
                    return result + DataSfarsitVechime.ToString("dd.MM.yyyy");
                }
                else
                {
                    return result + "Prezent";
                }
            }
        }

        /// <summary>
        /// Joins the number and the contract date with a slash, so 12 and 5 March 2015 give
        /// "12/05.03.2015".
        /// </summary>
        public string strNumarContract
        {
            get
            {
                string result;
                result = NumarContract.ToString() + "/" + DataContract.ToString("dd.MM.yyyy");
                return result;
            }
        }

        public string strTipContract
        {
            get
            {
                return StringEnum.GetStringValue(TipContract);
            }
        }

        public string strTipOperatie
        {
            get
            {
                return StringEnum.GetStringValue(StareCurenta.TipOperatie);
            }
        }

        public string strTipDurata
        {
            get
            {
                return StringEnum.GetStringValue(TipDurata);
            }
        }

        public string strTipNorma
        {
            get
            {
                return StringEnum.GetStringValue(TipNorma);
            }
        }

        public string strTipIntervalRepartizare
        {
            get
            {
                return StringEnum.GetStringValue(TimpMunca.IntervalTimp);
            }
        }

        public string strTimpMunca
        {
            get
            {
                return Utils.SafeToString(TimpMunca.Durata);
            }
        }

        public string strCor
        {
            get
            {
                return Cor.Cod + " - " + Cor.Nume;
            }
        }

        public string strDataSfarsitContract
        {
            get
            {
                // A null end date yields an empty string instead of a formatted date.
                if (DataSfarsitContract == null) return string.Empty;
                return DataSfarsitContract.Value.ToString(Utils.ReportDateFormat);
            }
        }

        public string strExceptieDataSfarsit
        {
            get
            {
                if (ExceptieDataSfarsit == null) return string.Empty;
                return StringEnum.GetExtraInfo(ExceptieDataSfarsit);
            }
        }

        public string strDataIncetareContract
        {
            get
            {
                string data = string.Empty;
                // Stays empty unless the current state is a termination audit state; any other
                // state, or a null one, fails the is test.
                if (this.StareCurenta is ContractStareIncetareAudit)
                {
                    data = ((ContractStareIncetareAudit)StareCurenta).DataIncetare.ToString(Utils.ReportDateFormat);
                }
                return data;
            }
        }

        public string strTemeiLegalIncetare
        {
            get
            {
                string temeilegalincetare = string.Empty;
                if (this.StareCurenta is ContractStareIncetareAudit)
                {
                    ContractStareIncetareAudit incetareDetasareaudit = (ContractStareIncetareAudit)StareCurenta;

                    // The legal basis text and its extra info are joined by a single space.
                    temeilegalincetare = StringEnum.GetStringValue(incetareDetasareaudit.TemeiLegal) + " " +
                                         StringEnum.GetExtraInfo(incetareDetasareaudit.TemeiLegal);
                }

                return temeilegalincetare;
            }
        }

        public string strDataReactivare
        {
            get
            {
                string data = string.Empty;
                // Works like the termination date: only a reactivation audit state yields a date,
                // and every other state gives an empty string.
                if (this.StareCurenta is ContractStareReactivareAudit)
                {
                    data = ((ContractStareReactivareAudit)StareCurenta).DataReactivare.ToString(Utils.ReportDateFormat);
                }
                return data;
            }
        }


        #endregion

        #region metode
        public void CopyOriginalValues(ContractAudit sursa)
        {
            CopyCorectieValues(sursa);
            // The state and employee come from the source when this object has no state yet, or
            // when the source operation is not Modificare; a Modificare source leaves an existing
            // state untouched.
            if (this.StareCurenta == null || sursa.StareCurenta.TipOperatie != TipOperatie.Modificare)
            {
                StareCurenta = sursa.StareCurenta;
                Salariat = sursa.Salariat;
            }
        }

        /// <summary>
        /// Assigns each listed contract field from the source; the state, employee and interval
        /// dates are left as they are.
        /// </summary>
        public void CopyCorectieValues(ContractAudit sursa)
        {
            Radiat = sursa.Radiat;
            DataConsemnare = sursa.DataConsemnare;
            TipDurata = sursa.TipDurata;
            TipNorma = sursa.TipNorma;
            TimpMunca = sursa.TimpMunca;
            TipContract = sursa.TipContract;
            NumarContract = sursa.NumarContract;
            NumereContractVechi = sursa.NumereContractVechi;
            DataContract = sursa.DataContract;
            DateContractVechi = sursa.DateContractVechi;
            DataInceputContract = sursa.DataInceputContract;
            DataSfarsitContract = sursa.DataSfarsitContract;
            Salariu = sursa.Salariu;
            Cor = sursa.Cor;

            ExceptieDataSfarsit = sursa.ExceptieDataSfarsit;
        }

        public RaportVechime Clone()
        {
            RaportVechime rv = new RaportVechime();
            // Whether the state and employee carry over follows the CopyOriginalValues rule for
            // the new object's own state; the interval dates are copied afterwards.
            rv.CopyOriginalValues(this);

            rv.DataInceputVechime = this.DataInceputVechime;
            rv.DataSfarsitVechime = this.DataSfarsitVechime;
            return rv;
        }

        #endregion
    }
}
