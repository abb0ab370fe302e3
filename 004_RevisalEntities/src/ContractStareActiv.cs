/*
 * Active state and its reactivation subtype. Both set Tip to Activ. A reactivation also needs a
 * TemeiLegal to pass validation.
 */
using NHibernate.Validator.Constraints;
using System;

namespace Revisal.Entities
{
    public class ContractStareActiv : ContractStare
    {
        public ContractStareActiv()
        {
            Tip = ContractStareCod.Activ;
        }
    }

    public class ContractStareReactivare : ContractStareActiv
    {
        public ContractStareReactivare()
        {
            Tip = ContractStareCod.Activ;
            // DataReactivare starts as the current local time until it is set explicitly.
            DataReactivare = DateTime.Now;
        }

        [NotNull]
        public virtual TemeiReactivare TemeiLegal { get; set; }

        [Date]
        [NotNull]
        public virtual DateTime DataReactivare { get; set; }

        public virtual String Explicatie { get; set; }
    }
}
