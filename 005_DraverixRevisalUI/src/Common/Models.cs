/*
 * Two small value types passed between UI parts: one holds a Guid identifier and one wraps a
 * validation result.
 */
using System;
namespace Draverix.Revisal.UI.Common
{
    public struct SalariatNou
    {
        public Guid Id { get; set; }

    }
    public struct ImportValidation
    {
        public global::Revisal.Entities.ValidationResult ValidationResult { get; set; }
    }
}
