/*
 * Combines a caller-supplied detail screen and an imported DataConsemnare screen into one master
 * view over the same Contract.
 */
using System.ComponentModel.Composition;
using Caliburn.PresentationFramework.DataBinding;
using Revisal.Entities;
using Draverix.Revisal.UI.Common;

namespace Draverix.Revisal.UI
{
    [Export(typeof(IDataConsemnareMasterViewModel))]
    public class DataConsemnareMasterViewModel : MasterEntityScreen<Contract>, IDataConsemnareMasterViewModel
    {
        public IEntityScreen<Contract> MasterDetail { get; set; }

        [Import]
        public IContractDataConsemnareViewModel DataConsemnare { get; set; }

        protected override void OnInitialize()
        {
            // MasterDetail has no import, so it must be assigned before initialization; it
            // receives this screen's Entity before both screens are added.
            MasterDetail.Entity = Entity;
            ViewHolder.Add(MasterDetail, DataConsemnare);
            base.OnInitialize();
        }

    }
}
