/*
 * Holds the outcome of validating an XML report: business errors, the report itself, and contract
 * and employee counts, with helpers for reporting.
 */
using System;
using System.Collections.Generic;
using uNhAddIns.Adapters;

namespace Revisal.Entities
{
	[Serializable]
	public struct ValidationResult
	{
		public IList<IInvalidValueInfo> BusinessValidationErrors { get; set; }

		public XmlReport XmlReport { get; set; }

		public int NumarContracte { get; set; }

		public int NumarSalariati { get; set; }

		/// <summary>
		/// Adds the employee and active-contract counts to the employer's field dictionary under
		/// the keys numar_salariati and numar_contracte_active.
		/// </summary>
		public IDictionary<string, string> GetFields()
		{
			var result = XmlReport.Angajator.GetFields();
			result["numar_salariati"] = NumarSalariati.ToString();
			result["numar_contracte_active"] = NumarContracte.ToString();
			return result;
		}

		public bool IsUninitialized
		{
			get { return BusinessValidationErrors == null; }	
		}

		public bool IsValid
		{
			get { return BusinessValidationErrors.Count == 0; }
		}

		public bool UploadIdIsNullOrEmpty()
		{
			return Utils.IsNullOrEmpty(XmlReport.Header.UploadId);
		}
	}
}
