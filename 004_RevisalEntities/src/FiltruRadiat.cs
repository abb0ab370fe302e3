/*
 * A session filter that keeps only rows whose Radiat column is 0.
 */
using FluentNHibernate.Mapping;

namespace Revisal.Entities;

public class FiltruRadiat: FilterDefinition
{
	public const string Nume = "FiltruRadiat";

	public FiltruRadiat()
	{
		WithName(Nume).WithCondition("Radiat = 0");
	}
}
