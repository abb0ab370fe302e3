// Stand-in for Caliburn.MEF (Caliburn 2), written from the project's callers.
using System.ComponentModel.Composition.Hosting;
using Caliburn.Core.InversionOfControl;

namespace Caliburn.MEF
{
	public class MEFAdapter : IServiceLocator
	{
		public MEFAdapter(CompositionContainer container) { }

		public T GetInstance<T>() { return default(T); }

		public void Register(ComponentRegistrationBase registration) { }
	}
}
