using System.Runtime.Serialization;
using NHibernate.Validator.Constraints;
using uNhAddIns.Entities;
using System;

namespace Revisal.Entities {
    /// <summary>
    /// Base type for bonus kinds whose three text properties are unmapped here and mapped by the
    /// subclasses. KnownType lets data-contract serialization accept either subclass where a
    /// TipSpor is expected. TipSporPredefinit is keyed by name and version; TipSporAngajator stores
    /// only its name and description.
    /// </summary>
    [KnownType(typeof(TipSporAngajator))]
    [KnownType(typeof(TipSporPredefinit))]
    public class TipSpor : Entity
    {
        #region Properties

		[NotMapped]
		public virtual String Nume { get; set; }

		[NotMapped]
        [IgnoreDataMember]
        public virtual String NumeAfisat { get; set; }

		[NotMapped]
        [IgnoreDataMember]
        public virtual String Descriere { get; set; }

        #endregion
    }

    /// <summary>
    /// Nume plus Versiune form the key, so the same name may exist once per version.
    /// </summary>
    public class TipSporPredefinit : TipSpor
    {
		#region Properties
		[DomainKey]
		[NotNullNotEmpty]
		public override String Nume { get; set; }

		[IgnoreDataMember]
		[NotNullNotEmpty]
		public override String NumeAfisat { get; set; }

		[IgnoreDataMember]
		[NotNullNotEmpty]
		public override String Descriere { get; set; }

        [DomainKey]
        [NotNull]
        public virtual Int32 Versiune { get; set; }
		#endregion

		#region overrides
		public override String ToString() {
			return Nume + " versiunea " + Versiune;
		}
		#endregion
	}

    /// <summary>
    /// The display name has no storage of its own: it reads and writes Nume, so setting either
    /// changes both.
    /// </summary>
    public class TipSporAngajator : TipSpor, IAlreadyValid {

		#region Properties

		[NotNullNotEmpty]
		public override String Nume { get; set; }

		[NotMapped]
		[IgnoreDataMember]
        public override String NumeAfisat {
            get { return Nume; }
            set { Nume = value; }
        }

		[IgnoreDataMember]
        public override String Descriere { get; set; }

		#endregion

		#region overrides
		public override String ToString() {
			return Nume;
		}
		#endregion
	}
}
