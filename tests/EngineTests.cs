/*
 * Tests of engine behaviour that the actions and programs rely on: transforms and parenting,
 * cloning, destruction, scene loading, time scaling and capping, focus and pause events,
 * activation, rotation, saved preferences and message sending. Each test builds objects and
 * programs, runs a number of frames, and then checks positions, engine state or the console. Frame
 * counts are chosen against a default step of 1/60 s. For example, 25 frames fall short of a 0.5 s
 * wait and 35 pass it. Near compares vectors within 0.001, and Lines turns the console into one
 * space-separated string.
 */
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

namespace GameFlow.Tests
{
	/// <summary>The stand-in engine as the actions and programs of src/ rest on it.</summary>
	public class EngineTests : TestHost
	{
		/// <summary>
		/// Passes when the vectors lie within 0.001 of each other, so float rounding from rotations
		/// and scales does not fail a test; the message shows both vectors.
		/// </summary>
		static void Near(Vector3 expected, Vector3 actual)
		{
			Assert.True((expected - actual).magnitude < 1e-3f, "expected " + expected + ", got " + actual);
		}

		/// <summary>The printed lines, blank ones left out, joined by spaces.</summary>
		static string Lines(string text)
		{
			// Splitting on both '\n' and '\r' and dropping empty pieces leaves no blanks from
			// Windows line ends. Spaces around a line are kept, unlike the trimming version in
			// ControlTests.
			return string.Join(" ", text.Split(new[] { '\n', '\r' }, System.StringSplitOptions.RemoveEmptyEntries));
		}

		[Fact]
		public void SetPositionUnderAParentSetsTheWorldPosition()
		{
			var parent = new GameObject("Parent").transform;
			parent.position = new Vector3(10, 0, 0);
			parent.rotation = Quaternion.Euler(0, 90, 0);
			parent.localScale = new Vector3(2, 2, 2);
			OnStart program = NewOnStart("Child");
			// Passing false keeps the child's local values, so it sits at the parent's origin
			// until the action moves it.
			program.transform.SetParent(parent, false);
			Set(program.AddAction<SetPosition>(), "_position", new Vector3(1, 2, 3));

			Start();

			// The action's position is a world one. Worked through for the local check below:
			// (1,2,3) - (10,0,0) = (-9,2,3), turned back (-3,2,-9), halved (-1.5,1,-4.5).
			Near(new Vector3(1, 2, 3), program.transform.position);
			// In the parent's frame: (1,2,3) - (10,0,0) turned back 90 degrees about Y, halved.
			Near(new Vector3(-1.5f, 1, -4.5f), program.transform.localPosition);
		}

		[Fact]
		public void SetParentKeepsTheWorldPositionAndANullParentDetaches()
		{
			var parent = new GameObject("Parent");
			parent.transform.position = new Vector3(5, 0, 0);
			var child = new GameObject("Child");
			child.transform.position = new Vector3(1, 1, 1);
			OnStart program = NewOnStart("Runner");
			// The action reparents while keeping the world position, so the local position becomes
			// (1,1,1) - (5,0,0) = (-4,1,1).
			Set(Set(program.AddAction<SetParent>(), "_target", child), "_parent", parent);

			Start();

			Assert.Same(parent.transform, child.transform.parent);
			Assert.Equal(1, parent.transform.childCount);
			Near(new Vector3(1, 1, 1), child.transform.position);
			Near(new Vector3(-4, 1, 1), child.transform.localPosition);

			// The static Execute is called directly here, with null as the parent. Detached, the
			// child's local position equals its world one, (1,1,1).
			SetParent.Execute(child, null);
			Assert.Null(child.transform.parent);
			Assert.Equal(0, parent.transform.childCount);
			Near(new Vector3(1, 1, 1), child.transform.localPosition);
		}

		[Fact]
		public void CloneCopiesAnObjectWhoseProgramRunsAgainOnTheCopy()
		{
			// The original's OnStart moves its own child up by one.
			OnStart original = NewOnStart("Original");
			var part = new GameObject("Part").transform;
			part.SetParent(original.transform, false);
			SetPosition move = original.AddAction<SetPosition>();
			// With _relative true the action adds (0,1,0) to the part's position instead of
			// placing it there.
			Set(Set(Set(move, "_target", part), "_position", new Vector3(0, 1, 0)), "_relative", true);
			GameϜlow runner = NewGameFlow("Runner");
			Variable output = runner.AddBlock<Variable>();
			OnStart program = runner.AddBlock<OnStart>();
			// The 0.1 s wait lets the original's OnStart move its part first. The copy therefore
			// starts from (0,1,0), and its own OnStart lifts it to (0,2,0).
			Set(program.AddAction<Wait>(), "_duration", 0.1f);
			Set(Set(program.AddAction<Clone>(), "_original", original.gameObject), "_output", output);

			Start(12);

			var copy = output.objectValue as GameObject;
			Assert.NotNull(copy);
			Assert.NotSame(original.gameObject, copy);
			Assert.Equal("Original", copy.name);
			Transform copiedPart = copy.transform.GetChild(0);
			// The copy's SetPosition targets the copy's own part, not the original's, so
			// references inside the cloned object point into the copy.
			Assert.Same(copiedPart, Get(copy.GetComponent<SetPosition>(), "_target"));
			Near(new Vector3(0, 1, 0), part.position);
			Near(new Vector3(0, 2, 0), copiedPart.position);
		}

