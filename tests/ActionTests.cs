/*
 * Tests that build a small program in code, run it, and check one action's or event's result
 * against exact numbers. Each test creates scene objects, adds an event program, adds actions
 * whose private fields are set by name through Act or Set, starts the engine, then asserts on
 * variables, materials, parameters or console lines. Because the expected values are worked out
 * from positions, texture sizes and hierarchy, a change in an action's math or search order shows
 * up as a failed equality.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace GameFlow.Tests
{
	/// <summary>Actions whose results rest on the measures, the hierarchy and the value kinds.</summary>
	public class ActionTests : EventTestHost
	{
		/// <summary>
		/// The looker is turned 90 degrees about Y, so its forward is +X, and the seen object at
		/// (5, 0, 0) lies straight along that forward. The expected angle is therefore 0, compared
		/// to three decimals.
		/// </summary>
		[Fact]
		public void GetAngleMeasuresFromTheFirstObjectsDirectionTowardTheSecond()
		{
			Transform looker = new GameObject("Looker").transform;
			looker.rotation = Quaternion.Euler(0, 90, 0);     // faces +X
			Transform seen = new GameObject("Seen").transform;
			seen.position = new Vector3(5, 0, 0);
			OnStart program = NewOnStart();
			Variable angle = NewVariable(program.GetComponent<GameϜlow>(), typeof(float));
			Act<GetAngle>(program, ("_t1", looker), ("_t2", seen), ("_output", angle));

			Start();

			Assert.Equal(0f, angle.floatValue, 3);   // straight ahead
		}

		/// <summary>
		/// The asserted offsets are the pixel offset divided by each texture's size. The main
		/// texture is 100 by 100, so (10, 10) becomes (0.1, 0.1). _Detail is 200 by 50, so the same
		/// offset becomes (10/200, 10/50) = (0.05, 0.2). The first action sets no _target and moves
		/// the main texture, and the second names _Detail.
		/// </summary>
		[Fact]
		public void ScrollMaterialTextureMovesTheNamedTextureOrTheMainOne()
		{
			Material material = new Material(Shader.Find("Standard"));
			material.mainTexture = new Texture2D(100, 100);
			material.SetTexture("_Detail", new Texture2D(200, 50));
			OnStart program = NewOnStart();
			Act<ScrollMaterialTexture>(program, ("_material", material), ("_offset", new Vector2(10, 10)));
			Act<ScrollMaterialTexture>(program, ("_material", material), ("_target", ScrollMaterialTexture.TargetTexture.NamedTexture),
				("_textureName", "_Detail"), ("_offset", new Vector2(10, 10)));

			Start(1);

			Assert.Equal(new Vector2(0.1f, 0.1f), material.mainTextureOffset);
			Assert.Equal(new Vector2(0.05f, 0.2f), material.GetTextureOffset("_Detail"));
		}

		/// <summary>
		/// Self and Sibling share a parent. A GameObjectHierarchy range covers Self and what lies
		/// under it, so toggling the sibling must not run the program, while toggling Self runs it
		/// once.
		/// </summary>
		[Fact]
		public void AHierarchyRangeHearsTheObjectButNotItsSiblings()
		{
			GameObject parent = new GameObject("Parent"), sibling = new GameObject("Sibling");
			GameϜlow self = NewGameFlow("Self");
			self.transform.SetParent(parent.transform, false);
			sibling.transform.SetParent(parent.transform, false);
			OnActivate onActivate = Set(self.AddBlock<OnActivate>(), "_listeningRange", EventListeningRange.GameObjectHierarchy);
			onActivate.AddAction<HelloWorld>();
			Start(2);

			// Counts the console lines added by one deactivate and reactivate cycle, followed by
			// two frames.
			int Activations(GameObject gameObject)
			{
				int before = Count(console, "Hello, World!");
				gameObject.SetActive(false);
				gameObject.SetActive(true);
				Engine.RunFrames(2);
				return Count(console, "Hello, World!") - before;
			}
			Assert.Equal(0, Activations(sibling));
			Assert.Equal(1, Activations(self.gameObject));
		}

		/// <summary>
		/// FindGameObjects has to reach Target two levels below Root. GetComponents on Middle is
		/// expected to return Middle's Transform first and Root's Transform second, so order
		/// matters as well as count.
		/// </summary>
		[Fact]
		public void FindGameObjectsSearchesEveryDepthAndGetComponentsTheParents()
		{
			Transform root = new GameObject("Root").transform, middle = new GameObject("Middle").transform;
			Transform target = new GameObject("Target").transform;
			middle.SetParent(root, false);
			target.SetParent(middle, false);
			GameϜlow gameFlow = NewGameFlow();
			List found = gameFlow.AddBlock<List>(), components = gameFlow.AddBlock<List>();
			OnStart program = gameFlow.AddBlock<OnStart>();
			Act<FindGameObjects>(program, ("_list", found), ("_queryType", FindGameObjects.QueryType.WithName), ("_name", "Target"));
			Act<GetComponents>(program, ("_list", components), ("_source", middle.gameObject));

			Start();

			Assert.Equal(1, found.Count);
			Assert.Same(target.gameObject, found.GetObjectAt(0));
			Assert.Equal(2, components.Count);
			Assert.Same(middle, components.GetObjectAt(0));
			Assert.Same(root, components.GetObjectAt(1));
		}

		/// <summary>
		/// Move is relative and in Self space under a parent at x = 10. It starts from the local
		/// (1, 0, 0) and adds the local (0, 2, 0), giving local (1, 2, 0) and world (11, 2, 0). The
		/// start call has to cover the whole 0.2 second move before the world position is compared
		/// within 1e-3.
		/// </summary>
		[Fact]
		public void MoveInSelfSpaceUnderAParentMovesFromTheLocalPositionByALocalOffset()
		{
			Transform parent = new GameObject("Parent").transform;
			parent.position = new Vector3(10, 0, 0);
			OnStart program = NewOnStart("Mover");
			program.transform.SetParent(parent, false);
			program.transform.localPosition = new Vector3(1, 0, 0);
			Act<Move>(program, ("_target", program.transform), ("_space", Space.Self), ("_relative", true),
				("_toPosition", new Vector3(0, 2, 0)), ("_duration", 0.2f));

			Start(30);

			Assert.True(Vector3.Distance(new Vector3(11, 2, 0), program.transform.position) < 1e-3f, program.transform.position.ToString());
		}

		/// <summary>
		/// SetX with a Vector2 target must replace only x, so (1, 2) becomes (5, 2), and the
		/// variable's data type must stay Vector2.
		/// </summary>
		[Fact]
		public void SetXOnAVector2VariableKeepsItAVector2()
		{
			OnStart program = NewOnStart();
			Variable vector = NewVariable(program.GetComponent<GameϜlow>(), typeof(Vector2));
			vector.SetValue(new Vector2(1, 2));
			Act<SetX>(program, ("_variable", vector), ("_targetType", SetX.TargetType.Vector2), ("_value", 5f));

			Start();

			Assert.Equal(DataType.Vector2, vector.dataType);
			Assert.Equal(new Vector2(5, 2), vector.vector2Value);
		}

		/// <summary>
		/// The tag block holds two items. The first has the default language and "Player", and the
		/// second has Spanish and "Jugador". After SetLanguage switches to Spanish, the tag
		/// resolves to "Jugador", which matches the hero's tag, so TagCondition writes true.
		/// </summary>
		[Fact]
		public void ALocalizedTagAnswersInTheLanguageSet()
		{
			GameϜlow gameFlow = NewGameFlow();
			Localization tag = gameFlow.AddBlock<Localization>();
			tag.type = typeof(string);
			Set(tag, "_dataType", DataType.Tag);
			tag.AddItem();
			tag.AddItem();
			// Index 1 is the second item added above, which is why two AddItem calls come first.
			tag.languages[1] = SystemLanguage.Spanish;
			Set(tag, "_stringValues", new System.Collections.Generic.List<string> { "Player", "Jugador" });
			GameObject hero = new GameObject("Hero") { tag = "Jugador" };
			OnStart program = gameFlow.AddBlock<OnStart>();
			Act<SetLanguage>(program, ("_language", SystemLanguage.Spanish));
			Variable tagged = NewVariable(gameFlow, typeof(bool));
			EvaluateConditions evaluate = Act<EvaluateConditions>(program, ("_output", tagged));
			Set(Set(evaluate.AddCondition<TagCondition>(), "_gameObject", hero), "_tagVar", tag);

			Start(3);

			Assert.True(tagged.boolValue);
		}

		/// <summary>
		/// NewEventProgram leaves "Value" without a type, so the Integer kind asserted here has to
		/// come from the dropdown's change. Setting value to 2 selects "Hard", and the parameter is
		/// expected to hold 2.
		/// </summary>
		[Fact]
		public void ADropdownsValueChangeGivesAnInteger()
		{
			Dropdown dropdown = new GameObject("Dropdown").AddComponent<Dropdown>();
			foreach (string option in new[] { "Easy", "Normal", "Hard" })
				dropdown.options.Add(new Dropdown.OptionData { text = option });
			OnValueChange program = NewEventProgram<OnValueChange>(dropdown.gameObject, "Source", "Value");
			Start(1);

			dropdown.value = 2;

			Parameter value = program.GetParameter("Value");
			Assert.Equal(DataType.Integer, value.dataType);
			Assert.Equal(2, value.intValue);
		}
	}
}
