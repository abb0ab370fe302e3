using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Castle.MicroKernel.Registration;
using Castle.Windsor;
using FluentNHibernate.Automapping;
using FluentNHibernate.Cfg;
using FluentNHibernate.Cfg.Db;
using FluentNHibernate.Conventions.Helpers;
using NHibernate;
using NHibernate.Cfg;
using NHibernate.Context;
using NHibernate.Criterion;
using NHibernate.Validator.Engine;
using Revisal.Entities.Properties;
using uNhAddIns.Adapters;

namespace Revisal.Entities;

/// <summary>
/// Holds what NhConfiguration builds once per AppDomain: the container, the mapping, the mediator
/// and the validation engine with the rule classes of the entity assemblies.
/// </summary>
public class ConfigurationHelper : ISessionHelper
{
	private readonly ICurrentSessionContext sessionContext;
	private readonly Assembly[] assemblies;
	private readonly ValidatorEngine engine = new ValidatorEngine();

	/// <summary>
	/// The contract whose history a resolved ReguliIstoric describes: the one under validation.
	/// </summary>
	[ThreadStatic]
	private static Contract validatedContract;

	public ConfigurationHelper(ICloseCurrentSession currentSessionHelper, Assembly[] assemblies)
	{
		this.sessionContext = (ICurrentSessionContext)currentSessionHelper;
		this.assemblies = assemblies;
		Container = new WindsorContainer();
		Mediator = new Mediator(Container);
		Container.Register(Component.For<ReguliIstoric>()
			.UsingFactoryMethod(() => new ReguliIstoric { Intervale = new Intervale(validatedContract, Session) })
			.LifestyleTransient());

		engine.MessageInterpolator = key => ValidationMessages.ResourceManager.GetString(key);
		engine.EntityTypeResolver = o => Utils.GetEntityType(NHibernateUtil.GetClass(o));
		engine.IsInitialized = NHibernateUtil.IsInitialized;
		// Validari<T> rule sets (Contract gets ReguliComune; the older ReguliContractActiv is not
		// an IValidationDefEx and stays out).
		foreach (var type in assemblies.SelectMany(a => a.GetTypes())
			.Where(t => !t.IsAbstract && typeof(IValidationDefEx).IsAssignableFrom(t)))
		{
			var def = (IValidationDefEx)Activator.CreateInstance(type);
			def.Container = Container;
			type.GetProperty("CurrentSessionContext").SetValue(def, sessionContext, null);
			engine.AddDef((NHibernate.Validator.Cfg.Loquacious.IValidationDefinition)def);
		}
	}

	public IWindsorContainer Container { get; private set; }

	public Configuration Configuration { get; private set; }

	public IMediator Mediator { get; private set; }

	private ISession Session
	{
		get { return sessionContext.CurrentSession(); }
	}

	public Configuration BuildConfiguration(IPersistenceConfigurer persistenceConfigurer)
	{
		var model = AutoMap.Assemblies(new AutomappingConfiguration(), assemblies)
			.Conventions.Add<PrimaryKeyConvention>()
			.Conventions.Add<DomainKeyConvention>()
			.Conventions.Add<IndexableConvention>()
			.Conventions.Add<EnumConvention>()
			.Conventions.Add<CascadeConvention>()
			.Conventions.Add<DefaultStringLengthConvention>()
			.Conventions.Add<JoinedSubclassConvention>()
			// A root audit's Id column is written by its Entity reference (CascadeConvention).
			.Conventions.Add(ConventionBuilder.Property.When(
				c => c.Expect(p => p.Name == "Id" && typeof(IAuditRootInfo).IsAssignableFrom(p.EntityType)),
				i => i.ReadOnly()));
		model.Add(typeof(FiltruRadiat));
		foreach (var assembly in assemblies)
		{
			model.UseOverridesFromAssembly(assembly);
		}

		Configuration = Fluently.Configure()
			.Database(persistenceConfigurer)
			.Mappings(m => m.AutoMappings.Add(model))
			.BuildConfiguration();
		return Configuration;
	}

