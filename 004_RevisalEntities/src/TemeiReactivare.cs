/*
 * Reactivation grounds; ART61SUSPENDARE at 2 is marked Obsolete in its StringValue, the others
 * current.
 */
namespace Revisal.Entities
{
	public enum TemeiReactivare
	{
		[StringValue("Art. 56 alin. (1) lit. e) - reintegrare prin hotarare judecatoreasca")] Art56Alin1LitE = 0,
		[StringValue("Anularea incetarii (alt temei)")] Alt = 1,
		[StringValue("Art. 61 - suspendare", Obsolete = true)] ART61SUSPENDARE = 2
	}
}
