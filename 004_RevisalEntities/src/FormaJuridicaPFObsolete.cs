/*
 * Single legal form, AF, fixed at value 2 with its own StringValue label.
 */
using Revisal.Entities;

namespace Revisal.Entities {
    public enum FormaJuridicaPFObsolete {
        [StringValue("Asociatie familiala", ExtraInfo = "A.F.")]
        AF = 2
    }
}
