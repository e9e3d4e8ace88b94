/*
 * Tests for the list actions: building, reordering, reading, walking, acting on object items, JSON
 * export and out-of-range input. The helpers create a typed list block, make integer variables
 * whose -1 start shows whether an action wrote them, add an action with its _list and one optional
 * field, and read the items back as ints. Each test queues actions on one OnStart and checks the
 * list and outputs after running.
 */
using System;
using UnityEngine;
using Xunit;

namespace GameFlow.Tests
{
	public class ListTests : TestHost
	{
		/// <summary>A list block of the item type, as the editor saves it.</summary>
		private static List NewList(GameϜlow gameFlow, Type itemType)
		{
			List list = gameFlow.AddBlock<List>();
			list.type = itemType;
			return list;
		}

		/// <summary>
		/// Tests start outputs at -1 so that an untouched output can be told apart from one that
		/// was written.
		/// </summary>
		private static Variable NewVariable(GameϜlow gameFlow, int value)
		{
			Variable variable = gameFlow.AddBlock<Variable>();
			variable.SetValue(value);
			return variable;
		}

		/// <summary>A list action of the program on the list, with a field set when given.</summary>
		private static T Act<T>(IActionContainer program, List list, string field = null, object value = null) where T : Action
		{
			T action = program.AddAction<T>();
			Set(action, "_list", list);
			if (field != null)
				Set(action, field, value);
			return action;
		}

		private static int[] Ints(List list)
		{
			var items = new int[list.Count];
			for (int i = 0; i < items.Length; i++)
				items[i] = list.GetIntAt(i);
			return items;
		}

		[Fact]
		public void ProgramBuildsSortsResizesAndReadsAListOfNumbers()
		{
			GameϜlow gameFlow = NewGameFlow();
			List numbers = NewList(gameFlow, typeof(int));
			Variable count = NewVariable(gameFlow, -1);
			Variable item = NewVariable(gameFlow, -1);
			Variable index = NewVariable(gameFlow, -1);
			OnStart program = gameFlow.AddBlock<OnStart>();
			foreach (int n in new[] { 5, 3, 9 })
				Act<AddItemToList>(program, numbers, "_intValue", n);
			Set(Act<InsertItemInList>(program, numbers, "_intValue", 7), "_index", 1);        // 5 7 3 9
			Set(Act<InsertItemInList>(program, numbers, "_intValue", 1), "_index", 99);       // 5 7 3 9 1
			Act<RemoveItemFromList>(program, numbers, "_index", 0);                           // 7 3 9 1
			// Removing the first 9 leaves 7 3 1.
			Set(Act<RemoveItemFromList>(program, numbers, "_intValue", 9), "_removal", RemoveItemFromList.RemovalType.FirstOccurrenceOf);
			Act<SortList>(program, numbers);                                                  // 1 3 7
			// Count and the two reads run before ResizeList, so they see 1 3 7: a count of 3, 7 at
			// index 2, and 3 at index 1.
			Act<GetListCount>(program, numbers, "_output", count);
			Set(Act<GetItemFromList>(program, numbers, "_index", 2), "_output", item);
			Set(Act<GetIndexOfItemInList>(program, numbers, "_intValue", 3), "_output", index);
			Act<ResizeList>(program, numbers, "_size", 5);                                    // 1 3 7 0 0

			Start();

			Assert.Equal(new[] { 1, 3, 7, 0, 0 }, Ints(numbers));
			Assert.Equal(3, count.intValue);
			Assert.Equal(7, item.intValue);
			Assert.Equal(1, index.intValue);
		}

		/// <summary>
		/// The fixed seed makes the shuffle repeatable, so the NotEqual check does not depend on
		/// chance. Sorting back to 1 to 10 shows that nothing was lost or duplicated.
		/// </summary>
		[Fact]
		public void ShuffleKeepsTheItemsInAnotherOrder()
		{
			UnityEngine.Random.InitState(7);
			GameϜlow gameFlow = NewGameFlow();
			List numbers = NewList(gameFlow, typeof(int));
			for (int n = 10; n > 0; n--)
				numbers.AddValue(n);
			OnStart program = gameFlow.AddBlock<OnStart>();
			Act<ShuffleList>(program, numbers);

			Start();

			int[] shuffled = Ints(numbers);
			Assert.NotEqual(new[] { 10, 9, 8, 7, 6, 5, 4, 3, 2, 1 }, shuffled);
			Array.Sort(shuffled);
			Assert.Equal(new[] { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10 }, shuffled);
		}

		/// <summary>
		/// With FromLastToFirst, the inner AddItemToList copies each item that ForEach writes into
		/// item, so the copy comes out reversed as 4 3 2 1.
		/// </summary>
		[Fact]
		public void ForEachWalksTheListFromLastToFirst()
		{
			GameϜlow gameFlow = NewGameFlow();
			List numbers = NewList(gameFlow, typeof(int));
			List copy = NewList(gameFlow, typeof(int));
			foreach (int n in new[] { 1, 2, 3, 4 })
				numbers.AddValue(n);
			Variable item = NewVariable(gameFlow, 0);
			OnStart program = gameFlow.AddBlock<OnStart>();
			ForEach forEach = program.AddAction<ForEach>();
			Set(forEach, "_list", numbers);
			Set(forEach, "_output", item);
			Set(forEach, "_order", ForEach.Order.FromLastToFirst);
			Set(Act<AddItemToList>(forEach, copy), "_valueVar", item);

			Start(10);    // one pass a frame

			Assert.Equal(new[] { 4, 3, 2, 1 }, Ints(copy));
		}

