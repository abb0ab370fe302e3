/*
 * Reports the product version recorded in the file version resource of the executing assembly's
 * file on disk.
 */
using System.Reflection;
using System.Diagnostics;

namespace Draverix.Revisal.UI
{
	using Caliburn.Core;
	using Caliburn.ShellFramework;
	using global::Revisal.Entities;
	using Draverix.Revisal.UI.Common.Functionalitati;

	public class FunctionalitatiHelper 
	{
		public static string GetVersion()
		{	
			Assembly assembly = Assembly.GetExecutingAssembly();

			FileVersionInfo _file = FileVersionInfo.GetVersionInfo(assembly.Location);

			return _file.ProductVersion.ToString();
		}
	}
}
