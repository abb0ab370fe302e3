/*
 * Writes an XmlReport as schema-checked XML and packs it into an RVS archive, optionally embedded
 * in a PDF, and reads such archives back. An RVS is a tar archive whose entries are zip files,
 * each holding one XML piece. Writing runs GenerateReport, then Serialize, then FormatReport,
 * which either packs the single XML file or first has SplitXml cut it into pieces of at most
 * MaxSalariati employees, each repeating one header with a fresh upload id. Reading goes through
 * ForEachRvsPiece and ReadPieceData to ValidateXml, then AfterDeserialize relinks parent
 * references and shares employer bonus types. The static schema set, built once, is used both when
 * writing and when reading with validation.
 */
#region

using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Runtime.Serialization;
using System.Text;
using System.Xml;
using System.Xml.Schema;
using ICSharpCode.SharpZipLib.Tar;
using ICSharpCode.SharpZipLib.Zip;
using uNhAddIns.Adapters;
using Environment = System.Environment;

#endregion

namespace Revisal.Entities
{
    /// <summary>
    /// The only per-instance state is the surrogate passed to every serializer; the schema set and
    /// limits are static and shared by all instances.
    /// </summary>
    public class XmlReportHelper
    {
        /// <summary>
        /// Template PDF read from the application's base directory; CreatePdfWithRvs signs a copy
        /// of it.
        /// </summary>
        private static string GetModelPdfPath()
        {
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Model.pdf");
        }
        
        /// <summary>
        /// Employee limit for one piece: larger reports are split by SplitXml, and any piece read
        /// back with more employees is rejected by CheckPiece.
        /// </summary>
        private const int MaxSalariati = 500;
        /// <summary>
        /// Qualified name of the built-in XML Schema string type, used both to detect plain string
        /// elements and as the base of the length-limited string type.
        /// </summary>
        private static readonly XmlQualifiedName stringTypeName = new XmlQualifiedName("string", "http://www.w3.org/2001/XMLSchema");

        /// <summary>
        /// Element name of the employee collection, taken from the Salariati property; it is used
        /// to open that element when pieces are read and written.
        /// </summary>
        internal static readonly string NumeSalariati = Utils.NameOf<XmlReport, IList<Salariat>>(x => x.Salariati);
        
        /// <summary>
        /// Null when the parameterless constructor is used, in which case serializers are built
        /// without a surrogate.
        /// </summary>
        private readonly NHibernateDataContractSurrogate surrogate;

        /// <summary>
        /// Built once, on first use of the class, and shared by XmlValidatingWriter in Serialize
        /// and by GetValidatingSettings when reading.
        /// </summary>
        private static readonly XmlSchemaSet schemas = GetSchema();

        public XmlReportHelper()
        { }

        public XmlReportHelper(ISessionHelper helper)
        {
            this.surrogate = new NHibernateDataContractSurrogate(helper);
        }

        private DataContractSerializer GetSerializer()
        {
            return GetSerializer(typeof(XmlReport));
        }

        private DataContractSerializer GetSerializer(Type type)
        {
            // Arguments are: no extra known types, no limit on the number of objects in the graph,
            // extension data ignored, and object references not preserved, so each object is
            // written by value without reference ids.
            return new DataContractSerializer(type, null, int.MaxValue, true, false, surrogate);
        }

        /// <summary>
        /// Exports the data-contract schemas for XmlReport and all types it reaches, then tightens
        /// the ones CustomizeSchema knows. A changed schema is reprocessed so that its edits take
        /// effect in the returned set.
        /// </summary>
        private static XmlSchemaSet GetSchema()
        {
            var exporter = new XsdDataContractExporter();
            exporter.Export(typeof(XmlReport));

            foreach (XmlSchema schema in exporter.Schemas.Schemas().Cast<XmlSchema>())
            {
                if (CustomizeSchema(schema))
                {
                    exporter.Schemas.Reprocess(schema);
                }
            }

            return exporter.Schemas;
        }

        /// <summary>
        /// Writes the report to an .xml file beside fileName, turns it into an .rvs (and a PDF when
        /// generatePdf is set) through FormatReport, then removes the intermediate .xml. Example:
        /// "out\reg.txt" is written as "out\reg.xml", and the result becomes "out\reg.rvs".
        /// </summary>
        public void GenerateReport(string fileName, XmlReport report, bool generatePdf)
        {
            // Also protects SplitXml, which expects at least one employee element in the file.
            if (report.Salariati.Count == 0)
            {
                throw new InvalidOperationException("Nu exista salariati care sa aiba contracte de munca.");
            }

            fileName = Path.ChangeExtension(fileName, "xml");

            try
            {
                using (var fs = new FileStream(fileName, FileMode.Create, FileAccess.Write))
                {
                    Serialize(report, fs);
                }

                // Only the employee and contract counts and the report itself are filled in here;
                // FormatReport uses the count and the upload id to choose between a single piece
                // and a split.
                var result = new ValidationResult
                             {
                                 NumarSalariati = report.Salariati.Count,
                                 XmlReport = report,
                                 NumarContracte = report.GetContracte().Count()
                             };

                // FormatReport needs a FileStream, since it uses the stream's file name to name
                // the output files.
                using (var fs = File.OpenRead(fileName))
                {
                    FormatReport(result, fs, generatePdf);
                }
            }
            catch (UnauthorizedAccessException e)
            {
                // Only write-permission failures are translated into a user message; other
                // exceptions pass through unchanged.
                throw new InvalidOperationException("Registrul nu poate fi salvat in locatia selectata. Va rugam verificati drepturile de acces la scriere pentru utilizator.", e);
            }
            finally
            {
                // Runs on success and on failure, so the intermediate .xml never remains; the .rvs
                // or .pdf written by FormatReport is not touched.
                DeleteIfExists(fileName);
            }
        }

