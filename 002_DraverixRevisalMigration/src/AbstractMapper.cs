/*
 * Names the record kinds the migration tracks, and declares an entity type that carries a list of
 * auto-mapped children.
 */
using System.Collections.Generic;

namespace Draverix.Revisal.Migration
{
    public enum EntityNames
    {
        Angajator,
        AngajatorAudit,
        Salariat,
        SalariatAudit,
        Contract,
        ContractAudit,
        Nomenclator
    }

    public interface IParentEntity
    {
        List<AutoMappedAuditableEntity> Children { get; set; }
    }
}
