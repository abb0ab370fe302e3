namespace Draverix.Revisal.UI
{
    using System.ComponentModel.Composition;
    using Draverix.Revisal.UI.Common;
    using global::Revisal.Entities;

    /// <summary>
    /// ViewModel-ul pentru formul de reactivare contract.
    /// </summary>
    [Export(typeof(IContractReactivareViewModel))]
    public class ContractReactivareViewModel : CorMasterEntityScreen<ContractStareReactivare>, IContractReactivareViewModel
    {
        /// <summary>
        /// Filled in OnSetData from the TemeiReactivare string values; it holds nothing before the
        /// data is set.
        /// </summary>
        public System.Collections.Generic.IEnumerable<string> TemeiuriReactivare { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="ContractReactivareViewModel"/> class.
        /// </summary>
        public ContractReactivareViewModel()
        {
            DisplayName = "Reactivare contract";
        }

        protected override void OnSetData()
        {
            // Loaded before base.OnSetData so the list of grounds is ready when the base class
            // finishes setting up the entity.
            TemeiuriReactivare = StringEnum.GetStringValues<TemeiReactivare>();

            base.OnSetData();
        }
    }
}
