/*
 * Ownership forms 0 to 2; Publica aliases Stat, sharing its value and label.
 */
using Revisal.Entities;

namespace Revisal.Entities {
	public enum FormaProprietate {
		[StringValue("Stat")]
		Stat = 0,
		[StringValue("Privata")]
		Privata = 1,
		[StringValue("Mixta")]
		Mixta = 2,
		[StringValue("Stat")]
		Publica = Stat
	}
}
