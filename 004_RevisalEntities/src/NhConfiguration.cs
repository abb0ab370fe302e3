/*
 * Sets up NHibernate over a SQLite file named Revisal.db and pairs it with a single Castle Windsor
 * container, so that mapped entities are created as container-built objects with data-error,
 * editable and notification behaviors. Initialize must run first: it builds the session factory,
 * and on the first build it also registers every mapped type in the container. Sessions are bound
 * one per thread through the current-session context, and WithoutProxies flips a per-thread option
 * so that code run inside it gets plain objects. The same static state serves report building,
 * validation of imported streams, and a database upgrade that pipes SQL scripts into a SQLite3.exe
 * process.
 */
namespace Revisal.Entities
{
	using System;
	using System.Collections.Generic;
	using System.Reflection;
	using System.Linq;
	using System.Collections;
	using System.Diagnostics;
	using System.IO;
	using System.Text;
	using NHibernate;
	using NHibernate.Cfg;
    using NHibernate.Context;
    using NHibernate.Linq;
    using NHibernate.Mapping;
	using FluentNHibernate.Cfg.Db;
    using uNhAddIns.Adapters;
    using uNhAddIns.CastleAdapters.EnhancedBytecodeProvider;
    using uNhAddIns.ComponentBehaviors.Castle.Configuration;
    using uNhAddIns.ComponentBehaviors.Castle.ProxyFactory;
	using uNhAddIns.Entities;
    using uNhAddIns.NHibernateTypeResolver;
    using uNhAddIns.WPF.Collections;
	using Castle.Windsor;
    using NHibernate.Bytecode;

    public static class NhConfiguration
    {
		/// <summary>
		/// Stays null until Initialize runs. Each later Initialize call replaces it with a new
		/// Lazy, and the Lazy only builds the factory when its Value is first read.
		/// </summary>
		private static Lazy<ISessionFactory> sessionFactory;
        /// <summary>
        /// The container is static and outlives every session factory, so entity types are
        /// registered in it only on the first RegisterEntities pass.
        /// </summary>
        private static bool entitiesRegistered;
        /// <summary>
        /// Filled from the mapped classes only while entitiesRegistered is still false.
        /// IsRootEntity reads it.
        /// </summary>
        private static Type[] rootEntities;

		//You must create the container only once per AppDomain!
        private static readonly ConfigurationHelper helper = CreateConfigurationHelper();

        /// <summary>
        /// Singleton adapter handed to ConfigurationHelper, so that helper code which asks for the
        /// current session, or closes it, goes through this class's thread-bound session handling.
        /// </summary>
        public class CurrentSessionHelper : ICurrentSessionContext, ICloseCurrentSession
        {
            private CurrentSessionHelper() { }

            #region ICurrentSessionContext Members

            ISession ICurrentSessionContext.CurrentSession()
            {
                return NhConfiguration.CurrentSession();
            }

            #endregion

            public void Close()
            {
                NhConfiguration.CloseCurrentSession();
            }

            public static CurrentSessionHelper Instance = new CurrentSessionHelper();
        }

        /// <summary>
        /// Component tuplizer whose instantiator takes its optimizer from the global
        /// BytecodeProvider. CreateConfigurationHelper sets that provider to an EnhancedBytecode
        /// built on the container.
        /// </summary>
        public class ProxyPocoComponentTuplizer : NHibernate.Tuple.Component.PocoComponentTuplizer
        {
            public ProxyPocoComponentTuplizer(Component component) : base(component) { }

            protected override NHibernate.Tuple.IInstantiator BuildInstantiator(Component component)
            {
                IInstantiationOptimizer instantiationOptimizer;
                // With custom accessors, or with the reflection optimizer turned off, the
                // optimizer stays null and PocoInstantiator is left to build the component by
                // itself.
                if (hasCustomAccessors || !NHibernate.Cfg.Environment.UseReflectionOptimizer)
                {
                    instantiationOptimizer = null;
                }
                else
                {
                    instantiationOptimizer = NHibernate.Cfg.Environment.BytecodeProvider
                        .GetReflectionOptimizer(component.ComponentClass, getters, setters)
                        .InstantiationOptimizer;
                }

                return new NHibernate.Tuple.PocoInstantiator(component, instantiationOptimizer);
            }
        }

