using System;
using System.ComponentModel;
using System.IO;
using System.Net;
using System.Runtime.Serialization;

namespace Draverix.Revisal.UI.Common 
{
	/// <summary>
	/// Provides the mechanism for checking an Onlince XML that describe a new software version, including the file and the link to download
	/// </summary>
	public class VersionXml
	{
		/// <summary>
		/// The link where the software can be downloaded
		/// </summary>
		public string Url { 
			set; 
			get; 
		}
		/// <summary>
		/// The version of the new update
		/// </summary>
		public string Version {
			get;
			set;
		}
		/// <summary>
		/// A description of the modifications done in the new version
		/// </summary>
		public string Description {
			get;
			set;
		}

		[IgnoreDataMember]
		private Version CurrentVersion { get; set; }

		/// <summary>
		/// The event is risen up when check Process/Download is completed
		/// </summary>
		public event EventHandler<VersionXmlArgs> CheckForNewVersionCompleted;

		/// <summary>
		/// Default constructor
		/// </summary>
		public VersionXml() { }

		/// <summary>
		/// Created to save local xml file
		/// </summary>
		/// <param name="version">app version number</param>
		/// <param name="url">download link</param>
		/// <param name="description">app update description</param>
		private VersionXml(string version, string url, string description)
		{
			Url = url;
			Version = version;
			Description = description;
		}

		/// <summary>
		/// Be called to proccess the information given by the online looking, the nessessary arguments are passed/created
		/// </summary>
		/// <param name="version">new version</param>
		/// <param name="e">exception for error</param>
		private void Response(string version = null, Exception e = null) {
			if (CheckForNewVersionCompleted != null) {
				CheckForNewVersionCompleted(this, new VersionXmlArgs(version, e) );
			}
		}
		/// <summary>
		/// Check for new server version of the xml
		/// </summary>
		/// <param name="xmlLocationUrl">xml url</param>
		/// <param name="currentVersion">current version</param>
		public void CheckForNewVersion(string xmlLocationUrl, string currentVersion)
		{
			var webClient = new WebClient();
			webClient.DownloadDataCompleted += DownloadDataCompleted;

			// A malformed currentVersion throws here, before any download starts and outside the
			// try block.
			CurrentVersion = new Version(currentVersion);
			// The client is disposed as soon as the asynchronous request has been started.
			using (webClient)
			{
				try
				{
					webClient.DownloadDataAsync(new Uri(xmlLocationUrl));
				}
				catch (Exception e)
				{
					Response(null, e);
				}
			}			
		}

		/// <summary>
		/// Be called when the check process finish
		/// </summary>
		void DownloadDataCompleted(object sender, DownloadDataCompletedEventArgs e)
		{
			// A download failure is reported through the event with no version.
			if (e.Error != null)
			{
				Response(null, e.Error);
				return;
			}

			byte[] data = e.Result;
			try
			{
				ReadObj(data);
				// The event fires only when the remote version is strictly newer. For example, 1.2
				// against a current 1.10 does not fire.
				if (CurrentVersion.CompareTo(new Version(Version)) < 0)
				{
					Response(Version, null);
				}
			}
			catch (Exception ex)
			{
				Response(null, ex);
			}
		}
		
		/// <summary>
		/// Read xml file
		/// </summary>
		/// <param name="data">xml to object</param>
		void ReadObj(byte[] data)
		{
			var xmlSerializer = new DataContractSerializer(typeof(VersionXml));
			using (var xmlStream = new MemoryStream(data))
			{
				try
				{
					//read data from xml
					var versionData = (VersionXml)xmlSerializer.ReadObject(xmlStream);
					Version = versionData.Version;
					Description = versionData.Description;
					Url = versionData.Url;
				}
				catch (Exception ex)
				{
					// A parse error is reported here; Version is then unchanged, so the comparison
					// that follows may throw and report a second time.
					Response(null, ex);
				}
			}
		}
		/// <summary>
		/// Write data to local info xml file that is placed in the app
		/// </summary>
		/// <param name="fileName">path</param>
		/// <param name="version">version</param>
		/// <param name="url">download link</param>
		/// <param name="description">changelogs about the update</param>
		public static void WriteObj( string fileName, string version, string url, string description)
		{
			//xml creator
			VersionXml version_xml = new VersionXml(version, url, description);

			//create info file
			System.IO.FileStream fs = new System.IO.FileStream(fileName, System.IO.FileMode.Create);
			// The file is written in DataContractSerializer format, the same format ReadObj
			// expects.
			var xmlSerializer = new DataContractSerializer(typeof(VersionXml));
			xmlSerializer.WriteObject(fs, version_xml);
			fs.Close();
			
		}
	}
}
