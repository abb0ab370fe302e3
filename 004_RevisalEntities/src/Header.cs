/*
 * Carries the top-level metadata of a data-contract XML upload: client name, format version,
 * upload identifier, employer and piece count, with defaults filled in by the constructor for
 * headers built in code.
 */
using System;
using System.Runtime.Serialization;

namespace Revisal.Entities
{
	[DataContract]
	public class Header
	{
		private const int CurrentVersion = 6;
		
		public Header()
		{
			ClientApplication = "Revisal";
			PiecesCount = 1;
			XmlVersion = CurrentVersion;
			UploadId = Guid.NewGuid();
		}
		
		[DataMember(Order = 0, IsRequired = true)]
		public string ClientApplication { get; set; }
		
		[DataMember(Order = 1, IsRequired = true)]
		public int XmlVersion { get; set; }
		
		[DataMember(Order = 2)]
		public Guid? UploadId { get; set; }
		
		[DataMember(Order = 3)]
		internal string UploadDescription { get; set; }
		
		[DataMember(Order = 4, IsRequired = true)]
		public Angajator Angajator { get; set; }
		
		[DataMember(Order = 5)]
		public int? PiecesCount { get; set; }
		
		/// <summary>
		/// True only when XmlVersion equals the constant 6, so a header read with any other version
		/// number reports false.
		/// </summary>
		public bool IsCurrentVersion
		{
			get { return XmlVersion == CurrentVersion; }
		}
	}
}
