/*
 * Creates or reopens a per-employer database folder. Registering makes a new GUID-named subfolder
 * under the destination, copies the NHibernate configuration from the application base directory
 * into it, initializes NHibernate there, records the folder name in Folder and returns an
 * Angajator from NhConfiguration. Reopening records the name and initializes from that existing
 * subfolder.
 */
using NHibernate;
using Revisal.Entities;
using System;
using System.IO;
using System.Xml.Serialization;

namespace Draverix.Revisal.Migration
{
    class AngajatorDatabaseInitializer
    {
        public string Folder { get; set; }
        public Angajator InregistreazaAngajator(string destinationSourceFolder)
        {
            var folder = Guid.NewGuid().ToString();
            var currentDirectory = AppDomain.CurrentDomain.BaseDirectory;
            var currentFolder = Path.Combine(destinationSourceFolder,folder);
            
            Directory.CreateDirectory(currentFolder);

            NhConfiguration.Copy(currentDirectory,currentFolder);

            NhConfiguration.Initialize(currentFolder);

            Folder = folder;

            return NhConfiguration.Get<Angajator>();
        }

        public void InitializeazaAngajator(string destinationSourceFolder, string folder)
        {
            Folder = folder;

            var currentFolder = Path.Combine(destinationSourceFolder, folder);

            NhConfiguration.Initialize(currentFolder);
        }
    }

}
