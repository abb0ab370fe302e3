/*
 * Identity document kinds for a natural person, each tagged with a StringValue label.
 */
using Revisal.Entities;

namespace Revisal.Entities {
	public enum ActIdentitatePF {

		[StringValue("CNP")]
		Cnp = 0,
		/// <summary>
		/// Alias of Cnp with the same label, so it is stored as 0.
		/// </summary>
		[StringValue("CNP")]
		CnpFaraSumaControlDeVerificat = Cnp,
		[StringValue("CNP/CIF")]
		CnpCif = 1,
		[StringValue("Nr. Pasaport")]
		Pasaport = 2,
		[StringValue("Nr. Pasaport/CIF")]
		PasaportCif = 3,
		[StringValue("Nr. Pasaport/ Act Identitate")]
		PasaportActIdentitate = 4
	}
}
