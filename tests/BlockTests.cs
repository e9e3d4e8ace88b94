/*
 * Tests on how blocks are loaded, found and heard. LoadCounter counts its OnLoad calls, so tests
 * can check that each block loads exactly once: in an additively loaded scene, in a copy made by
 * Clone or Instantiate, and when blocks are added after the start and loaded again by hand. Other
 * tests check lookups by id at several scopes, the move of blocks from legacy Variables and
 * Programs containers into a GameϜlow, and which objects an event program hears under each
 * EventListeningRange.
 */
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

namespace GameFlow.Tests
{
	/// <summary>A program that counts its loads, as a user's own Program kind would see them.</summary>
	[AddComponentMenu("")]
	public sealed class LoadCounter : Program
	{
		/// <summary>
		/// Left out of serialization, so a copy made by Clone or Instantiate starts from zero and
		/// its own single load can be seen as 1.
		/// </summary>
		[System.NonSerialized] public int loads;

		/// <summary>
		/// Each call adds one, and every test expects exactly 1, so a block loaded twice fails.
		/// </summary>
		protected override void OnLoad()
		{
			loads++;
		}
	}

	/// <summary>Block loading, finding by id, programs built in code, legacy containers, listening ranges.</summary>
	public class BlockTests : TestHost
	{
		/// <summary>
		/// Gives the variable an id so that GetVariable and ExecuteProgram can find it by id.
		/// </summary>
		private static Variable NewVariable(GameϜlow gameFlow, string id)
		{
			Variable variable = gameFlow.AddBlock<Variable>();
			variable.id = id;
			return variable;
		}

		/// <summary>
		/// Main has no builder. Level2's builder adds a LoadCounter and an OnStart that prints
		/// once. Main's OnStart loads Level2 additively by name, so afterwards two scenes are open,
		/// each counter has loaded once, and Level2's OnStart has printed exactly one line.
		/// </summary>
		[Fact]
		public void EveryBlockLoadsOnceAlsoInASceneLoadedLater()
		{
			LoadCounter level2 = null;
			Engine.RegisterScene("Main", null);
			Engine.RegisterScene("Level2", () =>
			{
				GameϜlow second = NewGameFlow("Level2");
				level2 = second.AddBlock<LoadCounter>();
				second.AddBlock<OnStart>().AddAction<HelloWorld>();
			});
			GameϜlow main = NewGameFlow("Main");
			LoadCounter level1 = main.AddBlock<LoadCounter>();
			LoadScene load = main.AddBlock<OnStart>().AddAction<LoadScene>();
			Set(load, "_specifier", LoadScene.Specifier.Name);
			Set(load, "_sceneName", "Level2");
			Set(load, "_additive", true);

			Start(5);

			Assert.Equal(2, SceneManager.sceneCount);
			Assert.Equal(1, level1.loads);
			Assert.NotNull(level2);
			Assert.Equal(1, level2.loads);
			Assert.Equal(1, Count(console, "Hello, World!"));
		}

		/// <summary>
		/// Runs once with Clone and once with Instantiate. The original Enemy and its copy each
		/// load their counter once, and each copy's OnStart prints, giving two hello lines in
		/// total.
		/// </summary>
		[Theory]
		[InlineData(typeof(Clone))]
		[InlineData(typeof(Instantiate))]
		public void BlocksOfAnInstanceLoadOnceAndRun(System.Type kind)
		{
			GameϜlow enemy = NewGameFlow("Enemy");
			LoadCounter original = enemy.AddBlock<LoadCounter>();
			enemy.AddBlock<OnStart>().AddAction<HelloWorld>();
			GameϜlow spawner = NewGameFlow("Spawner");
			Variable made = NewVariable(spawner, "Made");
			OnStart program = spawner.AddBlock<OnStart>();
			// The cast gives the two branches of the conditional a common type, since Clone and
			// Instantiate are different classes.
			Action copy = kind == typeof(Clone) ? program.AddAction<Clone>() : (Action)program.AddAction<Instantiate>();
			Set(copy, "_original", enemy.gameObject);
			Set(copy, "_output", made);

			Start(5);

			GameObject instance = made.objectValue as GameObject;
			Assert.NotNull(instance);
			Assert.NotSame(enemy.gameObject, instance);
			Assert.Equal(1, original.loads);
			Assert.Equal(1, instance.GetComponent<LoadCounter>().loads);
			Assert.Equal(2, Count(console, "Hello, World!"));
		}

