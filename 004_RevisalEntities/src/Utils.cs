/*
 * Static helpers for the entity layer: auditing root entities, building validation entries,
 * NHibernate session and query shortcuts, combining LINQ predicates, enum and move-state
 * conversions, and string and date helpers. Audit dispatches on the root's runtime type and hands
 * the new snapshot to AddAudit, which stamps it, lets the root prepare, appends it to AuditEntries
 * and saves it. GetAuditInstance builds child snapshots by the "type name + Audit" convention and
 * needs the root snapshot passed in. GetRadiatId writes the suffix that GetDataRadiere parses
 * back, and both depend on RadiatIdFormat.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Text;
using FluentNHibernate.Automapping;
using NHibernate;
using NHibernate.Linq;
using NHibernate.Proxy;
using NHibernate.Validator.Constraints;
using Revisal.Entities.Properties;
using uNhAddIns.Adapters;
using uNhAddIns.Entities;

namespace Revisal.Entities
{
    public static class Utils
    {
        /// <summary>
        /// Bounds for dates; MaxDateValue also stands for an open end in Intersecteaza.
        /// </summary>
        public static readonly DateTime MinDateValue = new DateTime(1900, 1, 1);
        public static readonly DateTime MaxDateValue = new DateTime(9999, 12, 31);
        /// <summary>
        /// Seniority in the registry is counted from here (employment books were abolished).
        /// </summary>
        public static readonly DateTime RevisalStartDateValue = new DateTime(2011, 1, 1);
        public const string ReportDateFormat = "dd.MM.yyyy";
        /// <summary>
        /// Seventeen digits down to milliseconds, which sort as text in time order; changing this
        /// format would make every existing suffix unreadable to GetDataRadiere, which would then
        /// return DateTime.MinValue for it.
        /// </summary>
        private const string RadiatIdFormat = "yyyyMMddHHmmssfff";

        #region Audit and entity types

        /// <summary>
        /// Adds a snapshot of the root entity to its history and saves it in the session.
        /// </summary>
        public static void Audit(this IRootEntity entity, ISession session, DateTime? timestamp = null)
        {
            // Type patterns also match NHibernate proxies, which derive from the mapped class;
            // each case pairs the root with its own XAudit type, so a new root type needs its own
            // case or it reaches the throw below.
            switch (entity)
            {
                case Angajator angajator:
                    AddAudit(angajator, new AngajatorAudit(angajator), session, timestamp);
                    break;
                case Salariat salariat:
                    AddAudit(salariat, new SalariatAudit(salariat), session, timestamp);
                    break;
                case Contract contract:
                    AddAudit(contract, new ContractAudit(contract), session, timestamp);
                    break;
                default:
                    // Any other IRootEntity, or a null entity, ends here; with null the message
                    // ends after the colon, since concatenating null adds nothing.
                    throw new ArgumentException("Entitate fara audit: " + entity);
            }
        }

        private static void AddAudit<TAudit>(IRootEntity<TAudit> entity, TAudit audit, ISession session, DateTime? timestamp)
            where TAudit : IAuditRootInfo
        {
            // Without a timestamp the local clock is used; passing one lets several roots audited
            // together carry the same moment.
            audit.AuditTimestamp = timestamp ?? DateTime.Now;
            // The snapshot already exists when OnAuditing runs, because Audit constructs it as an
            // argument before this call.
            entity.OnAuditing();
            (entity.AuditEntries ?? (entity.AuditEntries = new List<TAudit>())).Add(audit);
            // Only the snapshot is passed to Save here; the root is not.
            session.Save(audit);
        }

        /// <summary>
        /// The XAudit snapshot of an X, built by its XAudit(X, IAuditRootInfo) constructor; null for null.
        /// </summary>
        public static object GetAuditInstance(object entity, IAuditRootInfo root)
        {
            // Unwraps a proxy to its loaded instance, which can trigger a load, so GetType below
            // sees the mapped class and not the proxy type.
            if (entity is INHibernateProxy proxy)
                entity = proxy.HibernateLazyInitializer.GetImplementation();
            // Checked after unwrapping; a null entity is not a proxy and comes straight here.
            if (entity == null)
                return null;
            var type = GetEntityType(entity.GetType());
            // Convention: Contract resolves to ContractAudit in the same namespace and assembly;
            // throwOnError is true, so a missing audit type throws TypeLoadException instead of
            // yielding null.
            var auditType = type.Assembly.GetType(type.FullName + "Audit", true);
            // The audit type needs a public constructor accepting (entity, root); otherwise
            // Activator throws MissingMethodException.
            return Activator.CreateInstance(auditType, entity, root);
        }

        /// <summary>
        /// Empty histories are left out of the XML.
        /// </summary>
        public static void CheckEmptyAuditEntries<TAudit>(IRootEntity<TAudit> entity)
        {
            if (IsNotNullButEmpty(entity.AuditEntries))
                entity.AuditEntries = null;
        }

        /// <summary>
        /// The mapped class behind a Castle or NHibernate proxy type, or a UI subclass.
        /// </summary>
        public static Type GetEntityType(Type type)
        {
            // Proxies and the UI's row types (ContractMutat) stand for the mapped class they derive from.
            while (type.Assembly != typeof(Utils).Assembly && typeof(Entity).IsAssignableFrom(type.BaseType))
                type = type.BaseType;
            // The loop stops at the first type inside this assembly or whose base is not an
            // Entity, e.g. a proxy class of Contract climbs once to Contract; a foreign type with
            // no Entity base comes back unchanged.
            return type;
        }

        public static bool IsEntityType(this Type type)
        {
            return type.IsClass && typeof(Entity).IsAssignableFrom(type);
        }

        public static bool IsRootEntityType(Type type)
        {
            // True for interfaces deriving from IRootEntity, such as IRootEntity<TAudit>, not only
            // for classes.
            return typeof(IRootEntity).IsAssignableFrom(type);
        }

        public static bool IsAuditType(this Type type)
        {
            return typeof(AuditEntity).IsAssignableFrom(type);
        }

        public static bool IsAuditEntity(PropertyInfo property)
        {
            return property.PropertyType.IsAuditType();
        }

        /// <summary>
        /// Lookup tables (Cor, Localitate, Nationalitate, TipSpor, ...) are the entities without history.
        /// </summary>
        public static bool EsteNomenclator(Type type)
        {
            return type.IsEntityType() && !typeof(AuditableEntity).IsAssignableFrom(type);
        }

        public static void Nomenclator<T>(this AutoMapping<T> mapping)
        {
            // Marks the class immutable in the mapping, so NHibernate issues no updates for its
            // rows.
            mapping.ReadOnly();
        }

        #endregion

        #region Validation results

        /// <summary>
        /// Private marker subclass: IsRoot recognizes heading entries only by this type, so only
        /// GetRootValue can create one.
        /// </summary>
        private class RootInvalidValue : InvalidValueInfo { }

        public static IInvalidValueInfo GetValue(object entity, string message, string property)
        {
            return new InvalidValueInfo { Entity = entity, Message = message, PropertyName = property };
        }

        /// <summary>
        /// The heading entry naming the root entity, e.g. "Salariat Popescu Ion 1800101...".
        /// </summary>
        public static IInvalidValueInfo GetRootValue(IRootEntity entity)
        {
            var type = GetEntityType(entity.GetType());
            // Looks up the resource "friendly.class." + class name, e.g. friendly.class.Salariat;
            // ResourceManager.GetString returns null for a missing key, and the bare class name is
            // used then.
            var name = ValidationMessages.ResourceManager.GetString("friendly.class." + type.Name) ?? type.Name;
            // The text after the name is the entity's own ToString; PropertyName stays unset on
            // the heading.
            return new RootInvalidValue { Entity = entity, Message = name + " " + entity };
        }

        public static bool IsRoot(this IInvalidValueInfo value)
        {
            return value is RootInvalidValue;
        }

        #endregion

        #region Sessions and queries

        public static void IncludeRadiate(this ISession session)
        {
            // Turning the FiltruRadiat filter off affects the whole session, so later queries in
            // it also return those rows until ExcludeRadiate enables it again.
            session.DisableFilter(FiltruRadiat.Nume);
        }

        public static void ExcludeRadiate(this ISession session)
        {
            session.EnableFilter(FiltruRadiat.Nume);
        }

        /// <summary>
        /// The employer with its details and history loaded, usable after the session closes.
        /// </summary>
        public static Angajator AngajatorFull(this ISession session)
        {
            // ToList runs the fetch-joined query first; Single then runs in memory and throws
            // unless exactly one employer row came back.
            var angajator = session.Query<Angajator>().Fetch(a => a.Localitate).Fetch(a => a.Detalii).ThenFetch(d => d.DomeniuActivitate).ToList().Single();
            // The result is discarded: loading every AngajatorAudit with its joins puts them in
            // the session, so the entries reached through AuditEntries are already loaded with
            // Localitate and Detalii.
            session.Query<AngajatorAudit>().Fetch(a => a.Localitate).Fetch(a => a.Detalii).ThenFetch(d => d.DomeniuActivitate).ToList();
            // Initializes the collection itself so it can be read after the session closes without
            // a lazy-load failure.
            NHibernateUtil.Initialize(angajator.AuditEntries);
            return angajator;
        }

        public static void Transaction(this ISession session, Action action)
        {
            // Disposing the transaction at the end of the using block is what releases it on both
            // paths.
            using (var transaction = session.BeginTransaction())
            {
                try
                {
                    action();
                    transaction.Commit();
                }
                catch
                {
                    // The bare throw keeps the original stack trace; if Rollback itself throws,
                    // that exception replaces the original.
                    transaction.Rollback();
                    throw;
                }
            }
        }

        public static void DeleteIfNotNull(this ISession session, object entity)
        {
            if (entity != null)
                session.Delete(entity);
        }

        public static IQueryable<Nationalitate> GetNationalitati(this ISession session)
        {
            return session.Query<Nationalitate>().OrderBy(n => n.Nume);
        }

        public static IQueryable<Localitate> GetLocalitati(this ISession session, Judet judet)
        {
            return session.Query<Localitate>().Where(l => l.Judet == judet).OrderBy(l => l.Nume);
        }

        public static Nationalitate GetRomania(this ISession session)
        {
            // There is no OrderBy, so when several rows have Cetatenie.Romana, which one comes
            // back depends on the database.
            return session.Query<Nationalitate>().First(n => n.Cetatenie == Cetatenie.Romana);
        }

        /// <summary>
        /// Min/Max, or default(T) (DateTime.MinValue) when the query is empty.
        /// </summary>
        public static T MinOrDefault<T>(this IQueryable<T> source)
        {
            // Two round trips, Any then Min; Any avoids Min failing on an empty source when T is
            // not nullable. Empty gives default(T): DateTime.MinValue, 0 for numbers, null for
            // reference types.
            return source.Any() ? source.Min() : default(T);
        }

        public static T MaxOrDefault<T>(this IQueryable<T> source)
        {
            return source.Any() ? source.Max() : default(T);
        }

        #endregion

        #region Expressions

        /// <summary>
        /// Both operands over one parameter (no Invoke), so NHibernate LINQ can translate the result.
        /// </summary>
        public static Expression<Func<T, bool>> And<T>(this Expression<Func<T, bool>> a, Expression<Func<T, bool>> b)
        {
            return Combine(a, b, Expression.AndAlso);
        }

        public static Expression<Func<T, bool>> Or<T>(this Expression<Func<T, bool>> a, Expression<Func<T, bool>> b)
        {
            return Combine(a, b, Expression.OrElse);
        }

        private static Expression<Func<T, bool>> Combine<T>(Expression<Func<T, bool>> a, Expression<Func<T, bool>> b, Func<Expression, Expression, Expression> op)
        {
            // The result keeps a's parameter and rewrites b's body to use it, e.g. x => x.A and y
            // => y.B become x => x.A && x.B.
            var parameter = a.Parameters[0];
            var right = new ParameterReplacer(b.Parameters[0], parameter).Visit(b.Body);
            return Expression.Lambda<Func<T, bool>>(op(a.Body, right), parameter);
        }

        private class ParameterReplacer : ExpressionVisitor
        {
            private readonly ParameterExpression from, to;

            public ParameterReplacer(ParameterExpression from, ParameterExpression to)
            {
                this.from = from;
                this.to = to;
            }

            protected override Expression VisitParameter(ParameterExpression node)
            {
                // Compares by reference, so only b's own parameter object is replaced; parameters
                // of nested lambdas stay as they are.
                return node == from ? to : node;
            }
        }

        public static string NameOf<T, TP>(Expression<Func<T, TP>> expression)
        {
            // Strips the Convert node added when a value-type member is boxed, e.g. x =>
            // (object)x.Id; a body that is neither a member access nor a converted one throws
            // InvalidCastException.
            var body = expression.Body is UnaryExpression unary ? unary.Operand : expression.Body;
            return ((MemberExpression)body).Member.Name;
        }

        #endregion

        #region Enums

        public static string GetStringValue(this Enum value, bool returnExtraInfo = false)
        {
            return StringEnum.GetStringValue(value, returnExtraInfo);
        }

        public static string GetStringValue<T>(this T? value, bool returnExtraInfo = false) where T : struct
        {
            // Boxing to object allows the cast to Enum; a non-enum struct T throws
            // InvalidCastException there, and a null value gives an empty string.
            return value.HasValue ? StringEnum.GetStringValue((Enum)(object)value.Value, returnExtraInfo) : string.Empty;
        }

        public static string GetExtraInfo(this Enum value)
        {
            return StringEnum.GetExtraInfo(value);
        }

        public static string[] GetStringValues<T>(this IEnumerable<T> values) where T : struct
        {
            return StringEnum.GetStringValues(values);
        }

        /// <summary>
        /// The enum type behind a Nullable&lt;enum&gt;; any other type is returned as it is.
        /// </summary>
        public static Type GetEnumType(this Type type)
        {
            return Nullable.GetUnderlyingType(type) ?? type;
        }

        public static ContractStareCod ToContractStareCod(this TipMutare tipMutare)
        {
            // Aliases such as Transfer_0 and Temporar share these values, so they take the same
            // cases.
            switch (tipMutare)
            {
                case TipMutare.Transfer: return ContractStareCod.Transfer;
                case TipMutare.SchimbareLocMunca: return ContractStareCod.SchimbareLocMunca;
                case TipMutare.SchimbareGestiuneRegistru: return ContractStareCod.SchimbareGestiuneRegistru;
                default: throw new ArgumentOutOfRangeException("tipMutare", tipMutare, null);
            }
        }

        /// <summary>
        /// The move state that a move operation, or its cancellation, works on.
        /// </summary>
        public static ContractStareCod ToContractStareCod(this TipOperatie tipOperatie)
        {
            // A move and its cancellation map to the same state; every other operation throws.
            switch (tipOperatie)
            {
                case TipOperatie.TransferContract:
                case TipOperatie.AnulareTransferContract: return ContractStareCod.Transfer;
                case TipOperatie.SchimbareLocMuncaContract:
                case TipOperatie.AnulareSchimbareLocMuncaContract: return ContractStareCod.SchimbareLocMunca;
                case TipOperatie.SchimbareGestiuneRegistruContract:
                case TipOperatie.AnulareSchimbareGestiuneRegistruContract: return ContractStareCod.SchimbareGestiuneRegistru;
                default: throw new ArgumentOutOfRangeException("tipOperatie", tipOperatie, null);
            }
        }

        /// <summary>
        /// Inverse of ToContractStareCod(TipMutare); any other state code throws.
        /// </summary>
        public static TipMutare ToTipMutare(this ContractStareCod cod)
        {
            switch (cod)
            {
                case ContractStareCod.Transfer: return TipMutare.Transfer;
                case ContractStareCod.SchimbareLocMunca: return TipMutare.SchimbareLocMunca;
                case ContractStareCod.SchimbareGestiuneRegistru: return TipMutare.SchimbareGestiuneRegistru;
                default: throw new ArgumentOutOfRangeException("cod", cod, null);
            }
        }

        public static TipOperatie ToTipOperatie(this TipMutare tipMutare)
        {
            switch (tipMutare)
            {
                // Always yields the move operation itself, never its cancellation.
                case TipMutare.Transfer: return TipOperatie.TransferContract;
                case TipMutare.SchimbareLocMunca: return TipOperatie.SchimbareLocMuncaContract;
                case TipMutare.SchimbareGestiuneRegistru: return TipOperatie.SchimbareGestiuneRegistruContract;
                default: throw new ArgumentOutOfRangeException("tipMutare", tipMutare, null);
            }
        }

        #endregion

        #region Strings

        public static bool IsNullOrEmpty(this string value)
        {
            return string.IsNullOrEmpty(value);
        }

        public static bool IsNullOrEmpty(Guid? value)
        {
            // Guid.Empty counts as empty, just like a missing value.
            return !value.HasValue || value.Value == Guid.Empty;
        }

        public static string Reverse(string value)
        {
            // Reverses by UTF-16 char through Enumerable.Reverse; a null value throws
            // ArgumentNullException.
            return new string(value.Reverse().ToArray());
        }

        public static string SafeToString(this object value)
        {
            return value == null ? string.Empty : value.ToString();
        }

        public static string RemoveDiacritics(this string value)
        {
            var result = new StringBuilder();
            // FormD splits letters such as ș into s plus a combining mark; dropping NonSpacingMark
            // characters keeps the base letter, and FormC recomposes what remains. A null value
            // throws.
            foreach (var c in value.Normalize(NormalizationForm.FormD))
            {
                if (CharUnicodeInfo.GetUnicodeCategory(c) != UnicodeCategory.NonSpacingMark)
                    result.Append(c);
            }
            return result.ToString().Normalize(NormalizationForm.FormC);
        }

        /// <summary>
        /// Appends a value to a comma separated list of older values.
        /// </summary>
        public static string AddNewValue(string oldValues, string value)
        {
            // E.g. "A" plus "B" gives "A,B"; a null or empty oldValues gives value alone; commas
            // inside value are not escaped.
            return oldValues.IsNullOrEmpty() ? value : oldValues + "," + value;
        }

        /// <summary>
        /// The suffix added to a struck-off CNP: the moment of striking off, read back by GetDataRadiere.
        /// </summary>
        public static string GetRadiatId()
        {
            // The invariant culture fixes the digits and calendar, so GetDataRadiere parses the
            // suffix whatever the user's culture.
            return DateTime.Now.ToString(RadiatIdFormat, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// The date in the suffix of a struck-off CNP ("CNP,id"); DateTime.MinValue without one.
        /// </summary>
        public static DateTime GetDataRadiere(string cnp)
        {
            DateTime result;
            // The last comma is used, so only text after it is parsed; a null CNP, no comma, or a
            // suffix not exactly in RadiatIdFormat gives DateTime.MinValue.
            var index = cnp == null ? -1 : cnp.LastIndexOf(',');
            return index >= 0 && DateTime.TryParseExact(cnp.Substring(index + 1), RadiatIdFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out result)
                ? result : DateTime.MinValue;
        }

        public static bool IsGuid(string value)
        {
            Guid guid;
            return Guid.TryParse(value, out guid);
        }

        public static string GetVersion()
        {
            // GetEntryAssembly can be null, for instance when called from unmanaged code, so this
            // assembly's version is used then; ToString(3) gives major.minor.build.
            return (Assembly.GetEntryAssembly() ?? typeof(Utils).Assembly).GetName().Version.ToString(3);
        }

        #endregion

        #region Collections, reflection, dates

        public static IEnumerable<T> EmptyIfNull<T>(this IEnumerable<T> values)
        {
            return values ?? Enumerable.Empty<T>();
        }

        /// <summary>
        /// Lookup lists the screens read again and again come from NHibernate's query cache.
        /// </summary>
        public static IQueryable<T> Cached<T>(this IQueryable<T> query)
        {
            // SetCacheable has effect only when the query cache is enabled in the NHibernate
            // configuration.
            return query.WithOptions(o => o.SetCacheable(true));
        }

        public static bool IsNotNullButEmpty<T>(ICollection<T> values)
        {
            // Only an existing collection with zero items counts; null gives false.
            return values != null && values.Count == 0;
        }

        public static T As<T>(this object value) where T : class
        {
            var proxy = value as INHibernateProxy;
            // Unwrapping first matters because a proxy derives from the mapped base class and
            // would fail a cast to a subclass; a type mismatch gives null, not an exception.
            return (proxy != null ? proxy.HibernateLazyInitializer.GetImplementation() : value) as T;
        }

        public static bool HasAttribute<T>(this MemberInfo member) where T : Attribute
        {
            // With inherit true, attributes declared on the overridden member in a base class
            // count too.
            return Attribute.IsDefined(member, typeof(T), true);
        }

        /// <summary>
        /// NotNull (Required included) or NotNullNotEmpty: the XSD element gets minOccurs=1.
        /// </summary>
        public static bool IsRequired(this PropertyInfo property)
        {
            // A null property gives false.
            return property != null && (property.HasAttribute<NotNullAttribute>() || property.HasAttribute<NotNullNotEmptyAttribute>());
        }

        /// <summary>
        /// Both ends inclusive.
        /// </summary>
        public static bool Between(this DateTime date, DateTime start, DateTime end)
        {
            // E.g. a date equal to start or to end counts as between.
            return start <= date && date <= end;
        }

        /// <summary>
        /// Whether a closed (audited) interval and a current one overlap. The closed one ends at
        /// its termination date (exclusive); an open end runs forever.
        /// </summary>
        public static bool Intersecteaza(this IStareTemporaraAudit stareAudit, IStareTemporara stare)
        {
            // The termination date wins over the planned end; with neither, MaxDateValue makes the
            // interval open.
            var sfarsitAudit = stareAudit.DataIncetare ?? stareAudit.DataSfarsit ?? MaxDateValue;
            var sfarsit = stare.DataIncetare ?? stare.DataSfarsit ?? MaxDateValue;
            // E.g. an audited interval ending on day 10 and a current one starting on day 10 do
            // not overlap (10 < 10 fails); starting on day 9 they do.
            return stare.DataInceput < sfarsitAudit && stareAudit.DataInceput <= sfarsit;
        }

        #endregion
    }
}
