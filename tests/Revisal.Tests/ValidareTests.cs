/*
 * Builds a complete, valid employer, employee and contract graph in memory, then changes single
 * fields and checks which validation messages come back. Entity.Validate throws with every error
 * text joined in its Message, NhConfiguration.Validate returns error objects for a root entity,
 * and ValidateForUI returns one property's message as a string. Each test builds its own graph, so
 * no state is shared between tests.
 */
using System;
using System.Linq;
using Revisal.Entities;
using Xunit;

namespace Revisal.Tests
{
    /// <summary>
    /// Validation of unsaved entities through NhConfiguration: only the IsValid rules run, so no
    /// database is needed.
    /// </summary>
    public class ValidareTests
    {
        /// <summary>
        /// Shared start date for every contract date; the suspension tests place their dates
        /// relative to it.
        /// </summary>
        static readonly DateTime Inceput = new DateTime(2020, 3, 1);

        static Localitate Localitate()
        {
            return new Localitate { CodSiruta = 179132, Nume = "Bucuresti", Judet = default(Judet) };
        }

        static Angajator Angajator()
        {
            return new Angajator
            {
                Adresa = "Str. Lunga 1",
                Localitate = Localitate(),
                Detalii = new DetaliiAngajatorPersoanaJuridica
                {
                    Nume = "Firma",
                    Cui = "18547290",
                    FormaJuridicaPJ = FormaJuridicaPJ.SocietateComerciala,
                    FormaOrganizarePJ = FormaOrganizarePJ.SocietateCuRaspundereLimitata,
                    NivelInfiintare = NivelInfiintare.SedSo,
                    FormaProprietate = FormaProprietate.Privata,
                    DomeniuActivitate = new DomeniuActivitate { Cod = "6201", Nume = "Software", Versiune = 2 }
                }
            };
        }

        /// <summary>
        /// Each call creates a new employee and a new employer, so contracts from two calls share
        /// no objects until one is attached to the other's employee.
        /// </summary>
        static Contract Contract()
        {
            var romania = new Nationalitate { Nume = "Romania", Abreviere = "RO", Cetatenie = Cetatenie.Romana };
            var salariat = new Salariat
            {
                Nume = "Popescu", Prenume = "Ion", Cnp = "1800101221144", Adresa = "Str. Scurta 2",
                Localitate = Localitate(), Nationalitate = romania, TaraDomiciliu = romania, Angajator = Angajator()
            };
            var contract = new Contract
            {
                NumarContract = "1", DataContract = Inceput, DataInceputContract = Inceput, DataConsemnare = Inceput,
                Salariu = 3000, TipContract = TipContract.NormalNedeterminat, TipNorma = TipNorma.NormaIntreaga,
                TipDurata = TipDurata.Nedeterminata, TimpMunca = new TimpMunca { Norma = NormaTimpMunca.NormaIntreaga },
                Cor = new Cor { Cod = 251201, Versiune = 10, Nume = "Programator" }
            };
            // The active state is what lets this contract count as one in force in the full-time
            // conflict test below.
            contract.SeteazaStare(new ContractStareActiv { TipOperatie = TipOperatie.AdaugareContract });
            // Links the contract to the employee; the tests later reach the employee through
            // contract.Salariat.
            salariat.AdaugaContract(contract);
            return contract;
        }

        /// <summary>
        /// Assert.Throws matches the exact Exception type, so the test fails if Validate does not
        /// throw or throws a subclass.
        /// </summary>
        static string Erori(uNhAddIns.Entities.Entity entity)
        {
            return Assert.Throws<Exception>(() => entity.Validate()).Message;
        }

        [Fact]
        public void ValidEntitiesPass()
        {
            var contract = Contract();
            Angajator().Validate();
            contract.Salariat.Validate();
            contract.Validate();
            // A valid root gives an empty error collection, not null.
            Assert.Empty(NhConfiguration.Validate((IRootEntity)contract));
        }

        [Fact]
        public void InvalidCnpAndMissingFieldFailWithTheirText()
        {
            var salariat = Contract().Salariat;
            // Altered digits make the CNP invalid while the rest of the employee stays valid.
            salariat.Cnp = "1801301221144";
            salariat.Nume = null;

            var erori = Erori(salariat);
            Assert.Contains("CNP: Valoarea câmpului nu este corectă.", erori);
            Assert.Contains("Nume: Câmpul este obligatoriu și nu poate fi gol.", erori);
            // No brace may remain, which shows that the placeholders in the message templates were
            // filled in.
            Assert.DoesNotContain("{", erori);
        }

        [Fact]
        public void SuspensionBeforeContractStartFails()
        {
            var contract = Contract();
            // The suspension starts one day before the contract's start date and ends five days
            // after it.
            contract.SeteazaStare(new ContractStareSuspendare { DataInceput = Inceput.AddDays(-1), DataSfarsit = Inceput.AddDays(5), TipOperatie = TipOperatie.SuspendareContract });

            var erori = NhConfiguration.Validate((IRootEntity)contract);
            // The first reported error belongs to the root entity, and the specific error is tied
            // to the DataInceput property.
            Assert.True(erori.First().IsRoot());
            Assert.Contains(erori, e => e.Message.EndsWith("Suspendarea nu poate începe înainte de data începerii contractului.") && e.PropertyName == "DataInceput");
        }

        [Fact]
        public void SecondFullTimeContractFailsUnlessTheFirstIsSuspendedOverItsStart()
        {
            var primul = Contract();
            var alDoilea = Contract();
            alDoilea.NumarContract = "2";
            // Both contracts now belong to one employee, with the same full-time norm and the same
            // start date.
            primul.Salariat.AdaugaContract(alDoilea);

            Assert.Contains("Salariatul are deja un contract cu normă întreagă în vigoare.", Erori(alDoilea));

            // Suspending the first contract from the shared start date for six months covers the
            // second contract's start, so the second one validates without throwing.
            primul.SeteazaStare(new ContractStareSuspendare { DataInceput = Inceput, DataSfarsit = Inceput.AddMonths(6) });
            alDoilea.Validate();
        }

        [Fact]
        public void ValidateForUIGivesOnlyThatPropertysMessage()
        {
            var contract = Contract();
            contract.Cor = null;
            contract.NumarContract = "";

            // Unlike the Validate text, there is no property-name prefix, and the empty
            // NumarContract does not leak into other properties' results.
            Assert.Equal("Câmpul este obligatoriu.", NhConfiguration.ValidateForUI(contract, "Cor"));
            // A valid property gives an empty string.
            Assert.Equal("", NhConfiguration.ValidateForUI(contract, "Salariu"));
        }
    }
}
