/*
 * Holds a lightweight employer descriptor and a collection type for it. A helper turns a
 * descriptor into a timestamped file name that is valid for the file system.
 */
using System;
using System.Collections.ObjectModel;
using System.IO;

namespace Revisal.Entities
{
	public class Angajatori : Collection<AngajatorInfo>
	{ }

	public class AngajatorInfo
	{
		public string Nume { get; set; }
		public string Folder { get; set; }
		public string Identificator { get; set; }
		public bool IsUpdated { get; set; }
		public bool IsImportFinished { get; set; }

		public AngajatorInfo()
		{
			// New descriptors start as updated and with their import finished.
			this.IsUpdated = true;
			this.IsImportFinished = true;
		}

		public static string CreateFileName(AngajatorInfo info, string sufix = "")
		{
			if (info != null)
			{
				var name = info.Nume;

				// Names longer than 50 characters keep only their first 50. The identifier, a "MMM
				// dd yyyy HH_mm_ss" timestamp and the suffix follow, separated by single spaces.
				if (name.Length > 50)
					name = name.Substring(0, 50);

				var result = name + " " + info.Identificator + " " + DateTime.Now.ToString("MMM dd yyyy HH_mm_ss") + sufix;

				// Each character that is invalid in a file name becomes '-'. A null descriptor
				// yields an empty string.
				foreach (var ch in Path.GetInvalidFileNameChars())
				{
					result = result.Replace(ch, '-');
				}

				return result.Trim();
			}

			return String.Empty;
		}
	}
}
