/*
 * Marks a property; the attribute carries no data, only its presence.
 */
using System;

namespace Revisal.Entities;

[AttributeUsage(AttributeTargets.Property)]
public sealed class AuditableAttribute : Attribute
{
}
