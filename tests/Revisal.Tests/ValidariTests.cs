/*
 * Tests the static checks in Validari: a CNP checked with its control digit, a CNP checked for
 * length and digits only, and a CIF checked against its control digit.
 */
using Revisal.Entities;
using Xunit;

namespace Revisal.Tests
{
    public class ValidariTests
    {
        [Fact]
        public void CnpWithRightChecksumPasses()
        {
            Assert.True(Validari.VerificaCNPSumaControl("1800101221144"));
            // Changing only the last digit flips the result.
            Assert.False(Validari.VerificaCNPSumaControl("1800101221145"));
        }

        [Fact]
        public void CnpOfWrongLengthOrNotNumericFails()
        {
            Assert.False(Validari.VerificaCNPFaraSumaControl("180010122114"));
            Assert.False(Validari.VerificaCNPFaraSumaControl("18001012211A4"));
            Assert.False(Validari.VerificaCNPFaraSumaControl(null));
        }

        [Fact]
        public void CifChecksDigitFromTheKey()
        {
            Assert.True(Validari.VerificaCIF("18547290"));
            Assert.False(Validari.VerificaCIF("18547291"));
            Assert.False(Validari.VerificaCIF("1"));
        }
    }
}
