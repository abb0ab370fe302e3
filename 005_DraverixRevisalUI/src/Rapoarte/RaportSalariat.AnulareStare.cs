using Revisal.Entities;

namespace Draverix.Revisal.UI.Rapoarte
{
    public partial class RaportSalariat
    {
        /// <summary>
        /// A cancelled state no longer splits the seniority: the interval opened by the last state
        /// of that kind (and code, when given) is removed and the interval before it takes its end.
        /// </summary>
        private static void PrelucreazaAnulareStare<TStareAudit>(ContractStareCod? stare) where TStareAudit : ContractStareAudit
        {
            var index = Result.FindLastIndex(i => i.StareCurenta is TStareAudit && (stare == null || i.StareCurenta.Tip == stare));
            if (index < 1)
                return;

            Result[index - 1].DataSfarsitVechime = Result[index].DataSfarsitVechime;
            Result.RemoveAt(index);
        }
    }
}
