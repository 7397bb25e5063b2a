using System.Linq;
using Tasky.Shared;
using Xunit;

namespace TaskyAndroid.Tests
{
	public class TodoItemTests
	{
		[Fact]
		public void TodoItemsAreSavedListedChangedAndDeleted ()
		{
			Phone.Start ();
			var first = new TodoItem { Name = "milk", Notes = "2 l" };
			// Ids start at 1 in that empty folder.
			Assert.Equal (1, TodoItemManager.SaveTask (first));
			Assert.Equal (2, TodoItemManager.SaveTask (new TodoItem { Name = "bread" }));
			Assert.Equal (new[] { "milk", "bread" }, TodoItemManager.GetTasks ().Select (i => i.Name));
			first.Done = true;
			first.Name = "oat milk";
			// Saving an existing item keeps its id.
			Assert.Equal (1, TodoItemManager.SaveTask (first));
			var got = TodoItemManager.GetTask (1);
			Assert.Equal (("oat milk", "2 l", true), (got.Name, got.Notes, got.Done));
			Assert.Equal (1, TodoItemManager.DeleteTask (2));
			// Deleting an id that is already gone returns 0.
			Assert.Equal (0, TodoItemManager.DeleteTask (2));
			Assert.Null (TodoItemManager.GetTask (2));
			Assert.Single (TodoItemManager.GetTasks ());
		}
	}
}
