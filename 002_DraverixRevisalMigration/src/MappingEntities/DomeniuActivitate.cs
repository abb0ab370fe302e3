namespace Draverix.Revisal.Migration.MappingEntities
{
    /// <summary>
    /// Clasa ce defineste un domeniu de activitate
    /// </summary>
    internal class DomeniuActivitate
    {
        /// <summary>
        /// Gets or sets the id.
        /// </summary>
        /// <value>The id.</value>
        public int Id { get; set; }
        /// <summary>
        /// Gets or sets the cod.
        /// </summary>
        /// <value>The cod.</value>
        public string Cod { get; set; }
        /// <summary>
        /// Gets or sets the denumire.
        /// </summary>
        /// <value>The denumire.</value>
        public string Denumire { get; set; }
        /// <summary>
        /// Gets or sets the versiune.
        /// </summary>
        /// <value>The versiune.</value>
        public string Versiune { get; set; }
    }
}
