/*
 * Checks a user-entered number and date against the bound contract.
 */
namespace Draverix.Revisal.UI
{
    using System.ComponentModel.Composition;
    using Draverix.Revisal.UI.Common;
    using global::Revisal.Entities;
    using System;

    [Export(typeof(IRadiereContractViewModel))]
    public class RadiereContractViewModel : EntityScreen<Contract>, IRadiereContractViewModel
    {
        public RadiereContractViewModel()
        {

            DisplayName = "Radiere contract";
        }

        public string Numar { get; set; }
        public DateTime? Data { get; set; }

        /// <summary>
        /// Returns true only when Numar equals NumarContract as a case-sensitive string and Data is
        /// set and equals DataContract exactly, time included. A null Data gives false.
        /// </summary>
        public bool VerificatInformatiiRadiere()
        {
            if (this.Entity.NumarContract == Numar && Data.HasValue && this.Entity.DataContract == this.Data.Value)
                return true;
            return false;
        }
    }


}
