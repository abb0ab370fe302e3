/*
 * Interval over which working hours are spread; TimpMunca.IntervalTimp holds it, nullable.
 */
namespace Revisal.Entities
{
	public enum RepartizareIntervalTimp
	{
		[StringValue("Ore pe zi")] OrePeZi = 0,
		[StringValue("Ore pe saptamana")] OrePeSaptamana = 1,
		[StringValue("Ore pe luna")] OrePeLuna = 2
	}
}
