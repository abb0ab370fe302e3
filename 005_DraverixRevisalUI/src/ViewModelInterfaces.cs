/*
 * Screens that choose or show the employer are plain IScreen contracts. Screens editing one entity
 * of type T use IEntityScreen<T>, and lists use IListScreen<T>. Most contracts are empty and
 * differ only in T. The few with members carry state that an owning screen reads or sets: a query
 * filter, message and title texts, an operation type, a nested detail screen, or the set of
 * contracts chosen for a bulk operation.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using Caliburn.PresentationFramework.ApplicationModel;
using Caliburn.PresentationFramework.Screens;
using Revisal.Entities;
using Draverix.Revisal.UI.Common;

// Contracts (MEF exports) of the screens whose classes name them; members are those their callers use.
namespace Draverix.Revisal.UI
{
    /// <summary>
    /// Items has the same Angajatori type as the user-scoped Settings.Angajatori value;
    /// SelectedItem is one AngajatorInfo from it.
    /// </summary>
    public interface IAlegeAngajatorViewModel : IScreen
    {
        Angajatori Items { get; set; }
        AngajatorInfo SelectedItem { get; set; }
        bool Inregistreaza { get; set; }
    }

    /// <summary>
    /// It also receives AngajatorCurentChanged messages through Caliburn's IHandle besides being a
    /// screen.
    /// </summary>
    public interface IAngajatorCurentViewModel : IScreen, IHandle<AngajatorCurentChanged>
    {
        event EventHandler SchimbareAngajator;
        bool IsEmpty();
        void RefreshInfo();
        void SchimbaAngajator();
    }
    public interface IStergeAngajatorViewModel : IScreen { }

    public interface ICheckForUpdates
    {
        UrlResponse CheckVersion();
    }

    /// <summary>
    /// The master screens with a settable TipOperatie let the owner tell one shared screen class
    /// which operation it serves.
    /// </summary>
    public interface IAnulareMutareMasterViewModel : IEntityScreen<Contract>
    {
        TipOperatie TipOperatie { get; set; }
    }
    /// <summary>
    /// Each cancel screen is typed on the state it cancels, so each one edits a single
    /// ContractStare subtype rather than the contract.
    /// </summary>
    public interface IAnulareMutareViewModel : IEntityScreen<ContractStareMutare> { }
    public interface IAnulareReactivareViewModel : IEntityScreen<ContractStareReactivare> { }
    public interface IContractAnulareDetasareViewModel : IEntityScreen<ContractStareDetasare> { }
    public interface IContractAnulareIncetareViewModel : IEntityScreen<ContractStareIncetare> { }

    /// <summary>
    /// Filter is an expression, not a delegate, so it can be applied to an
    /// IQueryable&lt;Contract&gt; and translated into the database query.
    /// </summary>
    public interface IContractBulkActionsMasterViewModel : IEntityScreen<Contract>
    {
        Expression<Func<Contract, bool>> Filter { get; set; }
        string OperateAllMessage { get; set; }
        string AlreadySelectedMessage { get; set; }
        string ListTitle { get; set; }
        string SelectedListTitle { get; set; }
        /// <summary>
        /// This is get-only and has the same type as the deMutat query that ExportAngajator.Mutare
        /// materialises.
        /// </summary>
        IQueryable<Contract> ContracteDeOperat { get; }
        event EventHandler GoNext;
    }
    public interface IContractCorViewModel : IEntityScreen<Contract> { }
    public interface IContractCorectieIncetareDetasareMasterViewModel : IEntityScreen<Contract> { }
    public interface IContractCorectieIncetareDetasareViewModel : IEntityScreen<Contract> { }
    public interface IContractCorectieIncetareSuspendareMasterViewModel : IEntityScreen<Contract> { }
    public interface IContractCorectieIncetareSuspendareViewModel : IEntityScreen<Contract> { }
    public interface IContractDataConsemnareViewModel : IEntityScreen<Contract> { }

    /// <summary>
    /// This and IContractIncetareMasterViewModel hold their detail screen as a property typed on
    /// the state entity, not on Contract.
    /// </summary>
    public interface IContractDetasareMasterViewModel : IEntityScreen<Contract>
    {
        IContractDetasareViewModel ContractDetasareView { get; set; }
    }

    public interface IContractDetasareOperatiiMasterViewModel : IEntityScreen<Contract>
    {
        TipOperatie TipOperatie { get; set; }
    }
    public interface IContractDetasareSumarViewModel : IEntityScreen<ContractStareDetasare> { }
    public interface IContractDetasareViewModel : IEntityScreen<ContractStareDetasare> { }
    public interface IContractIncetareDetasareViewModel : IEntityScreen<ContractStareDetasare> { }

    public interface IContractIncetareMasterViewModel : IEntityScreen<Contract>
    {
        IContractIncetareViewModel ContractIncetareView { get; set; }
    }

    public interface IContractIncetareOperatiiMasterViewModel : IEntityScreen<Contract>
    {
        TipOperatie TipOperatie { get; set; }
    }
    public interface IContractIncetareSumarViewModel : IEntityScreen<ContractStareIncetare> { }
    public interface IContractIncetareViewModel : IEntityScreen<ContractStareIncetare> { }
    public interface IContractIncetareSuspendareViewModel : IEntityScreen<ContractStareSuspendare> { }
    public interface IContractMutareSumarViewModel : IEntityScreen<ContractStareMutare> { }
    public interface IContractReactivareViewModel : IEntityScreen<ContractStareReactivare> { }
    /// <summary>
    /// It is typed over Salariat, unlike the state-typed summary screens around it.
    /// </summary>
    public interface IContractSumarSalariatViewModel : IEntityScreen<Salariat> { }
    public interface IContractSuspendareSumarViewModel : IEntityScreen<ContractStareSuspendare> { }
    public interface IContractSuspendareViewModel : IEntityScreen<ContractStareSuspendare> { }
    public interface IContractTipViewModel : IEntityScreen<Contract> { }
    public interface ICorUpdateViewModel : IEntityScreen<Cor> { }
    public interface IMutareDetaliiSumarViewModel : IEntityScreen<ContractMutareDetalii> { }
    public interface IRaportSalariatViewModel : IEntityScreen<Salariat> { }
    public interface ISalariatGeneralViewModel : IEntityScreen<Salariat> { }
    public interface ISporDetaliuViewModel : IEntityScreen<TipSporAngajator> { }
    public interface ISporSumarViewModel : IEntityScreen<TipSporAngajator> { }
    public interface ISporSalariuViewModel : IEntityScreen<Spor> { }
    /// <summary>
    /// There are two summary screens, one for each employer-details entity type.
    /// </summary>
    public interface ISumarInformatiiNivelSocietateViewModel : IEntityScreen<DetaliiAngajatorPersoanaJuridica> { }
    public interface ISumarInformatiiPersoanaFizicaViewModel : IEntityScreen<DetaliiAngajatorPersoanaFizica> { }

    /// <summary>
    /// Adds selection state to its list base: message and title texts, an OperateAll switch,
    /// one-at-a-time AddContract and RemoveContract, and SelectAll and DeselectAll for the whole
    /// list.
    /// </summary>
    public interface IContractBulkActionsSelectedListViewModel : IListScreen<Contract>
    {
        string AlreadySelectedMessage { get; set; }
        string SelectedListTitle { get; set; }
        bool OperateAll { get; set; }
        /// <summary>
        /// This matches the member of the same name on the bulk master contract.
        /// </summary>
        IQueryable<Contract> ContracteDeOperat { get; }
        void AddContract(Contract item);
        void RemoveContract(Contract item);
        void SelectAll();
        void DeselectAll();
    }

    /// <summary>
    /// Rows are ContractAuditView items rather than entities; RefreshList lets a caller reload them
    /// on demand.
    /// </summary>
    public interface IContractIstoricListViewModel : IListScreen<ContractAuditView>
    {
        void RefreshList();
    }
    public interface IListaMutari : IListScreen<ContractStareMutare> { }
    public interface ILocalitateListViewModel : IListScreen<Localitate> { }
    public interface ISporuriAngajatorListViewModel : IListScreen<TipSporAngajator> { }
    /// <summary>
    /// It lists TipSporPredefinit, while ISporuriAngajatorListViewModel lists TipSporAngajator.
    /// </summary>
    public interface ISporuriListViewModel : IListScreen<TipSporPredefinit> { }
}
