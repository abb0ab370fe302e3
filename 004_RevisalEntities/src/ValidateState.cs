using System;
using System.Collections.Generic;
using uNhAddIns.Adapters;

namespace Revisal.Entities
{
	/// <summary>
	/// State of one registry validation: the validator of root entities, whether the data is read
	/// for saving, the employer's bonus types shared by name, and the errors gathered so far
	/// (Validator and Validate both add to Errors).
	/// </summary>
	public class ValidateState
	{
		public ValidateState(Func<IRootEntity, List<IInvalidValueInfo>> validator, bool isForSave, Dictionary<string, TipSporAngajator> sporuriAngajator = null)
		{
			Errors = new List<IInvalidValueInfo>();
			if (validator != null)
			{
				Validator = entity =>
				{
					Errors.AddRange(validator(entity));
					return Errors;
				};
			}
			ForSave = isForSave;
			SporuriAngajator = sporuriAngajator;
		}

		public List<IInvalidValueInfo> Errors { get; private set; }

		public bool ForSave { get; private set; }

		public Dictionary<string, TipSporAngajator> SporuriAngajator { get; private set; }

		/// <summary>
		/// Null when no validator was given; Validate then only returns Errors.
		/// </summary>
		public Func<IRootEntity, List<IInvalidValueInfo>> Validator { get; private set; }

		public virtual List<IInvalidValueInfo> Validate(IRootEntity entity)
		{
			return Validator == null ? Errors : Validator(entity);
		}

		public virtual List<IInvalidValueInfo> Validate(Contract contract)
		{
			return Validate((IRootEntity)contract);
		}
	}
}