        public static CurrentSessionHelper GetCurrentSessionHelper()
        {
            return CurrentSessionHelper.Instance;
        }

        private static ConfigurationHelper CreateConfigurationHelper()
        {
            // Runs once, when the static helper field is initialized, because the container must
            // be created only once per AppDomain.
            var helper = new ConfigurationHelper(
                CurrentSessionHelper.Instance,
                new Assembly[] { typeof(Angajator).Assembly }
                );
            var bytecodeProvider = new EnhancedBytecode(helper.Container);
            bytecodeProvider.SetProxyFactoryFactory(typeof(ComponentProxyFactoryFactory));
            bytecodeProvider.SetCollectionTypeFactoryClass(typeof(WpfCollectionTypeFactory));

            // The global bytecode provider and optimizer switch are set here, before any
            // Configuration or session factory is built from this helper.
            NHibernate.Cfg.Environment.UseReflectionOptimizer = true;
            NHibernate.Cfg.Environment.BytecodeProvider = bytecodeProvider;
            // PerThread means each thread resolves its own CreateProxyOptions, so the NoProxies
            // flag set by WithoutProxies affects only the calling thread.
            helper.Container.Register(Castle.MicroKernel.Registration.Component.For<CreateProxyOptions>().LifeStyle.PerThread);
            helper.Container.AddFacility<ComponentBehaviorsFacility>();
            // IDataErrorInfo on container-made entities shows the project's validation messages.
            uNhAddIns.ComponentBehaviors.Castle.DataErrorInfoBehavior.Validate =
                (o, p) => p == null ? ValidateForUI(o) : ValidateForUI(o, p);
            return helper;
        }

        public static IMediator Mediator
        {
            get { return helper.Mediator; }
        }

        /// <summary>
        /// Looks up a Cor by its composite key Cod plus Versiune, with Versiune defaulting to 10.
        /// It throws when no matching row exists, so it never returns null.
        /// </summary>
        public static Cor GetCor(this ISession session, int cod, int versiune = 10)
        {
            var cor = helper.GetEntityInSession(new Cor { Cod = cod, Versiune = versiune });
            if (cor == null)
            {
                throw new Exception("Cod COR inexistent in versiunea curenta : " + cod);
            }

            return (Cor)cor;
        }

        public static void GenerateXmlReport(string fileName, XmlReport report = null, bool generatePdf = false)
        {
            DateTime start = DateTime.Now;
            // When no report is passed in, one is built from every contract, using
            // ToateContractele as the filter.
            helper.GenerateXmlReport(fileName, report ?? GetReportData(ToateContractele), generatePdf);
            Trace.WriteLine("Report duration : " + (DateTime.Now - start).TotalSeconds);
        }

        /// <summary>
        /// OpenSession calls ExcludeRadiate on every new session; this filter calls IncludeRadiate
        /// on the session before it builds the contract query.
        /// </summary>
        private static IQueryable<Contract> ToateContractele(ISession session)
        {
            session.IncludeRadiate();
            return session.Query<Contract>();
        }

        /// <summary>
        /// Runs inside WithoutProxies, so the objects it collects are not container proxies.
        /// contracteFilter is applied twice, once for contracts and once for sporuri, and each call
        /// gets the same session.
        /// </summary>
        public static XmlReport GetReportData(Func<ISession, IQueryable<Contract>> contracteFilter)
        {
            XmlReport report = null;
            WithoutProxies(session =>
                               {
                                   var angajator = session.AngajatorFull();
                                   // The employer's Salariati list is reset, and the report then
                                   // gets only the employees that have at least one contract
                                   // passing the filter.
                                   angajator.Salariati = new List<Salariat>();
                                   report = new XmlReport(angajator, false);

                                   var contracte = session.GetContracte(contracteFilter);
                                   var sporuri = session.GetSporuri(contracteFilter);
                                   // Grouping uses Salariat's own Equals and GetHashCode on the
                                   // Salariat objects that GetContracte creates.
                                   var grupari = contracte
                                       .GroupBy(contract => contract.Salariat)
                                       .Select(grup => new { Salariat = grup.Key, Contracte = grup.ToArray() });
                                   foreach (var grup in grupari)
                                   {
                                       grup.Salariat.Contracte = grup.Contracte;
                                       foreach (var contract in grup.Contracte)
                                       {
                                           contract.SporuriSalariu = GetSporuri(sporuri, contract);
                                       }
                                       report.Salariati.Add(grup.Salariat);
                                   }
                               });
            return report;
        }

