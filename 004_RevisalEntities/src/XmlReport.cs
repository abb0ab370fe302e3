using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace Revisal.Entities
{
	[DataContract]
	public class XmlReport
	{
		public XmlReport() {}
		
		/// <summary>
		/// Unless the employer's history is asked for, its audit entries are cleared on the passed
		/// object itself, so the caller's instance changes too.
		/// </summary>
		public XmlReport(Angajator angajator, bool istoricAngajator = false)
		{
			if (!istoricAngajator)
				angajator.AuditEntries = null;
			
			Header = new Header
			{
				Angajator = angajator,
				UploadId = Guid.NewGuid()
			};
			
			// Shares the employer's employee list rather than copying it.
			Salariati = angajator.Salariati;
		}
		
		/// <summary>
		/// Informatii generale despre fisierul XML.
		/// </summary>
		[DataMember(IsRequired = true)]
		public Header Header { get; set; }

		/// <summary>
		/// Lista de salariati inclusiv cu contractele lor.
		/// </summary>
		[DataMember]
		public IList<Salariat> Salariati { get; set; }
		
		public Angajator Angajator
		{
			get
			{
				// Reattaches the report's employee list before returning, since the employer may
				// have been deserialized without it.
				Header.Angajator.Salariati = Salariati;
				return Header.Angajator;
			}
			set
			{
				Header.Angajator = value;
			}
		}

		/// <summary>
		/// Toate contractele atasate salariatilor
		/// </summary>
		/// <returns>Lista de contracte pentru toti salariatii atasatii acestei declaratii</returns>
		public IEnumerable<Contract> GetContracte()
		{
			// Flattens every employee's contracts in list order; throws if Salariati is null.
			return Salariati.SelectMany(salariat => salariat.Contracte,
			                            (salariat, contract) => contract
			);
		}
	}
}
