/*
 * Residence-right status for a stateless person, stored as 0 or 1 with StringValue labels.
 */
using Revisal.Entities;

namespace Revisal.Entities {
	public enum Apatrid {
		[StringValue("Cu drept de sedere in alta tara decat Romania")]
		FaraDreptDeSedereInUe = 0,
		[StringValue("Cu drept de sedere pe termen lung in Romania")]
		CuDreptDeSedereInUe = 1
	}
}
