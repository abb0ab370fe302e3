/*
 * Holds the identity, address and contract data of a person as an audited root entity that owns
 * contracts and SalariatAudit entries. It applies the rules that depend on nationality and
 * identity document: which document types are offered or accepted, and whether CNP validation or
 * DetaliiSalariatStrain apply. AdaugaContract keeps both sides of the contract link in step.
 * Radiaza sets Radiat and reworks Cnp while keeping the old value in CnpVechi. IRootEntity uses
 * Cnp as the identifier.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Revisal.Entities.Utilitare;
using System.Configuration;
using NHibernate.Validator.Constraints;

namespace Revisal.Entities
{
    /// <summary>
    /// Reprezinta salariatul/candidatul la angajare
    /// </summary>
    public class Salariat : AuditableEntity, IRootEntity<SalariatAudit>
    {
        /// <summary>
        /// Contracte starts empty so AdaugaContract and Radiaza can run on a new instance. The
        /// identity document defaults to CarteIdentitate.
        /// </summary>
        public Salariat()
        {
            this.Contracte = new List<Contract>();
            this.TipActIdentitate = TipActIdentitate.CarteIdentitate;
        }

        /// <summary>
        /// Indica daca salariatul a fost radiat sau nu
        /// </summary>
        [NotNull, IgnoreDataMember]
        public virtual bool Radiat { get; set; }

        /// <summary>
        /// Intrarile de audit ale salariatului
        /// </summary>
        [Optional]
        public virtual IList<SalariatAudit> AuditEntries { get; set; }

        /// <summary>
        /// Tipul actualizarii salariatului
        /// </summary>
        [IgnoreDataMember]
        public virtual TipActualizare TipActualizare { get; set; }

        /// <summary>
        /// Numele salariatului / candidatului
        /// </summary>
        [Indexable]
        [NotNullNotEmpty]
        public virtual string Nume { get; set; }

        /// <summary>
        /// Prenumele salariatului / candidatului
        /// </summary>
        [NotNullNotEmpty]
        public virtual string Prenume { get; set; }

        /// <summary>
        /// Nationalitatea salariatului / candidatului
        /// </summary>
        [Valid]
        public virtual Nationalitate Nationalitate { get; set; }

        /// <summary>
        /// Tipul actului de identitate al salariatului / candidatului
        /// </summary>
        [NotNull]
        public virtual TipActIdentitate TipActIdentitate { get; set; }

        /// <summary>
        /// CNP-ul salariatului / candidatului
        /// </summary>
        [NotNullNotEmpty]
        public virtual string Cnp { get; set; }

        /// <summary>
        /// CNP-ul vechi al salariatului / candidatului
        /// </summary>
        public virtual string CnpVechi { get; set; }

        /// <summary>
        /// Seria Itm
        /// </summary>
        [IgnoreDataMember]
        public virtual string SerieItm { get; set; }

        /// <summary>
        /// Numarul Itm
        /// </summary>
        [IgnoreDataMember]
        public virtual string NumarItm { get; set; }

        /// <summary>
        /// Detalii salariat strain
        /// </summary>
        [Valid]
        public virtual DetaliiSalariatStrain DetaliiSalariatStrain { get; set; }

        /// <summary>
        /// Localitatea salariatului
        /// </summary>
        [Valid]
        public virtual Localitate Localitate { get; set; }

        /// <summary>
        /// Adresa unde locueste in prezent salariatul / candidatul
        /// </summary>
        [NotNullNotEmpty]
        public virtual string Adresa { get; set; }

        /// <summary>
        /// Mentiuni suplimentare referitoare la salariat / candidat
        /// </summary>
        public virtual string Mentiuni { get; set; }

        /// <summary>
        /// Indica daca salariatul are contracte active
        /// </summary>
        [NotNull, IgnoreDataMember]
        public virtual bool Activ { get; set; }

        /// <summary>
        /// Angajatorul curent al salariatului
        /// </summary>
        [NotNull, IgnoreDataMember]
        public virtual Angajator Angajator { get; set; }

        /// <summary>
        /// Contractele salariatului
        /// </summary>
        public virtual IList<Contract> Contracte { get; set; }
        /// <summary>
        /// Required and validated in depth, separately from Nationalitate.
        /// </summary>
        [NotNull]
        [Valid]
        public virtual Nationalitate TaraDomiciliu { get; set; }
        /// <summary>
        /// Null means not set. When it is set, GetCetatenieNationalitate reports it ahead of
        /// Nationalitate, and TrebuieDetaliiSalariatStrain checks it first.
        /// </summary>
        public virtual Apatrid? Apatrid { get; set; }

        /// <summary>
        /// The back reference is set after adding, so the contract and this salariat point at each
        /// other. Contracte must not be null.
        /// </summary>
        public virtual void AdaugaContract(Contract contract)
        {
            Contracte.Add(contract);
            contract.Salariat = this;
        }

        public virtual DateTime DataRadiere()
        {
            // Computed from the current Cnp, so after Radiaza it receives the suffixed value.
            return Utils.GetDataRadiere(this.Cnp);
        }

        public virtual void Radiaza()
        {
            // Radiaza is refused while any contract remains, whether or not it is in force. A null
            // Contracte makes Any throw ArgumentNullException.
            if (Contracte.Any())
            {
                throw new InvalidOperationException("Se poate radia doar un salariat fara contracte.");
            }

            this.Radiat = true;
            // CnpVechi is updated before Cnp is rewritten so the current value is kept. Cnp then
            // gets a comma and Utils.GetRadiatId appended: a Cnp of X becomes X, a comma and that
            // id. This also changes what Identificator returns.
            CnpVechi = Utils.AddNewValue(CnpVechi, this.Cnp);
            Cnp = this.Cnp + "," + Utils.GetRadiatId();
        }

        public virtual TipActIdentitate[] GetTipuriActIdentitate()
        {
            // Without a nationality, every TipActIdentitate value is offered.
            if (Nationalitate == null)
            {
                return StringEnum.GetValues<TipActIdentitate>();
            }

            // Each Cetatenie maps to a fixed list of three. Any other value throws
            // ArgumentOutOfRangeException rather than returning an empty list.
            switch (Nationalitate.Cetatenie)
            {
                case Cetatenie.Romana:
                    return new[] {
                            TipActIdentitate.CarteIdentitate, 
                            TipActIdentitate.BuletinIdentitate,
                            TipActIdentitate.AltActIdentitateRomanesc
                            };
                case Cetatenie.UESEE:
                    return new[] { 
                            TipActIdentitate.Pasaport, 
                            TipActIdentitate.Alt, 
                            TipActIdentitate.CarteDeRezidenta
                    };
                case Cetatenie.Alta:
                    return new[] { 
                            TipActIdentitate.Pasaport,
                            TipActIdentitate.CarteDeRezidenta, 
                            TipActIdentitate.PermisDeSedere 
                    };
                default:
                    throw new ArgumentOutOfRangeException("Cetatenie", Nationalitate.Cetatenie.ToString());
            }
        }

        public virtual TipActIdentitate[] GetTipuriActIdentitateValidari()
        {
            if (Nationalitate == null)
            {
                return StringEnum.GetValues<TipActIdentitate>();
            }

            // Uses the same Cetatenie mapping as GetTipuriActIdentitate, plus an extra branch when
            // Nationalitate.EsteMareaBritanie holds and there is at least one contract.
            if (Nationalitate.EsteMareaBritanie
                && Contracte != null
                && Contracte.Any())
            {
                // If there are contracts but none is in force per Contracte.EsteInVigoare, both
                // Alt and PermisDeSedere are accepted besides Pasaport and CarteDeRezidenta.
                if (!Contracte.Any(c => Revisal.Entities.Contracte.EsteInVigoare(c)))
                {
                    return new[] { 
                        TipActIdentitate.Pasaport, 
                        TipActIdentitate.Alt,
                        TipActIdentitate.CarteDeRezidenta,
                        TipActIdentitate.PermisDeSedere,
                    };
                }

                if (Contracte.Any(c => Revisal.Entities.Contracte.EsteInVigoare(c)))
                {
                    // The EnableBackwardCompatibility app setting is matched by exact key. When
                    // present, it must parse as a boolean or Boolean.Parse throws FormatException;
                    // a value of true keeps Alt in the accepted list.
                    if (ConfigurationManager.AppSettings.AllKeys.Any(k => k == "EnableBackwardCompatibility")
                        && Boolean.Parse(ConfigurationManager.AppSettings["EnableBackwardCompatibility"]))
                    {
                        return new[] { 
                        TipActIdentitate.Pasaport,
                        TipActIdentitate.Alt,
                        TipActIdentitate.CarteDeRezidenta,
                        TipActIdentitate.PermisDeSedere,
                        };
                    }

                    // Example: with EsteMareaBritanie, one contract in force and no such setting,
                    // the result is Pasaport, CarteDeRezidenta and PermisDeSedere, the same list
                    // as Cetatenie.Alta.
                    return new[] { 
                        TipActIdentitate.Pasaport,
                        TipActIdentitate.CarteDeRezidenta,
                        TipActIdentitate.PermisDeSedere
                    };
                }
            }

            // Reached when EsteMareaBritanie is false or Contracte is null or empty.
            switch (Nationalitate.Cetatenie)
            {
                case Cetatenie.Romana:
                    return new[] { 
                        TipActIdentitate.CarteIdentitate, 
                        TipActIdentitate.BuletinIdentitate,
                        TipActIdentitate.AltActIdentitateRomanesc
                    };
                case Cetatenie.UESEE:
                    return new[] { 
                        TipActIdentitate.Pasaport, 
                        TipActIdentitate.Alt, 
                        TipActIdentitate.CarteDeRezidenta
                    };
                case Cetatenie.Alta:
                    return new[] { 
                        TipActIdentitate.Pasaport, 
                        TipActIdentitate.CarteDeRezidenta, 
                        TipActIdentitate.PermisDeSedere
                    };
                default:
                    throw new ArgumentOutOfRangeException("Cetatenie", Nationalitate.Cetatenie.ToString());
            }
        }

        public virtual bool LocuiesteInRomania()
        {
            // Judged from the identity document type alone, not from Localitate or Adresa.
            return TipActIdentitate == TipActIdentitate.CarteIdentitate
                || TipActIdentitate == TipActIdentitate.BuletinIdentitate
                || TipActIdentitate == TipActIdentitate.CarteDeRezidenta
                || TipActIdentitate == TipActIdentitate.PermisDeSedere;
        }

        public virtual bool TrebuieDetaliiSalariatStrain()
        {
            // An Apatrid equal to the enum's default value requires the details. Any other Apatrid
            // value falls through to the nationality test, which needs Cetatenie.Alta.
            if (Apatrid != null && Apatrid == default(Revisal.Entities.Apatrid))
            {
                return true;
            }

            return Nationalitate != null && Nationalitate.Cetatenie == Cetatenie.Alta;
        }

        public virtual bool CanValidateCnp()
        {
            // A nationality is needed. Beyond that, Cetatenie.Romana, or a CarteDeRezidenta or
            // PermisDeSedere document, allows validation.
            return this.Nationalitate != null && (
                this.Nationalitate.Cetatenie == Cetatenie.Romana ||
                this.TipActIdentitate == TipActIdentitate.CarteDeRezidenta ||
                this.TipActIdentitate == TipActIdentitate.PermisDeSedere);               
        }

        public virtual string GetCetatenieNationalitate()
        {
            // Apatrid takes precedence. Otherwise Nationalitate must be set, or reading
            // EsteRomania throws NullReferenceException.
            if (Apatrid.HasValue)
            {
                return "Apatrid (" + StringEnum.GetStringValue(Apatrid.Value, false) + ")";
            }

            if (!Nationalitate.EsteRomania)
            {
                // Gives the Cetatenie enum name followed by Nationalitate.Nume in brackets; when
                // EsteRomania holds, the enum's string value is used instead.
                return Nationalitate.Cetatenie + " (" + Nationalitate.Nume + ")";
            }

            return StringEnum.GetStringValue(Nationalitate.Cetatenie);
        }

        public override string ToString()
        {
            return this.Nume + " " + this.Prenume + " " + this.Cnp;
        }

        #region IRootEntity Members

        /// <summary>
        /// No work is done when auditing starts.
        /// </summary>
        void IRootEntity.OnAuditing() { }

        string IRootEntity.Identificator()
        {
            // The identifier is the current Cnp, which Radiaza changes.
            return this.Cnp;
        }

        #endregion
    }
}
