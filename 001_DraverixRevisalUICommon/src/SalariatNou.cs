/*
 * Value type carrying only a Guid Id and no other state.
 */
using System;

namespace Draverix.Revisal.UI.Common
{
    public struct SalariatNou
    {
        public Guid Id { get; set; }
    }
}
