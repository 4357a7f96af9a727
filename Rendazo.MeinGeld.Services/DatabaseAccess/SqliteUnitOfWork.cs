/*
 * Stores the data model in one SQLite file. Open resolves the path, creates or extends the schema,
 * seeds a new file with the Grunddaten rows, then runs and empties PocoBase.CleanupList. The base
 * class reads and writes through ReadRows, ReadMaxKey and WriteChanges, and each of these opens
 * its own short-lived connection. Each WriteChanges call runs in one transaction. Updates and
 * deletes are checked by key and, where given, by the SSMA_TimeStamp row version, so one stale row
 * aborts the whole batch. Names are quoted into the SQL text and every value goes in as a
 * parameter.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.IO;
using System.Linq;
using Microsoft.Data.Sqlite;
using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;

namespace Rendazo.MeinGeld.DatabaseAccess
{
    /// <summary>
    /// Die Arbeitseinheit über einer SQLite-Datenbankdatei. Beim Öffnen wird das Schema angelegt
    /// bzw. ergänzt: je Tabelle des Datenmodells eine Tabelle, deren Spalten die Konstanten
    /// CField… der Entitätsklasse benennen. Die Zeilenversion steht in SSMA_TimeStamp.
    /// </summary>
    public class SqliteUnitOfWork : UnitOfWorkBase, IUnitOfWorkProvider
    {
        #region Fields

        private readonly string _connectionString;

        #endregion Fields

        #region Constructors

        /// <summary>
        /// Öffnet eine Arbeitseinheit auf einer Datenbank, deren Schema schon angelegt ist.
        /// </summary>
        private SqliteUnitOfWork(string databasePath, IModelSetInfos modelSetInfos)
            : base(modelSetInfos)
        {
            DatabasePath = databasePath;
            // Pooling is off, so disposing a connection really releases the file. ReadWriteCreate
            // lets the first connection create the file if it is missing.
            _connectionString = new SqliteConnectionStringBuilder
            {
                DataSource = databasePath,
                Mode = SqliteOpenMode.ReadWriteCreate,
                Pooling = false
            }.ToString();
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// Pfad der Datenbankdatei.
        /// </summary>
        private string DatabasePath { get; set; }

        /// <inheritdoc />
        protected override string DatabaseKey
        {
            get { return DatabasePath; }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Öffnet die Datenbankdatei (legt sie an, wenn es sie nicht gibt, mit den <see cref="Grunddaten"/>)
        /// und legt fehlende Tabellen und Spalten des Datenmodells an.
        /// </summary>
        /// <param name="databasePath">Pfad der Datenbankdatei</param>
        /// <param name="modelSetInfos">Die Tabellen des Datenmodells</param>
        public static SqliteUnitOfWork Open(string databasePath, IModelSetInfos modelSetInfos)
        {
            // The full path is also the DatabaseKey, so the key does not depend on the current
            // directory.
            var fullPath = Path.GetFullPath(databasePath);
            var directory = Path.GetDirectoryName(fullPath);
            if (!string.IsNullOrEmpty(directory))
            {
                // CreateDirectory does nothing for an existing folder; GetDirectoryName gives null
                // for a root path, which the check skips.
                Directory.CreateDirectory(directory);
            }
            // This must be tested before any connection opens: with ReadWriteCreate the first
            // connection creates the file, after which it would always exist and the Grunddaten
            // would never be inserted.
            var neu = !File.Exists(fullPath);
            var unitOfWork = new SqliteUnitOfWork(fullPath, modelSetInfos);
            unitOfWork.CreateSchema(neu);

            // Die Entitätsklassen lesen ihre Spaltenpositionen neu.
            var cleanups = PocoBase.CleanupList.ToList();
            // The list is copied and cleared before the delegates run, so each runs once, and
            // delegates that add themselves again do not disturb the loop.
            PocoBase.CleanupList.Clear();
            foreach (var cleanup in cleanups)
            {
                cleanup();
            }
            return unitOfWork;
        }

        /// <inheritdoc />
        public IUnitOfWork GetUnitOfWork(string name, NotificationMethod notificationMethod)
        {
            // Another unit of work on the same file and model; the schema step of Open is not
            // repeated.
            return new SqliteUnitOfWork(DatabasePath, ModelSetInfos);
        }

        /// <inheritdoc />
        protected override void ReadRows(IModelSetInfo info, IReadOnlyList<ColumnInfo> columns, Action<DbDataReader> readRow)
        {
            using (var connection = OpenConnection())
            using (var command = connection.CreateCommand())
            {
                // Example: columns Name and ID of table T with key ID give SELECT "Name", "ID"
                // FROM "T" ORDER BY "ID". Without the key column, rows come in SQLite's own order.
                command.CommandText = string.Format("SELECT {0} FROM {1}{2}",
                    string.Join(", ", columns.Select(c => Quote(c.Name))),
                    Quote(info.TableName),
                    columns.Any(c => c.Name == info.PKColumnName) ? " ORDER BY " + Quote(info.PKColumnName) : string.Empty);
                using (var reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // Each row is handed over while the reader is still open, so the callback
                        // must take its values before returning.
                        readRow(reader);
                    }
                }
            }
        }

        /// <inheritdoc />
        protected override int ReadMaxKey(IModelSetInfo info)
        {
            using (var connection = OpenConnection())
            using (var command = connection.CreateCommand())
            {
                command.CommandText = string.Format("SELECT MAX({0}) FROM {1}", Quote(info.PKColumnName), Quote(info.TableName));
                var result = command.ExecuteScalar();
                // MAX over an empty table yields NULL, which arrives as DBNull, so an empty table
                // reports 0.
                return result == null || result is DBNull ? 0 : Convert.ToInt32(result);
            }
        }

        /// <inheritdoc />
        protected override void WriteChanges(IList<RowChange> changes)
        {
            // All changes share one transaction; if any command throws, Commit is never reached
            // and disposing the transaction rolls the batch back.
            using (var connection = OpenConnection())
            using (var transaction = connection.BeginTransaction())
            {
                foreach (var change in changes)
                {
                    using (var command = connection.CreateCommand())
                    {
                        command.Transaction = transaction;
                        BuildCommand(command, change);
                        // An update or delete that touches no row means the key is gone or the row
                        // version no longer matches; inserts are exempt from this check.
                        if (command.ExecuteNonQuery() != 1 && change.Kind != RowChangeKind.Insert)
                        {
                            throw new DBConcurrencyException(string.Format(
                                "Die Zeile {0} der Tabelle {1} wurde inzwischen geändert oder gelöscht.", change.KeyValue, change.Info.TableName));
                        }
                    }
                }
                transaction.Commit();
            }
        }

        private static void BuildCommand(SqliteCommand command, RowChange change)
        {
            var table = Quote(change.Info.TableName);
            if (change.Kind == RowChangeKind.Insert)
            {
                command.CommandText = string.Format("INSERT INTO {0} ({1}) VALUES ({2})", table,
                    string.Join(", ", change.Values.Select(v => Quote(v.Key.Name))),
                    string.Join(", ", change.Values.Select((v, i) => "@p" + i)));
                AddValueParameters(command, change);
                return;
            }

            var where = Quote(change.Info.PKColumnName) + " = @key";
            command.Parameters.AddWithValue("@key", ToDbValue(change.KeyValue));
            // The row must also still carry OldRowVersion. IFNULL treats a never-stamped row
            // (NULL) as version 0, so that row matches an OldRowVersion of 0 in its byte form.
            if (change.HasRowVersion)
            {
                where += string.Format(" AND IFNULL({0}, @noVersion) = @version", Quote(RowChange.RowVersionColumn));
                command.Parameters.AddWithValue("@noVersion", PocoBase.ConvertUInt64ToByteArray(0));
                command.Parameters.AddWithValue("@version", PocoBase.ConvertUInt64ToByteArray(change.OldRowVersion));
            }
            if (change.Kind == RowChangeKind.Delete)
            {
                command.CommandText = string.Format("DELETE FROM {0} WHERE {1}", table, where);
                return;
            }
            // Example: values Name and Betrag give UPDATE "T" SET "Name" = @p0, "Betrag" = @p1
            // WHERE "ID" = @key, plus the version condition when present.
            command.CommandText = string.Format("UPDATE {0} SET {1} WHERE {2}", table,
                string.Join(", ", change.Values.Select((v, i) => Quote(v.Key.Name) + " = @p" + i)),
                where);
            AddValueParameters(command, change);
        }

        private static void AddValueParameters(SqliteCommand command, RowChange change)
        {
            for (var i = 0; i < change.Values.Count; i++)
            {
                command.Parameters.AddWithValue("@p" + i, ToDbValue(change.Values[i].Value));
            }
        }

        /// <summary>
        /// null becomes DBNull.Value for SQL NULL. An enum becomes its number as long, to match the
        /// INTEGER column SqlType gives enums. A char becomes a one-letter string, to match its
        /// TEXT column.
        /// </summary>
        private static object ToDbValue(object value)
        {
            if (value == null)
            {
                return DBNull.Value;
            }
            if (value is Enum)
            {
                return Convert.ToInt64(value);
            }
            if (value is char c)
            {
                return c.ToString();
            }
            return value;
        }

        /// <summary>
        /// Legt fehlende Tabellen und Spalten an, in einer neuen Datenbank auch die Grunddaten.
        /// </summary>
        private void CreateSchema(bool grunddaten)
        {
            // The schema step and the Grunddaten share one transaction, so a failure leaves no
            // partial tables or rows behind.
            using (var connection = OpenConnection())
            using (var transaction = connection.BeginTransaction())
            {
                foreach (var info in ModelSetInfos)
                {
                    IReadOnlyList<ColumnInfo> columns;
                    try
                    {
                        columns = GetColumns(info.EntityType);
                    }
                    catch (Exception e) when (e is TypeLoadException || e is FileNotFoundException)
                    {
                        // Eine Entitätsklasse, deren Felder Typen einer hier fehlenden Bibliothek
                        // haben (z.B. WPF unter Mono), lässt sich nicht laden und ihre Tabelle
                        // nicht verwenden; die übrigen Tabellen werden angelegt.
                        continue;
                    }
                    // A new table gets every column at once; for an existing table this does
                    // nothing, and missing columns are added below.
                    Execute(connection, transaction, string.Format("CREATE TABLE IF NOT EXISTS {0} ({1})",
                        Quote(info.TableName),
                        string.Join(", ", columns.Select(c => ColumnDefinition(c, c.Name == info.PKColumnName)))));

                    var existing = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
                    using (var command = connection.CreateCommand())
                    {
                        command.Transaction = transaction;
                        command.CommandText = string.Format("PRAGMA table_info({0})", Quote(info.TableName));
                        using (var reader = command.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                existing.Add(reader.GetString(1));
                            }
                        }
                    }
                    foreach (var column in columns.Where(c => !existing.Contains(c.Name)))
                    {
                        // Added columns never get PRIMARY KEY, which ALTER TABLE ADD COLUMN does
                        // not allow; existing rows get NULL in them.
                        Execute(connection, transaction, string.Format("ALTER TABLE {0} ADD COLUMN {1}",
                            Quote(info.TableName), ColumnDefinition(column, false)));
                    }
                }
                if (grunddaten)
                {
                    foreach (var zeile in Grunddaten.Zeilen())
                    {
                        using (var command = connection.CreateCommand())
                        {
                            command.Transaction = transaction;
                            command.CommandText = string.Format("INSERT INTO {0} ({1}) VALUES ({2})", Quote(zeile.Key),
                                string.Join(", ", zeile.Value.Keys.Select(Quote)),
                                string.Join(", ", zeile.Value.Keys.Select((k, i) => "@p" + i)));
                            foreach (var wert in zeile.Value.Values)
                            {
                                // Naming by the current parameter count gives @p0, @p1, … in the
                                // order of Values. A Dictionary enumerates Values in the same
                                // order as Keys, so each value lands in its column.
                                command.Parameters.AddWithValue("@p" + command.Parameters.Count, wert);
                            }
                            command.ExecuteNonQuery();
                        }
                    }
                }
                transaction.Commit();
            }
        }

        private static string ColumnDefinition(ColumnInfo column, bool primaryKey)
        {
            // Example: a string column Name gives "Name" TEXT. A type SqlType does not know leaves
            // a trailing space, which TrimEnd removes, giving a column with no declared type.
            var definition = Quote(column.Name) + " " + SqlType(column.ClrType);
            // A primary key declared INTEGER becomes SQLite's rowid alias.
            return primaryKey ? definition + " PRIMARY KEY" : definition.TrimEnd();
        }

        private static string SqlType(Type type)
        {
            if (type.IsEnum)
            {
                return "INTEGER";
            }
            switch (Type.GetTypeCode(type))
            {
                case TypeCode.Boolean:
                case TypeCode.Byte:
                case TypeCode.SByte:
                case TypeCode.Int16:
                case TypeCode.UInt16:
                case TypeCode.Int32:
                case TypeCode.UInt32:
                case TypeCode.Int64:
                case TypeCode.UInt64:
                    return "INTEGER";
                case TypeCode.Single:
                case TypeCode.Double:
                    return "REAL";
                case TypeCode.Decimal:
                case TypeCode.DateTime:
                case TypeCode.Char:
                case TypeCode.String:
                    return "TEXT";
            }
            // Any type not matched above gets an empty string, meaning no declared type.
            return type == typeof(byte[]) || type == typeof(Guid) ? "BLOB" : string.Empty;
        }

        private static void Execute(SqliteConnection connection, SqliteTransaction transaction, string sql)
        {
            using (var command = connection.CreateCommand())
            {
                command.Transaction = transaction;
                command.CommandText = sql;
                command.ExecuteNonQuery();
            }
        }

        private static string Quote(string name)
        {
            // Example: a"b becomes "a""b", so names that are keywords or contain odd characters
            // still work.
            return "\"" + name.Replace("\"", "\"\"") + "\"";
        }

        /// <summary>
        /// Each call returns a new open connection that the caller must dispose.
        /// </summary>
        private SqliteConnection OpenConnection()
        {
            var connection = new SqliteConnection(_connectionString);
            connection.Open();
            return connection;
        }

        #endregion Methods
    }
}
