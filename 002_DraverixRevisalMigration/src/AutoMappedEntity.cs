/*
 * Base state for migrating one source record: the source Id and DataRow, the EntityName used to
 * pick a translator, the translated Entity, and the MappedId and Success outcome. The abstract
 * subclass adds children, audit entities and a LoadInformation step that subclasses implement, as
 * AutoMappedAngajator does through Translate.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Revisal.Entities;


namespace Draverix.Revisal.Migration
{
    public class AutoMappedEntity
    {
        public Guid? MappedId { get; set; }
        public bool Success { get; set; }
        public int Id { get; set; }
        public EntityNames EntityName { get; protected set; }
        public AuditableEntity Entity { get; set; }
        public DataRow SourceRow { get; set; }
    }

    public abstract class AutoMappedAuditableEntity : AutoMappedEntity
    {
        public bool Skiped { get; set; }
        public IEnumerable<AutoMappedAuditableEntity> Children { get; set; }
        public IEnumerable<AutoMappedAuditEntity> AuditEntities { get; set; }

        public abstract void LoadInformation();

        /// <summary>
        /// Picks the translator by the argument's EntityName, not this instance's; `as` gives null
        /// when the translated result is not a TOut.
        /// </summary>
        protected TOut Translate<TOut>(AutoMappedAuditableEntity autoMappedAuditableEntity)
            where TOut : AuditableEntity
        {
            var translator = EntityTranslators.EntityTranslatorFactory.Create(autoMappedAuditableEntity.EntityName);

            return translator.TranslateEntity(autoMappedAuditableEntity) as TOut;
        }
    }
}
