/*
 * Converts a Revisal206 employer row into an Angajator entity. TranslateEntity handles only
 * TblAngajatoriRow sources, returns null for anything else, and traces elapsed milliseconds.
 * Translate fills the locality from NomenclatoareV5, company details from
 * DetaliiAngajatorTranslator, an address assembled from five row fields, and a new Contact with
 * fallbacks from Settings. The fields _angajator and _angajatoriRow are shared state. Translate
 * stores the row before GetAdresa and SetContactDetails read it, so those helpers are valid only
 * during a Translate call.
 */
using NHibernate.Linq;
using Revisal.Entities;
using System;
using System.Text;
using Draverix.Revisal.Migration.Properties;

namespace Draverix.Revisal.Migration.EntityTranslators
{
    public class AngajatorImportHelper : IEntityTranslator
    {
        #region Private Members

        Angajator _angajator;
        Revisal206.TblAngajatoriRow _angajatoriRow;

        #endregion /Private Members

        #region IEntityTranslator Members
        public AuditableEntity TranslateEntity(AutoMappedAuditableEntity entity)
        {
            if (entity.SourceRow is Revisal206.TblAngajatoriRow)
            {
                System.Diagnostics.Stopwatch st = new System.Diagnostics.Stopwatch();
                st.Start();
                // Translate reuses _angajator when it is non-null, so this instance is the one it
                // fills and returns.
                _angajator = NhConfiguration.Get<Angajator>();

                _angajator = Translate((Revisal206.TblAngajatoriRow)entity.SourceRow);
                st.Stop();
                System.Diagnostics.Trace.WriteLine("-------------------" + st.ElapsedMilliseconds + " for " + entity.EntityName);
                return _angajator;
            }
            return null;
        }
        #endregion /IEntityTranslator Members

        public Angajator Translate(Revisal206.TblAngajatoriRow angajatoriRow)
        {
            if (_angajator == null)
            {
                _angajator = NhConfiguration.Get<Angajator>();
            }
            _angajatoriRow = angajatoriRow;

            _angajator.Localitate = NomenclatoareV5.GetLocalitate(angajatoriRow.LocalitateID);

            // A negative state id leaves Detalii unset.
            if (angajatoriRow.StareSocietateID >= 0)
            {
                _angajator.Detalii = new Translators.DetaliiAngajatorTranslator().Translate(angajatoriRow);
            }

            var addressBuilder = GetAdresa();
            // MaxLenght(255) is the same limit applied below to the email and the legal
            // representative.
            _angajator.Adresa = addressBuilder.ToString().MaxLenght(255);

            _angajator.Contact = NhConfiguration.Get<Contact>();
            SetContactDetails(_angajator.Contact);

            return _angajator;
        }

        private StringBuilder GetAdresa()
        {
            StringBuilder adresa = new StringBuilder();
            // The parts are appended in a fixed order: sector, street, number, block, apartment.
            adresa.AppendToAddress(_angajatoriRow.AngajatorSector);
            adresa.AppendToAddress(_angajatoriRow.AngajatorStrada);
            adresa.AppendToAddress(_angajatoriRow.AngajatorNumar);
            adresa.AppendToAddress(_angajatoriRow.AngajatorBloc);

            adresa.AppendToAddress(_angajatoriRow.AngajatorApart);
            return adresa;
        }

        private void SetContactDetails(Contact contact)
        {
            // A null or empty email, fax or phone falls back to its Settings default. Fax and
            // phone have spaces removed, e.g. "021 123 45" becomes "02112345".
            contact.Email = (string.IsNullOrEmpty(_angajatoriRow.ContactEmail) ? Settings.Default.DefaultEmail : _angajatoriRow.ContactEmail.MaxLenght(255));
            contact.Fax = (string.IsNullOrEmpty(_angajatoriRow.ContactFax) ? Settings.Default.DefaultFax : _angajatoriRow.ContactFax.Replace(" ", string.Empty));
            contact.Telefon = (string.IsNullOrEmpty(_angajatoriRow.ContactTelefon) ? Settings.Default.DefaultTelefon : _angajatoriRow.ContactTelefon.Replace(" ", string.Empty));
            // The legal representative has no default and is passed through MaxLenght as read.
            contact.ReprezentantLegal = _angajatoriRow.ContactReprezentantLegal.MaxLenght(255);
        }
    }
}
