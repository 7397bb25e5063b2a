using System.Collections.Generic;

namespace Tasky.Shared
{
	public class TodoItem
	{
		#region Properties

		public int ID { get; set; }
		public string Name { get; set; }
		public string Notes { get; set; }
		public bool Done { get; set; }

		#endregion
	}

	/// <summary>
	/// Item manager that wraps our ADO repository
	/// </summary>
	public static class TodoItemManager
	{
		static TodoItemManager() {}

		public static TodoItem GetTask (int id)
		{
			return TodoItemRepositoryADO.GetTask (id);
		}

		public static IList<TodoItem> GetTasks ()
		{
			// Because of the copy, callers can change the returned list without changing the
			// sequence the repository returned.
			return new List<TodoItem> (TodoItemRepositoryADO.GetTasks ());
		}

		public static int SaveTask (TodoItem item)
		{
			return TodoItemRepositoryADO.SaveTask (item);
		}

		public static int DeleteTask (int id)
		{
			return TodoItemRepositoryADO.DeleteTask (id);
		}
	}
}