        /// <summary>
        /// Projects each spor into a new Spor that holds only its own fields and its contract's Id.
        /// ToList runs the query before grouping, so the grouping happens in memory. Example:
        /// contract A with spor s1 and s2, and contract B with none, give {A: [s1, s2]}, and B has
        /// no key.
        /// </summary>
        private static Dictionary<Guid, List<Spor>> GetSporuri(
            this ISession session,
            Func<ISession, IQueryable<Contract>> contracteFilter)
        {
            return contracteFilter(session)
                .SelectMany(
                    contract => contract.SporuriSalariu,
                    (contract, sporInner) => new Spor
                    {
                        Id = sporInner.Id,
                        Tip = sporInner.Tip,
                        IsProcent = sporInner.IsProcent,
                        Valoare = sporInner.Valoare,
                        Contract = new Contract
                        {
                            Id = contract.Id,
                        },
                    })
                .ToList()
                .GroupBy(spor => spor.Contract.Id, grup => grup)
                .ToDictionary(grup => grup.Key, g => g.ToList());
        }

        /// <summary>
        /// Joins the filtered contracts to their employees and projects both into new Contract and
        /// Salariat objects. The results therefore carry only the listed fields, and their Cor
        /// holds only Cod and Versiune.
        /// </summary>
        private static List<Contract> GetContracte(this ISession session, Func<ISession, IQueryable<Contract>> contracteFilter)
        {
            var query = contracteFilter(session);
            var query2 = session.Query<Salariat>();
            query = query.Join(
                query2,
                contract => contract.Salariat,
                salariat => salariat,
                (contract, salariat) => new Contract
                {
                    Id = contract.Id,
                    TimpMunca = contract.TimpMunca,
                    Salariu = contract.Salariu,
                    StareCurenta = contract.StareCurenta,
                    NumarContract = contract.NumarContract,
                    NumereContractVechi = contract.NumereContractVechi,
                    TipContract = contract.TipContract,
                    TipNorma = contract.TipNorma,
                    TipDurata = contract.TipDurata,
                    DataContract = contract.DataContract,
                    DateContractVechi = contract.DateContractVechi,
                    DataInceputContract = contract.DataInceputContract,
                    DataSfarsitContract = contract.DataSfarsitContract,
                    Cor = new Cor
                              {
                                  Cod = contract.Cor.Cod,
                                  Versiune = contract.Cor.Versiune
                              },
                    Detalii = contract.Detalii,
                    ExceptieDataSfarsit = contract.ExceptieDataSfarsit,
                    DataConsemnare = contract.DataConsemnare,
                    DetaliiMutare = contract.DetaliiMutare,
                    Radiat = contract.Radiat,
                    Salariat = new Salariat
                                   {
                                       Id = salariat.Id,
                                       Localitate = salariat.Localitate,
                                       Nume = salariat.Nume,
                                       Prenume = salariat.Prenume,
                                       Nationalitate = salariat.Nationalitate,
                                       Apatrid = salariat.Apatrid,
                                       TipActIdentitate = salariat.TipActIdentitate,
                                       Cnp = salariat.Cnp,
                                       CnpVechi = salariat.CnpVechi,
                                       Adresa = salariat.Adresa,
                                       Mentiuni = salariat.Mentiuni,
                                       TaraDomiciliu = salariat.TaraDomiciliu,
                                       DetaliiSalariatStrain = salariat.DetaliiSalariatStrain,
                                       Radiat = salariat.Radiat,
                                   },
                }
            );

            return query.ToList();
        }