	/// <summary>
	/// Handlers get the current session and the mediator through their Session and Mediator
	/// properties. The container lives as long as the AppDomain, so a second call does nothing.
	/// </summary>
	public void RegisterCommandHandlers()
	{
		if (Container.Kernel.HasComponent(typeof(IMediator)))
		{
			return;
		}
		Container.Register(
			Component.For<ISession>().UsingFactoryMethod(() => Session, managedExternally: true).LifestyleTransient(),
			Component.For<IMediator>().Instance(Mediator));
		foreach (var assembly in assemblies)
		{
			Container.Register(
				Classes.FromAssembly(assembly).BasedOn(typeof(ICommandHandler<,>)).WithServiceBase().LifestyleTransient(),
				Classes.FromAssembly(assembly).BasedOn(typeof(IQueryHandler<,>)).WithServiceBase().LifestyleTransient());
		}
	}

	/// <summary>
	/// The stored row with the same [DomainKey] values as the detached example, or null.
	/// </summary>
	public object GetEntityInSession(object example)
	{
		var type = example.GetType();
		var criteria = Session.CreateCriteria(type);
		foreach (var property in type.GetProperties().Where(p => p.HasAttribute<DomainKeyAttribute>()))
		{
			criteria.Add(Restrictions.Eq(property.Name, property.GetValue(example, null)));
		}
		return criteria.UniqueResult();
	}

	#region Validation

	private IList<InvalidValue> Run(object instance, Func<IList<InvalidValue>> validation)
	{
		var previous = validatedContract;
		validatedContract = instance as Contract ?? (instance as ContractStare)?.Contract ?? previous;
		try
		{
			return validation();
		}
		finally
		{
			validatedContract = previous;
		}
	}

	/// <summary>
	/// The message, after the display name of the property when there is one.
	/// </summary>
	private static string Describe(InvalidValue value)
	{
		var name = value.PropertyName;
		return name == null ? value.Message : (ValidationMessages.ResourceManager.GetString("friendly.property." + name) ?? name) + ": " + value.Message;
	}

	public string Validate(object instance)
	{
		return string.Join(System.Environment.NewLine, Run(instance, () => engine.Validate(instance)).Select(Describe));
	}

	public string ValidateForUI(object instance, string propertyName)
	{
		return string.Join(System.Environment.NewLine, Run(instance, () => engine.ValidatePropertyValue(instance, propertyName)).Select(v => v.Message));
	}

	/// <summary>
	/// Empty when valid; otherwise the root entry followed by one entry per broken rule.
	/// </summary>
	public List<IInvalidValueInfo> Validate(IRootEntity entity)
	{
		var result = new List<IInvalidValueInfo>();
		var invalid = Run(entity, () => engine.Validate(entity));
		if (invalid.Count > 0)
		{
			result.Add(Utils.GetRootValue(entity));
			result.AddRange(invalid.Select(v => Utils.GetValue(v.Entity, Describe(v), v.PropertyName)));
		}
		return result;
	}

	#endregion

	#region Export / import

	private XmlReportHelper XmlHelper()
	{
		return new XmlReportHelper(this);
	}

	public void GenerateXmlReport(string fileName, XmlReport report, bool generatePdf)
	{
		XmlHelper().GenerateReport(fileName, report, generatePdf);
	}

	public Header GetRvsHeader(Stream stream)
	{
		return XmlHelper().GetRvsHeader(stream);
	}

	public ValidationResult ValidateRvs(Stream stream, bool forSave, Dictionary<string, TipSporAngajator> sporuriAngajator)
	{
		var state = forSave ? new ValidateState(Validate, true, sporuriAngajator) : new DuplicateContracts(Validate);
		var result = XmlHelper().ValidateRvs(stream, state);
		result.BusinessValidationErrors = state.Errors;
		return result;
	}

	public ValidationResult GetPieceDataForSave(Stream stream)
	{
		return XmlHelper().GetPieceDataForSave(stream);
	}

	public ValidationResult ValidatePieceForSave(Stream stream)
	{
		var errors = new List<IInvalidValueInfo>();
		var result = XmlHelper().ValidatePieceForSave(stream, entity =>
		{
			var invalid = Validate(entity);
			errors.AddRange(invalid);
			return invalid;
		});
		result.BusinessValidationErrors = errors;
		return result;
	}

	/// <summary>
	/// Validates a registry XML and, when it is valid, writes its .rvs (and .pdf) beside it.
	/// </summary>
	public ValidationResult ValidateSplitXml(Stream stream, bool generatePdf)
	{
		var state = new DuplicateContracts(Validate);
		var xmlHelper = XmlHelper();
		var result = xmlHelper.ValidateXml(stream, state);
		result.BusinessValidationErrors = state.Errors;
		if (result.IsValid)
		{
			xmlHelper.FormatReport(result, stream, generatePdf);
		}
		return result;
	}

	#endregion
}
