/*
 * Marks a declared property that AutomappingConfiguration keeps out of the mapping.
 */
using System;

namespace Revisal.Entities;

public sealed class NotMappedAttribute : Attribute
{
}