        /// <summary>
        /// Returns null, not an empty list, for a contract that has no key in the dictionary, such
        /// as B in the example above.
        /// </summary>
        private static List<Spor> GetSporuri(IDictionary<Guid, List<Spor>> sporuri, Contract contract)
        {
            List<Spor> sporuriSalariu;
            if (sporuri.TryGetValue(contract.Id, out sporuriSalariu))
            {
                return sporuriSalariu;
            }

            return null;
        }

        /// <summary>
        /// With no property name, the whole object is validated; DataErrorInfoBehavior.Validate
        /// picks between this overload and the next one.
        /// </summary>
        public static string ValidateForUI(object instance)
        {
            return helper.Validate(instance);
        }

        public static string ValidateForUI(object instance, string propertyName)
        {
            return helper.ValidateForUI(instance, propertyName);
        }

        /// <summary>
        /// Turns any non-empty validation text into an exception whose message is that text.
        /// </summary>
        public static void Validate(this Entity entity)
        {
            string errors = ValidateForUI(entity);
            if (!Utils.IsNullOrEmpty(errors))
            {
                throw new Exception(errors);
            }
        }

        public static IList<IInvalidValueInfo> Validate(IRootEntity entity)
        {
            return helper.Validate(entity);
        }

        public static Header GetRvsHeader(Stream stream)
        {
            return helper.GetRvsHeader(stream);
        }

        /// <summary>
        /// The methods from here down to RegisterCommandHandlers pass their arguments straight to
        /// ConfigurationHelper.
        /// </summary>
        public static ValidationResult ValidateRvs(
            Stream stream,
            bool forImport = false,
            Dictionary<string, TipSporAngajator> tipuriSporAngajator = null)
        {
            return helper.ValidateRvs(stream, forImport, tipuriSporAngajator);
        }

        public static ValidationResult GetPieceDataForSave(Stream stream)
        {
            return helper.GetPieceDataForSave(stream);
        }

        public static ValidationResult ValidatePieceForSave(Stream stream)
        {
            return helper.ValidatePieceForSave(stream);
        }

        public static void RegisterCommandHandlers()
        {
            helper.RegisterCommandHandlers();
        }

        public static ValidationResult ValidateXml(Stream stream, bool generatePdf = false)
        {
            ValidationResult result = default(ValidationResult);
            DateTime start = DateTime.Now;
            // The WithoutProxies session is bound as the thread's current session, so helper code
            // that calls CurrentSession gets it. The finally block unbinds it even when validation
            // throws.
            WithoutProxies(s =>
                               {
                                   try
                                   {
                                       CurrentSessionContext.Bind(s);
                                       result = helper.ValidateSplitXml(stream, generatePdf);
                                   }
                                   finally
                                   {
                                       CloseCurrentSession();
                                   }
                               });
            // The measured time includes opening and closing the session as well as the validation
            // itself.
            Trace.WriteLine("Validation duration : " + (DateTime.Now - start).TotalSeconds);
            return result;
        }

        /// <summary>
        /// Opens and binds a session lazily on the first call on each thread (the context is
        /// ThreadStaticSessionContext). Later calls on that thread return the same session until
        /// CloseCurrentSession runs.
        /// </summary>
        public static ISession CurrentSession()
        {
            if (!CurrentSessionContext.HasBind(SessionFactory))
            {
                CurrentSessionContext.Bind(OpenSession());
            }
            return SessionFactory.GetCurrentSession();
        }

        /// <summary>
        /// Does nothing when no session is bound, so calling it twice is harmless.
        /// </summary>
        public static void CloseCurrentSession()
        {
            var session = CurrentSessionContext.Unbind(SessionFactory);
            if (session == null)
            {
                return;
            }
            session.Dispose();
        }

		/// <summary>
		/// False both before Initialize and after Initialize has set a new Lazy whose factory has
		/// not been built yet.
		/// </summary>
		public static bool IsInitialized
		{
			get { return sessionFactory != null && sessionFactory.IsValueCreated; }
		}

