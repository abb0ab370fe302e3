/*
 * Base for contract-state screens that may show a Cor view. After the base set-data step it binds
 * the state's contract to that view and clears the holder. It re-adds the view only when the
 * contract's Cor version is lower than CurrentSettings.CorVersion; for example, 3 against 4 shows
 * it, and 4 against 4 leaves the holder empty.
 */
using System.ComponentModel.Composition;
namespace Draverix.Revisal.UI
{
    public class CorMasterEntityScreen<TStare> : Draverix.Revisal.UI.Common.MasterEntityScreen<TStare>
        where TStare: global::Revisal.Entities.ContractStare
    {
        [Import]
        public IContractCorViewModel ContractCorView { get; set; }

        protected override void OnSetData()
        {
            base.OnSetData();

            ContractCorView.Entity = Entity.Contract;
            ViewHolder.Items.Clear();

            if (Entity.Contract.Cor.Versiune < CurrentSettings.Instance.CorVersion)
            {
                ViewHolder.Add(ContractCorView);
            }
        }
    }
}
