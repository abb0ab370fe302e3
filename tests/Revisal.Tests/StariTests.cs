/*
 * These tests check that StringEnum lists aliased and obsolete values correctly. They check how
 * IntervaleStari builds suspension periods from state audit rows. They also check how
 * Contract.SeteazaStare and ReseteazaStare replace or chain states and restore them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Revisal.Entities;
using Xunit;

namespace Revisal.Tests
{
    public class StariTests
    {
        [Fact]
        public void EnumWithAliasesListsEachValueOnce()
        {
            // PartialaM gives the same string as NormaOUG132, yet GetValues lists three values,
            // each one once.
            Assert.Equal(new[] { TipNorma.NormaIntreaga, TipNorma.TimpPartial, TipNorma.NormaOUG132 }, StringEnum.GetValues<TipNorma>());
            Assert.Equal(new[] { "Norma intreaga", "Timp partial", "Timp redus (OUG 132/2020)" }, StringEnum.GetStringValues<TipNorma>());
            Assert.Equal(TipNorma.TimpPartial, StringEnum.Parse<TipNorma>("Timp partial"));
            Assert.Equal("Timp redus (OUG 132/2020)", StringEnum.GetStringValue(TipNorma.PartialaM));
            // Obsolete values are not offered in lists.
            Assert.Equal(new[] { "Sediu social", "Sucursala", "Teritorial" }, StringEnum.GetStringValues<NivelInfiintare>());
        }

        [Fact]
        public void SuspensionPeriodsSkipTheCancelledOne()
        {
            var martie = new DateTime(2020, 3, 1);
            var rows = new List<ContractStareAudit>
            {
                new ContractStareActivAudit(),
                new ContractStareSuspendareAudit { DataInceput = martie },
                new ContractStareSuspendareAudit { DataInceput = martie, DataIncetare = martie.AddDays(9) },
                new ContractStareActivAudit { DataIncetareSuspendare = martie.AddDays(9) },
                new ContractStareSuspendareAudit { DataInceput = martie.AddMonths(1) },
                new ContractStareActivAudit(),
                new ContractStareSuspendareAudit { DataInceput = martie.AddMonths(2) }
            };

            // The two suspensions that start in March merge into one period ending on the 10th.
            // The April suspension, followed by an active row with no end date, gives no period.
            // The June one is open.
            var perioade = new IntervaleStari<ContractStareSuspendareAudit>(rows).GetIntervale();
            Assert.Equal(new[] { martie, martie.AddMonths(2) }, perioade.Select(p => p.DataInceput));
            // The ended one has its end date; the one still running has none.
            Assert.Equal(new DateTime?[] { martie.AddDays(9), null }, perioade.Select(p => p.DataIncetare));
        }

        [Fact]
        public void SuspensionOverActiveReplacesItAndResetGivesAnActiveStateWithTheEndDate()
        {
            var activ = new ContractStareActiv();
            var contract = new Contract { StareCurenta = activ };
            var suspendare = new ContractStareSuspendare { DataIncetare = new DateTime(2020, 3, 10) };

            // Setting a suspension over an active state returns the replaced state, leaves no
            // predecessor and links the suspension to the contract.
            Assert.Same(activ, contract.SeteazaStare(suspendare));
            Assert.Null(suspendare.StarePrecedenta);
            Assert.Same(contract, suspendare.Contract);

            // Resetting returns the removed suspension and puts in a new active state whose
            // DataIncetareSuspendare is the suspension's end, 10 March.
            Assert.Same(suspendare, contract.ReseteazaStare());
            var stare = Assert.IsType<ContractStareActiv>(contract.StareCurenta);
            Assert.Equal(new DateTime(2020, 3, 10), stare.DataIncetareSuspendare);
            Assert.Same(contract, stare.Contract);
        }

        [Fact]
        public void SuspensionOverDetachmentKeepsTheChain()
        {
            var contract = new Contract { StareCurenta = new ContractStareActiv() };
            var detasare = new ContractStareDetasare();
            contract.SeteazaStare(detasare);
            var suspendare = new ContractStareSuspendare();

            // Nothing is replaced, so null comes back and the suspension chains onto the
            // detachment. StariActuale lists the newest state first.
            Assert.Null(contract.SeteazaStare(suspendare));
            Assert.Equal(new ContractStare[] { suspendare, detasare }, contract.StariActuale());
            Assert.Equal(new ContractStare[] { detasare }, contract.StariPrecedenteCronologic());

            Assert.Same(suspendare, contract.ReseteazaStare());
            Assert.Same(detasare, contract.StareCurenta);

            // A second suspension over the first is not a valid chain: it replaces it.
            contract.SeteazaStare(suspendare);
            var aDoua = new ContractStareSuspendare();
            // The first suspension is returned as replaced, and the second has no predecessor.
            Assert.Same(suspendare, contract.SeteazaStare(aDoua));
            Assert.Null(aDoua.StarePrecedenta);
        }
    }
}