		private static ISessionFactory SessionFactory
		{
			get
			{ 
				if (sessionFactory == null)
				{
					throw new InvalidOperationException("You must call Initialize first.");
				}

				return sessionFactory.Value;
			}
		}

		/// <summary>
		/// Every session opened here has ExcludeRadiate applied before the caller sees it.
		/// </summary>
		public static ISession OpenSession()
		{
            var session = SessionFactory.OpenSession();
            session.ExcludeRadiate();
            return session;
		}

        /// <summary>
        /// Reads SessionFactory first, because entity registration in the container happens while
        /// the factory is built. Registered types come from the container. For an unregistered
        /// reference type, new T() is returned. For a value type, default(T) is returned, so
        /// Get&lt;int&gt;() gives 0.
        /// </summary>
        public static T Get<T>()
            where T : new()
        {
            ForceSessionFactoryCreation();
            if (!helper.Container.Kernel.HasComponent(typeof(T)))
            {
                return default(T) == null ? new T() : default(T);
            }
            return helper.Container.Resolve<T>();
        }

        /// <summary>
        /// Sets NoProxies on this thread's CreateProxyOptions for the whole callback, and the
        /// finally block clears it even when the callback throws. The session is disposed when the
        /// callback returns.
        /// </summary>
        public static void WithoutProxies(Action<ISession> callback)
        {
            var createProxyOptions = helper.Container.Resolve<CreateProxyOptions>();
            createProxyOptions.NoProxies = true;
            try
            {
                using (ISession session = OpenSession())
                {
                    callback(session);
                }
            }
            finally
            {
                createProxyOptions.NoProxies = false;
            }
        }

		/// <summary>
		/// On re-initialization, this thread's current session is closed and the old factory is
		/// disposed before the new one is built. ForceSessionFactoryCreation builds it at once, so
		/// configuration errors show here and not at first use.
		/// </summary>
		public static void Initialize(string dbFilePath)
		{
			string dbFileName = GetDbFileName(dbFilePath);
			if (IsInitialized)
			{
				CloseCurrentSession();
				SessionFactory.Dispose();
			}
			sessionFactory = new Lazy<ISessionFactory>(() => CreateSessionFactory(dbFileName));
			ForceSessionFactoryCreation();
		}

		public static string GetDbFileName(string dbFilePath)
		{
			return Path.Combine(dbFilePath, "Revisal.db");
		}

		/// <summary>
		/// Calls to this method are removed by the compiler in builds without the DEBUG symbol.
		/// </summary>
		[Conditional("DEBUG")]
		private static void CreateDatabase(string dbFilePath)
		{
			var dbFileName = GetDbFileName(dbFilePath);
            SetDbFileName(dbFileName, helper.Configuration);
		}

		private static void ForceSessionFactoryCreation()
		{
			var factory = SessionFactory;
		}

		/// <summary>
		/// When helper.Configuration is null, a configuration is built with SQL logging,
		/// thread-static sessions, the entity-name resolver and interceptor, and the component and
		/// entity registration. When a configuration is already there, it is reused and only its
		/// connection string changes.
		/// </summary>
		private static ISessionFactory CreateSessionFactory(string dbFileName)
		{
			Configuration config = helper.Configuration;
            if (config == null)
            {
                var driverConfig = SQLiteConfiguration.Standard
                    .Driver<MySQLite20Driver>()
                    .UsingFile(dbFileName)
                    .ShowSql()
                    .FormatSql();

                config = helper.BuildConfiguration(driverConfig);
            config.CurrentSessionContext<ThreadStaticSessionContext>();
            uNhAddIns.NHibernateTypeResolver.ConfigurationExtension.RegisterEntityNameResolver(config);

            var entityNameInterceptor = new EntityNameInterceptor();
				config.Interceptor = entityNameInterceptor;

				RegisterEntities(config);
			}

			SetDbFileName(dbFileName, config);
			return config.BuildSessionFactory();
		}

        /// <summary>
        /// Depends on rootEntities having been filled by RegisterEntities, which runs while the
        /// session factory is built.
        /// </summary>
        public static bool IsRootEntity(object entity)
        {
            return rootEntities.Contains(NHVTypeInspector.GetEntityType(entity));
        }

