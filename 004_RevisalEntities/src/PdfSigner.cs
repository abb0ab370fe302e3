/*
 * Fills in PDF form fields, embeds files and applies a detached CMS certification signature, and
 * reads embedded files back out of a PDF. A PdfSigner holds a BouncyCastle copy of the chosen
 * certificate and an IExternalSignature built from the same certificate. Both stay null when it is
 * constructed with null, and then Sign writes the output without signing it.
 */
using System;
using System.Collections.Generic;
using Org.BouncyCastle.X509;
using iTextSharp.text.pdf;
using iTextSharp.text.pdf.security;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography.Pkcs;
using System.Security.Cryptography;
using X509Certificate = Org.BouncyCastle.X509.X509Certificate;

namespace Revisal.Entities {
	public sealed class PdfSigner : IDisposable {
		private X509Certificate[] certificateChain;
		private IExternalSignature externalSignature;

		public PdfSigner() : this(ChooseCertificate()) { }

		public PdfSigner(X509Certificate2 certificate) {
			if(certificate == null) {
				return;
			}
			// The chain holds only the signer certificate, parsed from its DER bytes so that
			// iText's BouncyCastle-based API can use it.
			certificateChain =
				new[] { new X509CertificateParser().ReadCertificate(certificate.RawData) };
			externalSignature = new X509Certificate2Signature(certificate, "SHA-256");
		}

		public static X509Certificate2 ChooseCertificate() {
			var store = new X509Store("MY", StoreLocation.CurrentUser);
			try {
				store.Open(OpenFlags.OpenExistingOnly);
				// Only certificates valid at the current local time are offered; false means chain
				// trust is not checked.
				var certificates = store.Certificates.Find(X509FindType.FindByTimeValid, DateTime.Now, false);
				var selectedCertificates = X509Certificate2UI.SelectFromCollection(
						certificates,
						"Certificate Select",
						"Select a certificate to use for the signature",
						X509SelectionFlag.SingleSelection);
				// Cancelling the dialog yields an empty collection, so construction fails rather
				// than creating an unsigned signer.
				if(selectedCertificates.Count == 0) {
					throw new InvalidOperationException("Trebuie sa alegeti un certificat pentru semnatura electronica.");
				}
				return selectedCertificates[0];
			}
			finally {
				store.Close();
			}
		}

		private X509Certificate Certificate {
			get { return certificateChain[0]; }
		}

		public void Sign(String input, String output, IDictionary<String, String> fields,
						params String[] attachments) {
			var reader = new PdfReader(input);
			try {
				using(var file = new FileStream(output, FileMode.Create)) {
					// The null version character keeps the input's PDF version.
					using(var stamper = PdfStamper.CreateSignature(reader, file, '\0')) {
						if(attachments != null) {
							foreach(var attachment in attachments) {
								String fileName = Path.GetFileName(attachment);
								stamper.AddFileAttachment(fileName, null, attachment, fileName);
							}
						}
						foreach(var field in fields) {
							// Null values become empty strings.
							stamper.AcroFields.SetField(field.Key, field.Value ?? "");
						}
						if(certificateChain != null) {
							Sign(stamper);
						}
					}
				}
			}
			finally {
				reader.Close();
			}
		}

		private void Sign(PdfStamper stamper) {
			var signatureAppearance = stamper.SignatureAppearance;
			signatureAppearance.SetVisibleSignature("semnatura");
			// Certifying with no changes allowed means any later modification of the file breaks
			// the certification.
			signatureAppearance.CertificationLevel = PdfSignatureAppearance.CERTIFIED_NO_CHANGES_ALLOWED;

			// No CRL, OCSP or timestamp is embedded, and 0 lets iText estimate the size reserved
			// for the signature.
			MakeSignature.SignDetached(signatureAppearance, externalSignature, certificateChain, null, null,
				null, 0, CryptoStandard.Cms);
		}

		public void Dispose() { }

		public static Byte[] GetFirstAttachment(Byte[] pdf) {
			Byte[] attachment = null;
			// The ?? keeps the first bytes seen; null is returned when there are no attachments.
			ForEachAttachment(pdf, (name, bytes) => attachment = attachment ?? bytes);
			return attachment;
		}

		public static void ForEachAttachment(Byte[] pdf, Action<String, Byte[]> attachmentProcessor) {
			var reader = new PdfReader(pdf);
			try {
				PdfDictionary catalog =
					reader.Catalog.GetAsDict(PdfName.Names);
				PdfDictionary embeddedFilesDictionary =
					catalog?.GetAsDict(PdfName.Embeddedfiles);
				PdfArray namesArray = embeddedFilesDictionary?.GetAsArray(PdfName.Names);
				if(namesArray == null) {
					return;
				}
				// The name array alternates names and file specifications, e.g. [name0, spec0,
				// name1, spec1], so each pass consumes two entries and discards the name.
				for(var i = 0; i < namesArray.Size;) {
					namesArray.GetAsString(i++);
					PdfDictionary fileSpecDictionary = namesArray.GetAsDict(i++);

					PdfDictionary refs = fileSpecDictionary.GetAsDict(PdfName.EF);
					foreach(PdfName name in refs.Keys) {
						var prstream =
							(PrStream)PdfReader.GetPdfObject(
								refs.GetAsIndirectObject(name));
						attachmentProcessor(fileSpecDictionary.GetAsString(name).ToString(),
							PdfReader.GetStreamBytes(prstream));
					}
				}
			}
			finally {
				reader.Close();
			}
		}
	}
}
