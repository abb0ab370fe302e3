/*
 * Checksum and format checks for the Romanian CNP and CIF identifiers. The public checks first
 * test length and digits, then compute a weighted digit sum with SumaControl and compare the
 * derived check digit with the identifier's own. CNP checks differ in whether they also need the
 * birth date or the checksum.
 */
using System;
using System.Globalization;
using System.Linq;
using NHibernate.Engine;
using NHibernate.Validator.Engine;

namespace Revisal.Entities
{
	public static class Validari
	{
		#region Valori de pretransport

		private const int CnpLength = 13;
		private const int CifMaxLength = 10;
		private const int BirthDateLength = 6;
		/// <summary>
		/// One weight per CNP digit before the check digit (12).
		/// </summary>
		private static readonly int[] keyCNP = new[] { 2, 7, 9, 1, 4, 6, 3, 5, 8, 2, 7, 9 };
		/// <summary>
		/// Weights for CIF digits read right to left, starting just before the check digit, so a
		/// CIF has at most 10 characters.
		/// </summary>
		private static readonly int[] keyCIF = new[] { 2, 3, 5, 7, 1, 2, 3, 5, 7 };

		#endregion

		#region Functii

		public static bool EsteIntreg(string cod)
		{
            ulong resul;
			// cod[0] is indexed first, so every caller rules out empty strings before calling
			// this.
			return (cod[0] != '0') && ulong.TryParse(cod, out resul);
		}

		/// <summary>
		/// Expects len to be no more than keyCod.Length and cod to hold digits only.
		/// </summary>
		public static int SumaControl(int len, string cod, int[] keyCod)
		{
			var suma = 0;

			for (var i = 0; i < len; i++)
			{
				suma += (cod[i] - '0') * (keyCod[i]);
			}

			return suma;
		}

		public static int CifraVerificareCNP(int suma)
		{
			var cifraVerificare = suma % 11;

			// For example, a sum of 230 gives 230 % 11 = 10, which becomes 1.
			return (cifraVerificare == 10)
						? 1
						: cifraVerificare;
		}

		public static int CifraVerificareCIF(int suma)
		{
			// For example, a sum of 38 gives 380 % 11 = 6, and a remainder of 10 becomes 0.
			var cifraVerificare = ((suma * 10) % 11);

			return (cifraVerificare == 10)
						? 0
						: cifraVerificare;
		}

	    public static bool VerificaCNPFaraSumaControl(string cnp)
		{
			DateTime temp;

		    // The && keeps Substring from running on short or null input; "1900101…" gives the
		    // birth date 90-01-01.
		    return VerificaCNPFaraDataNastere(cnp) &&
		           DateTime.TryParseExact(cnp.Substring(1, BirthDateLength), "yyMMdd", null,
		                                  System.Globalization.DateTimeStyles.None, out temp);
		}

	    private static bool VerificaCNPFaraDataNastere(string cnp)
	    {
		    return !Utils.IsNullOrEmpty(cnp) && cnp.Length == CnpLength && EsteIntreg(cnp);
	    }


        public static bool VerificaCNPSumaControl(string cnp)
        {
            //Verifica daca are toate valoarele corecte
            return VerificaCNPFaraSumaControl(cnp) && IsValidCNPSumaControl(cnp);
        }

        public static bool VerificaCNPSumaControlFaraDataNastere(string cnp)
        {
            //Verifica daca are toate valoarele corecte
            return VerificaCNPFaraDataNastere(cnp) && IsValidCNPSumaControl(cnp);
        }

	    private static bool IsValidCNPSumaControl(string cnp)
	    {
	        var suma = SumaControl(CnpLength - 1, cnp, keyCNP);
	        var cifraVerificare = CifraVerificareCNP(suma);

	        return cifraVerificare == (cnp[cnp.Length - 1] - '0');
	    }

	    public static bool VerificaCIF(string cifString)
		{
			// The 2 to 10 length range leaves 1 to 9 weighted digits, which fits keyCIF.
			if (Utils.IsNullOrEmpty(cifString) || cifString.Length > CifMaxLength || cifString.Length < 2 ||
                !EsteIntreg(cifString))
			{
				return false;
			}
                
            // After reversing, the check digit is at index 0 and the remaining digits line up with
            // keyCIF. For "124" the sum is 2·2 + 1·3 = 7, and 70 % 11 = 4, which matches.
            var reverseCif = Utils.Reverse(cifString);
			
			var suma = SumaControl(cifString.Length - 1, reverseCif.Substring(1), keyCIF);

			var cifraVerificare = CifraVerificareCIF(suma);

			return cifraVerificare == (reverseCif[0] - '0');
		}


		#endregion
	}
}