		[Fact]
		public void DestroyTakesEffectAtTheEndOfTheFrameAndTheObjectThenEqualsNull()
		{
			GameϜlow target = NewGameFlow("Target");
			Variable word = target.AddBlock<Variable>();
			word.id = "word";
			word.stringValue = "alive";
			GameϜlow part = NewGameFlow("Part");
			part.transform.SetParent(target.transform, false);
			Set(part.AddBlock<OnDestroy>().AddAction<LogMessage>(), "_message", "part destroyed");
			GameϜlow holder = NewGameFlow("Holder");
			Variable reference = holder.AddBlock<Variable>();
			reference.objectValue = target.gameObject;
			OnStart program = holder.AddBlock<OnStart>();
			Set(program.AddAction<Destroy>(), "_target", target.gameObject);
			// Later in the same frame the object is still found by name.
			Set(program.AddAction<LogMessage>(), "_message", "still ${Target<word>}");

			Start(1);

			// "part destroyed" prints after "still alive" because destruction happens at the end
			// of the frame, and destroying the parent takes the child with it.
			Assert.Equal("still alive part destroyed", Lines(console));
			Assert.True(target.gameObject == null);
			Assert.True(part.gameObject == null);
			// A reference held in a variable also compares equal to null once destroyed, as with
			// Unity's overloaded == for destroyed objects.
			Assert.True(reference.objectValue == null);
			Assert.Null(GameObject.Find("Target"));
		}

		[Theory]
		[InlineData(false, false)]
		[InlineData(false, true)]
		[InlineData(true, false)]
		public void LoadSceneReplacesTheObjectsButKeepsDontDestroyOnLoadOnesAndFiresOnSceneLoad(bool additive, bool asynchronous)
		{
			// First has no setup. Second's callback creates the object whose OnStart prints
			// "second started".
			Engine.RegisterScene("First", null);
			Engine.RegisterScene("Second", () => Set(NewOnStart("Second's object").AddAction<LogMessage>(), "_message", "second started"));
			var plain = new GameObject("Plain");
			GameϜlow keeper = NewGameFlow("Keeper");
			Set(keeper.AddBlock<OnSceneLoad>().AddAction<LogMessage>(), "_message", "scene loaded");
			OnStart program = keeper.AddBlock<OnStart>();
			// DontDestroyOnLoad keeps the keeper through a single load, so its OnSceneLoad hears
			// the load.
			program.AddAction<DontDestroyOnLoad>();
			LoadScene load = program.AddAction<LoadScene>();
			Set(Set(Set(Set(load, "_specifier", LoadScene.Specifier.Name), "_sceneName", "Second"), "_additive", additive), "_asynchronous", asynchronous);

			Start(3);

			Assert.NotNull(GameObject.Find("Second's object"));
			// plain survives only an additive load; a single load removes it.
			Assert.Equal(additive, plain != null);
			Assert.True(keeper != null);
			// An additive load leaves two scenes open, the first and the second; a single load
			// leaves one.
			Assert.Equal(additive ? 2 : 1, SceneManager.sceneCount);
			// The keeper's OnSceneLoad prints before the new scene's OnStart.
			Assert.Equal("scene loaded second started", Lines(console));
		}

		[Fact]
		public void WaitHoldsTheProgramForItsDuration()
		{
			OnStart program = NewOnStart();
			Set(program.AddAction<Wait>(), "_duration", 0.5f);
			program.AddAction<HelloWorld>();

			// 25 frames of 1/60 s are about 0.42 s, short of the 0.5 s wait; 10 more frames make
			// about 0.58 s, past it.
			Start(25);
			Assert.Equal(0, Count(console, "Hello, World!"));
			Engine.RunFrames(10);
			Assert.Equal(1, Count(console, "Hello, World!"));
		}

