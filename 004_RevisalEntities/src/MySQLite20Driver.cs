/*
 * An NHibernate driver that loads System.Data.SQLite by reflection and uses @-prefixed named
 * parameters in SQL and commands. It batches several queries but allows one open reader at a time.
 */
using NHibernate.Driver;
using NHibernate.SqlTypes;

namespace Revisal.Entities;

public class MySQLite20Driver : ReflectionBasedDriver
{
	public override string NamedPrefix => "@";

	public override bool SupportsMultipleOpenReaders { get; } = false;

	public override bool SupportsMultipleQueries { get; } = true;

	public override bool UseNamedPrefixInParameter { get; } = true;

	public override bool UseNamedPrefixInSql { get; } = true;

	public MySQLite20Driver()
		: base("System.Data.SQLite",
			"System.Data.SQLite, Version=1.0.94.0, Culture=neutral, PublicKeyToken=db937bc2d44ff139",
			"System.Data.SQLite.SQLiteConnection", "System.Data.SQLite.SQLiteCommand")
	{ }
}
