/*
 * Maps an EntityNames value to the translator for its source rows. Employer, employee and contract
 * each get a fresh helper. The three audit kinds throw NotImplementedException. Nomenclator
 * returns null, so callers must handle a missing translator. Any other value throws
 * ArgumentOutOfRangeException.
 */
using System;

namespace Draverix.Revisal.Migration.EntityTranslators
{
    public static class EntityTranslatorFactory
    {
        public static IEntityTranslator Create(EntityNames entityName)
        {
            switch (entityName)
            {
                case EntityNames.Angajator:
                    return new AngajatorImportHelper();
                case EntityNames.AngajatorAudit:
                    throw new NotImplementedException("Not implemented");
                case EntityNames.Salariat:
                    return new SalariatImportHelper();
                case EntityNames.SalariatAudit:
                    throw new NotImplementedException("Not implemented");
                case EntityNames.Contract:
                    return new ContractImportHelper();
                case EntityNames.ContractAudit:
                    throw new NotImplementedException("Not implemented");
                case EntityNames.Nomenclator:
                    return null;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }
    }
}
