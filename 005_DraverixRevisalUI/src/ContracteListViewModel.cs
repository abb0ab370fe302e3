using System.ComponentModel.Composition;
using System.Linq;
using Revisal.Entities;
using Draverix.Revisal.UI.Common;

namespace Draverix.Revisal.UI
{
    /// <summary>
    /// Contract list shared by the contract wizards; each wizard narrows it with Filter.
    /// </summary>
    [Export(typeof(IContracteListViewModel))]
    public class ContracteListViewModel : ListScreen<Contract, ContractMutat>, IContracteListViewModel
    {
        public TipOperatie TipOperatie { get; set; }

        public ContracteListViewModel()
        {
            DisplayName = "Lista contracte";
        }

        /// <summary>
        /// Rows are detached copies for display; the wizard reloads the selected one by Id.
        /// </summary>
        protected override void OnQuery(IQueryable<Contract> source)
        {
            Items = source.Select(c => new ContractMutat
            {
                Id = c.Id,
                Salariat = c.Salariat,
                NumarContract = c.NumarContract,
                DataContract = c.DataContract,
                DataInceputContract = c.DataInceputContract,
                DataSfarsitContract = c.DataSfarsitContract,
                TipContract = c.TipContract,
                TipNorma = c.TipNorma,
                TipDurata = c.TipDurata,
                Cor = c.Cor,
                StareCurenta = c.StareCurenta,
                Radiat = c.Radiat
            });
        }
    }
}
