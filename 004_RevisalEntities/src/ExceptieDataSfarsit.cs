/*
 * Legal grounds, as Art. 83 letters, for a contract end-date exception; StringValue holds the
 * article and ExtraInfo the case text.
 */
using Revisal.Entities;

namespace Revisal.Entities
{
    public enum ExceptieDataSfarsit
    {
        [StringValue("Art. 83 lit. (a)",
            ExtraInfo = "Înlocuirea unui salariat în cazul suspendării contractului său de muncă, cu excepţia situaţiei în care acel salariat participă la grevă")]
        Art83LitA = 0,
        /// <summary>
        /// Art83LitE and Art83LitH get implicit values 1 and 2, so inserting a member above them
        /// shifts stored numbers.
        /// </summary>
        [StringValue("Art. 83 lit. (e)",
            ExtraInfo = "Angajarea unei persoane care, în termen de 5 ani de la data angajării, îndeplineşte condiţiile de pensionare pentru limită de vârstă")
        ] Art83LitE,
        [StringValue("Art. 83 lit. (h)",
            ExtraInfo = "În alte cazuri prevăzute expres de legi speciale ori pentru desfăşurarea unor lucrări, proiecte sau programe")
        ] Art83LitH
    }
}
