/*
 * Contract for a migrated entity that keeps its source parent id and gets linked to a parent.
 */
using System;
using Revisal.Entities;

namespace Draverix.Revisal.Migration
{
    public interface IChildEntity
    {
        int OldParentId { get; set; }

        Guid ParentId { get; }

        void SetParent(AuditableEntity parent);
        Type GetParentType();

    }
}