        private static void SetDbFileName(string dbFileName, Configuration configuration)
        {
            // Example: a dbFileName of data\Revisal.db gives "Data
            // Source=data\Revisal.db;Version=3".
            configuration.Properties["connection.connection_string"] = string.Format(@"Data Source={0};Version=3", dbFileName);
        }

        private static void RegisterEntities(Configuration config)
        {
            List<Type> rootEntities = new List<Type>();
            // Composite properties are switched to the proxy tuplizer on every pass, while
            // container registration of component and entity types happens only on the first pass.
            foreach (PersistentClass pClass in config.ClassMappings)
            {
                foreach (Property property in pClass.PropertyIterator)
                {
                    if (property.IsComposite)
                    {
                        SetProxyComponentTuplizer(property);

                        if (!entitiesRegistered)
                        {
                            Register(property.PersistentClass, property.Type.ReturnedClass);
                        }
                    }
                }
                if (!entitiesRegistered)
                {
                    Register(pClass, pClass.MappedClass);
                    if (Utils.IsRootEntityType(pClass.MappedClass))
                    {
                        rootEntities.Add(pClass.MappedClass);
                    }
                }
            }
            NhConfiguration.rootEntities = rootEntities.ToArray();
            entitiesRegistered = true;
        }

        /// <summary>
        /// Builds a copy of the component with the same class name and the same properties, adds
        /// ProxyPocoComponentTuplizer for Poco mode by its assembly-qualified name, and puts the
        /// copy in place of the property's value.
        /// </summary>
        private static void SetProxyComponentTuplizer(Property property)
        {
            var component = (Component)property.Value;
            var proxyComponent = new Component(component) { ComponentClassName = component.ComponentClassName };
            proxyComponent.AddTuplizer(
                NHibernate.EntityMode.Poco, typeof(ProxyPocoComponentTuplizer).AssemblyQualifiedName);
            foreach (var propertyInnner in component.PropertyIterator)
            {
                proxyComponent.AddProperty(propertyInnner);
            }
            property.Value = proxyComponent;
        }