		/// <summary>
		/// Greet is a plain Program on Target, which is a child of Level. FindProgram with
		/// InGameObject on Level finds nothing because the program sits on the child.
		/// InGameObjectHierarchy and InScene both find it. GetVariable finds Score both on Target
		/// and with the All scope from Runner. Greet prints only because ExecuteProgram runs the
		/// program that the InScene search stored, which accounts for the single hello line.
		/// </summary>
		[Fact]
		public void FindsProgramsAndVariablesByIdOnAnObjectAndSceneWide()
		{
			GameObject level = new GameObject("Level");
			GameϜlow target = NewGameFlow("Target");
			target.transform.SetParent(level.transform, false);
			Program greet = target.AddBlock<Program>();
			greet.id = "Greet";
			greet.AddAction<HelloWorld>();
			Variable score = NewVariable(target, "Score");
			score.SetValue(7);

			GameϜlow runner = NewGameFlow("Runner");
			Variable onLevel = NewVariable(runner, "OnLevel");
			Variable underLevel = NewVariable(runner, "UnderLevel");
			Variable inScene = NewVariable(runner, "InScene");
			Variable onTarget = NewVariable(runner, "OnTarget");
			Variable anywhere = NewVariable(runner, "Anywhere");
			OnStart program = runner.AddBlock<OnStart>();
			FindProgram find = program.AddAction<FindProgram>();
			Set(Set(Set(Set(find, "_scope", FindProgram.Scope.InGameObject), "_go", level), "_id", "Greet"), "_output", onLevel);
			find = program.AddAction<FindProgram>();
			Set(Set(Set(Set(find, "_scope", FindProgram.Scope.InGameObjectHierarchy), "_go", level), "_id", "Greet"), "_output", underLevel);
			find = program.AddAction<FindProgram>();
			Set(Set(Set(find, "_scope", FindProgram.Scope.InScene), "_id", "Greet"), "_output", inScene);
			GetVariable get = program.AddAction<GetVariable>();
			Set(Set(Set(Set(get, "_scope", VariableScope.GameObject), "_source", target.gameObject), "_id", "Score"), "_output", onTarget);
			get = program.AddAction<GetVariable>();
			Set(Set(Set(Set(get, "_scope", VariableScope.All), "_source", runner.gameObject), "_id", "Score"), "_output", anywhere);
			Set(program.AddAction<ExecuteProgram>(), "_programVar", inScene);

			Start(10);

			Assert.Null(onLevel.objectValue);
			Assert.Same(greet, underLevel.objectValue);
			Assert.Same(greet, inScene.objectValue);
			Assert.Same(score, onTarget.objectValue);
			Assert.Same(score, anywhere.objectValue);
			Assert.Equal(1, Count(console, "Hello, World!"));
		}

		/// <summary>
		/// Blocks added after the first frame run only after LoadBlocksInGameObject. The counter
		/// that had already loaded stays at 1, so loading the object again must skip blocks that
		/// were already loaded.
		/// </summary>
		[Fact]
		public void ProgramBuiltInCodeAfterTheStartRunsOnceLoaded()
		{
			GameϜlow gameFlow = NewGameFlow();
			LoadCounter loaded = gameFlow.AddBlock<LoadCounter>();
			Start(1);

			OnStart program = gameFlow.AddBlock<OnStart>();
			program.AddAction<HelloWorld>();
			program.AddAction<HelloWorld>();
			Blocks.LoadBlocksInGameObject(gameFlow.gameObject);
			Engine.RunFrames(5);

			Assert.Equal(2, Count(console, "Hello, World!"));
			Assert.True(program.finished);
			Assert.Equal(1, loaded.loads);
		}

		/// <summary>
		/// Old has a Variable and an OnStart as direct components, listed by legacy Variables and
		/// Programs containers. After the start, a GameϜlow must own them in the order lives then
		/// program, must be the program's container, and must have replaced the legacy containers.
		/// The program then runs once.
		/// </summary>
		[Fact]
		public void LegacyContainersHandTheirBlocksToTheGameFlow()
		{
			GameObject old = new GameObject("Old");
			Variable lives = old.AddComponent<Variable>();
			lives.id = "Lives";
			OnStart program = old.AddComponent<OnStart>();
			program.AddAction<HelloWorld>();
			Set(old.AddComponent<Variables>(), "_variables", new System.Collections.Generic.List<Variable> { lives });
			Set(old.AddComponent<Programs>(), "_programs", new System.Collections.Generic.List<Program> { program });

			Start(3);

			GameϜlow gameFlow = old.GetComponent<GameϜlow>();
			Assert.NotNull(gameFlow);
			Assert.Equal(new Block[] { lives, program }, gameFlow.GetBlocks());
			Assert.Same(gameFlow, program.container);
			Assert.Null(old.GetComponent<LegacyContainer>());
			Assert.Equal(1, Count(console, "Hello, World!"));
		}

		/// <summary>
		/// Each row gives whether Self, its Child and an unrelated Other object are heard. The List
		/// range hears only the listening list, which holds Other alone, so Self itself goes
		/// unheard.
		/// </summary>
		[Theory]
		[InlineData(EventListeningRange.GameObject, true, false, false)]
		[InlineData(EventListeningRange.GameObjectHierarchy, true, true, false)]
		[InlineData(EventListeningRange.SceneHierarchy, true, true, true)]
		[InlineData(EventListeningRange.List, false, false, true)]
		public void EventProgramHearsOnlyItsListeningRange(EventListeningRange range, bool self, bool child, bool other)
		{
			GameϜlow gameFlow = NewGameFlow("Self");
			GameObject childObject = new GameObject("Child");
			childObject.transform.SetParent(gameFlow.transform, false);
			GameObject otherObject = new GameObject("Other");
			List list = gameFlow.AddBlock<List>();
			list.AddValue(otherObject);
			OnActivate onActivate = gameFlow.AddBlock<OnActivate>();
			Set(Set(onActivate, "_listeningRange", range), "_listeningList", list);
			onActivate.AddAction<HelloWorld>();

			Start(2);

			Assert.Equal(new[] { self, child, other },
				new[] { Heard(gameFlow.gameObject), Heard(childObject), Heard(otherObject) });
		}

		/// <summary>
		/// Whether activating the object again ran the program: once for each activated object in
		/// range, the object and its children, never twice for one.
		/// </summary>
		private bool Heard(GameObject gameObject)
		{
			int before = Count(console, "Hello, World!");
			gameObject.SetActive(false);
			gameObject.SetActive(true);
			Engine.RunFrames(2);
			int runs = Count(console, "Hello, World!") - before;
			Assert.True(runs <= 1 + gameObject.transform.childCount, "the program ran " + runs + " times for one activation");
			// The table needs only whether the program ran; the bound above already checks how
			// often.
			return runs > 0;
		}
	}
}
