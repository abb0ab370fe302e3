/*
 * Main shell view model: a Caliburn conductor that keeps one active screen out of a collection and
 * exposes one public action per menu entry. Most actions call the OpenScreen extension with a
 * title and, where needed, an initializer lambda that sets an operation type or flag on the
 * wizard. Initialization subscribes to the event aggregator, so the Handle methods can react to
 * wizard, import, COR and version messages. Two backing flags drive the tab enablement and the
 * Foreground colour name, and several methods write them in a fixed order. Export and
 * contract-move actions first pass a chain of checks; each check opens a short NHibernate session,
 * consults Settings or UIUtils, and may show a message and open a corrective screen.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using System.ComponentModel.Composition;
using System.Diagnostics;
using System.Reflection;
using System.Windows;
using System.IO;
using Caliburn.Core.InversionOfControl;
using Caliburn.PresentationFramework.ApplicationModel;
using Caliburn.PresentationFramework.Screens;
using Caliburn.ShellFramework;
using Caliburn.ShellFramework.Behaviors;
using Caliburn.ShellFramework.Results;
using Revisal.Entities;
using Draverix.Revisal.UI.Common;
using Draverix.Revisal.UI.Common.Extensions;
using NHibernate;
using Draverix.Revisal.UI.OneTimeBinding;

namespace Draverix.Revisal.UI
{
    /// <summary>
    /// Exported through MEF; the [Import] properties below are filled by composition after
    /// construction, so they are not usable from a constructor.
    /// </summary>
    [Export]
    public class MainViewModel : Conductor<IScreen>.Collection.OneActive,
                                 IHandle<WizardStarted>,
                                 IHandle<WizardStopped>,
                                 IHandle<AngajatorInfo>,
                                 IHandle<SalariatNou>,
                                 IHandle<VersionXmlNewer>,
                                 IHandle<UpdateCor>,
                                 IHandle<ImportValidation>,
                                 IHandle<ContractCorectieImport>
    {
        /// <summary>
        /// Read only through the EnableFirstTab getter, where it is OR-ed with enableNavigation.
        /// </summary>
        private bool enableFirstTab;
        private bool enableNavigation;

        /// <summary>
        /// Holds a colour name, "Black" or "Gray", written by ChangeForeground; null until the
        /// first enablement change.
        /// </summary>
        private string foreground;
        
        public bool IsDebug { get; set; }

        /// <summary>
        /// An auto-property setter raises no change notification, so the VersionXmlNewer handler
        /// raises it by hand after setting it.
        /// </summary>
        public bool IsNewVersion { get; set; }
        
        /// <summary>
        /// Set once in OnInitialize, which raises the notification itself because this setter does
        /// not.
        /// </summary>
        public string DisplayVersion { get; set; }

        [Import]
        public IServiceLocator ServiceLocator { get; set; }

        [Import]
        public IEventAggregator EventAggregator { get; set; }

        [Import]
        public IWindowManager WindowManager { get; set; }

        /// <summary>
        /// Shared creation policy makes every importer receive the same employer view model, so
        /// RefreshInfo calls and the SchimbareAngajator subscription here act on the one instance.
        /// </summary>
        [Import(RequiredCreationPolicy = CreationPolicy.Shared)]
        public IAngajatorCurentViewModel InformatiiAngajator { get; set; }

        /// <summary>
        /// Lazy imports defer creating the import service and the settings until the private
        /// wrappers below first read .Value.
        /// </summary>
        [Import]
        public Lazy<IImportAngajator> LazyImportAngajator { get; set; }

        [Import]
        public Lazy<ISettings> LazySettings { get; set; }

        /// <summary>
        /// The first read creates the underlying import service; later reads return that same
        /// instance.
        /// </summary>
        private IImportAngajator ImportAngajator
        {
            get
            {
                return LazyImportAngajator.Value;
            }
        }
        
        private ISettings Settings
        {
            get { return LazySettings.Value; }
        }

        /// <summary>
        /// The &amp;&amp; short-circuits, so the file system is checked only when the setting is
        /// on.
        /// </summary>
        public bool HasImportExcel
        {
            get
            { 
                // Requires both the setting and the plugin file next to the executing assembly,
                // for example "<exe folder>\Plugins\Draverix.Revisal.ImportExcel.dll".
                return Settings.HasImportExcel 
                    && AssemblyExists("Draverix.Revisal.ImportExcel", "dll", "Plugins");
            }
        }

        /// <summary>
        /// Inverse of HasImportExcel for bindings that need the negated value; it re-evaluates the
        /// setting and the file check on every read.
        /// </summary>
        public bool NotHasImportExcel
        {
            get
            { return !HasImportExcel; }
        }

        /// <summary>
        /// Screen types that may be opened with no current employer; checked by exact type in
        /// NecesitaAngajator.
        /// </summary>
        private static readonly Type[] NuNecesitaAngajator = {
           typeof(AngajatorWizard), typeof(ValidareRegistruWizard)
        };

        /// <summary>
        /// Only tests whether the file exists and never loads it. Example: ("X", "dll", "Plugins")
        /// checks "&lt;folder of executing assembly&gt;\Plugins\X.dll". A null or empty name
        /// returns false without touching the disk.
        /// </summary>
        private bool AssemblyExists(string assemblyName, string assemblyExtension, string folder)
        {
            if (String.IsNullOrEmpty(assemblyName))
                return false;

            var info = new FileInfo(Assembly.GetExecutingAssembly().Location);
            var folderAsamblari = Path.Combine(info.Directory.FullName, folder);
            // The extension is appended after a dot, so callers pass it without a leading dot.
            var assemblyLocation = Path.Combine(folderAsamblari, string.Format("{0}.{1}", assemblyName, assemblyExtension));
            return File.Exists(assemblyLocation);
        }

        /// <summary>
        /// Reads true whenever navigation is enabled, even after false was assigned. The setter
        /// therefore passes the computed getter value, not the raw value, to ChangeForeground.
        /// </summary>
        public bool EnableFirstTab
        {
            get { return enableNavigation || enableFirstTab; }
            set
            {
                enableFirstTab = value;
                NotifyOfPropertyChange(() => EnableFirstTab);
                ChangeForeground(EnableFirstTab);
            }
        }

        /// <summary>
        /// The setter also notifies EnableFirstTab, because that getter depends on
        /// enableNavigation.
        /// </summary>
        public bool EnableNavigation
        {
            get { return enableNavigation; }
            set
            {
                enableNavigation = value;
                NotifyOfPropertyChange(()=> EnableNavigation);
                NotifyOfPropertyChange(()=> EnableFirstTab);
                // The colour follows whichever setter ran last, so the order of assignments in
                // callers decides the final Foreground.
                ChangeForeground(value);
            }
        }

        void ChangeForeground(bool value)
        {
            Foreground = value ? "Black" : "Gray";
        }        

        public string Foreground
        {
            get { return foreground; }
            set
            {
                foreground = value;                
                NotifyOfPropertyChange(()=> Foreground);
            }
        }

        /// <summary>
        /// Order matters for the colour. With no employer, EnableFirstTab = true first gives Black,
        /// then EnableNavigation = false ends on Gray. With an employer, EnableNavigation = true
        /// runs last and ends on Black.
        /// </summary>
        public void VerificaAgajatorCurent()
        {
            if (InformatiiAngajator.IsEmpty())
            {
                EnableFirstTab = true;
                EnableNavigation = false;
                return;
            }

            EnableFirstTab = false;
            EnableNavigation = true;
        }

        /// <summary>
        /// Shows the window modally and directly, not through WindowManager or the conductor.
        /// </summary>
        public void ReflectPropertyDescriptor()
        {
            new ReflectPropertyDescriptorWindow().ShowDialog();
        }

        #region Import excel

        /// <summary>
        /// Uses the separate salariati wizard interface. The contract actions below all share
        /// IImportContracteExcelWizard and differ only in the OperatieExcel value and the title.
        /// </summary>
        public void ImportExcelSalariatiNoi()
        {
            this.OpenScreen<IImportSalariatiExcelWizard>("Import salariati noi", w => w.OperatieExcel = OperatieExcel.SalariatNou);
        }

        public void ImportExcelContracteNoi()
        {
            this.OpenScreen<IImportContracteExcelWizard>("Import contracte noi",
                w => w.OperatieExcel = OperatieExcel.ContractNou);
        }

        public void ImportExcelContracteModificate()
        {
            this.OpenScreen<IImportContracteExcelWizard>("Import contracte modificate",
                w => w.OperatieExcel = OperatieExcel.ContractModificat);
        }

        public void MutareExcel()
        {
            this.OpenScreen<IImportContracteExcelWizard>("Import contracte mutate",
                w => w.OperatieExcel = OperatieExcel.Mutare);
        }

        public void ImportExcelContracteIncetate()
        {
            this.OpenScreen<IImportContracteExcelWizard>("Import contracte incetate",
                w => w.OperatieExcel = OperatieExcel.ContractIncetat);
        }

        public void ImportExcelContracteSuspendate()
        {
            this.OpenScreen<IImportContracteExcelWizard>("Import contracte suspendate",
                w => w.OperatieExcel = OperatieExcel.ContractSuspendat);
        }

        public void ImportExcelContracteIncetareSuspendare()
        {
            this.OpenScreen<IImportContracteExcelWizard>("Import contracte incetare suspendate",
                w => w.OperatieExcel = OperatieExcel.IncetareContractSuspendat);
        }

        #endregion

        /// <summary>
        /// Subscribing first makes the Handle methods active for the rest of initialization,
        /// including the update check.
        /// </summary>
        protected override void OnInitialize()
        {

            EventAggregator.Subscribe(this);

            DisplayVersion = Utils.GetVersion();
            DisplayName = "ReviSal - versiunea " + DisplayVersion;
            // Needed because DisplayVersion is an auto-property with no notifying setter.
            NotifyOfPropertyChange(() => DisplayVersion);
            ServiceLocator.GetInstance<ICheckForUpdates>().CheckVersion();

            base.OnInitialize();

            // Runs after base.OnInitialize. Each SchimbareAngajator event re-evaluates tab state,
            // and the direct call that follows sets the initial state.
            InformatiiAngajator.SchimbareAngajator += (s, e) => VerificaAgajatorCurent();
            VerificaAgajatorCurent();
        }

        /// <summary>
        /// Because of [Conditional("DEBUG")], calls to this method are dropped when the DEBUG
        /// symbol is not defined, so IsDebug stays false in such builds.
        /// </summary>
        [Conditional("DEBUG")]
        private void OnlyInDebug()
        {
            IsDebug = true;
        }

        /// <summary>
        /// Resolves ICorMapping from the locator on every call, with no caching.
        /// </summary>
        private void MapCor()
        {
            var mapping = ServiceLocator.GetInstance<ICorMapping>();
            mapping.UpdateCor();
        }

        #region Angajator

        /// <summary>
        /// AngajatorAdaugare, AngajatorModificare and AngajatorCorectie share AngajatorWizard.
        /// Adding sets Inregistrare, correction sets a manual TipActualizare, and modification sets
        /// neither.
        /// </summary>
        public void AngajatorAdaugare()
        {
            this.OpenScreen<AngajatorWizard>("Adaugare angajator", a => a.Inregistrare = true);
        }

        public void AngajatorIstoric()
        {
            this.OpenScreen<AngajatorIstoricWizard>("Istoric angajator");
        }

        public void AngajatorModificare()
        {
            this.OpenScreen<AngajatorWizard>("Modificare angajator");
        }

        public void AngajatorDetalii()
        {
            this.OpenScreen<VizualizareInformatiiAngajatorWizard>("Detalii angajator");
        }

        /// <summary>
        /// Delegates to the shared employer view model; any SchimbareAngajator event it raises
        /// re-runs VerificaAgajatorCurent through the handler wired in OnInitialize.
        /// </summary>
        public void SchimbareAngajator()
        {
            InformatiiAngajator.SchimbaAngajator();
        }

        public void SporuriLista()
        {
            this.OpenScreen<SporuriListWizard>("Lista sporuri, indemnizatii si alte adaosuri uzuale - predefinite");
        }

        public void SporuriAngajatorLista()
        {
            this.OpenScreen<SporuriAngajatorListWizard>("Lista sporuri, indemnizatii si alte adaosuri specifice angajator");
        }

        public void SporAdaugare()
        {
            this.OpenScreen<AdaugareSporWizard>("Adaugare spor / indemnizatie / alt adaos");
        }

        public void SporModificare()
        {
            this.OpenScreen<ModificareSporWizard>("Modificare spor / indemnizatie / alt adaos");
        }

        /// <summary>
        /// Shown as a dialog through WindowManager rather than opened as a conductor screen.
        /// </summary>
        public void AngajatorStergere()
        {
            var stergeAngajatorViewModel = ServiceLocator.GetInstance<IStergeAngajatorViewModel>();
            WindowManager.ShowDialog(stergeAngajatorViewModel);
        }

        public void AngajatorCorectie()
        {
            this.OpenScreen<AngajatorWizard>("Corectie angajator", a => a.TipActualizare = TipActualizare.Manuala);
        }

        #endregion

        #region Salariat

        public void SalariatIstoric()
        {
            this.OpenScreen<SalariatIstoricWizard>("Istoric salariat");
        }

        public void SalariatAdaugare()
        {
            this.OpenScreen<SalariatAdaugareWizard>("Adaugare salariat");
        }

        public void SalariatModificare()
        {
            this.OpenScreen<SalariatModificareWizard>("Modificare salariat");
        }

        /// <summary>
        /// Same wizard as SalariatModificare; only the manual TipActualizare tells the two apart.
        /// </summary>
        public void SalariatCorectie()
        {
            this.OpenScreen<SalariatModificareWizard>("Corectie salariat", a => a.TipActualizare = TipActualizare.Manuala);
        }

        public void RadiereSalariat()
        {
            this.OpenScreen<RadiereSalariatWizard>("Radiere salariat", a => a.TipActualizare = TipActualizare.Manuala);
        }

        public void SalariatiLista()
        {
            this.OpenScreen<SalariatiListWizard>("Lista salariati");
        }
        
        #endregion

        #region Registru

        public void ExportRegistru()
        {
            PerformExport(false);
        }

        public void ExportPdf()
        {
            PerformExport(true);
        }

        /// <summary>
        /// The || chain short-circuits: the first failing check shows its own message and stops,
        /// and later checks never run. For example, an outdated COR opens the COR screen and never
        /// reaches the suspension-basis query.
        /// </summary>
        private void PerformExport(bool withPdf)
        {
            if (!VerificaCor() || !VerificaNumarContractInvalidDinImport() || !VerificaTemeiSuspendareObsolete(false) || !VerificaFormeJuridiceObsoleteUK() || !VerificaDetaliiSalariatiUKObsolete())
                return;

            this.OpenScreen<ExportRegistruWizard>("Export registru", e => e.WithPdf = withPdf);
        }
        /// <summary>
        /// Fast path when Settings already reports COR as updated. Otherwise it asks Settings to
        /// refresh with the TrebuieUpdatatCor flag in a short-lived session, checks again, and only
        /// then blocks and opens the COR screen.
        /// </summary>
        private bool VerificaCor()
        {
            if (Settings.IsUpdated)
                return true;

            using (var session = NhConfiguration.OpenSession())
            {
                // The session is disposed right after this update, before any message box or
                // screen is shown.
                Settings.UpdateSettings(new SetariContract { TrebuieUpdatatCor = true }, session);
            }

            if (Settings.IsUpdated)
                return true;

            WindowManager.ShowMessageBox("Exportul nu poate fi realizat - exista contracte care necesita actualizarea manuala a codului COR la versiunea 10");
            OpenCor();
            return false;
        }

        /// <summary>
        /// Same two-step pattern as VerificaCor, using the TrebuieCorectatNumarulContractului flag
        /// and IsImportFinished. On failure it shows the in-progress message and opens the
        /// contract-number correction screen.
        /// </summary>
        private bool VerificaNumarContractInvalidDinImport()
        {
            if (Settings.IsImportFinished)
                return true;
            
            using (var session = NhConfiguration.OpenSession())
            {
                Settings.UpdateSettings(new SetariContract { TrebuieCorectatNumarulContractului = true }, session);
            }

            if (Settings.IsImportFinished)
                return true;

            MesajImportInCurs();
            UpdateImport();
            return false;
        }

        /// <summary>
        /// Both queries share one session. If both kinds of contract exist, only the
        /// invalidated-contracts message appears, because the else-if skips the suspended one. The
        /// parameter only affects the invalidated branch, deciding whether the correction screen
        /// opens.
        /// </summary>
        private bool VerificaTemeiSuspendareObsolete(bool deschideEcranActualizare)
        {
            bool existaContracteInvalide = false;
            bool existaContracteSuspendate = false;
            
            using (var session = NhConfiguration.OpenSession())
            {
                existaContracteInvalide = UIUtils.ExistaContracteInvalidateTemeiSuspendareObsolete(session);
                existaContracteSuspendate = UIUtils.ExistaContracteSuspendateTemeiSuspendareObsolete(session);
            }

            // Passes only when neither kind of obsolete contract exists; every other path returns
            // false after a message.
            if (!existaContracteInvalide && !existaContracteSuspendate)
                return true;

            if (existaContracteInvalide)
            {
                WindowManager.ShowMessageBox("Exista contracte invalidate in urma preluarii din versiunea anterioara a aplicatiei a temeiurilor suspendare invalide 'Art. 52 alin. 1 litera (a)', 'OUG 111/2010 Art. 6 alin. 1'.", "Eroare");
                if (deschideEcranActualizare)
                    UpdateImport();
            }
            else if (existaContracteSuspendate)
            {
                WindowManager.ShowMessageBox("Exista contracte suspendate avand temeiurile suspendare invalide 'Art. 52 alin. 1 litera (a)', 'OUG 111/2010 Art. 6 alin. 1'.", "Eroare");
            }

            return false;
        }

        /// <summary>
        /// Passes unless the current employer has a legal form that UIUtils flags as obsolete for
        /// the UK.
        /// </summary>
        private bool VerificaFormeJuridiceObsoleteUK()
        {
            bool existaAngajatorulCuFormaJuridicaObsoleteUK = false;

            using (var session = NhConfiguration.OpenSession())
            {
                existaAngajatorulCuFormaJuridicaObsoleteUK = UIUtils.AngajatorulAreFormaJuridicaObsoleteUK(session);
            }

            if (existaAngajatorulCuFormaJuridicaObsoleteUK)
            {
                WindowManager.ShowMessageBox("Urmare BREXIT-ului, angajatorii din categoria persoane fizice din Marea Britanie nu mai pot avea formele juridice Persoana fizica autorizata/Intreprindere familiala/Intreprindere individuala.", "Eroare");
                return false;
            }

            return true;
        }

        /// <summary>
        /// The return inside the using still disposes the session; the message box is shown while
        /// the session is open.
        /// </summary>
        private bool VerificaDetaliiSalariatiUKObsolete()
        {
            using (var session = NhConfiguration.OpenSession())
            {
                if (UIUtils.ExistaSalariatiUKCuDetaliiObsolete(session))
                {
                    WindowManager.ShowMessageBox("Urmare BREXIT-ului, salariatii cetateni din Marea Britanie trebuie sa aiba completate datele privind avizul de munca, " +
                                                 "iar tipul de act de identitate inregistrat poate fi numai " +
                                                 "\"pasaport\", " +
                                                 "\"carte de rezidenta\" sau " +
                                                 "\"permis de sedere\" " +
                                                 "(nu si \"alt tip de act de identitate\")");
                    return false;
                }
                return true;

            }
        }

        #endregion

        #region Contracte

        public void ContracteLista()
        {
            this.OpenScreen<ContracteListWizard>("Lista contracte");
        }

        /// <summary>
        /// An alias: it opens the same contract list screen as ContracteLista.
        /// </summary>
        public void MutareContracteLista()
        {
            ContracteLista();
        }

        public void ContractIstoric()
        {
            this.OpenScreen<ContractIstoricWizard>("Istoric contract");
        }

        public void MutareContractIstoric()
        {
            ContractIstoric();
        }

        public void ContractAdaugare()
        {
            this.OpenScreen<ContractAdaugareWizard>("Adaugare contract");
        }

        public void ContractModificare()
        {
            this.OpenScreen<ContractModificareWizard>("Modificare contract");
        }

        /// <summary>
        /// Same wizard that UpdateImport opens, but with EsteCorectieImport false for an ordinary
        /// manual correction.
        /// </summary>
        public void ContractCorectie()
        {
            this.OpenScreen<ContractCorectieWizard>("Corectie contract", c => c.EsteCorectieImport = false);
        }

        #region Suspendare

        public void ContractSuspendare()
        {
            this.OpenScreen<ContractSuspendareWizard>("Suspendare contract");
        }

        /// <summary>
        /// Modification, correction, ending and cancelling of a suspension share
        /// ContractSuspendareOperatiiWizard and differ only in TipOperatie. Creating a suspension
        /// and correcting its end use their own wizards.
        /// </summary>
        public void ContractModificareSuspendare()
        {
            this.OpenScreen<ContractSuspendareOperatiiWizard>("Modificare suspendare contract",
                status => status.TipOperatie = TipOperatie.ModificareSuspendare_Op12);
        }

        public void ContractCorectieSuspendare()
        {
            this.OpenScreen<ContractSuspendareOperatiiWizard>("Corectie suspendare contract",
                status => status.TipOperatie = TipOperatie.CorectieSuspendare_Op11);
        }

        public void ContractCorectieIncetareSuspendare()
        {
            this.OpenScreen<ContractCorectieIncetareSuspendareWizard>("Corectie incetare suspendare contract");
        }

        public void ContractIncetareSuspendare()
        {
            this.OpenScreen<ContractSuspendareOperatiiWizard>("Incetare suspendare contract",
                status => status.TipOperatie = TipOperatie.IncetareSuspendare_Op13);
        }

        public void ContractAnulareSuspendare()
        {
            this.OpenScreen<ContractSuspendareOperatiiWizard>("Anulare suspendare contract",
                status => status.TipOperatie = TipOperatie.AnulareSuspendare_Op14);
        }
        #endregion

        public void ContractIncetare()
        {
            this.OpenScreen<ContractIncetareWizard>("Incetare contract");
        }

        /// <summary>
        /// Correction and cancellation of an ending share ContractIncetareOperatiiWizard, told
        /// apart by TipOperatie.
        /// </summary>
        public void ContractCorectieIncetare()
        {
            this.OpenScreen<ContractIncetareOperatiiWizard>("Corectie incetare contract",
                status => status.TipOperatie = TipOperatie.CorectieIncetare_Op8);
        }

        public void ContractAnulareIncetare()
        {
            this.OpenScreen<ContractIncetareOperatiiWizard>("Anulare incetare contract",
                status => status.TipOperatie = TipOperatie.AnulareIncetare_Op9);
        }

        public void ContractReactivare()
        {
            this.OpenScreen<ContractReactivareWizard>("Reactivare contract");
        }

        /// <summary>
        /// Correction and cancellation of a reactivation share ReactivareOperatiiWizard, selected
        /// by TipOperatie.
        /// </summary>
        public void CorectieReactivare()
        {
            this.OpenScreen<ReactivareOperatiiWizard>("Corectie reactivare contract",
                status => status.TipOperatie = TipOperatie.CorectieReactivare_Op26);
        }

        public void AnulareReactivare()
        {
            this.OpenScreen<ReactivareOperatiiWizard>("Anulare reactivare contract",
                status => status.TipOperatie = TipOperatie.AnulareReactivare_Op27);
        }

        public void RadiereContract()
        {
            this.OpenScreen<RadiereContractWizard>("Radiere contract");
        }

        #region Detasare

        public void ContractDetasare()
        {
            this.OpenScreen<ContractDetasareWizard>("Detasare contract");
        }

        /// <summary>
        /// Detachment operations share ContractDetasareOperatiiWizard. ContractModificareDetasare
        /// uses the title "Prelungire" with the ModificareDetasare_Op25 operation.
        /// </summary>
        public void ContractCorectieDetasare()
        {
            this.OpenScreen<ContractDetasareOperatiiWizard>("Corectie detasare contract",
                status => status.TipOperatie = TipOperatie.CorectieDetasare_Op16);
        }

        public void ContractIncetareDetasare()
        {
            this.OpenScreen<ContractDetasareOperatiiWizard>("Incetare detasare contract",
                status => status.TipOperatie = TipOperatie.IncetareDetasare_Op18);
        }

        public void ContractModificareDetasare()
        {
            this.OpenScreen<ContractDetasareOperatiiWizard>("Prelungire detasare contract",
                status => status.TipOperatie = TipOperatie.ModificareDetasare_Op25);
        }

        public void ContractAnulareDetasare()
        {
            this.OpenScreen<ContractDetasareOperatiiWizard>("Anulare detasare contract",
                status => status.TipOperatie = TipOperatie.AnulareDetasare_Op17);
        }

        public void ContractCorectieIncetareDetasare()
        {
            this.OpenScreen<ContractCorectieIncetareDetasareWizard>("Corectie incetare detasare contract");
        }
        #endregion

        #endregion

        #region Rapoarte

        public void RaportRegistruSalariati()
        {
            this.OpenScreen<RegistruSalariatiWizard>("Registru salariati");
        }

        public void RaportContractePerSalariat()
        {
            this.OpenScreen<ContractePerSalariatWizard>("Contracte per salariat");
        }

        public void RaportRaportSalariat()
        {
            this.OpenScreen<RaportSalariatWizard>("Raportul per salariat");
        }

        #endregion

        #region Administratori

        public void SalveazaBD()
        {
            // Resolves the save service on every call rather than holding it.
            ServiceLocator.GetInstance<ISalveazaBazaDeDate>().Save();
        }

        public void RestaureazaBD()
        {
            ServiceLocator.GetInstance<IIRestaureazaBazaDeDate>().CanRestore();
            // Refreshes the shared employer info after the restore call, whatever CanRestore
            // returned.
            InformatiiAngajator.RefreshInfo();
        }

        public void ExportAngajatorCurent()
        {
            ServiceLocator.GetInstance<IExportAngajator>().Export();
        }

        public void ImportRvs()
        {
            // If the user declines the confirmation, neither the import nor the refresh runs.
            if (!UIUtils.OperatieConfirmata(WindowManager, TipOperatie.ImportNormal_Op0))
                return;

            ImportAngajator.ImportRvs();
            InformatiiAngajator.RefreshInfo();
        }

        /// <summary>
        /// The employer lookup and the check both run before the session is disposed, so the
        /// returned bool does not depend on the session afterwards.
        /// </summary>
        private bool NuSePotFaceMutari()
        {
            using (var session = NhConfiguration.OpenSession())
            {
                return UIUtils.NuPoateParticipaLaMutari(UIUtils.Angajator(session), WindowManager);
            }
        }

        /// <summary>
        /// Asks for confirmation before any checks run. Unlike PerformExport, it uses
        /// EsteUnImportInCurs, which only reports an unfinished import and opens no correction
        /// screen; note that check returns true when the action is blocked.
        /// </summary>
        public void Transfer()
        {
            if (!UIUtils.OperatieConfirmata(WindowManager, TipOperatie.NotificareMutarii_Op19))
            {
                return;
            }

            if (!VerificaCor() || EsteUnImportInCurs() || !VerificaTemeiSuspendareObsolete(false))
                return;

            // Transfer, Schimbare and SchimbareGestiune all reuse MutareWizard and pick the kind
            // of move through a different Init call in the initializer.
            this.OpenScreen<MutareWizard>("Transfer contracte", w => w.InitTransfer());
        }

        public void AnulareTransfer()
        {
            this.OpenScreen<AnulareMutareWizard>("Anulare transfer contract",
                a => a.TipOperatie = TipOperatie.AnulareMutare_Op20);
        }

        /// <summary>
        /// The three move exports share ContractMutareExportWizard and differ only in the
        /// ContractStareCod set on Tip.
        /// </summary>
        public void ExportSchimbare()
        {
            this.OpenScreen<ContractMutareExportWizard>("Export schimbare loc munca", w =>
                {
                    w.Tip = ContractStareCod.Transfer1Excel;
                });
        }

        /// <summary>
        /// Unlike ImportRvs, this passes a move type, asks for no confirmation and does not refresh
        /// employer info; ImportTransfer and ImportSchimbareGestiune behave the same way.
        /// </summary>
        public void ImportSchimbare()
        {
            ImportAngajator.ImportRvs(TipMutare.SchimbareLocMunca_1);
        }

        public void Schimbare()
        {
            if (!UIUtils.OperatieConfirmata(WindowManager, TipOperatie.SchimbareLocMunca_Op21))
                return;

            if (!VerificaCor() || EsteUnImportInCurs() || !VerificaTemeiSuspendareObsolete(false))
                return;

            this.OpenScreen<MutareWizard>("Schimbare loc munca", w => w.InitSchimbareLocMunca());
        }

        public void AnulareSchimbare()
        {
            this.OpenScreen<AnulareMutareWizard>("Anulare schimbare loc munca",
                    a => a.TipOperatie = TipOperatie.AnulareSchimbareLocMunca_Op22);
        }

        public void ExportTransfer()
        {
            this.OpenScreen<ContractMutareExportWizard>("Export transferuri", w =>
            {
                w.Tip = ContractStareCod.TransferExcel;
            });
        }

        public void ImportTransfer()
        {
            ImportAngajator.ImportRvs(TipMutare.Transfer_0);
        }

        /// <summary>
        /// Inverted sense compared with the Verifica* methods: true means blocked. It reads
        /// IsImportFinished as is and, unlike VerificaNumarContractInvalidDinImport, never calls
        /// UpdateSettings first.
        /// </summary>
        public bool EsteUnImportInCurs()
        {
            if (Settings.IsImportFinished)
                return false;

            MesajImportInCurs();
            return true;
        }

        /// <summary>
        /// Shared by EsteUnImportInCurs and VerificaNumarContractInvalidDinImport so both report an
        /// unfinished import with the same text.
        /// </summary>
        void MesajImportInCurs()
        {
            WindowManager.ShowMessageBox("Exista o operatiune de transfer/schimbare loc munca/schimbare gestiune registru in progres.", "Eroare");
        }

        public void SchimbareGestiune()
        {
            if (!UIUtils.OperatieConfirmata(WindowManager, TipOperatie.SchimbareGestiuneRegistru_Op23))
                return;

            if (!VerificaCor() || EsteUnImportInCurs() || !VerificaTemeiSuspendareObsolete(false))
                return;

            this.OpenScreen<MutareWizard>("Schimbare gestiune registru", w => w.InitSchimbareGestiuneRegistru());
        }

        public void AnulareSchimbareGestiune()
        {
            this.OpenScreen<AnulareMutareWizard>("Anulare schimbare gestiune registru",
                    a => a.TipOperatie = TipOperatie.AnulareSchimbareGestiuneRegistru_Op24);
        }

        public void ExportSchimbareGestiune()
        {
            this.OpenScreen<ContractMutareExportWizard>("Export schimbare gestiune registru", w =>
            {
                w.Tip = ContractStareCod.SchimbareGestiuneRegistruExcel;
            });
        }

        public void ImportSchimbareGestiune()
        {
            ImportAngajator.ImportRvs(TipMutare.SchimbareGestiuneRegistru_2);
        }

        /// <summary>
        /// Refreshes the shared employer info after the import call so bound views pick up the new
        /// data.
        /// </summary>
        public void ImportAngajatorSpecific()
        {
            ImportAngajator.Import();
            InformatiiAngajator.RefreshInfo();
        }
        #endregion

        #region Nomenclatoare

        public void ListaCaen()
        {
            this.OpenScreen<DomeniuActivitateListWizard>("Lista CAEN");
        }

        public void ListaLocalitati()
        {
            this.OpenScreen<LocalitatiListWizard>("Lista localitati");
        }

        public void ListaCor()
        {
            this.OpenScreen<CorListWizard>("Lista COR");
        }

        /// <summary>
        /// Shows the success message every time COR is already updated, so UpdateCor on an
        /// up-to-date database reports success at once.
        /// </summary>
        bool CheckCorUpdated()
        {
            if (Settings.IsUpdated)
            {
                WindowManager.ShowMessageBox("Actualizarea nomenclatorului COR a fost efectuata cu succes.");
                return true;
            }

            return false;
        }
        /// <summary>
        /// Checks, then asks ICorMapping.UpdateAngajator with null, then checks again. Only if COR
        /// is still not updated does it open the COR contract screen for the remaining manual
        /// updates.
        /// </summary>
        public void UpdateCor()
        {
            if (CheckCorUpdated())
                return;

            var mapping = ServiceLocator.GetInstance<ICorMapping>();
            mapping.UpdateAngajator(null);

            if (CheckCorUpdated())
                return;

            OpenCor();
        }

        public void UpdateImport()
        {
            this.OpenScreen<ContractCorectieWizard>("Corectie numar contract",
                c => c.EsteCorectieImport = true);
        }
        #endregion

        #region Validari

        public void ValidareRegistru()
        {
            this.OpenScreen<ValidareRegistruWizard>("Validare registru", r => r.IsPdf = false);
        }

        public void ValidarePdf()
        {
            this.OpenScreen<ValidareRegistruWizard>("Validare Pdf semnat electronic", r => r.IsPdf = true);
        }

        #endregion

        #region Helperi

        /// <summary>
        /// Exact type match, so subclasses of the listed types are not exempt. For example,
        /// NecesitaAngajator&lt;AngajatorWizard&gt;() returns false and
        /// NecesitaAngajator&lt;SalariatiListWizard&gt;() returns true.
        /// </summary>
        public static bool NecesitaAngajator<TScreen>() where TScreen : IScreen
        {
            if (NuNecesitaAngajator.Contains(typeof(TScreen)))
                return false;

            return true;
        }
        #endregion

        #region Evenimente

        /// <summary>
        /// Locks both tab states while a wizard runs; EnableNavigation is set last, so the colour
        /// ends on Gray.
        /// </summary>
        public void Handle(WizardStarted started)
        {
            EnableFirstTab = false;
            EnableNavigation = false;
        }

        /// <summary>
        /// Reads the getter back after setting it. After WizardStarted with an employer present,
        /// EnableFirstTab reads false, so navigation is enabled and the colour is Black. With no
        /// employer, only the first tab is enabled and the colour stays Black, unlike
        /// VerificaAgajatorCurent, which ends on Gray.
        /// </summary>
        public void Handle(WizardStopped stopped)
        {
            EnableFirstTab = InformatiiAngajator.IsEmpty();
            if (!EnableFirstTab)
                EnableNavigation = true;
        }

        /// <summary>
        /// Any AngajatorInfo message starts the add-employer flow; its payload is not read.
        /// </summary>
        public void Handle(AngajatorInfo message)
        {
            AngajatorAdaugare();
        }

        /// <summary>
        /// Opens the contract wizard already bound to the employee id carried by the message.
        /// </summary>
        public void Handle(SalariatNou message)
        {
            this.OpenScreen<ContractAdaugareWizard>("Adaugare contract", param => param.SalariatId = message.Id);
        }

        /// <summary>
        /// Unlike the public UpdateCor action, this only re-checks the setting and never calls
        /// ICorMapping before opening the COR screen.
        /// </summary>
        public void Handle(UpdateCor message)
        {
            if (CheckCorUpdated())
                return;

            OpenCor();
        }

        private void OpenCor()
        {
            this.OpenScreen<ContractCorWizard>("Actualizare COR contract");
        }

        /// <summary>
        /// Forwards a validation result produced elsewhere into the validation wizard, in non-PDF
        /// mode.
        /// </summary>
        public void Handle(ImportValidation message)
        {
            this.OpenScreen<ValidareRegistruWizard>("Validare registru", 
                r =>
                    {
                        r.IsPdf = false;
                        r.ValidationResult = message.ValidationResult;
                    });

        }

        public void Handle(VersionXmlNewer message)
        {
            IsNewVersion = true;
            NotifyOfPropertyChange(() => IsNewVersion);
        }

        /// <summary>
        /// Opens a fixed web address with the operating system's default handler through
        /// Process.Start.
        /// </summary>
        public void GoToUrl()
        {
            Process.Start("http://www.portal.example");
        }

        /// <summary>
        /// Computed on each read using the current culture's short date format. No change
        /// notification is raised, so a bound view keeps the old value until it reads the property
        /// again.
        /// </summary>
        public string CurrentDate
        {
            get { return DateTime.Today.Date.ToShortDateString(); }
        }

        /// <summary>
        /// Routes the message to the same contract-number correction screen that the import checks
        /// open.
        /// </summary>
        public void Handle(ContractCorectieImport message)
        {
            UpdateImport();
        }

        #endregion
    }
}
