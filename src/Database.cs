using System;
using System.Globalization;
using Microsoft.Data.Sqlite;
using UnityEngine;

/// <summary>
/// The game's question database: SH_WallOfFame.db in the persistent data folder, read through
/// Microsoft.Data.Sqlite. Rows reach the callers as a DataTable whose cells hold INTEGER as int,
/// TEXT as string, REAL as double and NULL as null.
/// </summary>
public static class Database
{
	private const string FILE_NAME = "SH_WallOfFame.db";

	private const string MIGRATIONS_FOLDER = "Migrations/";

	private static string FilePath
	{
		get
		{
			return Application.persistentDataPath + "/" + FILE_NAME;
		}
	}

	/// <summary>
	/// Runs the given SQL and hands every row it returns to the converter.
	/// </summary>
	public static T ExecuteReader<T>(string sql, Func<DataTable, T> converter)
	{
		DataTable table = new DataTable();

		using (SqliteConnection connection = OpenConnection())
		using (SqliteCommand command = connection.CreateCommand())
		{
			command.CommandText = sql;
			using (SqliteDataReader reader = command.ExecuteReader())
			{
				while (reader.Read())
				{
					object[] values = new object[reader.FieldCount];
					for (int i = 0; i < reader.FieldCount; i++)
					{
						values[i] = ToCellValue(reader.GetValue(i));
					}
					table.Rows.Add(new DataRow(values));
				}
			}
		}

		return converter(table);
	}

	/// <summary>
	/// Brings the schema up to date: runs each text asset Migrations/N with N above the file's
	/// user_version, in order, until one is missing, each in its own transaction that also records
	/// N as the new user_version.
	/// </summary>
	public static void MigrateSchemaToLatest()
	{
		using (SqliteConnection connection = OpenConnection())
		{
			int version = ReadUserVersion(connection);
			Util.Log("[Database] schema version " + version);

			while (true)
			{
				int next = version + 1;
				TextAsset migration = Resources.Load(MIGRATIONS_FOLDER + next) as TextAsset;
				if (migration == null)
				{
					break;
				}

				using (SqliteTransaction transaction = connection.BeginTransaction())
				{
					using (SqliteCommand command = connection.CreateCommand())
					{
						command.Transaction = transaction;
						command.CommandText = migration.text;
						command.ExecuteNonQuery();
					}
					using (SqliteCommand command = connection.CreateCommand())
					{
						// PRAGMA takes no parameters; the value is our own integer.
						command.Transaction = transaction;
						command.CommandText = "PRAGMA user_version = " + next.ToString(CultureInfo.InvariantCulture);
						command.ExecuteNonQuery();
					}
					transaction.Commit();
				}

				version = next;
				Util.Log("[Database] migrated to version " + version);
			}
		}
	}

	private static SqliteConnection OpenConnection()
	{
		SqliteConnectionStringBuilder builder = new SqliteConnectionStringBuilder();
		builder.DataSource = FilePath;
		// No pooling, so the file is closed between calls and the game may copy over it.
		builder.Pooling = false;

		SqliteConnection connection = new SqliteConnection(builder.ToString());
		connection.Open();
		return connection;
	}

	private static int ReadUserVersion(SqliteConnection connection)
	{
		using (SqliteCommand command = connection.CreateCommand())
		{
			command.CommandText = "PRAGMA user_version";
			object result = command.ExecuteScalar();
			return result == null ? 0 : Convert.ToInt32(result, CultureInfo.InvariantCulture);
		}
	}

	/// <summary>
	/// The scripts unbox cells with (int) and (string), so INTEGER becomes int and NULL null.
	/// </summary>
	private static object ToCellValue(object value)
	{
		if (value == null || value is DBNull)
		{
			return null;
		}
		if (value is long)
		{
			long number = (long)value;
			if (number >= int.MinValue && number <= int.MaxValue)
			{
				return (int)number;
			}
		}
		return value;
	}
}
