/*
 * Summary screen for a legal-entity employer's details that tells the view which parts to show,
 * each worked out from the entity when read. The activity domain text is cached in a property. It
 * is refreshed, with a change notification, when data is set and whenever its visibility flag is
 * read while visible.
 */
using System.ComponentModel.Composition;
using Revisal.Entities;
using Revisal.Entities.Extensions;
using Draverix.Revisal.UI.Common;

namespace Draverix.Revisal.UI
{
    [Export(typeof(ISumarInformatiiNivelSocietateViewModel))]
    public class SumarInformatiiNivelSocietateViewModel : EntityScreen<DetaliiAngajatorPersoanaJuridica>,
                                                           ISumarInformatiiNivelSocietateViewModel
    {
        public SumarInformatiiNivelSocietateViewModel()
        {
            DisplayName = "Informatii categorie angajator";
        }

        public bool FormaOrganizareVizibila { get { return Entity.AreFormaOrganizare(); } }

        public bool NivelInfiintareVizibil { get { return Entity.AreNivelInfiintare(); } }

        public bool NumeParinteVizibil
        {
            // False when the level is unset, and true only for a Filiala.
            get { return Entity.NivelInfiintare.HasValue && Entity.NivelInfiintare.Value == NivelInfiintare.Filiala; }
        }

        public bool CuiParinteVizibil
        {
            // False when the level is unset, and true for any level other than Sediul, so it also
            // covers Filiala.
            get { return Entity.NivelInfiintare.HasValue && Entity.NivelInfiintare.Value != NivelInfiintare.Sediul; }
        }

        public bool DomeniuActivitateVizibil
        {
            get
            {
                // Reading this flag has a side effect: when the entity has a domain, it refreshes
                // DomeniuActivitateText and notifies the view before returning true.
                if (!Entity.AreDomeniuActivitate())
                    return false;

                GetDomeniuActivitateText();
                NotifyOfPropertyChange(() => DomeniuActivitateText);
                return true;
            }
        }

        public string DomeniuActivitateText { get; set; }

        private void GetDomeniuActivitateText()
        {
            DomeniuActivitateText = Entity.GetDomeniuActivitateFullName();
        }

        public bool FormeProprietateVizibile
        {
            get
            {
                if (Entity.AreFormeProprietate())
                    return true;

                return false;
            }
        }

        /// <summary>
        /// Refreshes the text for the newly set entity so the view picks up its domain name.
        /// </summary>
        protected override void OnSetData()
        {
            GetDomeniuActivitateText();
            NotifyOfPropertyChange(() => DomeniuActivitateText);
        }
    }
}
