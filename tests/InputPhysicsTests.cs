/*
 * Builds event programs with named parameters and drives them with simulated keyboard, mouse and
 * physics. EventTestHost makes a program of any event kind, gives it parameters typed by name, and
 * adds a HelloWorld action. The tests then set input through Input, advance with Engine.Frame,
 * RunFrames or RunSeconds, and check condition variables, received keyboard events,
 * executionCount, parameter values, forces and raycast hits.
 */
using System;
using UnityEngine;
using Xunit;

namespace GameFlow.Tests
{
	/// <summary>
	/// Event programs as the editor saves them: the program, the parameters it fills (by name), and
	/// a HelloWorld action.
	/// </summary>
	public abstract class EventTestHost : TestHost
	{
		/// <summary>
		/// Reuses the object's GameϜlow if it has one, so several event programs can share a box.
		/// "Source" and "Other" are typed as GameObject. Every other name except "Value", such as
		/// "Contact Point", "Relative Velocity" and "Mouse Position", is typed as Vector3.
		/// </summary>
		protected static T NewEventProgram<T>(GameObject gameObject, params string[] parameters) where T : EventProgram
		{
			GameϜlow gameFlow = gameObject.GetComponent<GameϜlow>() ?? gameObject.AddComponent<GameϜlow>();
			T program = gameFlow.AddBlock<T>();
			foreach (string id in parameters)
			{
				Parameter parameter = BlockFactory.CreateBlock<Parameter>(gameObject);
				parameter.id = id;
				// "Value" keeps no type, leaving its kind to the event that fills it.
				if (id != "Value")
					parameter.type = id == "Source" || id == "Other" ? typeof(GameObject) : typeof(Vector3);
				program.AddParameter(parameter);
			}
			program.AddAction<HelloWorld>();
			return program;
		}
	}

	public class InputPhysicsTests : EventTestHost
	{
		/// <summary>
		/// One EvaluateConditions action per KeyCondition comparison writes its result into states,
		/// indexed by the comparison's value. Frame reads indices 0 to 3 as IsDown, IsJustDown,
		/// IsUp and IsJustUp, so the enum's values must map to those indices.
		/// </summary>
		[Fact]
		public void KeyHeldAndReleasedSetsKeyConditionAndSendsKeyEvents()
		{
			Variable[] states = new Variable[4];
			OnLateUpdate program = NewGameFlow().AddBlock<OnLateUpdate>();
			foreach (KeyCondition.Comparison comparison in Enum.GetValues(typeof(KeyCondition.Comparison)))
			{
				Variable state = states[(int)comparison] = program.GetComponent<GameϜlow>().AddBlock<Variable>();
				state.type = typeof(bool);
				EvaluateConditions evaluate = Set(program.AddAction<EvaluateConditions>(), "_output", state);
				KeyCondition condition = evaluate.AddCondition<KeyCondition>();
				Set(condition, "_inputType", KeyCondition.InputType.KeyCode);
				Set(condition, "_keyCode", KeyCode.Space);
				Set(condition, "_comparison", comparison);
			}
			// No program of src/ listens to the Key block's events; this listener stands in for one.
			var events = new Recorder();
			// Sets Space, runs one frame, and reports the true states followed by the events
			// received in that frame. Pressing reports only IsJustDown on the first frame and
			// IsDown on the next. Releasing mirrors this with IsJustUp and then IsUp. The key
			// events appear only on the frames where the key changes.
			string Frame(bool pressed)
			{
				Input.SetKey(KeyCode.Space, pressed);
				Engine.Frame();
				return (states[0].boolValue ? "IsDown " : "") + (states[1].boolValue ? "IsJustDown " : "")
					+ (states[2].boolValue ? "IsUp " : "") + (states[3].boolValue ? "IsJustUp " : "") + events.Take();
			}
			KeyDownEvent.AddListener(events);
			KeyUpEvent.AddListener(events);
			// The listeners are registered on the event types rather than on an object, so the
			// finally block removes them even when an assertion fails; otherwise the recorder
			// would keep receiving events after the test.
			try
			{
				Start(2);
				Assert.Equal("IsJustDown KeyDownEvent(Space)", Frame(true));
				Assert.Equal("IsDown ", Frame(true));
				Assert.Equal("IsJustUp KeyUpEvent(Space)", Frame(false));
				Assert.Equal("IsUp ", Frame(false));
			}
			finally
			{
				KeyDownEvent.RemoveListener(events);
				KeyUpEvent.RemoveListener(events);
			}
		}

		/// <summary>
		/// Always listening. It assumes every event it gets is a KeyboardEvent, and Take clears the
		/// text so each frame reports only its own events.
		/// </summary>
		class Recorder : IEventListener
		{
			string _received = "";
			public bool IsListening() { return true; }
			public void EventReceived(GFEvent e) { _received += e.GetType().Name + "(" + ((KeyboardEvent)e).key.code + ")"; }
			public string Take() { string r = _received; _received = ""; return r; }
		}

