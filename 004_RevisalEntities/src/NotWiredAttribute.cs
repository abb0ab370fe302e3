/*
 * Empty marker attribute; it defines no members and holds no logic.
 */
using System;

namespace Revisal.Entities
{
    public class NotWiredAttribute : Attribute
    {
    }
}
