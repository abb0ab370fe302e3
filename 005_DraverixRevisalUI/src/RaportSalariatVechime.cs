/*
 * Builds an employee's seniority report. Each row is a period in which a contract kept the same
 * occupation code and the same total pay (salary plus bonuses). GetIntervaleVechimi loads the
 * employee's contracts and their audit snapshots, groups the snapshots by contract and walks each
 * group in AuditId order. It opens a row on the first snapshot and a new row whenever the
 * occupation code or total pay changes. It gives each row a "dd.MM.yyyy - dd.MM.yyyy" or
 * "dd.MM.yyyy - Prezent" period, and a last pass aligns adjacent rows of one contract.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Revisal.Entities;

using NHibernate;
using NHibernate.Linq;
using NHibernate.Transform;

namespace Draverix.Revisal.UI
{
    /// <summary>
    /// Acts as both the projection target of the audit query and the report row. Vechime, NrCrt,
    /// Sporuri and NumarContract start empty and are filled in by GetIntervaleVechimi.
    /// </summary>
    public class RaportSalariatVechime
    {
        public virtual string NumarContract { get; set; }
        public virtual DateTime DataContract { get; set; }
        public virtual int Salariu { get; set; }
        /// <summary>
        /// Display text of the snapshot's state type, or of the contract's termination state once
        /// that termination date has passed.
        /// </summary>
        public virtual string StareCurenta { get; set; }
        /// <summary>
        /// Salariu plus the sum of the snapshot's bonus values, for example 3000 + 200 + 300 =
        /// 3500. A change in this value between snapshots starts a new row.
        /// </summary>
        public virtual double SalariuTotal { get; set; }
        public virtual string DataSfarsit { get; set; }

        public virtual ContractAudit ContractAudit { get; set; }

        public virtual Guid Id { get; set; }

        public virtual ContractStareAudit StareCurentaObj { get; set; }

        /// <summary>
        /// Read from the snapshot, but on a contract's first row it is replaced by the contract's
        /// own DataInceputContract.
        /// </summary>
        public virtual DateTime DataC { get; set; }

        public virtual DateTime? DataS { get; set; }

        public virtual TipContract TipContractObj { get; set; }

        public virtual string Functie { get; set; }

        /// <summary>
        /// Period text for the row, built from DataInceputVechime and an end date, or ending in
        /// "Prezent".
        /// </summary>
        public virtual string Vechime { get; set; }

        /// <summary>
        /// End of the row's period. On a first row it is the earliest of now, DataS and a
        /// termination date.
        /// </summary>
        public DateTime? DataSfarsitVechime { get; set; }

        public DateTime? DataInceputVechime { get; set; }

        public virtual Cor Cor { get; set; }

        public virtual DateTime DataInceput { get; set; }
        public virtual DateTime DataConsemnare { get; set; }

        public virtual DateTime DataIncetare { get; set; }

        public virtual DateTime DataReactivare { get; set; }

        /// <summary>
        /// Taken from the live contract (Entity.StareCurenta), not from the snapshot, so every
        /// snapshot of one contract sees the same state.
        /// </summary>
        public virtual ContractStare StareIncetareObj { get; set; }
        /// <summary>
        /// Report date written as "dd MMMM yyyy", so the month name follows the current culture.
        /// </summary>
        public virtual string DataCurenta { get; set; }
        /// <summary>
        /// One-based position of the row among the rows added to the result.
        /// </summary>
        public virtual int NrCrt { get; set; }
        public virtual double Sporuri { get; set; }
        public virtual string Contract { get; set; }
        public virtual Contract Entity { get; set; }
        /// <summary>
        /// Expects every snapshot to have a Cor, a StareCurenta and an Entity, since all three are
        /// dereferenced. Rows come out grouped by contract in query order, then in AuditId order
        /// within each contract.
        /// </summary>
        public static List<RaportSalariatVechime> GetIntervaleVechimi(Salariat salariat, ISession session)
        {
            // Occupation code of the last row opened. Zero at the start of each contract, which
            // sends the first snapshot into the opening branch.
            int nr = 0;
            int nrCrt = 0;
            // Total pay of the last row opened, compared with each later snapshot.
            double salariuTotal = 0;
            // The contract projection keeps only number, id and start date, which is all the loop
            // reads.
            var contracte = (from ca in session.Query<Contract>()
                             where ca.Salariat == salariat
                             select new Contract()
                             {
                                 NumarContract = ca.NumarContract,
                                 Id = ca.Id,
                                 DataInceputContract = ca.DataInceputContract
                             }).ToList();

			var lista = new List<RaportSalariatVechime>();
			// Ordering by AuditId lets the loop treat each snapshot as following the one before
			// it.
			var contracteAudit = (from ca in session.Query<ContractAudit>()
								  where ca.Salariat == salariat
								  orderby ca.AuditId
								  select new RaportSalariatVechime()
								  {
									  Id = ca.Id,
									  StareCurentaObj = ca.StareCurenta,
									  Contract = ca.NumarContract,
									  DataC = ca.DataInceputContract,
									  DataS = ca.DataSfarsitContract,
									  SalariuTotal = 0,
									  Salariu = ca.Salariu,
									  DataSfarsit = null,
									  Functie = ca.Cor.Cod + " - " + ca.Cor.Nume,
									  Vechime = null,
									  Cor = ca.Cor,
									  DataContract = ca.DataContract,
									  DataConsemnare = ca.DataConsemnare,
									  StareIncetareObj = ca.Entity.StareCurenta,
									  ContractAudit = ca,
									  DataCurenta = DateTime.Now.ToString("dd MMMM yyyy"),
									  Entity = ca.Entity
								  }).ToList();

            List<RaportSalariatVechime> contracteAuditSalariat = new List<RaportSalariatVechime>();

            foreach (Contract v in contracte)
            {
				// Filtering the in-memory list keeps the AuditId order.
				contracteAuditSalariat = contracteAudit.Where(c => c.Entity.Id == v.Id).ToList();

                for (int j = 0; j < contracteAuditSalariat.Count; j++)
                {
                    // The last snapshot in the group is the newest, so every row of a contract
                    // shows its latest number and contract date.
                    contracteAuditSalariat[j].DataContract = contracteAuditSalariat[contracteAuditSalariat.Count - 1].DataContract;
                    contracteAuditSalariat[j].Contract = contracteAuditSalariat[contracteAuditSalariat.Count - 1].Contract;
                    if (nr == 0)
                    {
                        nr = contracteAuditSalariat[j].Cor.Cod;
                        var spAud = contracteAuditSalariat[j].ContractAudit.SporuriSalariu.ToList();
                        contracteAuditSalariat[j].Sporuri = spAud == null ? 0 : spAud.Sum(sp => sp.Valoare);
                        salariuTotal = contracteAuditSalariat[j].SalariuTotal = contracteAuditSalariat[j].Salariu + (spAud == null ? 0 : spAud.Sum(sp => sp.Valoare));
                        contracteAuditSalariat[j].StareCurenta = StringEnum.GetStringValue(contracteAuditSalariat[j].StareCurentaObj.Tip);
                        contracteAuditSalariat[j].StareCurenta = StringEnum.GetStringValue(contracteAuditSalariat[j].StareCurentaObj.Tip);
						// now is both the upper bound and a marker: if minValue still equals it,
						// no earlier end date was found and the row reads "Prezent".
						DateTime now = DateTime.Now;
						DateTime minValue = now;
                        // The first row starts at the contract's start date, not at the snapshot's
                        // consignment date.
                        contracteAuditSalariat[j].DataC = v.DataInceputContract;
                        contracteAuditSalariat[j].DataInceputVechime = contracteAuditSalariat[j].DataC;
                        contracteAuditSalariat[j].NumarContract = contracteAuditSalariat[j].Contract + "/" + contracteAuditSalariat[j].DataContract.ToString("dd.MM.yyyy");

						if (contracteAuditSalariat[j].DataS.HasValue)
						{
							if ((DateTime)contracteAuditSalariat[j].DataS < minValue)
							{
								minValue = (DateTime)contracteAuditSalariat[j].DataS;
							}
						}

                        // Only a termination state can shorten the period here. A suspension is
                        // handled only in the other branch.
                        if (contracteAuditSalariat[j].StareIncetareObj is ContractStareIncetare)
                        {
                            if (((ContractStareIncetare)contracteAuditSalariat[j].StareIncetareObj).DataIncetare < minValue)
                            {
                                minValue = ((ContractStareIncetare)contracteAuditSalariat[j].StareIncetareObj).DataIncetare;
                            }
                        }
                        contracteAuditSalariat[j].DataSfarsitVechime = minValue;
                        if (minValue == now)
                        {
                            contracteAuditSalariat[j].Vechime = contracteAuditSalariat[j].DataInceputVechime.Value.ToString("dd.MM.yyyy") + " - Prezent";
                        }
                        else
                        {
                            contracteAuditSalariat[j].Vechime = contracteAuditSalariat[j].DataInceputVechime.Value.ToString("dd.MM.yyyy") + " - " + contracteAuditSalariat[j].DataSfarsitVechime.Value.ToString("dd.MM.yyyy");
                        }
                        contracteAuditSalariat[j].NrCrt = nrCrt + 1;
                        lista.Add(contracteAuditSalariat[j]);
                        nrCrt++;
                    }
                    else
                    {
                        contracteAuditSalariat[j].StareCurenta = StringEnum.GetStringValue(contracteAuditSalariat[j].StareCurentaObj.Tip);
                        var spAud = contracteAuditSalariat[j].ContractAudit.SporuriSalariu.ToList();
                        contracteAuditSalariat[j].Sporuri = spAud == null ? 0 : spAud.Sum(sp => sp.Valoare);
                        contracteAuditSalariat[j].SalariuTotal = contracteAuditSalariat[j].Salariu + (spAud == null ? 0 : spAud.Sum(sp => sp.Valoare));
                        // One assignment sets this snapshot's start and the previous snapshot's
                        // end to this consignment date, whether or not the previous snapshot
                        // became a row.
                        contracteAuditSalariat[j].DataInceputVechime = contracteAuditSalariat[j - 1].DataSfarsitVechime = contracteAuditSalariat[j].DataConsemnare;

                        // A snapshot that keeps the same occupation code and total pay, for
                        // example Cor unchanged and 3500 again, adds no row and only moves the
                        // previous end date.
                        if (contracteAuditSalariat[j].Cor.Cod != nr || contracteAuditSalariat[j].SalariuTotal != salariuTotal)
                        {
							nr = contracteAuditSalariat[j].Cor.Cod;
                            salariuTotal = contracteAuditSalariat[j].SalariuTotal;
                            // The row being closed gets its text rewritten with the end date set
                            // just above.
                            contracteAuditSalariat[j - 1].Vechime = contracteAuditSalariat[j - 1].DataInceputVechime.Value.ToString("dd.MM.yyyy") + " - " + contracteAuditSalariat[j - 1].DataSfarsitVechime.Value.ToString("dd.MM.yyyy");

							// Provisional end. The text below depends on DataS, not on this value.
							contracteAuditSalariat[j].DataSfarsitVechime = DateTime.Now;
							if (contracteAuditSalariat[j].DataS == null)
							{
								contracteAuditSalariat[j].Vechime = contracteAuditSalariat[j].DataInceputVechime.Value.ToString("dd.MM.yyyy") + " - Prezent";
							}
							else
							{
								contracteAuditSalariat[j].Vechime = contracteAuditSalariat[j].DataInceputVechime.Value.ToString("dd.MM.yyyy") + " - " + contracteAuditSalariat[j].DataS.Value.ToString("dd.MM.yyyy");
							}
							contracteAuditSalariat[j].NumarContract = contracteAuditSalariat[j].Contract + "/" + contracteAuditSalariat[j].DataContract.ToString("dd.MM.yyyy");
							contracteAuditSalariat[j].NrCrt = nrCrt + 1;
							// A suspension whose end date has already passed replaces the row's
							// end with that date.
							if(contracteAuditSalariat[j].StareIncetareObj is ContractStareSuspendare)
							{
								if (((ContractStareSuspendare)contracteAuditSalariat[j].StareIncetareObj).DataIncetare != null && ((ContractStareSuspendare)contracteAuditSalariat[j].StareIncetareObj).DataIncetare < DateTime.Now)
								{
									contracteAuditSalariat[j].Vechime = contracteAuditSalariat[j].DataInceputVechime.Value.ToString("dd.MM.yyyy") + " - " + ((ContractStareSuspendare)contracteAuditSalariat[j].StareIncetareObj).DataIncetare.Value.ToString("dd.MM.yyyy");
								}
							}
							// A past termination replaces both the shown state and the end date,
							// and it is applied after the suspension check.
							if(contracteAuditSalariat[j].StareIncetareObj is ContractStareIncetare)
							{
								if (((ContractStareIncetare)contracteAuditSalariat[j].StareIncetareObj).DataIncetare < DateTime.Now)
								{
									contracteAuditSalariat[j].StareCurenta = StringEnum.GetStringValue(contracteAuditSalariat[j].StareIncetareObj.Tip);
									contracteAuditSalariat[j].Vechime = contracteAuditSalariat[j].DataInceputVechime.Value.ToString("dd.MM.yyyy") + " - " + ((ContractStareIncetare)contracteAuditSalariat[j].StareIncetareObj).DataIncetare.ToString("dd.MM.yyyy");
								}
							}

                            lista.Add(contracteAuditSalariat[j]);
                            nrCrt++;
                        }
                    }
                }
				// Reset so the next contract's first snapshot opens a row again.
				nr = 0;
            }


            // Pairs each row with the next one and fixes the earlier row's end where both belong
            // to the same contract.
            for (int j = 1; j < lista.Count; j++)
            {
                // NumarContract holds number plus contract date, so equal text means the same
                // contract.
                if (lista[j].NumarContract.Equals(lista[j - 1].NumarContract))
                {
                    if (!lista[j].StareCurenta.Equals(lista[j - 1].StareCurenta))
                        lista[j - 1].Vechime = lista[j - 1].DataInceputVechime.Value.ToString("dd.MM.yyyy") + " - " + lista[j].DataConsemnare.ToString("dd.MM.yyyy");
                    // Writes the same text as the state check above. It covers rows whose stored
                    // end is missing or differs from the next row's consignment date.
                    if (lista[j - 1].DataSfarsitVechime == null || lista[j - 1].DataSfarsitVechime != lista[j].DataConsemnare)
                        lista[j - 1].Vechime = lista[j - 1].DataInceputVechime.Value.ToString("dd.MM.yyyy") + " - " + lista[j].DataConsemnare.ToString("dd.MM.yyyy");
                }
            }

            // Returns a new list holding the same row objects.
            return lista.ToList();
        }
    }
}
