/*
 * Holds an employer's contact data: legal representative, phone and fax under a Digits(10)
 * constraint, and an email address.
 */
using NHibernate.Validator.Constraints;

namespace Revisal.Entities
{
	public class Contact
	{
		public virtual string ReprezentantLegal { get; set; }

		[Digits(10)]
		public virtual string Telefon { get; set; }

		[Digits(10)]
		public virtual string Fax { get; set; }

		[Email]
		public virtual string Email { get; set; }
	}
}
