/*
 * Maps each TipMutare move type to a fixed set of Romanian UI texts for the move wizard and its
 * contract lists. Init builds a new Strings object on every call, so a caller changing the
 * returned instance does not affect later calls. Only Transfer, SchimbareLocMunca and
 * SchimbareGestiuneRegistru are handled.
 */
using System.ComponentModel.Composition;
using Revisal.Entities;

namespace Draverix.Revisal.UI
{
  [Export(typeof(IDisplayStrings))]
  public class DisplayStrings : IDisplayStrings
  {
    public Strings Init(TipMutare tipMutare)
    {
      Strings displayStrings = null;

      switch (tipMutare)
      {
        case TipMutare.Transfer:
          // Each case fills the same seven fields: a date label, singular and plural state
          // wording, the prompts for operating on all contracts and for a contract that is already
          // selected, and the titles of the source and selected lists.
          displayStrings = new Strings
          {
            LabelName = "Data transfer",
            StareMutare = "transfer",
            StareMutarePlural = "transferate",
            OperateAllMessage = "Doriti transferul tuturor contractelor?",
            AlreadySelectedMessage = "Contractul este deja selectat pentru transfer",
            ContracteListListTitle = "Contracte de transferat",
            ContracteListSelectedListTitle = "Contracte selectate spre transfer"
          };
          break;
        case TipMutare.SchimbareLocMunca:
          displayStrings = new Strings
          {
            LabelName = "Data schimbare loc munca",
            StareMutare = "schimbare loc munca",
            StareMutarePlural = "cu loc de munca schimbat",
            OperateAllMessage = "Doriti schimbarea locului de munca pentru toate contractele?",
            AlreadySelectedMessage = "Contractul este deja selectat pentru schimbare loc munca",
            ContracteListListTitle = "Contracte de schimbat loc munca",
            ContracteListSelectedListTitle = "Contracte selectate spre schimbare loc munca"
          };
          break;
        case TipMutare.SchimbareGestiuneRegistru:
          displayStrings = new Strings
          {
            LabelName = "Data schimbare gestiune registru",
            StareMutare = "schimbare gestiune registru",
            StareMutarePlural = "cu gestiune registru schimbat",
            OperateAllMessage = "Doriti schimbarea gestiunii registrului pentru toate contractele?",
            AlreadySelectedMessage = "Contractul este deja selectat pentru schimbare gestiune registru",
            ContracteListListTitle = "Contracte de schimbat gestiune registru",
            ContracteListSelectedListTitle = "Contracte selectate spre schimbare gestiune registru"
          };
          break;
        default:
          // Any other TipMutare value throws, so Init never returns null.
          throw new System.InvalidOperationException("TipMutare necunoscut");
      }

      return displayStrings;
    }
  }
}
