/*
 * Defines a command to add a new employee and its handler. The command carries the entity plus
 * text names for nationality, home country and locality, and optional authorisation data. The
 * handler returns the supplied entity instead of looking it up by CNP. It then resolves the names
 * against reference lists read through the session, attaches the employer and fills the
 * foreign-worker details.
 */
using System;
using System.Linq;
using uNhAddIns.Entities;
using NHibernate;

namespace Revisal.Entities
{
	public class AdaugaSalariat : SalariatCommand
	{
		public Salariat SalariatNou { get; set; }

		public string Nationalitate { get; set; }

		public string TaraDomiciliu { get; set; }

		public string Localitate { get; set; }

		public Judet? Judet { get; set; }

		public TipAutorizatie? TipAutorizatie { get; set; }

		public DateTime? DataInceputAutorizatie { get; set; }

		public DateTime? DataSfarsitAutorizatie { get; set; }
	}

	public class AdaugaSalariatHandler : SalariatCommandHandler<AdaugaSalariat>
	{
		protected override Salariat GetEntity(AdaugaSalariat command)
		{
			return command.SalariatNou;
		}

		protected override void ChangeEntity(AdaugaSalariat command, Salariat salariat)
		{
			// The base step sets the update kind first.
			base.ChangeEntity(command, salariat);

			var listaNationalitati = Utils.GetNationalitati(Session).ToList();

			// Fix problema cu salvarea Nationalitatii in Salariat - neavand keyboard internet in Rezidenti Straini
			// este posibil sa nu se faca match cu nick-ul (este stocat si cu diacritice) si sa intoarca Null
			// si in final nu se poate salva Salariatul (field NOT NULL)

			if (!salariat.Apatrid.HasValue)
			{
				// Runs only when Apatrid has no value. Names are compared in upper case with
				// diacritics removed, and no match leaves Nationalitate null.
				var nationalitate = listaNationalitati
					.FirstOrDefault(x => x.Nume.ToUpper().RemoveDiacritics() == command.Nationalitate.ToUpper().RemoveDiacritics());
				salariat.Nationalitate = nationalitate;
			}

			// Home country is matched against the same nationality list, using the same
			// comparison.
			var taraDomiciliu = listaNationalitati
				.FirstOrDefault(x => x.Nume.ToUpper().RemoveDiacritics() == command.TaraDomiciliu.ToUpper().RemoveDiacritics());
			// Attaches the single employer row. SingleOrDefault throws if more than one exists.
			salariat.Angajator = Session.QueryOver<Angajator>().SingleOrDefault();
			salariat.TaraDomiciliu = taraDomiciliu;
			if (salariat.TaraDomiciliu.EsteRomania)
			{
				// Romania only: Judet must have a value, and the locality is looked up within that
				// county.
				var localitate = Utils.GetLocalitati(Session, command.Judet.Value).ToList()
					.FirstOrDefault(x => x.Nume.ToUpper().RemoveDiacritics() == command.Localitate.ToUpper().RemoveDiacritics());
				salariat.Localitate = localitate;
			}

			// Foreign details are created only when the employee requires them, after nationality
			// and country have been set.
			if (salariat.TrebuieDetaliiSalariatStrain())
			{
				salariat.DetaliiSalariatStrain = NhConfiguration.Get<DetaliiSalariatStrain>();

				if (command.TipAutorizatie != null)
				{
					salariat.DetaliiSalariatStrain.TipAutorizatie = command.TipAutorizatie.Value;
				}
				// The start date is kept only if the authorisation type needs it, and the end date
				// only if the type allows one. Otherwise each is cleared.
				salariat.DetaliiSalariatStrain.DataInceputAutorizatie = salariat.DetaliiSalariatStrain.TrebuieDataInceputAutorizatie() ? command.DataInceputAutorizatie : null;
				salariat.DetaliiSalariatStrain.DataSfarsitAutorizatie = salariat.DetaliiSalariatStrain.SePoateCompletaDataSfarsitAutorizatie() ? command.DataSfarsitAutorizatie : null;
			}
		}
	}
}