		/// <summary>
		/// A body at the origin, pushed by an OnStart AddForce through a box at x = 3 (a trigger box,
		/// or one whose collisions with the body an IgnoreCollision action turns off).
		/// </summary>
		[Theory]
		[InlineData(false, false, 1, 1, 0)]
		[InlineData(true, false, 0, 0, 1)]
		[InlineData(false, true, 0, 0, 0)]
		public void AddForcePushesABodyThroughABoxThatRunsItsCollisionPrograms(bool trigger, bool ignore, int enters, int exits, int triggers)
		{
			// The rows read as follows: a solid box gives one enter and one exit, a trigger box
			// gives one trigger enter and no collision, and an ignored pair gives nothing.
			var body = new GameObject("Body");
			Collider bodyCollider = body.AddComponent<BoxCollider>();
			Rigidbody rigidbody = body.AddComponent<Rigidbody>();
			rigidbody.useGravity = false;
			var box = new GameObject("Box");
			box.transform.position = new Vector3(3f, 0f, 0f);
			Collider boxCollider = box.AddComponent<BoxCollider>();
			boxCollider.isTrigger = trigger;
			OnStart start = NewOnStart();
			// IgnoreCollision comes before AddForce in the program, so the pair is already
			// excluded when the push starts.
			if (ignore)
				Set(Set(start.AddAction<IgnoreCollision>(), "_collider1", bodyCollider), "_collider2", boxCollider);
			AddForce push = start.AddAction<AddForce>();
			Set(push, "_target", rigidbody);
			Set(push, "_type", AddForce.ForceType.Direction);
			Set(push, "_directionVector3", Vector3.right);
			Set(push, "_multiplier", 20f);
			Set(push, "_mode", ForceMode.Impulse);
			OnCollisionEnter enter = NewEventProgram<OnCollisionEnter>(box, "Source", "Other", "Contact Point", "Relative Velocity");
			OnCollisionExit exit = NewEventProgram<OnCollisionExit>(box, "Source", "Other", "Contact Point", "Relative Velocity");
			OnTriggerEnter triggerEnter = NewEventProgram<OnTriggerEnter>(box, "Source", "Other");

			Start(1);
			// An impulse of 20 on a body of the default mass of 1 gives a speed of 20 after the
			// first frame.
			Assert.Equal(20f, rigidbody.velocity.x, 3);
			Engine.RunFrames(30);

			// In every row the body must end past x = 6, well beyond the box at 3, so it passed
			// through or beside it.
			Assert.True(rigidbody.position.x > 6f);
			Assert.Equal(new[] { enters, exits, triggers }, new[] { enter.executionCount, exit.executionCount, triggerEnter.executionCount });
			// The box does not move, so the relative velocity's magnitude equals the body's speed
			// of 20.
			if (enters > 0)
				Assert.Equal(20f, enter.GetParameter("Relative Velocity").vector3Value.magnitude, 3);
			// Whichever program ran must report the pushed body as "Other".
			if (enters + triggers > 0)
				Assert.Same(body, (enters > 0 ? (EventProgram)enter : triggerEnter).GetParameter("Other").objectValue);
		}

		/// <summary>
		/// The 2D version of the push. Gravity is off and an impulse of 20 along +X over the frames
		/// run carries the body into the box at x = 3. OnCollisionEnter2D must run exactly once,
		/// with the body as "Other".
		/// </summary>
		[Fact]
		public void AddForce2DPushesABodyIntoABoxThatRunsOnCollisionEnter2D()
		{
			var body = new GameObject("Body");
			body.AddComponent<BoxCollider2D>();
			Rigidbody2D rigidbody = body.AddComponent<Rigidbody2D>();
			rigidbody.gravityScale = 0f;
			var box = new GameObject("Box");
			box.transform.position = new Vector3(3f, 0f, 0f);
			box.AddComponent<BoxCollider2D>();
			AddForce2D push = NewOnStart().AddAction<AddForce2D>();
			Set(push, "_target", rigidbody);
			Set(push, "_type", AddForce2D.ForceType.Vector2);
			Set(push, "_directionVector2", new Vector2(1f, 0f));
			Set(push, "_multiplier", 20f);
			Set(push, "_mode", ForceMode2D.Impulse);
			OnCollisionEnter2D enter = NewEventProgram<OnCollisionEnter2D>(box, "Source", "Other", "Contact Point", "Relative Velocity");

			Start(16);

			Assert.True(rigidbody.position.x > 1f);
			Assert.Equal(1, enter.executionCount);
			Assert.Same(body, enter.GetParameter("Other").objectValue);
		}

