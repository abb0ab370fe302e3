/*
 * Corrects the detachment end date on a contract's current state. It marks the operation as
 * IncetareDetasare, shows the previously corrected detachment state in a summary view, and reports
 * a missing date as a validation error.
 */
using System.ComponentModel.Composition;
using Revisal.Entities;
using Draverix.Revisal.UI.Common;

namespace Draverix.Revisal.UI
{
    [Export(typeof(IContractCorectieIncetareDetasareViewModel))]
    public class ContractCorectieIncetareDetasareViewModel : MasterEntityScreen<Contract>, IContractCorectieIncetareDetasareViewModel
    {
        [Import]
        public IContractDetasareSumarViewModel ContractDetasareSumarViewModel { get; set; }

        /// <summary>
        /// True only when the current state already has an end date.
        /// </summary>
        public bool EsteVizibil
        {
            get
            {
                return Entity.StareCurenta.DataIncetareDetasare.HasValue;
            }
        }

        public System.DateTime? DataIncetareDetasare
        {
            get { return Entity.StareCurenta.DataIncetareDetasare; }
            set { Entity.StareCurenta.DataIncetareDetasare = value; }
        }

        public ContractCorectieIncetareDetasareViewModel()
        {
            DisplayName = "Corectie incetare detasare contract";
        }

        protected override void OnInitialize()
        {
            ViewHolder.Add(ContractDetasareSumarViewModel);
            base.OnInitialize();
        }

        protected override void OnSetData()
        {
            // The operation type is set before the audit lookup, so the state being edited is
            // marked as an end-of-detachment correction.
            Entity.StareCurenta.TipOperatie = TipOperatie.IncetareDetasare;

            var stareAudit = UIUtils.GetStareCorectata<ContractStareDetasareAudit>(Session, Entity);
            // The value returned by GetStareCorectata is cast to ContractStareDetasare, so the
            // cast fails if it is not of that type.
            ContractDetasareSumarViewModel.Entity = (ContractStareDetasare)stareAudit;

        }


        /// <summary>
        /// A null DataIncetareDetasare returns the required-field message; every other property,
        /// and a non-null date, falls through to the base validation.
        /// </summary>
        public override string this[string propertyName]
        {
            get
            {
                if (propertyName == "DataIncetareDetasare")
                {
                    if(DataIncetareDetasare==null)
                     return "Data incetare detasare este obligatorie";
                }
                
                return base[propertyName];
            }
        }

        
    }
}
