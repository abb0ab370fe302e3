/*
 * Resolves localities against a table loaded from the embedded CodSirutaMapping.xml resource and
 * held in one static list shared by all callers. The first Get call that finds the list null loads
 * it, after which both lookups filter it in memory, either by name and county id or by id and
 * county id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.IO;
using System.Xml.Linq;

namespace Draverix.Revisal.Migration.MappingEntities
{
    public class LocalitateMapping
    {
        public int Id { get; set; }

        public int? CodSiruta { get; set; }

        public string Denumire { get; set; }

        public int JudetID { get; set; }

        private static List<LocalitateMapping> Mappings;

        public static void LoadMappingData()
        {
            Stream menuStream = Assembly.GetExecutingAssembly().GetManifestResourceStream(@"Draverix.Revisal.Migration.Data.CodSirutaMapping.xml");
            var readerMenu = new StreamReader(menuStream);
            try
            {
                var xDocMenu = XDocument.Load(readerMenu);
                if (xDocMenu.Root != null)
                {
                    Mappings = new List<LocalitateMapping>();
                    var rows = xDocMenu.Root.Elements(XName.Get("row"));
                    foreach (XElement row in rows)
                    {
                        // Id and Denumire are read unconditionally, so a row missing either
                        // element throws and aborts the load.
                        var mapping = new LocalitateMapping
                            {
                                Id = int.Parse(row.Element(XName.Get("Id")).Value),
                                Denumire = row.Element(XName.Get("Denumire")).Value
                            };
                        XElement codSiruta = row.Element(XName.Get("CodSiruta"));
                        XElement judet = row.Element(XName.Get("Judet"));
                        // CodSiruta stays null and JudetID stays 0 when their elements are absent,
                        // so a row without Judet matches only a judetID of 0.
                        if (codSiruta != null)
                        {
                            mapping.CodSiruta = int.Parse(codSiruta.Value);
                        }
                        if (judet != null)
                        {
                            int judetId = int.Parse(judet.Value);
                            mapping.JudetID = judetId;
                        }
                        Mappings.Add(mapping);
                    }
                }

            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                // The reader is closed whether parsing succeeds or throws, and the exception still
                // reaches the caller.
                readerMenu.Close();
            }
        }

    	public static List<LocalitateMapping> Get(string denumire, int judetID)
        {
            if (Mappings == null)
            {
                LoadMappingData();
            }
            // Names compare case-insensitively through ToUpper, so "Cluj" finds a row stored as
            // "CLUJ" with the same JudetID; every match is returned, possibly as an empty list.
            return (from m in Mappings where m.Denumire.ToUpper() == denumire.ToUpper() && m.JudetID == judetID select m).ToList();
        }

        public static LocalitateMapping Get(int id, int judetID)
        {
            if (Mappings == null)
            {
                LoadMappingData();
            }
            // Returns the first row matching both id and county, or null when none does.
            return (from m in Mappings where m.Id == id && m.JudetID == judetID select m).FirstOrDefault();
        }
    }
}