		[Fact]
		public void WaitCountsScaledTimeUnlessTheProgramIgnoresPause()
		{
			OnStart scaled = NewOnStart("Scaled");
			Set(scaled.AddAction<SetTimeScale>(), "_scale", 0.5f);
			Set(scaled.AddAction<Wait>(), "_duration", 0.5f);
			Set(scaled.AddAction<LogMessage>(), "_message", "scaled");
			OnStart unscaled = NewOnStart("Unscaled");
			unscaled.ignorePause = true;
			Set(unscaled.AddAction<Wait>(), "_duration", 0.5f);
			Set(unscaled.AddAction<LogMessage>(), "_message", "unscaled");

			// At half scale the 0.5 s wait needs 1 s of real time, 60 frames. The ignorePause
			// program counts unscaled time and is done after about 30 frames. So after 45 frames
			// only "unscaled" has printed, and 20 more frames make 65, which lets "scaled" follow.
			Start(45);
			Assert.Equal("unscaled", Lines(console));
			Engine.RunFrames(20);
			Assert.Equal("unscaled scaled", Lines(console));
		}

		[Fact]
		public void SetTimePropertyCapsAFramesGameTimeAndACaptureFrameRateSetsIt()
		{
			OnStart program = NewOnStart();
			Set(Set(program.AddAction<SetTimeProperty>(), "_property", SetTimeProperty.Property.MaximumDeltaTime), "_floatValue", 0.1f);
			Set(program.AddAction<Wait>(), "_duration", 0.5f);
			Set(program.AddAction<LogMessage>(), "_message", "capped");
			Set(Set(program.AddAction<SetTimeProperty>(), "_property", SetTimeProperty.Property.CaptureFramerate), "_intValue", 50);
			Set(program.AddAction<Wait>(), "_duration", 0.2f);
			Set(program.AddAction<LogMessage>(), "_message", "captured");

			// The engine is started here and stepped by hand so that each frame can be given 0.25
			// s of real time.
			Engine.Start(typeof(GameϜlow).Assembly);
			Engine.RunFrames(3, 0.25f);   // 0.3 s of game time, not 0.75
			Assert.Equal("", Lines(console));
			// Three more capped frames bring about 0.6 s, which is past the 0.5 s wait.
			Engine.RunFrames(3, 0.25f);
			Assert.Equal("capped", Lines(console));
			Engine.RunFrames(9, 0.25f);   // 0.02 s a frame
			Assert.Equal("capped", Lines(console));
			// Nine frames of 0.02 s give 0.18 s of the 0.2 s wait; two more pass it.
			Engine.RunFrames(2, 0.25f);
			Assert.Equal("capped captured", Lines(console));
		}

		[Fact]
		public void LosingAndRegainingFocusOrPausingRunTheApplicationPrograms()
		{
			GameϜlow gameFlow = NewGameFlow();
			// Each program prints its name, then its parameter's value.
			void Listen<T>(string name, string parameterId) where T : EventProgram
			{
				T program = gameFlow.AddBlock<T>();
				Parameter parameter = BlockFactory.CreateBlock<Parameter>(gameFlow.gameObject);
				parameter.id = parameterId;
				program.AddParameter(parameter);
				Set(program.AddAction<LogMessage>(), "_message", name);
				// _messageVar makes this log print the parameter's value, True or False.
				Set(program.AddAction<LogMessage>(), "_messageVar", parameter);
			}
			Listen<OnApplicationFocus>("focus", "IsFocused");
			Listen<OnApplicationPause>("pause", "IsPaused");

			Start(2);
			Engine.Focus(false);
			Engine.Pause(true);
			Engine.RunFrames(2);
			Engine.Pause(false);
			Engine.Focus(true);
			Engine.RunFrames(2);

			// The first "focus True" comes at start, before any call. The later entries follow the
			// order of the Focus and Pause calls above, one per change.
			Assert.Equal("focus True focus False pause True pause False focus True", Lines(console));
		}

		[Fact]
		public void ActivatingAndDeactivatingRunTheOnActivateAndOnDeactivatePrograms()
		{
			var target = new GameObject("Target");
			var child = new GameObject("Child");
			child.transform.SetParent(target.transform, false);
			// The programs listen to the child, which follows its parent.
			GameϜlow watcher = NewGameFlow("Watcher");
			// Deactivating the parent makes the child inactive in the hierarchy, which fires
			// OnDeactivate; activating it again fires OnActivate.
			Set(Set(watcher.AddBlock<OnActivate>(), "_listeningTarget", child).AddAction<LogMessage>(), "_message", "on");
			Set(Set(watcher.AddBlock<OnDeactivate>(), "_listeningTarget", child).AddAction<LogMessage>(), "_message", "off");
			OnStart program = watcher.AddBlock<OnStart>();
			Set(program.AddAction<DeactivateGameObject>(), "_target", target);
			Set(program.AddAction<LogMessage>(), "_message", "between");
			Set(program.AddAction<ActivateGameObject>(), "_target", target);

			Start(3);

			// "off" prints before "between" and "on" after it, so each event fires in the step
			// that changes the state.
			Assert.Equal("off between on", Lines(console));
		}