		/// <summary>
		/// AddHierarchyToList with the root excluded must add the three children in their sibling
		/// order, so Enemy1 is at index 1. Deactivating the list must leave the Enemies root
		/// active.
		/// </summary>
		[Fact]
		public void ListActionsOnGameObjectsActOnEachItem()
		{
			GameObject enemies = new GameObject("Enemies");
			var members = new GameObject[3];
			for (int i = 0; i < members.Length; i++)
			{
				members[i] = new GameObject("Enemy" + i);
				members[i].transform.SetParent(enemies.transform);
			}
			GameϜlow gameFlow = NewGameFlow("Manager");
			List list = NewList(gameFlow, typeof(GameObject));
			Variable index = NewVariable(gameFlow, -1);
			OnStart program = gameFlow.AddBlock<OnStart>();
			Set(Act<AddHierarchyToList>(program, list, "_hierarchyRoot", enemies), "_excludeRoot", true);
			Set(Act<GetIndexOfItemInList>(program, list, "_objectValue", members[1]), "_output", index);
			Act<DeactivateGameObjectsInList>(program, list);

			Start();

			Assert.Equal(members, new[] { list.GetObjectAt(0), list.GetObjectAt(1), list.GetObjectAt(2) });
			Assert.Equal(1, index.intValue);
			Assert.All(members, member => Assert.False(member.activeSelf));
			Assert.True(enemies.activeSelf);
		}

		/// <summary>
		/// Destroyed objects stay in the list as entries that compare equal to null. Kept is added
		/// after the destroy. The Wait gives the destruction time to take effect before ClearList
		/// with _onlyNulls removes the two dead entries and keeps Kept.
		/// </summary>
		[Fact]
		public void DestroyedGameObjectsLeaveNullsThatClearListRemoves()
		{
			GameϜlow gameFlow = NewGameFlow("Manager");
			List list = NewList(gameFlow, typeof(GameObject));
			GameObject a = new GameObject("A"), b = new GameObject("B"), kept = new GameObject("Kept");
			list.AddValue(a);
			list.AddValue(b);
			OnStart program = gameFlow.AddBlock<OnStart>();
			Act<DestroyGameObjectsInList>(program, list);
			Act<AddItemToList>(program, list, "_objectValue", kept);
			Set(program.AddAction<Wait>(), "_duration", 0.1f);
			Act<ClearList>(program, list, "_onlyNulls", true);

			Start(20);

			Assert.True(a == null && b == null);
			Assert.Equal(1, list.Count);
			Assert.Same(kept, list.GetObjectAt(0));
		}

		/// <summary>
		/// Variables are keyed by their id and written with their value, with the quotes inside the
		/// string escaped. The GameObject has no such id, so it is keyed by its index "2" and
		/// written as its name. With pretty printing off, the output has no spaces between entries.
		/// </summary>
		[Fact]
		public void GetJSONFromListKeysVariablesByIdAndOtherItemsByIndex()
		{
			GameϜlow gameFlow = NewGameFlow();
			List list = NewList(gameFlow, typeof(UnityEngine.Object));
			Variable score = NewVariable(gameFlow, 42);
			score.id = "Score";
			Variable name = gameFlow.AddBlock<Variable>();
			name.id = "Name";
			name.SetValue("A \"B\"");
			list.AddValue(score);
			list.AddValue(name);
			list.AddValue(new GameObject("Box"));
			Variable json = gameFlow.AddBlock<Variable>();
			OnStart program = gameFlow.AddBlock<OnStart>();
			GetJSONFromList action = Act<GetJSONFromList>(program, list, "_output", json);
			Set(action, "_useListId", false);
			Set(action, "_pretty", false);

			Start();

			Assert.Equal("{\"Score\":42,\"Name\":\"A \\\"B\\\"\",\"2\":\"Box\"}", json.stringValue);
		}

		/// <summary>
		/// Reading index 2 of a two-item list and reading the last item of an empty list leave
		/// their outputs at -1. Removing index -1 does nothing, and inserting at -5 is clamped to
		/// the front, giving 1 4 8. The index variable starts at 5, so the final -1 shows that a
		/// search that finds nothing writes -1.
		/// </summary>
		[Fact]
		public void IndexOutOfRangeLeavesListAndOutputAsTheyWere()
		{
			GameϜlow gameFlow = NewGameFlow();
			List numbers = NewList(gameFlow, typeof(int));
			List empty = NewList(gameFlow, typeof(int));
			numbers.AddValue(4);
			numbers.AddValue(8);
			Variable item = NewVariable(gameFlow, -1);
			Variable last = NewVariable(gameFlow, -1);
			Variable index = NewVariable(gameFlow, 5);
			OnStart program = gameFlow.AddBlock<OnStart>();
			Set(Act<GetItemFromList>(program, numbers, "_index", 2), "_output", item);
			Act<GetLastItemFromList>(program, empty, "_output", last);
			Act<RemoveItemFromList>(program, numbers, "_index", -1);
			Set(Act<InsertItemInList>(program, numbers, "_intValue", 1), "_index", -5);      // clamped: first
			Set(Act<GetIndexOfItemInList>(program, numbers, "_intValue", 99), "_output", index);

			Start();

			Assert.Equal(new[] { 1, 4, 8 }, Ints(numbers));
			Assert.Equal(-1, item.intValue);
			Assert.Equal(-1, last.intValue);
			Assert.Equal(-1, index.intValue);
		}
	}
}
