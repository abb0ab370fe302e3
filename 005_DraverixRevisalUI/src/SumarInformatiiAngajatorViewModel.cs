/*
 * Employer summary screen. It derives both the person type and the address type from a single
 * check, whether the employer's details are of the legal-person kind, so the two always agree.
 */
using Caliburn.Core;
using Caliburn.PresentationFramework.ApplicationModel;
using Draverix.Revisal.UI.Common;
using Revisal.Entities;
using System.ComponentModel.Composition;
using NHibernate.Linq;

namespace Draverix.Revisal.UI
{
    [Export(typeof(ISumarInformatiiAngajatorViewModel))]
    public class SumarInformatiiAngajatorViewModel : EntityScreen<Angajator>, ISumarInformatiiAngajatorViewModel
    {
        public TipPersoana TipPersoana
        {
            get
            {
                // Any details that are not DetaliiAngajatorPersoanaJuridica, including null, count
                // as Fizica.
                if (IsTipPersoanaJuridica())
                {
                    return TipPersoana.Juridica;
                }

                return TipPersoana.Fizica;
            }
        }

        public TipAdresa TipAdresa
        {
            get
            {
                if (IsTipPersoanaJuridica())
                {
                    return TipAdresa.AdresaPersoanaJuridica;
                }

                return TipAdresa.AdresaPersoanaFizica;
            }
        }

        public bool IsIstoric { get; set; }
                
        public bool IsTipPersoanaJuridica()
        {
            // The decision rests only on the runtime type of Entity.Detalii; Entity itself must be
            // set.
            var detalii = Entity.Detalii as DetaliiAngajatorPersoanaJuridica;
            if (detalii == null)
            {
                return false;
            }

            return true;
        }
    }
}
