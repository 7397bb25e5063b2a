using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.Data.Sqlite;

namespace Tasky.Shared
{
	/// <summary>
	/// ADO.NET store of the items in one SQLite file, in the same Personal folder as saveData.xml
	/// </summary>
	public static class TodoItemRepositoryADO
	{
		static SqliteCommand Command (SqliteConnection connection, string sql, params object[] values)
		{
			var command = connection.CreateCommand ();
			command.CommandText = sql;
			for (int i = 0; i < values.Length; i++)
				command.Parameters.AddWithValue ("$" + i, values[i] ?? DBNull.Value);
			return command;
		}

		static SqliteConnection Open ()
		{
			var folder = Environment.GetFolderPath (Environment.SpecialFolder.Personal);
			var connection = new SqliteConnection ("Data Source=" + Path.Combine (folder, "TodoItemDB.db3"));
			connection.Open ();
			// This runs on every open, so the first call on an empty folder creates the table
			// before any query.
			Command (connection, "CREATE TABLE IF NOT EXISTS Items (ID INTEGER PRIMARY KEY AUTOINCREMENT, Name TEXT, Notes TEXT, Done INTEGER)").ExecuteNonQuery ();
			return connection;
		}

		static List<TodoItem> Read (string sql, params object[] values)
		{
			var items = new List<TodoItem> ();
			using (var connection = Open ())
			using (var reader = Command (connection, sql, values).ExecuteReader ()) {
				while (reader.Read ()) {
					items.Add (new TodoItem {
						ID = reader.GetInt32 (0),
						Name = reader.IsDBNull (1) ? null : reader.GetString (1),
						Notes = reader.IsDBNull (2) ? null : reader.GetString (2),
						Done = reader.GetBoolean (3)
					});
				}
			}
			return items;
		}

		public static TodoItem GetTask (int id)
		{
			var items = Read ("SELECT ID, Name, Notes, Done FROM Items WHERE ID = $0", id);
			// An ID with no row gives null rather than an exception.
			return items.Count == 0 ? null : items[0];
		}

		public static IEnumerable<TodoItem> GetTasks ()
		{
			return Read ("SELECT ID, Name, Notes, Done FROM Items ORDER BY ID");
		}

		/// <summary>
		/// ID 0 inserts the item and sets its new ID; any other ID updates that row.
		/// </summary>
		public static int SaveTask (TodoItem item)
		{
			using (var connection = Open ()) {
				if (item.ID != 0) {
					// An ID that has no row updates nothing and inserts nothing, yet the method
					// still returns that ID.
					Command (connection, "UPDATE Items SET Name = $1, Notes = $2, Done = $3 WHERE ID = $0", item.ID, item.Name, item.Notes, item.Done).ExecuteNonQuery ();
				} else {
					// The INSERT and last_insert_rowid run as one command on the same connection,
					// so the scalar is the new row's ID. SQLite gives it as a long, which Convert
					// narrows to int.
					item.ID = Convert.ToInt32 (Command (connection, "INSERT INTO Items (Name, Notes, Done) VALUES ($0, $1, $2); SELECT last_insert_rowid ()", item.Name, item.Notes, item.Done).ExecuteScalar ());
				}
			}
			return item.ID;
		}

		public static int DeleteTask (int id)
		{
			using (var connection = Open ())
				return Command (connection, "DELETE FROM Items WHERE ID = $0", id).ExecuteNonQuery ();
		}
	}
}
