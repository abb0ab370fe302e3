// Stand-in for Caliburn.ShellFramework (Caliburn 2), written from the project's callers.
using Caliburn.Core.Configuration;

namespace Caliburn.ShellFramework
{
	public static class ShellFrameworkModuleExtensions
	{
		public static void ShellFramework(this IModuleHook hook) { }
	}
}

namespace Caliburn.ShellFramework.Questions
{
	public enum Answer
	{
		Ok,
		OK = Ok,
		Cancel,
		Yes,
		No
	}
}

// Namespaces only imported by the callers; they hold nothing the callers use.
namespace Caliburn.ShellFramework.Behaviors { internal class Anchor { } }
namespace Caliburn.ShellFramework.Layout { internal class Anchor { } }
namespace Caliburn.ShellFramework.Messaging { internal class Anchor { } }
namespace Caliburn.ShellFramework.Results { internal class Anchor { } }
