/*
 * Export writes the whole register through a save dialog. Mutare and ExportMutare both end in
 * ExportContracte, which turns a list of contract ids into report data for the imported
 * IExportRegistru. Mutare validates the move, changes the chosen contracts in the current session
 * and then exports them. ExportMutare finds earlier moves again in a session of its own.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using Caliburn.PresentationFramework.ApplicationModel;
using Caliburn.ShellFramework;
using Microsoft.Win32;
using NHibernate.Linq;
using Revisal.Entities;

namespace Draverix.Revisal.UI
{
    /// <summary>
    /// Writes .rvs files: the whole register of the current employer, or the contracts moved to
    /// another employer, for that employer to import.
    /// </summary>
    [Export(typeof(IExportAngajator))]
    public class ExportAngajator : IExportAngajator
    {
        [Import]
        public IWindowManager WindowManager { get; set; }

        [Import]
        public IExportRegistru ExportRegistru { get; set; }

        public void Export()
        {
            var dialog = new SaveFileDialog { DefaultExt = ".rvs", Filter = "Export Revisal (.rvs)|*.rvs", Title = "Export angajator" };
            // ShowDialog returns bool?, so both false and null count as a cancel and nothing is
            // written.
            if (dialog.ShowDialog() != true)
                return;

            // Only an InvalidOperationException becomes an error box; any other exception
            // propagates to the caller.
            try
            {
                NhConfiguration.GenerateXmlReport(dialog.FileName);
                WindowManager.ShowMessageBox("Angajator exportat cu succes.", "Operatiune realizata");
            }
            catch (InvalidOperationException ex)
            {
                WindowManager.ShowMessageBox(ex.Message, "Eroare");
            }
        }

        /// <summary>
        /// Gives each contract a copy of stareMutare and saves it with its audit in the current
        /// session, then exports the moved contracts. False leaves the wizard open.
        /// </summary>
        public bool Mutare(ContractStareMutare stareMutare, IQueryable<Contract> deMutat, Strings displayStrings)
        {
            var erori = NhConfiguration.ValidateForUI(stareMutare);
            if (!Utils.IsNullOrEmpty(erori))
            {
                WindowManager.ShowMessageBox(erori, "Eroare");
                return false;
            }

            // ToList runs the query once, so the empty check, the loop and the exported ids all
            // use one fixed set of contracts.
            var contracte = deMutat.ToList();
            if (contracte.Count == 0)
            {
                WindowManager.ShowMessageBox("Nu a fost selectat niciun contract pentru " + displayStrings.StareMutare + ".", "Eroare");
                return false;
            }

            var session = NhConfiguration.CurrentSession();
            Utils.Transaction(session, delegate
            {
                foreach (var contract in contracte)
                {
                    // Each contract gets a fresh state filled from stareMutare, so no two
                    // contracts share one instance; stareMutare itself is attached to none.
                    var stare = NhConfiguration.GetStareMutare(stareMutare.Tip);
                    stare.AngajatorCui = stareMutare.AngajatorCui;
                    stare.AngajatorNume = stareMutare.AngajatorNume;
                    stare.DataMutare = stareMutare.DataMutare;
                    stare.TemeiLegal = stareMutare.TemeiLegal;
                    // SeteazaStare hands back the replaced state, which may be null; it is deleted
                    // only after the contract and its audit are written.
                    var stareVeche = contract.SeteazaStare(stare);
                    session.SaveOrUpdate(contract);
                    Utils.Audit(contract, session);
                    Utils.DeleteIfNotNull(session, stareVeche);
                }
            });

            ExportContracte(contracte.Select(c => c.Id).ToList());
            return true;
        }

        public void ExportMutare(string angajatorCui, DateTime dataMutare, ContractStareCod tip)
        {
            List<Guid> ids;
            // This is a short-lived session, disposed before exporting; only the id list leaves
            // it.
            using (var session = NhConfiguration.OpenSession())
            {
                // The join is on StareCurenta, so a contract matches only while this move is still
                // its current state; a contract given a later state drops out.
                ids = (from c in session.Query<Contract>()
                       join m in session.Query<ContractStareMutare>() on c.StareCurenta equals m
                       where m.AngajatorCui == angajatorCui && m.DataMutare == dataMutare && m.Tip == tip
                       select c.Id).ToList();
            }

            ExportContracte(ids);
        }

        private void ExportContracte(List<Guid> ids)
        {
            // Mutare never reaches this with an empty list, but ExportMutare does when no current
            // move matches.
            if (ids.Count == 0)
            {
                WindowManager.ShowMessageBox("Nu exista contracte de exportat.", "Eroare");
                return;
            }

            // The lambda captures ids; NHibernate Linq turns Contains on a list into an IN clause
            // over the contract ids.
            var report = NhConfiguration.GetReportData(session => session.Query<Contract>().Where(c => ids.Contains(c.Id)));
            ExportRegistru.Export(report, false, true);
        }
    }
}
