/*
 * Two-valued operation kind, Adaugare = 0 or Stergere = 1, each with display text.
 */
namespace Revisal.Entities
{
	public enum TipOperatieSpor
	{
		[StringValue("Adaugare")] Adaugare = 0,
		[StringValue("Stergere")] Stergere = 1
	}
}
