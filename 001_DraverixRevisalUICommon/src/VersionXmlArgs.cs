using System.ComponentModel;
using System;

namespace Draverix.Revisal.UI.Common
{
	/// <summary>
	/// Provide the mechanism to response from the update process, return the new version of the changed xml version and error if it occours
	/// </summary>
	public class VersionXmlArgs : AsyncCompletedEventArgs
	{
		private string version;
		/// <summary>
		/// Sets the args from the late check version process
		/// </summary>
		/// <param name="version">server version</param>
		/// <param name="e">error</param>
		/// <param name="canceled">process cancel</param>
		/// <param name="state">result state</param>
		public VersionXmlArgs(string version = null,  Exception e = null, bool canceled = false, object state = null) : base(e, canceled, state)
		{
			this.version = version;
    }
    /// <summary>
		/// New software version
		/// </summary>
		public string Version
		{
			get
			{
				return this.version;
			}
		}

		
	}
}
