/*
 * Audit snapshot of a legal-person employer that adds the legal-person fields to what
 * DetaliiAngajatorAudit keeps. The constructor copies them after the base constructor has copied
 * its own. SetOriginalValues writes them back and then lets the base finish. GetOriginal supplies
 * a fresh DetaliiAngajatorPersoanaJuridica from NhConfiguration, so the downcast in
 * SetOriginalValues holds.
 */
using NHibernate.Validator.Constraints;

namespace Revisal.Entities
{
    /// <summary>
    /// Snapshot of a legal-person employer: the base name and activity plus the legal-person fields.
    /// </summary>
    public class DetaliiAngajatorPersoanaJuridicaAudit : DetaliiAngajatorAudit
    {
        public DetaliiAngajatorPersoanaJuridicaAudit()
        {
        }

        public DetaliiAngajatorPersoanaJuridicaAudit(DetaliiAngajatorPersoanaJuridica other, IAuditRootInfo auditRoot)
            : base(other, auditRoot)
        {
            this.NivelInfiintare = other.NivelInfiintare;
            this.FormaJuridicaPJ = other.FormaJuridicaPJ;
            this.FormaOrganizarePJ = other.FormaOrganizarePJ;
            this.Cui = other.Cui;
            this.FormaProprietate = other.FormaProprietate;
            this.NumeParinte = other.NumeParinte;
            this.CuiParinte = other.CuiParinte;
        }

        protected override void SetOriginalValues(AuditableEntity entity, IRootEntity root)
        {
            // Throws InvalidCastException if entity is any other DetaliiAngajator subtype.
            // GetOriginal always passes the right type.
            var original = (DetaliiAngajatorPersoanaJuridica)entity;
            original.NivelInfiintare = this.NivelInfiintare;
            original.FormaJuridicaPJ = this.FormaJuridicaPJ;
            original.FormaOrganizarePJ = this.FormaOrganizarePJ;
            original.Cui = this.Cui;
            original.FormaProprietate = this.FormaProprietate;
            original.NumeParinte = this.NumeParinte;
            original.CuiParinte = this.CuiParinte;
            base.SetOriginalValues(original, root);
        }

        /// <summary>
        /// root is only passed down the SetOriginalValues chain; this class itself reads nothing
        /// from it.
        /// </summary>
        public override DetaliiAngajator GetOriginal(IRootEntity root)
        {
            var original = NhConfiguration.Get<DetaliiAngajatorPersoanaJuridica>();
            SetOriginalValues(original, root);
            return original;
        }

        public virtual NivelInfiintare? NivelInfiintare { get; set; }
        [NotNull]
        public virtual FormaJuridicaPJ FormaJuridicaPJ { get; set; }
        public virtual FormaOrganizarePJ? FormaOrganizarePJ { get; set; }
        /// <summary>
        /// Cui must be non-empty and pass CifOrCnp, while CuiParinte carries only Cif and no
        /// NotNull.
        /// </summary>
        [NotNullNotEmpty, CifOrCnp, Indexable]
        public virtual string Cui { get; set; }
        public virtual FormaProprietate? FormaProprietate { get; set; }
        public virtual string NumeParinte { get; set; }
        [Cif]
        public virtual string CuiParinte { get; set; }
    }
}
