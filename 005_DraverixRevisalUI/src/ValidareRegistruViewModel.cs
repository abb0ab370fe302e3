using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.IO;
using System.Xml.Schema;
using Caliburn.PresentationFramework.ApplicationModel;
using Caliburn.ShellFramework;
using Microsoft.Win32;
using Revisal.Entities;
using Draverix.Revisal.UI.Common;

namespace Draverix.Revisal.UI
{
	/// <summary>
	/// View model for validation of exist xml
	/// </summary>
	[Export(typeof(IValidareRegistruViewModel))]
	public class ValidareRegistruViewModel : ListScreen<ValidationMessage>, IValidareRegistruViewModel
	{
		/// <summary>
		/// Gets or sets a value indicating whether this instance is PDF.
		/// </summary>
		/// <value><c>true</c> if this instance is PDF; otherwise, <c>false</c>.</value>
		public bool IsPdf { get; set; }

		public ValidationResult ValidationResult { set; get; }

        [Import]
        public IWindowManager WindowManager { get; set; }

        [Import]
        public IApplication Application { get; set; }

		public ValidareRegistruViewModel()
		{
			DisplayName = "Alege registru";
		}

		/// <summary>
		/// Called when [initialize].
		/// </summary>
		protected override void OnInitialize()
		{
			base.OnInitialize();

		    // ValidationResult must be set before the screen initializes; a null
		    // BusinessValidationErrors leaves the list unchanged.
		    var businessValidationErrors = ValidationResult.BusinessValidationErrors;
		    if(businessValidationErrors == null)
		    {
		        return;
		    }
		    Items = businessValidationErrors.AsQueryable();
		    Refresh();
		}

		#region Public properties

		/// <summary>
		/// Gets or sets the registru file name.
		/// </summary>
		/// <value>The registru file name.</value>
		public string RegistruFileName { get; set; }

		/// <summary>
		/// Gets or sets the registru safe file name.
		/// </summary>
		/// <value>The registru safe file name.</value>
		public string RegistruSafeFileName { get; set; }

		/// <summary>
		/// Choose the file
		/// </summary>
		public void AlegeRegistru()
		{
			var registuFile = new OpenFileDialog
			{
				DefaultExt = ".xml", // Default file extension
				Filter = "Xml documents (.xml)|*.xml", // Filter files by extension
				Title = "Selectati registru"
			};

			var result = registuFile.ShowDialog();

			// Cancelling or closing the dialog returns false or null, and then the previous file
			// and its errors stay as they were.
			if (result.GetValueOrDefault() == false || !result.HasValue) return;

			// Errors from the previously chosen file are cleared before the new one is validated,
			// so a failed run never shows stale results.
			Items = null;

			RegistruFileName = registuFile.FileName;
			RegistruSafeFileName = registuFile.SafeFileName;

		    // The message appears only when validation found no business errors; schema or other
		    // failures have already shown their own message.
		    if(ValidateXML()) WindowManager.ShowMessageBox("Registrul salariatilor s-a generat corect in aceeasi locatie ca fisierul de intrare.");
			Refresh();
		}

		/// <summary>
		/// Validates the XML.
		/// </summary>
		private bool ValidateXML()
		{
		    IList<uNhAddIns.Adapters.IInvalidValueInfo> errors;

			try
			{
				#region Validate Xml

				// The stream is closed before any error handling runs, so the file is not held
				// open while a message box is shown.
				using (var inputStream = File.OpenRead(RegistruFileName))
				{
					errors = NhConfiguration.ValidateXml(inputStream, IsPdf).BusinessValidationErrors;
				}

				#endregion

				// An empty error list counts as success, and Items is left null from the earlier
				// clear.
				if (errors.Count == 0)
				{
					return true;
				}
				Items = errors.AsQueryable();
			}
			catch (XmlSchemaValidationException xve)
			{
				#region Xml error

				// Line and position come from the schema exception, e.g. "... Line number: 12.
				// Line position: 5.", to point at the offending element.
				var xmlError = string.Format("{0} Line number: {1}. Line position: {2}.", xve.Message,
				                         xve.LineNumber,
				                         xve.LinePosition);
				WindowManager.ShowMessageBox("XML invalid conform schema: " + xmlError);

				#endregion
			}
			catch (Exception ex)
			{
				#region Other erros

				WindowManager.ShowMessageBox("Eroare la validare : " + ex.Message);

				// Only unexpected errors are logged; schema violations are shown to the user and
				// not logged.
				Application.LogError(ex);

				#endregion
			}
			// Reached on business errors and on both kinds of exception.
			return false;
		}

		#endregion

		protected override void OnSetData()
		{
		}
	}
}
