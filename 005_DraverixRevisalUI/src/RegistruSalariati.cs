/*
 * Builds the row lists for two registry reports from NHibernate queries: one row per employee
 * joined with its employer, and one row per employer. Each method runs a LINQ query on the session
 * and materializes it with ToList. It then numbers the rows in list order, starting at 1, through
 * NrCrt.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using uNhAddIns.Entities;
using NHibernate;
using NHibernate.Linq;
using Revisal.Entities;
using System.Diagnostics;
using System.Windows;
using System.Windows.Forms;
using System.Reflection;

namespace Draverix.Revisal.UI
{
    /// <summary>
    /// Row type shared by both reports; each method fills only its own subset of properties, and
    /// the rest keep their default values.
    /// </summary>
    public class RegistruSalariati
    {
        public virtual Guid Id { get; set; }
        public virtual string Nume { get; set; }
        public virtual string Prenume { get; set; }
        public virtual string Nationalitate { get; set; }
        public virtual string Cnp { get; set; }
        public virtual string AdresaSalariat { get; set; }
        public virtual string Angajator { get; set; }
        public virtual string CUIAngajator { get; set; }
        public virtual string AngajatorNume { get; set; }
        public virtual string DataCurenta { get; set; }
        public virtual string CAEN { get; set; }
        public virtual int NrCrt { get; set; }
        public virtual string Localitate { get; set; }
        public virtual string Judet { get; set; }
        public string Versiune { get; set; }
        
        //pt registruul de la Salariat
        public static List<RegistruSalariati> InfoSalariat(Salariat salariat, NHibernate.ISession session)
        {
            // The double from with an Id equality acts as an inner join, so employees without a
            // matching employer produce no row; sorting uses the surname before it is joined with
            // the first name.
            List<RegistruSalariati> result = (from ca in session.Query<Salariat>()
                      from CA in session.Query<Angajator>()
                      where ca.Angajator.Id == CA.Id
                      orderby ca.Nume ascending
                      select new RegistruSalariati
                      {
                          Id = ca.Id,
                          Nume = ca.Nume + " " + ca.Prenume,
                          Nationalitate = ca.Nationalitate.Nume != null ? ca.Nationalitate.Nume : "",  
                          Cnp = ca.Cnp,
                          AdresaSalariat = ca.Adresa,
                          Localitate = ca.Localitate.Nume != null ? ca.Localitate.Nume :"",
                          Judet = StringEnum.GetStringValue(ca.Localitate.Judet)
                          
                      }).ToList();

            int i;
            // Numbering runs after sorting, so the third employee alphabetically gets NrCrt 3.
            for (i = 0; i < result.Count(); i++)
            {
                result[i].NrCrt = i + 1;
            }
            return result.ToList();
        }

        //pt registruul de la Angajator
        public static List<RegistruSalariati> InfoAngajator(Salariat salariat, NHibernate.ISession session)
        {
            //aici am luat numarul de versiune
            var assembly = Assembly.GetExecutingAssembly();
            // The version shown on each row is the product version stored in the executing
            // assembly's file.
            var fileVersion = FileVersionInfo.GetVersionInfo(assembly.Location);



            // Anonymous wrapper; only its result list is returned.
            var fn = new
            {
                DisplayVersion = fileVersion.ProductVersion.ToString(),
                result = (from ca in session.Query<Angajator>()
                          select new RegistruSalariati
                          {
                              Id = ca.Id,
                              Angajator = ca.Detalii.Nume,
                              CUIAngajator = "",
                              DataCurenta = DateTime.Now.ToString("dd MMMM yyyy"),
                              CAEN = ca.Detalii.DomeniuActivitate.Nume,
                              Versiune = "ReviSal - versiunea " + fileVersion.ProductVersion
                          }).ToList()
            };
            //cautam elementul pt fiecare element din lista
            for (var i = 0; i < fn.result.Count(); i++)
            {
                DetaliiAngajatorPersoanaJuridica at;
                DetaliiAngajatorPersoanaFizica atf;

                // Runs one extra query per employer to fetch Detalii and test whether it is a
                // legal-entity type.
                at = session.Query<Angajator>().Where(An => An.Id == fn.result[i].Id).Select(An => An.Detalii).First() as DetaliiAngajatorPersoanaJuridica;
                if (at != null)
                {
                    //daca este detaliu persoana juridica cauta dupa atributul CUI
                    fn.result[i].CUIAngajator = at.Cui;
                }
                else
                {
                    //daca nu este detaliu persoana juridica cauta dupa atributul CNP
                    atf = session.Query<Angajator>().Where(An => An.Id == fn.result[i].Id).Select(An => An.Detalii).First() as DetaliiAngajatorPersoanaFizica;
                    
                    // If Detalii is neither type, CUIAngajator stays an empty string.
                    if (atf != null)
                    {
                        fn.result[i].CUIAngajator = atf.Cnp;
                    }
                    
                }
                
                // No orderby is applied, so the numbering follows the order in which the database
                // returned the employers.
                fn.result[i].NrCrt = i + 1;
            }
            return fn.result.ToList();
        }
    }
}