		/// <summary>
		/// Setting density 2 on a body with a unit box collider must give a mass of 2. The constant
		/// force of 10 N then accelerates it at 10 / 2 = 5 per second squared, so after one second
		/// x velocity is about 5, checked to one decimal.
		/// </summary>
		[Fact]
		public void AConstantForceSetByTheProgramPushesABodyWhoseMassComesFromItsDensity()
		{
			var body = new GameObject("Body");
			body.AddComponent<BoxCollider>();
			Rigidbody rigidbody = body.AddComponent<Rigidbody>();
			rigidbody.useGravity = false;
			ConstantForce constantForce = body.AddComponent<ConstantForce>();
			OnStart start = NewOnStart();
			Act<SetRigidbodyProperty>(start, ("_target", rigidbody), ("_property", SetRigidbodyProperty.Property.Density), ("_floatValue", 2f));
			Act<SetConstantForceProperty>(start, ("_target", constantForce), ("_property", SetConstantForceProperty.Property.Force),
				("_forceValue", new Vector3(10f, 0f, 0f)));

			Start(1);
			Engine.RunSeconds(1f);

			Assert.Equal(2f, rigidbody.mass, 3);
			Assert.Equal(5f, rigidbody.velocity.x, 1);   // 10 N on 2 kg for a second
		}

		/// <summary>
		/// A ray along +Z meets boxes at z = 3, 5 and 8, while the box at -4 lies behind it. The
		/// box at 3 is on layer 2, so the expected hit is the next nearest, at z = 5, not the one
		/// at 8.
		/// </summary>
		[Fact]
		public void GetFirstRaycastHitGivesTheNearestColliderInFrontOfTheRayOnItsLayers()
		{
			foreach (float z in new[] { 8f, -4f, 3f, 5f })
			{
				var box = new GameObject("Box at " + z);
				box.transform.position = new Vector3(0f, 0f, z);
				box.AddComponent<BoxCollider>();
				// The "Ignore Raycast" layer, left out of the action's layers by default.
				if (z == 3f)
					box.layer = 2;
			}
			OnStart program = NewOnStart();
			var gameFlow = program.GetComponent<GameϜlow>();
			Ray ray = gameFlow.AddBlock<Ray>();
			Set(ray, "_originType", Ray.OriginType.WorldPoint);
			Set(ray, "_directionType", Ray.DirectionType.WorldDirection);
			Set(ray, "_directionVector3", Vector3.forward);
			Variable hit = gameFlow.AddBlock<Variable>();
			hit.type = typeof(GameObject);
			GetFirstRaycastHit action = program.AddAction<GetFirstRaycastHit>();
			Set(action, "_ray", ray);
			Set(action, "_output", hit);

			Start();

			Assert.Equal("Box at 5", ((GameObject)hit.objectValue).name);
		}

		/// <summary>A box at x = 3 under a camera at z = -10: a click where it shows, and one beside it.</summary>
		[Theory]
		[InlineData(false, false)]
		[InlineData(true, false)]
		[InlineData(true, true)]
		public void AClickOnAColliderRunsOnMouseDownThenOnMouseUpAndAClickBesideItNothing(bool orthographic, bool collider2D)
		{
			// The camera sits at z = -10 looking at the origin, so the screen centre shows (0, 0,
			// 0) and misses the box at x = 3.
			var camera = new GameObject("Camera") { tag = "MainCamera" };
			camera.AddComponent<Camera>().orthographic = orthographic;
			camera.transform.position = new Vector3(0f, 0f, -10f);
			var box = new GameObject("Box");
			box.transform.position = new Vector3(3f, 0f, 0f);
			if (collider2D)
				box.AddComponent<BoxCollider2D>();
			else
				box.AddComponent<BoxCollider>();
			OnMouseDown down = NewEventProgram<OnMouseDown>(box, "Source", "Mouse Position");
			OnMouseUp up = NewEventProgram<OnMouseUp>(box, "Source", "Mouse Position");
			Start(1);

			// Presses the button for one frame and releases it on the next, so the down program
			// and the up program each get their own frame.
			void Click(float x, float y)
			{
				Input.SetMousePosition(new Vector3(x, y, 0f));
				Input.SetMouseButton(0, true);
				Engine.Frame();
				Input.SetMouseButton(0, false);
				Engine.Frame();
			}
			// Half the height of the view at the box's distance: the orthographic size, or 10 * tan(60 / 2).
			float halfHeight = orthographic ? 5f : 5.7735f;
			Click(Screen.width / 2f, Screen.height / 2f);
			Assert.Equal(0, down.executionCount + up.executionCount);
			// World units at the box's distance map to pixels at (Screen.height / 2) / halfHeight
			// per unit, and x uses the same scale because pixels are square. For the orthographic
			// camera, 3 units become 3 / 5 of half the screen height to the right of the centre.
			Click(Screen.width / 2f + 3f / halfHeight * Screen.height / 2f, Screen.height / 2f);
			Assert.Equal(1, down.executionCount);
			Assert.Equal(1, up.executionCount);
			Assert.Same(box, down.GetParameter("Source").objectValue);
		}
	}
}
