/*
 * Edits the end date of a contract's detachment state. DataIncetare reads and writes straight
 * through to the underlying ContractStareDetasare entity. Validation goes through the string
 * indexer: it returns an error for a missing DataIncetare and defers to the base screen for all
 * other properties.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Composition;
using Revisal.Entities;
using Caliburn.PresentationFramework.ApplicationModel;
using Caliburn.ShellFramework;
using Caliburn.ShellFramework.Questions;
using Caliburn.PresentationFramework.Views;
using Draverix.Revisal.UI.Common;

namespace Draverix.Revisal.UI
{
    [Export(typeof(IContractIncetareDetasareViewModel))]
    public class ContractIncetareDetasareViewModel : EntityScreen<ContractStareDetasare>, IContractIncetareDetasareViewModel
    {

        public ContractIncetareDetasareViewModel()
        {
            DisplayName = "Incetare detasare contract";
        }

        public DateTime? DataIncetare
        {
            get { return Entity.DataIncetare; }
            set { Entity.DataIncetare = value; }
        }


        /// <summary>
        /// Returns the error text for one property, or whatever the base returns. An empty
        /// DataIncetare gives the required-field message. A set date, or any other property name,
        /// falls through to base[propertyName].
        /// </summary>
        public override string this[string propertyName]
        {
            get
            {
                if (propertyName == "DataIncetare")
                    if (!DataIncetare.HasValue) return "Data incetare este obligatorie";

                return base[propertyName];
            }
        }
    }
}
