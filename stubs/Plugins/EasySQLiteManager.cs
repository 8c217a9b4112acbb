// Replacement for the EasySQLite plug-in, on Microsoft.Data.Sqlite: a real SQLite file under
// persistentDataPath, made from the prepared database's SQL on first use. A table is named after the
// class, its columns after the public properties; the [PrimaryKey] property keys Update and Delete.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Microsoft.Data.Sqlite;
using UnityEngine;

public class EasySQLiteManager : MonoBehaviour
{
	[AttributeUsage(AttributeTargets.Property)]
	public class PrimaryKeyAttribute : Attribute { }

	public string databaseName = "game.db";
	/// <summary>The SQL text of the prepared database (its tables and first rows).</summary>
	public string preparedDatabase;

	SqliteConnection Open()
	{
		string path = Path.Combine(Application.persistentDataPath, databaseName);
		bool fresh = !File.Exists(path);
		var connection = new SqliteConnection(new SqliteConnectionStringBuilder { DataSource = path, Pooling = false }.ToString());
		connection.Open();
		if (fresh && preparedDatabase != null) Command(connection, File.ReadAllText(preparedDatabase)).ExecuteNonQuery();
		return connection;
	}

	static SqliteCommand Command(SqliteConnection connection, string sql, object item = null)
	{
		SqliteCommand cmd = connection.CreateCommand();
		cmd.CommandText = sql;
		if (item != null) foreach (PropertyInfo p in Columns(item.GetType())) cmd.Parameters.AddWithValue("$" + p.Name, p.GetValue(item) ?? DBNull.Value);
		return cmd;
	}

	static PropertyInfo[] Columns(Type t) => t.GetProperties(BindingFlags.Public | BindingFlags.Instance);
	static PropertyInfo Key(Type t) => Columns(t).First(p => p.GetCustomAttribute<PrimaryKeyAttribute>() != null);

	int Execute(string sql, object item = null)
	{
		using SqliteConnection c = Open();
		return Command(c, sql, item).ExecuteNonQuery();
	}

	public int ExecuteNonQuery(string sql) => Execute(sql);

	public bool ExistTable<T>()
	{
		using SqliteConnection c = Open();
		SqliteCommand cmd = Command(c, "SELECT count(*) FROM sqlite_master WHERE type = 'table' AND name = $name");
		cmd.Parameters.AddWithValue("$name", typeof(T).Name);
		return (long)cmd.ExecuteScalar() > 0;
	}

	public List<T> Select<T>(string sql) where T : new()
	{
		var rows = new List<T>();
		using SqliteConnection c = Open();
		using SqliteDataReader reader = Command(c, sql).ExecuteReader();
		while (reader.Read())
		{
			var row = new T();
			for (int i = 0; i < reader.FieldCount; i++)
			{
				PropertyInfo p = typeof(T).GetProperty(reader.GetName(i), BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
				if (p != null && !reader.IsDBNull(i)) p.SetValue(row, Convert.ChangeType(reader.GetValue(i), p.PropertyType));
			}
			rows.Add(row);
		}
		return rows;
	}

	public int Insert<T>(T item)
	{
		string[] names = Columns(typeof(T)).Select(p => p.Name).ToArray();
		return Execute($"INSERT INTO \"{typeof(T).Name}\" ({string.Join(", ", names.Select(n => "\"" + n + "\""))}) VALUES ({string.Join(", ", names.Select(n => "$" + n))})", item);
	}

	public int UpdateRecord<T>(T item)
	{
		string key = Key(typeof(T)).Name;
		string sets = string.Join(", ", Columns(typeof(T)).Where(p => p.Name != key).Select(p => $"\"{p.Name}\" = ${p.Name}"));
		return Execute($"UPDATE \"{typeof(T).Name}\" SET {sets} WHERE \"{key}\" = ${key}", item);
	}

	public int Delete<T>(T item)
	{
		string key = Key(typeof(T)).Name;
		return Execute($"DELETE FROM \"{typeof(T).Name}\" WHERE \"{key}\" = ${key}", item);
	}
}
