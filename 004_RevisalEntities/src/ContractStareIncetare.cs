/*
 * Termination state: the constructor fixes Tip to Incetare and sets DataIncetare to the current
 * local time. TemeiLegal must be set before validation passes, since it is [NotNull].
 */
using NHibernate.Validator.Constraints;
using System;

namespace Revisal.Entities
{
    public class ContractStareIncetare : ContractStare
    {
        public ContractStareIncetare()
        {
            Tip = ContractStareCod.Incetare;
            DataIncetare = DateTime.Now;
        }

        [NotNull]
        public virtual TemeiIncetare TemeiLegal { get; set; }

        [NotNull]
        [Date]
        public virtual DateTime DataIncetare { get; set; }

        public virtual String Explicatie { get; set; }
    }
}
