/*
 * Keeps the Cor of a Contract in line with the version configured in CurrentSettings and lets the
 * user pick another one. When data is set, a Cor whose Versiune differs from the configured
 * version is replaced with the one from NhConfiguration.Get<Cor>(). AlegereCor opens the Cor
 * selection dialog on the same contract. The indexer reports a missing Cor against the Nume
 * property.
 */
using System.ComponentModel.Composition;
using Caliburn.PresentationFramework.ApplicationModel;
using Caliburn.Core.InversionOfControl;
using Revisal.Entities;
using Draverix.Revisal.UI.Common;
namespace Draverix.Revisal.UI
{
    /// <summary>
    /// View model for ContractCorList
    /// </summary>
    [Export(typeof(IContractCorViewModel))]
    public class ContractCorViewModel : EntityScreen<Contract>, IContractCorViewModel
    {
        [Import]
        public IServiceLocator ServiceLocator { get; set; }

        [Import]
        public IWindowManager WindowManager { get; set; }

        /// <summary>
        /// Gets a value indicating whether this instance is correct cor.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is correct cor; otherwise, <c>false</c>.
        /// </value>
        public bool IsCorrectCor
        {
            // Needs both Entity and Entity.Cor to be set; a null Cor throws here, and OnSetData
            // and Nume read it the same way.
            get { return Entity.Cor.Versiune == CurrentSettings.Instance.CorVersion; }
        }

        #region Ctor

        public ContractCorViewModel()
        {
            DisplayName = "";
        }

        #endregion

        #region Properties

        public string Nume
        {
            get
            {
                return Entity.Cor.Nume;
            }
        }

        #endregion

        #region Events

        protected override void OnSetData()
        {
            if (!IsCorrectCor)
            {
                Entity.Cor = NhConfiguration.Get<Cor>();
            }
        }

        #endregion

        #region Methods

        public void AlegereCor()
        {
            var viewModel = ServiceLocator.GetInstance<ICorViewModel>();

            viewModel.Entity = Entity;

            // Fixes the dialog height by giving MinHeight and MaxHeight the same value from
            // UIUtils.
            viewModel.MinHeight = viewModel.MaxHeight = UIUtils.GetWindowHeight();

            WindowManager.ShowDialog(viewModel);

            // The dialog edits the shared contract directly, so Nume is announced again after it
            // closes. This redisplays the chosen Cor and re-runs its validation.
            NotifyOfPropertyChange(() => Nume);
        }
        #endregion

        #region Property change overrided

        public override string this[string propertyName]
        {
            get
            {
                if (propertyName == "Nume")
                {
                    if (!Entity.Cor.Exists)
                        return "COR-ul este obligatoriu";
                }

                return base[propertyName];
            }
        }

        #endregion
    }
}
