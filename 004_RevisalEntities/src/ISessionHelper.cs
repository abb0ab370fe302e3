namespace Revisal.Entities
{
	/// <summary>
	/// Finds the stored lookup row equal (by its [DomainKey] properties) to a detached example.
	/// </summary>
	public interface ISessionHelper
	{
		object GetEntityInSession(object example);
	}

	public interface ICloseCurrentSession
	{
		void Close();
	}

	/// <summary>
	/// Marks lookup entities that serve as validation criteria (Cor, DomeniuActivitate).
	/// </summary>
	public interface IValidationCriterion { }

	/// <summary>
	/// Marks deserialized objects that are kept as they are, without a session lookup.
	/// </summary>
	public interface IAlreadyValid { }
}
