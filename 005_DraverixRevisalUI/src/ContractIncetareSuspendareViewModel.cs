/*
 * Edit screen for ending a contract suspension. It exposes the entity's DataIncetare and validates
 * it by property name through an indexer.
 */
using System.ComponentModel.Composition;
using Draverix.Revisal.UI.Common;
using Revisal.Entities;

namespace Draverix.Revisal.UI
{
    [Export(typeof(IContractIncetareSuspendareViewModel))]
    public class ContractIncetareSuspendareViewModel : EntityScreen<ContractStareSuspendare>,
                                              IContractIncetareSuspendareViewModel
    {
        public ContractIncetareSuspendareViewModel()
        {
            DisplayName = "Incetare suspendare contract";
        }

        public override string this[string propertyName]
        {
            get
            {
                // Only DataIncetare gets an extra rule here. Every other property name, and a
                // DataIncetare that has a value, falls through to the base validation.
                if ("DataIncetare" == propertyName)
                {
                    if (!DataIncetare.HasValue)
                    {
                        return "Data incetare este obligatorie";
                    }
                }
                
                return base[propertyName];
            }
        }

        public System.Nullable<System.DateTime> DataIncetare
        {
            // The value goes straight to Entity with no local copy, so Entity must be set before
            // this property is read or written.
            get { return Entity.DataIncetare; }
            set { Entity.DataIncetare = value; }
        }
    }
}