		[Fact]
		public void RotateAndLookAtTurnToTheirEulerAngles()
		{
			OnStart program = NewOnStart();
			Set(Set(program.AddAction<Rotate>(), "_toRotation", new Vector3(0, 90, 0)), "_duration", 0.5f);
			LookAt look = program.AddAction<LookAt>();   // its duration stays at 1 s: Instant turns at once
			Set(Set(Set(look, "_lookTargetType", LookAt.TargetType.Direction), "_lookTargetDirection", new Vector3(0, 1, 1)), "_mode", LookAt.Mode.Instant);
			OnStart program2D = NewOnStart("2D");
			Act<LookAt2D>(program2D, ("_lookTargetType", LookAt2D.TargetType.Direction), ("_lookTargetDirection", new Vector2(1, 0)), ("_mode", LookAt2D.Mode.Instant));
			OnStart turning2D = NewOnStart("Turning 2D");
			turning2D.transform.eulerAngles = new Vector3(0, 0, 300);
			// From 300 to 270 at 90 deg/sec: a third of a second.
			Act<LookAt2D>(turning2D, ("_lookTargetType", LookAt2D.TargetType.Direction), ("_lookTargetDirection", new Vector2(1, 0)), ("_mode", LookAt2D.Mode.Velocity));

			// After 15 frames, 0.25 s, the Rotate is about 45 of its 90 degrees in. turning2D has
			// turned about 22.5 degrees toward 270, near 277.5.
			Start(15);
			// Halfway through the Rotate.
			Assert.InRange(program.transform.eulerAngles.y, 40f, 50f);
			Near(new Vector3(0, 0, 270), program2D.transform.eulerAngles);   // forward up, turned right
			Assert.InRange(turning2D.transform.eulerAngles.z, 271f, 290f);   // eases on from its own rotation
			Engine.RunFrames(20);
			// After 35 frames the Rotate has ended and LookAt has turned forward to (0,1,1). That
			// is a pitch of 45 degrees up, shown as x = 315, and it replaces the Rotate's y of 90.
			Near(new Vector3(315, 0, 0), program.transform.eulerAngles);
			Near(new Vector3(0, 0, 270), turning2D.transform.eulerAngles);
		}

		[Fact]
		public void SaveDataWritesThePlayerPrefsToTheirFile()
		{
			// The prefs file goes to the temp folder. The finally block deletes it and restores
			// the previous path whether or not the asserts pass.
			string previous = Engine.playerPrefsPath, file = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "T2.prefs.json");
			Engine.playerPrefsPath = file;
			try
			{
				PlayerPrefs.SetInt("score", 12);
				PlayerPrefs.SetString("name", "Ann");
				NewOnStart().AddAction<SaveData>();

				Start();
				Engine.playerPrefsPath = file; // reads the file again


				Assert.Equal(12, PlayerPrefs.GetInt("score"));
				Assert.Equal("Ann", PlayerPrefs.GetString("name"));
			}
			finally
			{
				File.Delete(file);
				Engine.playerPrefsPath = previous;
			}
		}

		[Theory]
		[InlineData(SendMessage.Broadcasting.None, "Middle:x")]
		[InlineData(SendMessage.Broadcasting.Children, "Middle:x Leaf:x")]
		[InlineData(SendMessage.Broadcasting.Ancestors, "Middle:x Root:x")]
		public void SendMessageReachesTheObjectItsChildrenOrItsAncestors(SendMessage.Broadcasting broadcasting, string expected)
		{
			Transform root = new GameObject("Root").AddComponent<Receiver>().transform;
			Transform middle = new GameObject("Middle").AddComponent<Receiver>().transform;
			Transform leaf = new GameObject("Leaf").AddComponent<Receiver>().transform;
			middle.SetParent(root, false);
			leaf.SetParent(middle, false);
			GameϜlow sender = NewGameFlow("Sender");
			Variable value = sender.AddBlock<Variable>();
			value.stringValue = "x";
			SendMessage send = sender.AddBlock<OnStart>().AddAction<SendMessage>();
			// The message targets Middle. Children adds Leaf below it, and Ancestors adds Root
			// above it. Each Receiver prints its object's name with the value x.
			Set(Set(Set(Set(send, "_target", middle.gameObject), "_method", "Hit"), "_valueVar", value), "_broadcasting", broadcasting);

			Start(1);

			Assert.Equal(expected, Lines(console));
		}

		/// <summary>Answers SendMessage's "Hit" by printing its object's name and the value.</summary>
		public class Receiver : MonoBehaviour
		{
			/// <summary>
			/// Although private, Hit is reached, because SendMessage looks the method up by name
			/// whatever its access, as Unity's SendMessage does.
			/// </summary>
			void Hit(string value) { Debug.Log(name + ":" + value); }
		}
	}
}
