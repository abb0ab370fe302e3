/*
 * Flattens an employee and their employer into display strings for a report and returns them as a
 * single-row list.
 */
using System.Collections.Generic;
using Draverix.Revisal.UI.Common;
using NHibernate;
using Revisal.Entities;
using uNhAddIns.Entities;
using Caliburn.PresentationFramework.Screens;
using Caliburn.Core;
using System.Windows;
using System.ComponentModel.Composition;
using Telerik.Windows.Controls;
using Telerik.Windows.Data;
using System.Windows.Controls;

namespace Draverix.Revisal.UI.Rapoarte
{
    public class RaportSalariatSumar
    {
        public virtual string Angajator { get; set; }
        public virtual string CaenAngajator { get; set; }
        public virtual string AdresaAngajator { get; set; }
        public virtual string Salariat { get; set; }
        public virtual string AdresaSalariat { get; set; }

        public virtual string AngajatorNume { get; set; }
        public virtual int NrCrt { get; set; }

        /// <summary>
        /// Needs Angajator, its Detalii and its Localitate to be non-null. A missing
        /// DomeniuActivitate gives an empty CaenAngajator, and NrCrt is left at 0.
        /// </summary>
        public static List<RaportSalariatSumar> GetSalariat(Salariat salariat, ISession session)
        {
            List<RaportSalariatSumar> lista = new List<RaportSalariatSumar>();
            RaportSalariatSumar rap = new RaportSalariatSumar();
            rap.Angajator = salariat.Angajator.Detalii.Nume;
            rap.CaenAngajator = salariat.Angajator.Detalii.DomeniuActivitate != null ? salariat.Angajator.Detalii.DomeniuActivitate.Nume : "";
            rap.AdresaAngajator = salariat.Angajator.Adresa + ", " + salariat.Angajator.Localitate.Nume + ", " + salariat.Angajator.Localitate.Judet;
            // Nume and Prenume are joined by a space, followed by Cnp in parentheses.
            rap.Salariat = salariat.Nume + " " + salariat.Prenume + " (" + salariat.Cnp + ")";
            // With Localitate set, Adresa "Str A 1", Nume "X" and Judet "Y" give "Str A 1 , X, Y".
            // Without Localitate, the result is Adresa followed by one space.
            rap.AdresaSalariat = string.Format("{0} {1}", salariat.Adresa, salariat.Localitate != null ? ", " + salariat.Localitate.Nume + ", " + salariat.Localitate.Judet : "");
            rap.AngajatorNume = salariat.Angajator.ToString();
            lista.Add(rap);
            return lista;
        }
    }
}
