/*
 * Signs a PDF end to end with a self-signed certificate made on the spot, then reads the result
 * back to check it. Certificat makes a fresh RSA key and certificate, saves them to a
 * password-protected PKCS#12 blob and loads that as an X509Certificate2. The test signs Model.pdf
 * from the output directory into a temporary folder and attaches a small file. It then checks the
 * attachment, a form field and the signature, and deletes the folder even when an assertion fails.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using iTextSharp.text.pdf;
using Org.BouncyCastle.Asn1.X509;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Generators;
using Org.BouncyCastle.Crypto.Operators;
using Org.BouncyCastle.Math;
using Org.BouncyCastle.Pkcs;
using Org.BouncyCastle.Security;
using Org.BouncyCastle.X509;
using Revisal.Entities;
using Xunit;

namespace Revisal.Tests
{
    public class PdfSignerTests
    {
        static X509Certificate2 Certificat()
        {
            var generator = new RsaKeyPairGenerator();
            generator.Init(new KeyGenerationParameters(new SecureRandom(), 2048));
            var keys = generator.GenerateKeyPair();
            var name = new X509Name("CN=Revisal Test");
            var builder = new X509V3CertificateGenerator();
            // Identical issuer and subject make the certificate self-signed, and validity runs one
            // day either side of now.
            builder.SetSerialNumber(BigInteger.One);
            builder.SetIssuerDN(name);
            builder.SetSubjectDN(name);
            builder.SetNotBefore(DateTime.UtcNow.AddDays(-1));
            builder.SetNotAfter(DateTime.UtcNow.AddDays(1));
            builder.SetPublicKey(keys.Public);
            var cert = builder.Generate(new Asn1SignatureFactory("SHA256WithRSA", keys.Private));

            // Saving to PKCS#12 and reloading yields a certificate object that holds the private
            // key.
            var store = new Pkcs12StoreBuilder().Build();
            store.SetKeyEntry("test", new AsymmetricKeyEntry(keys.Private), new[] { new X509CertificateEntry(cert) });
            using (var pfx = new MemoryStream())
            {
                store.Save(pfx, "pwd".ToCharArray(), new SecureRandom());
                return new X509Certificate2(pfx.ToArray(), "pwd", X509KeyStorageFlags.Exportable);
            }
        }

        [Fact]
        public void SignedPdfHoldsFieldsAttachmentAndValidSignature()
        {
            var dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(dir);
            try
            {
                var rvs = Path.Combine(dir, "registru.rvs");
                // These three bytes must come back unchanged as the signed PDF's first attachment.
                File.WriteAllBytes(rvs, new byte[] { 1, 2, 3 });
                var pdf = Path.Combine(dir, "registru.pdf");
                var model = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Model.pdf");

                // The template starts with no attachment, so the one found later comes from Sign.
                Assert.Null(PdfSigner.GetFirstAttachment(File.ReadAllBytes(model)));
                // Only cif is checked afterwards.
                new PdfSigner(Certificat()).Sign(model, pdf, new Dictionary<string, string> { { "cif", "18547290" }, { "email", null } }, rvs);

                var bytes = File.ReadAllBytes(pdf);
                Assert.Equal(new byte[] { 1, 2, 3 }, PdfSigner.GetFirstAttachment(bytes));
                var reader = new PdfReader(bytes);
                Assert.Equal("18547290", reader.AcroFields.GetField("cif"));
                // The signature in the field named "semnatura" must verify and use SHA256.
                var signature = reader.AcroFields.VerifySignature("semnatura");
                Assert.True(signature.Verify());
                Assert.Equal("SHA256", signature.GetHashAlgorithm());
                reader.Close();
            }
            finally
            {
                // The recursive delete also removes both generated files.
                Directory.Delete(dir, true);
            }
        }
    }
}
