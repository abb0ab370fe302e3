/*
 * Settings contract with read-only import limits and COR and CAEN versions. It has read-write
 * folder, export, backup and update-check values, and the Angajatori collection with add, remove
 * and save operations. It also covers angajator registration, initialization and import, database
 * upgrade, update checking, and applying SetariContract through a supplied NHibernate session.
 */
using System;
using System.Collections.Generic;
using Caliburn.PresentationFramework.ApplicationModel;
using NHibernate;
using Revisal.Entities;

namespace Draverix.Revisal.UI
{
    public interface ISettings
    {
        bool HasImportExcel { get; }

        int ImportExcelMaxAngajari { get; }

        int ImportExcelMaxContracte { get; }

        bool IsUpdated { get; set; }

        bool IsImportFinished { get; set; }
        
        int CorVersion { get; }

        int CaenVersion { get; }

        string Folder { get; set; }

        string RootFolder { get; set; }

        string LastExportPath { get; set; }

        string LastExportRegistruPath { get; set; }

        string LastBackupPath { get; set; }

        string AppVersionXmlUrl { get; }

        DateTime LastUpdateCheck { get; set; }

        string LatestApplicationVersion { get; set; }

        Angajatori Angajatori { get; }

        void AddOrUpdate(Angajator angajator);

        bool Remove(Angajator angajator);

        void RemoveAngajatori(IEnumerable<AngajatorInfo> angajatoriToDelete);

        void Save();

        Angajator InregistreazaAngajator();

        /// <summary>
        /// One overload takes no argument and the other takes a DetaliiAngajator.
        /// </summary>
        AngajatorInfo GetAngajatorInfo();

        AngajatorInfo GetAngajatorInfo(DetaliiAngajator detalii);

        void InitializeazaAngajator(string angajatorFolder);

        /// <summary>
        /// The windowManager argument may be omitted, in which case null is passed.
        /// </summary>
        bool ImportaAngajator(string angajatorFolder, IApplication application, IWindowManager windowManager = null);

        void UpgradeDatabases(IApplication application);

        /// <summary>
        /// Returns one of the four UrlResponse members declared in the StringValue enums file.
        /// </summary>
        UrlResponse CheckUpdate(string assemblyVersion);

        void UpdateSettings(SetariContract setari, ISession session);
    }
}
