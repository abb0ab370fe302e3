/*
 * Extends the employer audit snapshot with Cnp, FormaJuridicaPF, FormaOrganizarePF, Nationalitate
 * and ActIdentitatePF. The constructor lets the base copy Nume and DomeniuActivitate first, then
 * copies these five fields. Restoring goes the other way: GetOriginal builds a
 * DetaliiAngajatorPersoanaFizica so the overridden SetOriginalValues can cast it. That method sets
 * the five fields and hands the same object to the base for the shared ones.
 */
using NHibernate.Validator.Constraints;

namespace Revisal.Entities
{
    public class DetaliiAngajatorPersoanaFizicaAudit : DetaliiAngajatorAudit
    {
        public DetaliiAngajatorPersoanaFizicaAudit()
        {
        }

        public DetaliiAngajatorPersoanaFizicaAudit(DetaliiAngajatorPersoanaFizica other, IAuditRootInfo auditRoot)
            : base(other, auditRoot)
        {
            this.Cnp = other.Cnp; 
            this.FormaJuridicaPF = other.FormaJuridicaPF;
            this.FormaOrganizarePF = other.FormaOrganizarePF;
            this.Nationalitate = other.Nationalitate;
            this.ActIdentitatePF = other.ActIdentitatePF;
        }

        protected override void SetOriginalValues(AuditableEntity entity, IRootEntity root)
        {
            // The cast requires a DetaliiAngajatorPersoanaFizica. The overridden GetOriginal
            // supplies one, which is why both methods are overridden together.
            var original = (DetaliiAngajatorPersoanaFizica)entity;
            original.Cnp = this.Cnp;
            original.FormaJuridicaPF = this.FormaJuridicaPF;
            original.FormaOrganizarePF = this.FormaOrganizarePF;
            original.Nationalitate = this.Nationalitate;
            original.ActIdentitatePF = this.ActIdentitatePF;
            base.SetOriginalValues(original, root);
        }

        public override DetaliiAngajator GetOriginal(IRootEntity root)
        {
            var original = NhConfiguration.Get<DetaliiAngajatorPersoanaFizica>();
            SetOriginalValues(original, root);
            return original;
        }

        [NotNullNotEmpty]
        [Indexable]
        public virtual string Cnp { get; set; }
        public virtual FormaJuridicaPF FormaJuridicaPF { get; set; }
        /// <summary>
        /// Nullable and not marked required, so it may be left unset, unlike Cnp, Nationalitate and
        /// ActIdentitatePF.
        /// </summary>
        public virtual FormaOrganizarePF? FormaOrganizarePF { get; set; }
        /// <summary>
        /// Nationalitate
        /// </summary>
        [NotNull]
        [Valid]
        public virtual Nationalitate Nationalitate { get; set; }
        [NotNull]
        public virtual ActIdentitatePF ActIdentitatePF { get; set; }
    }
}