        /// <summary>
        /// True tells the container not to fill the property. Only NHibernate component types, and
        /// non-collection audit properties marked NotNull, are left for the container to fill.
        /// </summary>
        private static bool MustBeIgnored(PropertyInfo property)
        {
            if (AutomappingConfiguration.IsNhComponent(property.PropertyType))
            {
                return false;
            }
            if (!typeof(IEnumerable).IsAssignableFrom(property.PropertyType) &&
                Utils.IsAuditEntity(property) && property.HasAttribute<NHibernate.Validator.Constraints.NotNullAttribute>())
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Skips immutable classes, TipSporPredefinit, audit types and any type already in the
        /// container. Other types are registered as transient, so each Resolve returns a new
        /// instance.
        /// </summary>
        private static void Register(PersistentClass persistentClass, Type entityType)
        {
            if (!persistentClass.IsMutable || entityType == typeof(TipSporPredefinit) ||
                Utils.IsAuditType(entityType) || helper.Container.Kernel.HasComponent(entityType))
            {
                return;
            }
            helper.Container.Register(
                Castle.MicroKernel.Registration.Component.For(entityType)
                    .PropertiesIgnore(MustBeIgnored)
                    .NhibernateEntity()
                    .AddDataErrorInfoBehavior()
                    .AddEditableBehavior()
                    .AddNotificableBehavior()
                    .LifeStyle.Transient
                );
        }

		/// <summary>
		/// Overwrites any Revisal.db that already exists in the destination folder.
		/// </summary>
		public static void Copy(string dbFileSource, string dbFileDestination)
		{
			var source = GetDbFileName(dbFileSource);
			var destination = GetDbFileName(dbFileDestination);
			File.Copy(source, destination, true);
		}

		private static string ExecuteSQLScripts(string dbFilePath, Action<string> outputHandler, params string[] sqlScripts)
		{
			var baseDirectory = AppDomain.CurrentDomain.BaseDirectory;
			var sqlite3Path = Path.Combine(baseDirectory, "SQLite3.exe");
			// SQLite3.exe is taken from the application base directory and opens the database by
			// file name, with the database's folder as the working directory.
			var startInfo = new ProcessStartInfo(sqlite3Path, Path.GetFileName(dbFilePath))
			{
				WorkingDirectory = Path.GetDirectoryName(dbFilePath),
				UseShellExecute = false,
				RedirectStandardInput = true,
				RedirectStandardError = true,
				RedirectStandardOutput = true,
				CreateNoWindow = true,
			};

			using (var process = new Process { StartInfo = startInfo })
			{
				// Standard output and standard error both go to the same handler, and empty lines
				// are dropped.
				process.OutputDataReceived += (sender, e) =>
				{
					if (!Utils.IsNullOrEmpty(e.Data))
					{
						outputHandler(e.Data);
					}
				};

				process.ErrorDataReceived += (sender, e) =>
				{
					if (!Utils.IsNullOrEmpty(e.Data))
					{
						outputHandler(e.Data);
					}
				};
				
				ExecuteScripts(sqlScripts, baseDirectory, process);
			}
			
			return baseDirectory;
		}

		/// <summary>
		/// Asynchronous reading starts before any input is written, so the child's output and error
		/// pipes are drained while the scripts stream in.
		/// </summary>
		private static void ExecuteScripts(string[] sqlScripts, string baseDirectory, Process process)
		{
			process.Start();
			process.BeginErrorReadLine();
			process.BeginOutputReadLine();
			var stream = process.StandardInput.BaseStream;
			// UTF-8 without a byte-order mark, so no marker bytes come before the first statement.
			// Disposing the writer closes stdin after ".exit".
			using (var sw = new StreamWriter(stream, new UTF8Encoding(false)))
			{
				foreach (var sqlScript in sqlScripts)
				{
					// Script paths are relative to the application base directory, and their lines
					// are sent in the order the scripts are given.
					var fullScriptName = Path.Combine(baseDirectory, sqlScript);
					using (var sr = new StreamReader(fullScriptName))
					{
						string line;
						while ((line = sr.ReadLine()) != null)
						{
							sw.WriteLine(line);
						}
					}
				}
				sw.WriteLine(".exit");
			}
			process.WaitForExit();
		}

		/// <summary>
		/// The scripts run on a copy named RevisalNew.db. Any output line from SQLite3 counts as an
		/// error and leaves the original file in place. The method returns the collected text, and
		/// an empty string means the upgrade went through.
		/// </summary>
		public static string UpgradeDatabase(string dbFilePath)
		{
			var errors = new StringBuilder();
		
			try
			{
				string fileName = GetDbFileName(dbFilePath);
				string tempFileName = Path.Combine(dbFilePath, "RevisalNew.db");
				File.Copy(fileName, tempFileName, true);

				Action<string> outputHandler = message => errors.Append(message).Append("\n");
				
				ExecuteSQLScripts(tempFileName, outputHandler, "SQLScripts\\UpgradeDatabase.sql", "SQLScripts\\InsertCOR.sql");

				if (errors.Length == 0)
				{
					// With no errors, the original is moved to a GUID-named backup file, and then
					// the upgraded copy takes the name Revisal.db.
					string backupName = Path.Combine(dbFilePath, Guid.NewGuid().ToString() + ".db");
					File.Move(fileName, backupName);
					File.Move(tempFileName, fileName);
				}
			}
			catch (Exception ex)
			{
				errors.Append(ex.ToString());
			}
			
			return errors.ToString();
		}

        public static ContractStareMutare GetStareMutare(ContractStareCod tip)
        {
            // Resolved through Get, so it is a container-built object when the type is registered.
            // Tip is assigned before TipMutare is read to derive TipOperatie.
            var contractStareMutare = Get<ContractStareMutare>();
            contractStareMutare.Tip = tip;
            contractStareMutare.TipOperatie = contractStareMutare.TipMutare.ToTipOperatie();
            return contractStareMutare;
        }
	}
}
