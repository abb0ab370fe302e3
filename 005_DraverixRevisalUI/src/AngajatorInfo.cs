/*
 * Holds one employer's name, folder and identifier with two status flags, and builds a timestamped
 * file name from these values.
 */
using System;

namespace Draverix.Revisal.UI
{
    public class AngajatorInfo
    {
        public string Nume { get; set; }
        public string Folder { get; set; }
        public string Identificator { get; set; }
        public bool IsUpdated { get; set; }
        public bool IsImportFinished { get; set; }
        /// <summary>
        /// Both flags start true, so a new entry counts as updated and finished until set
        /// otherwise.
        /// </summary>
        public AngajatorInfo()
        {
            IsUpdated = true;
            IsImportFinished = true;
        }

        /// <summary>
        /// Returns an empty string for null info; otherwise it cuts the name to 50 characters, adds
        /// the identifier, current time and suffix, replaces each invalid file-name character with
        /// '-', and trims.
        /// </summary>
        public static string CreateFileName(AngajatorInfo info, string sufix = "")
        {
            if (info != null)
            {
                string nume = info.Nume;
                if (nume.Length > 50)
                {
                    nume = nume.Substring(0, 50); //maxim 50 de caractere
                }
                string fileName = nume + " " + info.Identificator + " " + DateTime.Now.ToString("MMM dd yyyy HH_mm_ss") + sufix;
                foreach (char caracter in System.IO.Path.GetInvalidFileNameChars())
                {
                    fileName = fileName.Replace(caracter, '-');
                }
                return fileName.Trim();
            }
            else return String.Empty;
        }
    }
}
