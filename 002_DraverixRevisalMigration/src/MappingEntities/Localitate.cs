/*
 * Plain data holder for a locality's Id, Denumire and JudetId, with no behaviour.
 */
namespace Draverix.Revisal.Migration.MappingEntities
{
    class Localitate
    {
        #region Properties
        public int Id { get; set; }
        public string Denumire { get; set; }
        public int JudetId { get; set; }
        #endregion
    }
}
