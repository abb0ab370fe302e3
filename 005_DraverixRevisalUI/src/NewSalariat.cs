namespace Draverix.Revisal.UI
{
	using global::Revisal.Entities;

    /// <summary>
    /// Value-type wrapper that carries a single Salariat and no other state.
    /// </summary>
    public struct NewSalariat
	{
		public Salariat Salariat { get; set; }
	}
}