        /// <summary>
        /// Writes a zip archive holding one entry named fileName, containing the serialized report,
        /// to the given stream. Unlike GenerateReport, no tar container or splitting is done.
        /// </summary>
        public void SerializeAndZip(XmlReport report, Stream stream, string fileName = "report")
        {
            using (var zip = ZipFile.Create(stream))
            {
                zip.BeginUpdate();

                using (var rvsStream = new MemoryStream())
                {
                    Serialize(report, rvsStream);
                    // Rewinds the buffer so the zip reads the XML from its start.
                    rvsStream.Position = 0;

                    zip.Add(new StreamSource { Stream = rvsStream }, fileName);
                    // Committed inside the using block because the zip reads rvsStream during the
                    // commit, and the stream must still be open then.
                    zip.CommitUpdate();
                }
            }
        }

        /// <summary>
        /// Changes the report in place before it is serialized: empty bonus lists on contracts and
        /// on their audit entries become null, and audit lists are checked through Utils for the
        /// employer, each employee and each contract.
        /// </summary>
        private static void CheckEmptyCollections(XmlReport report)
        {
            Utils.CheckEmptyAuditEntries(report.Angajator);

            foreach (var salariat in report.Salariati)
            {
                Utils.CheckEmptyAuditEntries(salariat);

                foreach (var contract in salariat.Contracte)
                {
                    Utils.CheckEmptyAuditEntries(contract);

                    if (Utils.IsNotNullButEmpty(contract.SporuriSalariu))
                    {
                        contract.SporuriSalariu = null;
                    }

                    foreach (var audit in Utils.EmptyIfNull(contract.AuditEntries))
                    {
                        if (Utils.IsNotNullButEmpty(audit.SporuriSalariu))
                        {
                            audit.SporuriSalariu = null;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The caller owns the stream: the writer is flushed but not closed, so the stream stays
        /// open after the call.
        /// </summary>
        public void Serialize(XmlReport report, Stream stream)
        {
            CheckEmptyCollections(report);

            // UTF-8 with indentation; the indented output is what SplitXml later reads back.
            var wr = new XmlTextWriter(stream, Encoding.UTF8) { Formatting = System.Xml.Formatting.Indented };
            wr.WriteStartDocument();

            // Given the shared schema set and the entities' target namespace, and wrapping the
            // text writer that the serializer writes through.
            var validatingWriter = new XmlValidatingWriter(wr, schemas, "http://schemas.datacontract.org/2004/07/Revisal.Entities");

            GetSerializer().WriteObject(validatingWriter, report);

            validatingWriter.Flush();
        }

        /// <summary>
        /// Wraps a byte array in a stream and forwards to the stream overload.
        /// </summary>
        public static void ForEachRvsPiece(byte[] data, Action<int, byte[]> action)
        {
            using (var ms = new MemoryStream(data))
            {
                ForEachRvsPiece(ms, action);
            }
        }

        /// <summary>
        /// Hands each tar entry to action as its raw bytes, still zipped, with a zero-based index.
        /// The handler returns true, so every entry is visited.
        /// </summary>
        public static void ForEachRvsPiece(Stream stream, Action<int, byte[]> action)
        {
            int index = 0;
            ForEachRvsPiece(stream, null, (tarStream) =>
            {
                using (var entryStream = new MemoryStream())
                {
                    // Copies only the current tar entry, so each buffer holds exactly one piece.
                    tarStream.CopyEntryContents(entryStream);

                    var buffer = entryStream.ToArray();
                    action(index, buffer);
                    
                    index += 1;
                }

                return true;
            });
        }

        /// <summary>
        /// Signs the model PDF into a PDF named after the .rvs, with the .rvs attached. A failed
        /// PDF is removed and the exception is rethrown. The .rvs file is deleted whatever the
        /// outcome, so only the PDF is left when this succeeds.
        /// </summary>
        public void CreatePdfWithRvs(IDictionary<string, string> fields, string rvsFileName)
        {
            string pdfFileName = Path.ChangeExtension(rvsFileName, "pdf");

            try
            {
                using (var signer = new PdfSigner())
                {
                    signer.Sign(GetModelPdfPath(), pdfFileName, fields, new[] { rvsFileName });
                }
            }
            catch
            {
                DeleteIfExists(pdfFileName);
                throw;
            }
            finally
            {
                DeleteIfExists(rvsFileName);
            }
        }

        /// <summary>
        /// Packs the files into an .rvs named after the first file, then adds the PDF when fields
        /// are given. Example: ["out\reg0.data", "out\reg1.data"] gives "out\reg0.rvs". On failure
        /// the .rvs is removed before rethrowing.
        /// </summary>
        private string CreateRvs(IList<string> fileNames, IDictionary<string, string> fields)
        {
            var rvsFileName = Path.ChangeExtension(fileNames[0], "rvs");

            try
            {
                CreateRvs(fileNames, rvsFileName);

                if (fields != null)
                {
                    CreatePdfWithRvs(fields, rvsFileName);
                }
            }
            catch
            {
                DeleteIfExists(rvsFileName);
                throw;
            }

            return rvsFileName;
        }

        private static void CreateRvs(IList<string> fileNames, string outputFileName)
        {
            using (var inputStream = File.Create(outputFileName))
            using (var tarArchive = TarArchive.CreateOutputTarArchive(inputStream))
            {
                foreach (string fileName in fileNames)
                {
                    var entryName = Path.GetFileName(fileName);
                    var zipFileName = fileName + ".pcs";

                    try
                    {
                        // The zip must be fully written and closed by CreatePiece before the tar
                        // entry copies it.
                        TarEntry tarEntry = CreatePiece(fileName, zipFileName, entryName);
                        tarArchive.WriteEntry(tarEntry, true);
                    }
                    finally
                    {
                        DeleteIfExists(zipFileName);
                    }
                }
            }
        }

        /// <summary>
        /// Zips one file under entryName and builds a tar entry from that zip. The entry name is
        /// set explicitly so that the tar stores only the file name with the .pcs suffix, not the
        /// full path.
        /// </summary>
        private static TarEntry CreatePiece(string fileName, string zipFileName, string entryName)
        {
            using (var zip = ZipFile.Create(zipFileName))
            {
                zip.BeginUpdate();
                zip.Add(fileName, entryName);
                zip.CommitUpdate();
            }

            var tarEntry = TarEntry.CreateEntryFromFile(zipFileName);
            tarEntry.Name = entryName + ".pcs";
            return tarEntry;
        }

        /// <summary>
        /// Builds an RVS from pieces that are already in memory. Each byte array goes into the tar
        /// unchanged, so the callers pass zip bytes, such as the buffers produced by
        /// ForEachRvsPiece.
        /// </summary>
        public static void CreateRvs(Stream outputStream, IEnumerable<byte[]> pieces)
        {
            using (var tarArchive = TarArchive.CreateOutputTarArchive(outputStream))
            {
                foreach (var piece in pieces)
                {
                    // TarEntry can only be created from a file, so each piece goes through a
                    // temporary file.
                    var tempFile = Path.GetTempFileName();
                    
                    try
                    {
                        File.WriteAllBytes(tempFile, piece);

                        var tarEntry = TarEntry.CreateEntryFromFile(tempFile);
                        // The entry is named after the random temporary file, so piece names are
                        // not kept across a rebuild.
                        tarEntry.Name = Path.GetFileName(tempFile);

                        tarArchive.WriteEntry(tarEntry, false);
                    }
                    finally
                    {
                        // Deleted after WriteEntry, when the tar has already copied the data.
                        File.Delete(tempFile);
                    }
                }
            }
        }

        private static void DeleteIfExists(IEnumerable<string> fileNames)
        {
            foreach (var fileName in fileNames)
            {
                DeleteIfExists(fileName);
            }
        }

        /// <summary>
        /// A missing file is not an error, which lets cleanup run after partial failures.
        /// </summary>
        private static void DeleteIfExists(string fileName)
        {
            if (File.Exists(fileName))
            {
                File.Delete(fileName);
            }
        }

        /// <summary>
        /// Schema validation against the shared set; see GetValidatingSettings.
        /// </summary>
        private XmlReader GetValidatingReader(Stream stream)
        {
            var readerSettings = GetValidatingSettings();

            return XmlReader.Create(stream, readerSettings);
        }

        /// <summary>
        /// Reads the Header element at the reader's current position, so the caller must first step
        /// into the XmlReport root.
        /// </summary>
        private Header GetHeader(XmlReader xmlReader)
        {
            return (Header)GetSerializer(typeof(Header)).ReadObject(xmlReader);
        }

        /// <summary>
        /// Reads one zipped XML piece with schema validation and runs validator on the entities;
        /// see ReadPieceData.
        /// </summary>
        public ValidationResult ValidatePieceForSave(Stream stream, Func<IRootEntity, List<IInvalidValueInfo>> validator)
        {
            var readerSettings = GetValidatingSettings();

            return ReadPieceData(stream, readerSettings, validator);
        }

        /// <summary>
        /// Reads only the header of the first piece. Returns null when the archive has no entries,
        /// or when the first entry's zip is empty.
        /// </summary>
        public Header GetRvsHeader(Stream stream)
        {
            Header header = null;
            ForEachRvsPiece(stream, entryStream =>
            {
                using (var reader = GetValidatingReader(entryStream))
                {
                    // Enters the root element so that GetHeader sees the Header element next.
                    reader.ReadStartElement(typeof(XmlReport).Name);
                    header = GetHeader(reader);
                }

                return false; // break
            });

            return header;
        }

        /// <summary>
        /// Validates every piece in the archive and sums their counts into one result. The first
        /// piece's report, header and employer included, becomes the result. Employees of later
        /// pieces are added to it only when state.ForSave is set.
        /// </summary>
        public ValidationResult ValidateRvs(Stream stream, ValidateState state)
        {
            var finalResult = new ValidationResult(); // XmlReport initial e null

            ForEachRvsPiece(stream, entryStream =>
            {
                var result = ValidateXml(entryStream, state);
                // Fails on the first piece that has more than MaxSalariati employees or no upload
                // id.
                CheckPiece(result);

                if (finalResult.XmlReport == null)
                {
                    finalResult.XmlReport = result.XmlReport;
                }
                else if (state.ForSave)
                {
                    // sa facem validarea pana la capat inainte de a adauga referintele in XmlReport.Salariati

                    foreach (var salariat in result.XmlReport.Salariati)
                    {
                        // Each moved employee is pointed at the first piece's employer, so the
                        // merged report shares a single employer instance.
                        finalResult.XmlReport.Salariati.Add(salariat);

                        salariat.Angajator = finalResult.XmlReport.Angajator;
                    }
                }

                // Counts are summed for every piece, whether or not employees were merged.
                // Example: pieces of 500 and 200 employees give NumarSalariati 700.
                finalResult.NumarContracte += result.NumarContracte;
                finalResult.NumarSalariati += result.NumarSalariati;

                return true;
            });

            return finalResult;
        }

        /// <summary>
        /// Aici returnam pieseaza din RVS sau ZIP.
        /// </summary>
        /// <param name="stream"></param>
        /// <param name="xmlHandler"></param>
        /// <param name="zipHandler"></param>
        public static void ForEachRvsPiece(Stream stream, Func<Stream, bool> xmlHandler, Func<TarInputStream, bool> zipHandler = null)
        {
            // Dispatches each tar entry to one of two handlers. When zipHandler is given, it gets
            // the raw tar stream and xmlHandler is never called. Otherwise xmlHandler gets the
            // decompressed first zip entry. Either handler stops the loop by returning false.
            var originalStreamPosition = stream.Position;
            
            // IsStreamOwner is false, so disposing the tar reader leaves the caller's stream open.
            using (var tarStream = new TarInputStream(stream) { IsStreamOwner = false })
            {
                while (tarStream.GetNextEntry() != null)
                {
                    if (zipHandler != null)
                    {
                        if (!zipHandler(tarStream))
                        {
                            return;
                        }

                        // Skips xmlHandler for this entry, since only one handler runs per entry.
                        continue;
                    }

                    if (xmlHandler != null)
                    {
                        bool pieceIsOk = ReadPieceData(tarStream, xmlHandler);
                        if (!pieceIsOk)
                            return;
                    }
                }
            }
            
            // Reached only when all entries were read. A handler that stopped the loop returns
            // earlier, and the stream is left where reading ended.
            stream.Position = originalStreamPosition;
        }

        /// <summary>
        /// Opens the zip inside one piece and passes only its first entry to xmlHandler. An empty
        /// zip yields true, so the caller goes on to the next piece.
        /// </summary>
        private static bool ReadPieceData(Stream stream, Func<Stream, bool> xmlHandler)
        {
            using (var zipStream = new ZipInputStream(stream) { IsStreamOwner = false })
            {
                if (zipStream.GetNextEntry() != null)
                    return xmlHandler(zipStream);
            }

            return true;
        }

        /// <summary>
        /// Reads one piece element by element: header, then one employee at a time, so employees
        /// are kept in memory only when state.ForSave is set. The expected layout is XmlReport
        /// containing Header followed by the employee collection.
        /// </summary>
        public ValidationResult ValidateXml(Stream stream, ValidateState state)
        {
            var result = new ValidationResult { XmlReport = new XmlReport() };

            var serializer = GetSerializer(typeof(Salariat));

            using (var reader = GetValidatingReader(stream))
            {
                reader.ReadStartElement(typeof(XmlReport).Name);

                // The employer checked on the next line is taken from the report once this header
                // is set.
                result.XmlReport.Header = GetHeader(reader);

                state.Validator((IRootEntity)result.XmlReport.Angajator);

                // Only the save path collects employees; otherwise they are validated, counted and
                // dropped.
                if (state.ForSave)
                {
                    result.XmlReport.Salariati = new List<Salariat>();
                }

                // Steps into the employee collection; the loop below then reads sibling Salariat
                // elements until the closing tag.
                reader.ReadStartElement(NumeSalariati);
                while (reader.MoveToContent() == XmlNodeType.Element && reader.Name == typeof(Salariat).Name)
                {
                    // ReadObject consumes the whole element and leaves the reader on the next
                    // node, which is what advances the loop.
                    var salariat = (Salariat)serializer.ReadObject(reader);

                    // Relinks references and runs validation for this employee before it is
                    // counted.
                    AfterDeserialize(result, salariat, state);

                    if (state.ForSave)
                    {
                        result.XmlReport.Salariati.Add(salariat);
                    }

                    result.NumarSalariati++;
                    result.NumarContracte += salariat.Contracte.Count;
                }

                // Closes the employee collection, then the XmlReport root.
                reader.ReadEndElement();
                reader.ReadEndElement();
            }

            return result;
        }

        /// <summary>
        /// Checks run on each piece. Example: a piece with 501 employees fails the first check.
        /// </summary>
        private static void CheckPiece(ValidationResult result)
        {
            if (result.NumarSalariati > MaxSalariati)
            {
                throw new InvalidOperationException("Fisierul depaseste dimensiunea maxima.");
            }

            if (result.UploadIdIsNullOrEmpty())
            {
                throw new ArgumentNullException("uploadId");
            }
        }

        /// <summary>
        /// Reads one zipped piece without schema validation and without an entity validator, so
        /// CheckPiece is also skipped.
        /// </summary>
        public ValidationResult GetPieceDataForSave(Stream stream)
        {
            return ReadPieceData(stream, new XmlReaderSettings(), null);
        }

        /// <summary>
        /// Validates against the shared customized schemas, so every rule added by CustomizeSchema
        /// applies on reading.
        /// </summary>
        private static XmlReaderSettings GetValidatingSettings()
        {
            return new XmlReaderSettings
            {
                ValidationType = ValidationType.Schema,
                Schemas = schemas
            };
        }

        /// <summary>
        /// Deserializes the first zip entry of the piece as a whole XmlReport, unlike ValidateXml,
        /// which reads element by element. Employees are relinked only after the zip is closed. The
        /// size and upload-id checks run only when a validator is given.
        /// </summary>
        private ValidationResult ReadPieceData(Stream stream, XmlReaderSettings readerSettings, Func<IRootEntity, List<IInvalidValueInfo>> validator = null)
        {
            var result = new ValidationResult();
            // isForSave is true, so AfterDeserialize treats the data as kept.
            var state = new ValidateState(validator, isForSave: true);
            
            ReadPieceData(stream, zipStream =>
            {
                using (var reader = XmlReader.Create(zipStream, readerSettings))
                {
                    // Each read creates a new serializer, so reads do not share serializer state.
                    result.XmlReport = (XmlReport)GetSerializer().ReadObject(reader);

                    // The employer is validated once per piece, before any employee is relinked.
                    state.Validate(result.XmlReport.Header.Angajator);

                    result.NumarSalariati = result.XmlReport.Salariati.Count;

                    if (validator != null)
                    {
                        CheckPiece(result);
                    }
                }

                return true;
            });

            foreach (var salariat in result.XmlReport.Salariati)
            {
                AfterDeserialize(result, salariat, state);
            }

            return result;
        }
        
        /// <summary>
        /// Restores parent links on one employee, its contracts and their audit records, then
        /// validates the employee and each contract. The employer's audit entries are reassigned on
        /// each call, with the same result each time.
        /// </summary>
        private static void AfterDeserialize(ValidationResult result, Salariat salariat, ValidateState state)
        {
            Angajator angajator = result.XmlReport.Angajator;

            foreach (var audit in angajator.AuditEntries.EmptyIfNull())
            {
                audit.Entity = angajator;
            }

            salariat.Angajator = angajator;

            foreach (var audit in salariat.AuditEntries.EmptyIfNull())
            {
                audit.Angajator = angajator;
                audit.Entity = salariat;
            }

            // All returns true for an empty list, so an employee with no contracts is marked
            // Radiat. Example: two contracts, one with Radiat false, give false.
            salariat.Radiat = salariat.Contracte.All(c => c.Radiat);

            // The employee is validated before its contracts are relinked; each contract is
            // validated right after its own relinking.
            state.Validate(salariat);

            foreach (Contract contract in salariat.Contracte)
            {
                // state.SporuriAngajator lives as long as the state, so bonus types are shared
                // across all employees handled with the same state.
                AfterDeserializeContract(salariat, contract, state.SporuriAngajator);

                state.Validate(contract);
            }
        }

        /// <summary>
        /// Marks a non-removed employee active when one of its contracts is in force. Once set, it
        /// stays set, so one matching contract is enough.
        /// </summary>
        private static void AfterDeserializeContract(Salariat salariat, Contract contract, Dictionary<string, TipSporAngajator> sporuriAngajator)
        {
            if (!salariat.Radiat && !salariat.Activ && Contracte.EsteInVigoare(contract))
            {
                salariat.Activ = true;
            }

            contract.Salariat = salariat;

            // Back-links each current state to its contract.
            foreach (ContractStare stare in contract.StariActuale())
            {
                stare.Contract = contract;                
            }

            AfterDeserializeSporuri(contract, sporuriAngajator);
            AfterDeserializeContractAudit(salariat, contract, sporuriAngajator);
        }

        /// <summary>
        /// Each audit entry's current state and every earlier state in its StarePrecedenta chain
        /// are pointed at the audit entry, not at the contract.
        /// </summary>
        private static void AfterDeserializeContractAudit(Salariat salariat, Contract contract, Dictionary<string, TipSporAngajator> sporuriAngajator)
        {
            foreach (ContractAudit audit in contract.AuditEntries.EmptyIfNull())
            {
                audit.Salariat = salariat;
                audit.Entity = contract;

                // StareCurenta is dereferenced without a check, so every audit entry read here
                // must have a current state.
                audit.StareCurenta.Contract = audit;

                for (var stare = audit.StareCurenta.StarePrecedenta; stare != null; stare = stare.StarePrecedenta)
                {
                    stare.Contract = audit;
                }

                AfterDeserializeSporuriAudit(audit, sporuriAngajator);
            }
        }

        /// <summary>
        /// Same bonus-type sharing as AfterDeserializeSporuri, applied to the bonuses recorded in a
        /// contract audit entry.
        /// </summary>
        private static void AfterDeserializeSporuriAudit(ContractAudit contractAudit, Dictionary<string, TipSporAngajator> sporuriAngajator)
        {
            foreach (SporAudit sporAudit in contractAudit.SporuriSalariu.EmptyIfNull())
            {
                sporAudit.Contract = contractAudit;

                TipSporAngajator tipSporAngajator = GetTipSporAngajator(sporuriAngajator, sporAudit.Tip);
                if (tipSporAngajator != null)
                {
                    sporAudit.Tip = tipSporAngajator;
                }
            }
        }

        /// <summary>
        /// Shares one employer bonus-type instance per name. The first instance seen under a name
        /// is stored and null is returned, so the caller keeps it. Later instances with that name
        /// get the stored one back. Example: two spors with Nume "X" end up with the same Tip
        /// object.
        /// </summary>
        private static TipSporAngajator GetTipSporAngajator(Dictionary<string, TipSporAngajator> sporuriAngajator, TipSpor tipSpor)
        {
            var tipSporAngajarot = tipSpor as TipSporAngajator;
            // Bonus types that are not employer-specific, and calls with no dictionary, are left
            // as they are.
            if (sporuriAngajator == null || tipSporAngajarot == null)
                return null;

            TipSporAngajator foundTipSporAngajator;
            if (sporuriAngajator.TryGetValue(tipSporAngajarot.Nume, out foundTipSporAngajator))
            {
                return foundTipSporAngajator;
            }

            sporuriAngajator.Add(tipSporAngajarot.Nume, tipSporAngajarot);
            return null;
        }

        /// <summary>
        /// Back-links each bonus to its contract and replaces its type with the shared instance
        /// when one is already stored under the same name.
        /// </summary>
        private static void AfterDeserializeSporuri(Contract contract, Dictionary<string, TipSporAngajator> sporuriAngajator)
        {
            foreach (Spor spor in contract.SporuriSalariu.EmptyIfNull())
            {
                spor.Contract = contract;

                TipSporAngajator tipSporAngajator = GetTipSporAngajator(sporuriAngajator, spor.Tip);
                if (tipSporAngajator != null)
                {
                    spor.Tip = tipSporAngajator;
                }
            } 
        }

        /// <summary>
        /// Indented output for the split piece files and the header string.
        /// </summary>
        private static XmlWriterSettings GetWriterSettings()
        {
            return new XmlWriterSettings { Indent = true };
        }

        /// <summary>
        /// Turns the XML file into an RVS. A report within MaxSalariati that already has an upload
        /// id is packed as is. Any other report is split into .data pieces that share a new upload
        /// id, and those are packed instead. Returns the .rvs path.
        /// </summary>
        public string FormatReport(ValidationResult result, Stream stream, bool generatePdf)
        {
            // The cast requires a FileStream; the file name is used to name the pieces and the
            // archive.
            var fileStream = (FileStream)stream;
            // PDF fields are taken from the result only when a PDF is requested; null tells
            // CreateRvs to skip the PDF.
            var fields = generatePdf ? result.GetFields() : null;

            if (result.NumarSalariati <= MaxSalariati && !result.UploadIdIsNullOrEmpty())
            {
                return CreateRvs(new[] { fileStream.Name }, fields);
            }

            var fileNames = new List<string>();
            // Passed by reference so that the catch below can close the piece writer that SplitXml
            // had open when the failure happened.
            XmlWriter writer = null;

            try
            {
                SplitXml(fileStream, result, fileNames, ref writer);
                return CreateRvs(fileNames, fields);
            }
            catch (Exception)
            {
                // inchide chiar daca avem eroare
                if (writer != null)
                {
                    // Closing it releases the piece file so the finally block can delete it.
                    writer.Close();
                }

                throw;
            }
            finally
            {
                // The .data pieces are removed on success and on failure; only the .rvs or .pdf
                // remains.
                DeleteIfExists(fileNames);
            }
        }

        /// <summary>
        /// Copies employee elements from the full XML into new piece files, with at most
        /// MaxSalariati employees per file. Every file repeats the same header and upload id.
        /// Example: 1201 employees give reg0.data, reg1.data and reg2.data with 500, 500 and 201
        /// employees.
        /// </summary>
        private void SplitXml(FileStream fileStream, ValidationResult result, List<string> fileNames, ref XmlWriter writer)
        {
            // Must run before the pieces are written: it sets the new upload id and piece count on
            // the header that every piece repeats.
            string headerString = GetHeaderAsString(result);

            // The stream was already read, so it is rewound before the employees are scanned.
            fileStream.Position = 0;

            int fileCounter = 0, salariatIndex = 0;

            var directory = Path.GetDirectoryName(fileStream.Name);
            var fileNameWithoutExtension = Path.GetFileNameWithoutExtension(fileStream.Name);
            var newFileNameFormat = Path.Combine(directory, fileNameWithoutExtension);

            using (var xmlReader = XmlReader.Create(fileStream))
            {
                // Skips the root, the header and the collection start tags, so the loop begins on
                // the first employee.
                MoveToFirstSalariat(xmlReader);

                while (xmlReader.MoveToContent() == XmlNodeType.Element && xmlReader.Name == typeof(Salariat).Name)
                {
                    // True for indices 0, 500, 1000 and so on, where a new piece starts.
                    if (salariatIndex % MaxSalariati == 0)
                    {
                        if (writer != null)
                        {
                            WriteEndXml(writer);

                            // The counter grows only after a previous piece is closed, so the
                            // first piece gets 0.
                            fileCounter += 1;
                        }

                        var newFilePath = newFileNameFormat + fileCounter + ".data";

                        writer = XmlWriter.Create(newFilePath, GetWriterSettings());
                        // Recorded right after the file is created, so FormatReport can delete it
                        // even when later writing fails.
                        fileNames.Add(newFilePath);

                        WriteHeader(writer, headerString);
                    }

                    writer.WriteRaw(Environment.NewLine);
                    // WriteNode copies the whole employee element and moves the reader past it;
                    // the loop ends on the collection's closing tag.
                    writer.WriteNode(xmlReader, false);

                    salariatIndex += 1;
                }

                // Closes the last piece, which is left open by the loop.
                WriteEndXml(writer);
            }
        }

        /// <summary>
        /// Opens the XmlReport root in the entities' namespace, declares the "i" prefix for the XML
        /// Schema instance namespace, inserts the serialized header unchanged, and opens the
        /// employee collection. WriteEndXml closes both elements.
        /// </summary>
        private static void WriteHeader(XmlWriter writer, string header)
        {
            writer.WriteStartElement(typeof(XmlReport).Name, "http://schemas.datacontract.org/2004/07/Revisal.Entities");

            writer.WriteAttributeString("xmlns", "i", null, "http://www.w3.org/2001/XMLSchema-instance");
            writer.WriteRaw(Environment.NewLine);

            writer.WriteRaw(header);
            writer.WriteRaw(Environment.NewLine);

            writer.WriteStartElement(NumeSalariati);
            writer.WriteRaw(Environment.NewLine);
        }

        /// <summary>
        /// Reads forward until the reader stands on the first Salariat element start.
        /// </summary>
        private static void MoveToFirstSalariat(XmlReader reader)
        {
            while (reader.MoveToContent() != XmlNodeType.Element || reader.Name != typeof(Salariat).Name)
            {
                reader.Read();
            }
        }

        /// <summary>
        /// Changes the report's header in place: a new upload id, and the piece count rounded up.
        /// It then serializes that header without an XML declaration, so it can be inserted into
        /// each piece.
        /// </summary>
        private string GetHeaderAsString(ValidationResult result)
        {
            var uploadId = Guid.NewGuid();

            result.XmlReport.Header.UploadId = uploadId;
            // Example: 1201 employees give ceil(1201 / 500.0) = 3 pieces; the added 0.0d forces
            // division with decimals.
            result.XmlReport.Header.PiecesCount = (int)Math.Ceiling(result.NumarSalariati / (MaxSalariati + 0.0d));

            var sb = new StringBuilder();

            var writerSettings = GetWriterSettings();
            writerSettings.OmitXmlDeclaration = true;

            using (var writer = XmlWriter.Create(sb, writerSettings))
            {
                GetSerializer(typeof(Header)).WriteObject(writer, result.XmlReport.Header);
            }

            return sb.ToString();
        }

        /// <summary>
        /// Closes the employee collection and the root, then the writer, which also completes the
        /// piece file.
        /// </summary>
        private static void WriteEndXml(XmlWriter writer)
        {
            writer.WriteRaw(Environment.NewLine);
            writer.WriteEndElement(); // </Salariati>

            writer.WriteRaw(Environment.NewLine);
            writer.WriteEndElement(); // </XmlReport>

            writer.Close();
        }

        /// <summary>
        /// Conditional means calls to it are compiled only in DEBUG builds; it re-reads a saved
        /// file through GetPieceDataForSave.
        /// </summary>
        [Conditional("DEBUG")]
        private void CheckSavedXml(string fileName)
        {
            using (var fileStream = File.OpenRead(fileName))
            {
                GetPieceDataForSave(fileStream);
            }
        }

        /// <summary>
        /// Dump schema in c:\\$schema.xsd
        /// </summary>
        /// <param name="schema"></param>
        [Conditional("DEBUG")]
        private static void DumpSchema(XmlSchema schema)
        {
            using (var xsdFile = File.OpenWrite(@"c:\" + schema.TargetNamespace.Replace("http://", "").Replace("/", "_").Replace(".", "_") + ".xsd"))
            {
                schema.Write(xsdFile);
            }
        }

        /// <summary>
        /// Tightens only the entities' namespace and the one holding AbstractEntityOfguid. Returns
        /// false for any other namespace, which tells GetSchema not to reprocess that schema.
        /// </summary>
        private static bool CustomizeSchema(XmlSchema schema)
        {
            switch (schema.TargetNamespace)
            {
                case "http://schemas.datacontract.org/2004/07/Revisal.Entities":
                    CustomizeDraverixSchema(schema);
                    break;
                case "http://schemas.datacontract.org/2004/07/uNhAddIns.Entities":
                    CustomizeUNhAddinsSchema(schema);
                    break;
                default:
                    return false;
            }

            return true;
        }

        /// <summary>
        /// In AbstractEntityOfguid, every element of the sequence is made optional (minOccurs 0),
        /// so XML that leaves them out still passes validation.
        /// </summary>
        private static void CustomizeUNhAddinsSchema(XmlSchema schema)
        {
            foreach (var type in GetComplexTypes(schema))
            {
                var sequence = type.ContentTypeParticle as XmlSchemaSequence;

                if (sequence == null || type.Name != "AbstractEntityOfguid")
                {
                    continue;
                }

                foreach (var sequenceItem in sequence.Items)
                {
                    var sequenceElement = (XmlSchemaElement)sequenceItem;
                    sequenceElement.MinOccurs = 0;
                }
            }
        }

        private static IEnumerable<XmlSchemaComplexType> GetComplexTypes(XmlSchema schema)
        {
            return schema.SchemaTypes.Values.OfType<XmlSchemaComplexType>();
        }

        /// <summary>
        /// Array types get non-nillable, mandatory items. Other sequence types are customized
        /// element by element from their CLR properties. Types without a sequence are left
        /// unchanged.
        /// </summary>
        private static void CustomizeDraverixSchema(XmlSchema schema)
        {
            var constrainedStringType = GetConstrainedStringType();

            foreach (XmlSchemaComplexType type in GetComplexTypes(schema))
            {
                var sequence = type.ContentTypeParticle as XmlSchemaSequence;

                if (sequence == null)
                {
                    continue;
                }

                if (type.Name.StartsWith("ArrayOf"))
                {
                    SetNotNull(sequence);
                    continue;
                }

                // One shared length-limited string type is applied to every entity type in this
                // schema.
                CustomizeEntitySchema(constrainedStringType, type, sequence);
            }
        }

        private static void SetNotNull(XmlSchemaSequence sequence)
        {
            foreach (var sequenceItem in sequence.Items)
            {
                var sequenceElement = (XmlSchemaElement)sequenceItem;
                SetNotNull(sequenceElement);
            }
        }

        /// <summary>
        /// Finds the CLR type with the schema type's name in Angajator's assembly and namespace,
        /// and returns without changes if there is none. For each element, a required property
        /// makes the element mandatory and non-nillable, and a plain string element is limited in
        /// length.
        /// </summary>
        private static void CustomizeEntitySchema(XmlSchemaSimpleType constrainedStringType, XmlSchemaComplexType type, XmlSchemaSequence sequence)
        {
            // Toate clasele din domeniu unde vrem sa facem modificari se afla in acelasi namespace
            var entityType = typeof(Angajator);
            var realType = entityType.Assembly.GetType(entityType.Namespace + "." + type.Name);
            if (realType == null)
            {
                return;
            }

            foreach (var sequenceItem in sequence.Items)
            {
                var sequenceElement = (XmlSchemaElement)sequenceItem;

                // Looked up by the element name, including non-public instance properties.
                var propertyInfo = realType.GetProperty(sequenceElement.Name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);

                if (propertyInfo.IsRequired())
                {
                    SetNotNull(sequenceElement);
                }

                // Only elements typed directly as the built-in string are replaced, so types that
                // are already restricted are left as they are.
                if (sequenceElement.ElementSchemaType.TypeCode == XmlTypeCode.String && sequenceElement.SchemaTypeName == stringTypeName)
                {
                    sequenceElement.SchemaType = constrainedStringType;
                    // The type name is cleared so that the element carries only the inline type.
                    sequenceElement.SchemaTypeName = null;
                }
            }
        }

        /// <summary>
        /// An anonymous string type limited to 256 characters.
        /// </summary>
        private static XmlSchemaSimpleType GetConstrainedStringType()
        {
            var constrainedStringType = new XmlSchemaSimpleType();

            var restriction = new XmlSchemaSimpleTypeRestriction { BaseTypeName = stringTypeName };

            var lengthFacet = new XmlSchemaMaxLengthFacet { Value = 256.ToString(CultureInfo.InvariantCulture) };
            restriction.Facets.Add(lengthFacet);

            constrainedStringType.Content = restriction;
            return constrainedStringType;
        }

        /// <summary>
        /// After this, omitting the element or sending it with xsi:nil fails schema validation.
        /// </summary>
        private static void SetNotNull(XmlSchemaElement sequenceElement)
        {
            sequenceElement.IsNillable = false;
            sequenceElement.MinOccurs = 1;
        }

        /// <summary>
        /// Adapts an existing stream to the data-source interface that ZipFile.Add expects;
        /// GetSource returns that same stream.
        /// </summary>
        private class StreamSource : IStaticDataSource
        {
            public Stream Stream { get; set; }

            public Stream GetSource()
            {
                return Stream;
            }
        }
    }
}
