using System.Linq;
using UnityEngine;
using Xunit;

namespace GameFlow.Tests
{
	/// <summary>The actions resting on the small classes, enums and extensions.</summary>
	public class UtilityTests : TestHost
	{
		/// <summary>An EvaluateConditions action writing the condition's answer into a new bool variable.</summary>
		private static Variable Ask<T>(Program program, params (string field, object value)[] fields) where T : Condition
		{
			Variable answer = NewVariable(program.GetComponent<GameϜlow>(), typeof(bool));
			// The action is appended where Ask is called, so its answer reflects the state at that
			// point of the program's action list.
			T condition = Set(program.AddAction<EvaluateConditions>(), "_output", answer).AddCondition<T>();
			foreach ((string field, object value) in fields)
				Set(condition, field, value);
			return answer;
		}

		private static void AssertNear(Vector3 expected, Vector3 actual)
		{
			// A small tolerance absorbs the float drift of stepping the motion frame by frame.
			Assert.True(Vector3.Distance(expected, actual) < 1e-3f, "expected " + expected + ", got " + actual);
		}

		private static void AssertNear(Quaternion expected, Quaternion actual)
		{
			// Compared by angle in degrees; the message shows Euler angles because they are easier
			// to read than quaternions.
			Assert.True(Quaternion.Angle(expected, actual) < 0.1f, "expected " + expected.eulerAngles + ", got " + actual.eulerAngles);
		}

		[Fact]
		public void MoveRotateScaleAndInterpolateEaseOverTheirDuration()
		{
			OnStart move = NewOnStart("Mover");
			Act<Move>(move, ("_duration", 1f), ("_toPosition", new Vector3(10, 0, 0)), ("_easingType", EasingType.QuadIn));
			OnStart rotate = NewOnStart("Turner");
			Act<Rotate>(rotate, ("_duration", 1f), ("_toRotation", new Vector3(0, 90, 0)), ("_easingType", EasingType.SineOut));
			OnStart scale = NewOnStart("Grower");
			var curve = new AnimationCurve(new Keyframe(0, 0), new Keyframe(0.5f, 0.8f), new Keyframe(1, 1));
			Act<Scale>(scale, ("_duration", 1f), ("_toScale", new Vector3(3, 3, 3)), ("_easingType", EasingType.Custom), ("_easingCurve", curve));
			OnStart interpolate = NewOnStart("Follower");
			Transform goal = new GameObject("Goal").transform;
			goal.position = new Vector3(0, 10, 0);
			goal.rotation = Quaternion.Euler(0, 0, 90);
			goal.localScale = new Vector3(2, 2, 2);
			Act<Interpolate>(interpolate, ("_duration", 1f), ("_toTarget", goal), ("_easingType", EasingType.CubicOut));

			Start(1);               // the actions set up in the first frame
			Engine.RunFrames(30);   // half of their second

			AssertNear(new Vector3(2.5f, 0, 0), move.transform.position);                   // 0.5²
			AssertNear(Quaternion.Euler(0, 90 * Mathf.Sin(Mathf.PI / 4), 0), rotate.transform.rotation);
			AssertNear(new Vector3(2.6f, 2.6f, 2.6f), scale.transform.localScale);           // the curve's 0.8
			AssertNear(new Vector3(0, 8.75f, 0), interpolate.transform.position);           // 1 - 0.5³
			AssertNear(Quaternion.Euler(0, 0, 78.75f), interpolate.transform.rotation);
			AssertNear(new Vector3(1.875f, 1.875f, 1.875f), interpolate.transform.localScale);

			// 30 + 40 frames pass the 1 s duration, so every action must have reached its end and
			// let its program finish.
			Engine.RunFrames(40);

			AssertNear(new Vector3(10, 0, 0), move.transform.position);
			AssertNear(Quaternion.Euler(0, 90, 0), rotate.transform.rotation);
			AssertNear(new Vector3(3, 3, 3), scale.transform.localScale);
			AssertNear(goal.position, interpolate.transform.position);
			Assert.True(move.finished && rotate.finished && scale.finished && interpolate.finished);
		}

		/// <summary>A path through (0,0,0), (10,10,0) and (20,0,0): the middle point is half its length away.</summary>
		[Theory]
		[InlineData(PathType.Linear)]
		[InlineData(PathType.Spline)]
		public void FollowPathAndGetPositionInPathGoThroughThePathsPoints(PathType type)
		{
			GameϜlow gameFlow = NewGameFlow("Path");
			Path path = gameFlow.AddBlock<Path>();
			path.pathType = type;
			foreach (Vector3 point in new[] { new Vector3(0, 0, 0), new Vector3(10, 10, 0), new Vector3(20, 0, 0) })
			{
				Transform node = new GameObject("Point").transform;
				node.position = point;
				path.AddPoint(node);
			}
			Transform follower = new GameObject("Follower").transform;
			OnStart program = gameFlow.AddBlock<OnStart>();
			Act<FollowPath>(program, ("_path", path), ("_follower", follower), ("_duration", 2f), ("_interpolation", (int)Interpolation.Position));
			OnStart query = gameFlow.AddBlock<OnStart>();
			Variable third = NewVariable(gameFlow, typeof(Vector3));
			Variable quarter = NewVariable(gameFlow, typeof(Vector3));
			Variable fromEnd = NewVariable(gameFlow, typeof(Vector3));
			// Point 2 counts from zero, so it is the last point, (20,0,0).
			Act<GetPositionInPath>(query, ("_path", path), ("_reference", GetPositionInPath.Reference.Point), ("_point", 2), ("_output", third));
			// Time 1 of a 4 s duration is a quarter of the length. On straight legs that is
			// (5,5,0), half of the first leg.
			Act<GetPositionInPath>(query, ("_path", path), ("_reference", GetPositionInPath.Reference.Time),
				("_time", 1f), ("_duration", 4f), ("_output", quarter));
			// Distance 0 measured backward starts from the path's last point.
			Act<GetPositionInPath>(query, ("_path", path), ("_reference", GetPositionInPath.Reference.Distance),
				("_distance", 0f), ("_direction", MotionDirection.Backward), ("_output", fromEnd));

			Start(1);
			Engine.RunFrames(60);   // half of the run

			AssertNear(new Vector3(10, 10, 0), follower.position);
			AssertNear(new Vector3(20, 0, 0), third.vector3Value);
			AssertNear(new Vector3(20, 0, 0), fromEnd.vector3Value);
			Vector3 atQuarter = quarter.vector3Value;
			if (type == PathType.Linear)
				AssertNear(new Vector3(5, 5, 0), atQuarter);
			else
				Assert.True(atQuarter.y - atQuarter.x > 0.5f, "a spline bends above the straight line: " + atQuarter);

			// 60 + 70 frames pass the 120 frames of the 2 s run, so the follower must be at the
			// last point.
			Engine.RunFrames(70);

			AssertNear(new Vector3(20, 0, 0), follower.position);
		}

		/// <summary>
		/// None of these actions may wait or log. The LogMessage after them must run within three
		/// frames and be the only output.
		/// </summary>
		[Fact]
		public void FadesWithoutATargetAndFollowPathOnAPathWithoutLengthEndAtOnce()
		{
			GameϜlow gameFlow = NewGameFlow();
			Path empty = gameFlow.AddBlock<Path>();
			Path single = gameFlow.AddBlock<Path>();
			single.AddPoint(new GameObject("Point").transform);
			Variable number = NewVariable(gameFlow, typeof(int));
			Transform follower = new GameObject("Follower").transform;
			OnStart program = gameFlow.AddBlock<OnStart>();
			Act<FadeIn>(program, ("_target", null));
			Act<FadeOut>(program, ("_targetVar", number));
			Act<FollowPath>(program, ("_path", empty), ("_follower", follower));
			Act<FollowPath>(program, ("_path", single), ("_follower", follower), ("_mode", FollowPath.Mode.Velocity));
			Set(program.AddAction<LogMessage>(), "_message", "after");

			Start(3);

			Assert.Equal("after", console.Trim());
		}

		/// <summary>
		/// The local-space output is turned back into the origin's frame before the range check,
		/// with 1e-4 slack for the rotation round trip. The sphere output may lie anywhere up to
		/// radius 2, and the surface output exactly at 2. The Vector2 uses only the x and y of min
		/// and max.
		/// </summary>
		[Fact]
		public void RandomPositionsVectorsAndRotationsStayWithinTheirRanges()
		{
			GameϜlow gameFlow = NewGameFlow();
			Transform origin = new GameObject("Origin").transform;
			origin.position = new Vector3(10, 0, 0);
			origin.rotation = Quaternion.Euler(0, 90, 0);
			Variable local = NewVariable(gameFlow, typeof(Vector3));
			Variable world = NewVariable(gameFlow, typeof(Vector3));
			Variable sphere = NewVariable(gameFlow, typeof(Vector3));
			Variable surface = NewVariable(gameFlow, typeof(Vector3));
			Variable vector2 = NewVariable(gameFlow, typeof(Vector2));
			Variable rotation = NewVariable(gameFlow, typeof(Vector3));
			Vector3 min = new Vector3(-1, 2, 5), max = new Vector3(0, 3, 9), center = new Vector3(5, 5, 5);
			OnUpdate program = gameFlow.AddBlock<OnUpdate>();
			Act<GetRandomPosition>(program, ("_space", GetRandomPosition.Space.Local), ("_transform", origin),
				("_min", min), ("_max", max), ("_output", local));
			Act<GetRandomPosition>(program, ("_space", GetRandomPosition.Space.World), ("_min", min), ("_max", max), ("_output", world));
			Act<GetRandomPosition>(program, ("_space", GetRandomPosition.Space.Sphere), ("_center", center), ("_radius", 2f), ("_output", sphere));
			Act<GetRandomPosition>(program, ("_space", GetRandomPosition.Space.SphereSurface), ("_center", center), ("_radius", 2f), ("_output", surface));
			Act<GetRandomVector>(program, ("_outputType", GetRandomVector.OutputType.Vector2), ("_min", min), ("_max", max), ("_output", vector2));
			Act<GetRandomRotation>(program, ("_min", new Vector3(0, -90, 10)), ("_max", new Vector3(45, 90, 20)), ("_output", rotation));
			bool Within(Vector3 v, Vector3 low, Vector3 high)
			{
				return v.x >= low.x && v.x <= high.x && v.y >= low.y && v.y <= high.y && v.z >= low.z && v.z <= high.z;
			}

			Start(1);
			var xs = new System.Collections.Generic.List<float>();
			// The OnUpdate program draws new values every frame, so each of the 100 frames checks
			// a fresh sample.
			for (int frame = 0; frame < 100; frame++)
			{
				Engine.Frame();
				Vector3 inOrigin = Quaternion.Inverse(origin.rotation) * (local.vector3Value - origin.position);
				Assert.True(Within(inOrigin, min - Vector3.one * 1e-4f, max + Vector3.one * 1e-4f), "local " + local.vector3Value);
				Assert.True(Within(world.vector3Value, min, max), "world " + world.vector3Value);
				Assert.True(Vector3.Distance(sphere.vector3Value, center) <= 2.0001f, "sphere " + sphere.vector3Value);
				Assert.Equal(2f, Vector3.Distance(surface.vector3Value, center), 3);
				Vector2 v2 = vector2.vector2Value;
				Assert.True(v2.x >= min.x && v2.x <= max.x && v2.y >= min.y && v2.y <= max.y, "vector2 " + v2);
				Assert.True(Within(rotation.vector3Value, new Vector3(0, -90, 10), new Vector3(45, 90, 20)), "rotation " + rotation.vector3Value);
				xs.Add(world.vector3Value.x);
			}
			// World x ranges over -1 to 0. A spread above 0.5 across 100 samples rules out a
			// constant output.
			Assert.True(xs.Max() - xs.Min() > 0.5f, "the values spread over the range");
		}

		[Fact]
		public void ComponentsOfVectorsColorsRectsAndBoundsAreSetAndRead()
		{
			GameϜlow gameFlow = NewGameFlow();
			Variable vector = NewVariable(gameFlow, typeof(Vector3));
			vector.SetValue(new Vector3(1, 2, 3));
			Variable vector4 = NewVariable(gameFlow, typeof(Vector4));
			vector4.SetValue(new Vector4(1, 2, 3, 4));
			Variable color = NewVariable(gameFlow, typeof(Color));
			color.SetValue(new Color(0.2f, 0.4f, 0.6f, 1f));
			Variable rect = NewVariable(gameFlow, typeof(Rect));
			rect.SetValue(new Rect(1, 2, 10, 20));
			Variable bounds = NewVariable(gameFlow, typeof(Bounds));
			bounds.SetValue(new Bounds(Vector3.zero, new Vector3(2, 2, 2)));
			Variable z = NewVariable(gameFlow, typeof(float));
			Variable w = NewVariable(gameFlow, typeof(float));
			Variable red = NewVariable(gameFlow, typeof(int));
			Variable blue = NewVariable(gameFlow, typeof(float));
			Variable rectMax = NewVariable(gameFlow, typeof(Vector2));
			Variable rectY = NewVariable(gameFlow, typeof(float));
			Variable boundsCenterX = NewVariable(gameFlow, typeof(float));
			Variable boundsMin = NewVariable(gameFlow, typeof(Vector3));
			OnStart p = gameFlow.AddBlock<OnStart>();
			Act<SetVectorComponent>(p, ("_variable", vector), ("_component", Vector4Component.Y), ("_value", 7f));
			Act<SetVectorComponent>(p, ("_variable", vector), ("_component", Vector4Component.W), ("_value", 9f));  // no W: unchanged
			Act<GetVectorComponent>(p, ("_vectorType", GetVectorComponent.VectorType.Vector3), ("_vector3Var", vector),
				("_vector3Component", Vector3Component.Z), ("_output", z));
			Act<SetVectorComponent>(p, ("_variable", vector4), ("_component", Vector4Component.W), ("_value", 8f));
			Act<GetVectorComponent>(p, ("_vectorType", GetVectorComponent.VectorType.Vector4), ("_vector4Var", vector4),
				("_vector4Component", Vector4Component.W), ("_output", w));
			Act<SetColorComponent>(p, ("_variable", color), ("_component", ColorComponent.G), ("_valueType", SetColorComponent.ValueType.Integer), ("_value", 255));
			Act<SetColorComponent>(p, ("_variable", color), ("_component", ColorComponent.A), ("_valueType", SetColorComponent.ValueType.Float), ("_floatValue", 0.5f));
			Act<GetColorComponent>(p, ("_colorVar", color), ("_component", ColorComponent.R), ("_outputType", GetColorComponent.OutputType.Integer), ("_output", red));
			Act<GetColorComponent>(p, ("_colorVar", color), ("_component", ColorComponent.B), ("_outputType", GetColorComponent.OutputType.Float), ("_output", blue));
			Act<SetRectProperty>(p, ("_variable", rect), ("_property", RectProperty.MinPosition), ("_vector2Value", Vector2.zero));  // the max stays
			Act<SetRectProperty>(p, ("_variable", rect), ("_property", RectProperty.Width), ("_value", 5f));
			Act<GetRectProperty>(p, ("_rectVar", rect), ("_property", RectProperty.MaxPosition), ("_output", rectMax));
			Act<GetRectProperty>(p, ("_rectVar", rect), ("_property", RectProperty.Y), ("_output", rectY));
			Act<SetBoundsProperty>(p, ("_variable", bounds), ("_property", BoundsProperty.Max_X), ("_value", 3f));  // the min stays
			Act<SetBoundsProperty>(p, ("_variable", bounds), ("_property", BoundsProperty.Size_Y), ("_value", 6f)); // around the center
			Act<GetBoundsProperty>(p, ("_boundsVar", bounds), ("_property", BoundsProperty.Center_X), ("_output", boundsCenterX));
			Act<GetBoundsProperty>(p, ("_boundsVar", bounds), ("_property", BoundsProperty.Min), ("_output", boundsMin));

			Start();

			Assert.Equal(new Vector3(1, 7, 3), vector.vector3Value);
			Assert.Equal(3f, z.floatValue);
			Assert.Equal(8f, w.floatValue);
			Assert.Equal(new Color(0.2f, 1f, 0.6f, 0.5f), color.colorValue);
			Assert.Equal(51, red.intValue);
			Assert.Equal(0.6f, blue.floatValue);
			Assert.Equal(new Rect(0, 0, 5, 22), rect.rectValue);
			Assert.Equal(new Vector2(5, 22), rectMax.vector2Value);
			Assert.Equal(0f, rectY.floatValue);
			Assert.Equal(1f, boundsCenterX.floatValue);
			AssertNear(new Vector3(-1, -3, -1), boundsMin.vector3Value);
		}

		[Fact]
		public void GameActionsChangeTheGameStateThatGameConditionAnswersAndTheGameEventProgramsHear()
		{
			GameϜlow gameFlow = NewGameFlow();
			Set(gameFlow.AddBlock<OnGameStart>().AddAction<LogMessage>(), "_message", "started");
			Set(gameFlow.AddBlock<OnGamePause>().AddAction<LogMessage>(), "_message", "paused");
			Set(gameFlow.AddBlock<OnGameResume>().AddAction<LogMessage>(), "_message", "resumed");
			Set(gameFlow.AddBlock<OnGameOver>().AddAction<LogMessage>(), "_message", "over");
			OnStart program = gameFlow.AddBlock<OnStart>();
			// The first GameCondition is asked before StartGame, so it must answer IsNotStarted.
			program.ignorePause = true;    // else the pause would hold it
			Variable notStarted = Ask<GameCondition>(program, ("_comparison", GameCondition.Comparison.IsNotStarted));
			program.AddAction<StartGame>();
			Variable started = Ask<GameCondition>(program, ("_comparison", GameCondition.Comparison.IsStarted));
			program.AddAction<PauseGame>();
			Variable paused = Ask<GameCondition>(program, ("_comparison", GameCondition.Comparison.IsPaused));
			program.AddAction<ResumeGame>();
			Variable notPaused = Ask<GameCondition>(program, ("_comparison", GameCondition.Comparison.IsNotPaused));
			program.AddAction<GameOver>();
			// The second GameOver only warns. That warning is the fifth line, between "over" and
			// the new game's "started".
			program.AddAction<GameOver>();  // already over: only a warning
			Variable over = Ask<GameCondition>(program, ("_comparison", GameCondition.Comparison.IsOver));
			program.AddAction<StartGame>();   // a new game, with no warning
			float pausedScale = -1;   // the time scale that the pause event comes with
			var probe = new Probe(() => pausedScale = Time.timeScale);
			GamePauseEvent.AddListener(probe);
			// The pause event is static, so the listener is removed even when Start throws, or
			// later tests would still call it.
			try
			{
				Start(20);
			}
			finally
			{
				GamePauseEvent.RemoveListener(probe);
			}

			Assert.True(notStarted.boolValue && started.boolValue && paused.boolValue && notPaused.boolValue && over.boolValue);
			// The time scale is 0 while the pause event is sent, and back to 1 once the game
			// resumes.
			Assert.Equal(0f, pausedScale);
			Assert.Equal(1f, Time.timeScale);
			string[] lines = console.Split('\n').Select(l => l.Trim()).Where(l => l != "").ToArray();
			Assert.Equal(new[] { "started", "paused", "resumed", "over" }, lines.Take(4));
			Assert.Contains("already over", lines[4]);
			Assert.Equal("started", lines[5]);
			Assert.Equal(6, lines.Length);
		}

		/// <summary>Runs its callback on every event it hears.</summary>
		private sealed class Probe : IEventListener
		{
			private readonly System.Action _callback;
			public Probe(System.Action callback) { _callback = callback; }
			/// <summary>
			/// Always listening, so every pause event reaches the callback.
			/// </summary>
			public bool IsListening() { return true; }
			public void EventReceived(GFEvent e) { _callback(); }
		}

		[Fact]
		public void SetupProgressAndUpdateProgressCountTowardsTheMaximum()
		{
			OnStart program = NewOnStart();
			Act<SetupProgress>(program, ("_max", 4), ("_info", "Loading"));
			program.AddAction<UpdateProgress>();
			Act<UpdateProgress>(program, ("_increment", 2));

			Start();

			Assert.Equal(3, Progress.currentValue);
			Assert.Equal(4, Progress.maxValue);
			Assert.Equal("Loading", Progress.info);
		}

		[Fact]
		public void PlatformConditionAnswersForThePlatformThatSetPlatformSets()
		{
			OnStart program = NewOnStart();
			var isWeb = ("_platform", (object)RuntimePlatform.WebGLPlayer);
			Variable before = Ask<PlatformCondition>(program, ("_comparison", PlatformCondition.Comparison.Is), isWeb);
			Act<SetPlatform>(program, isWeb);
			Variable after = Ask<PlatformCondition>(program, ("_comparison", PlatformCondition.Comparison.Is), isWeb);
			Variable notWeb = Ask<PlatformCondition>(program, ("_comparison", PlatformCondition.Comparison.IsNot), isWeb);
			Variable webType = Ask<PlatformCondition>(program, ("_comparison", PlatformCondition.Comparison.TypeIs), ("_type", PlatformType.Web));

			Start(12);

			// Before SetPlatform the condition must not answer WebGL, so this answer cannot come
			// from the platform the tests run on.
			Assert.False(before.boolValue);
			Assert.True(after.boolValue);
			Assert.False(notWeb.boolValue);
			Assert.True(webType.boolValue);
		}

		[Fact]
		public void GetFirstRaycastHitGivesARaycastHitWhosePropertiesGetRaycastHitPropertyReads()
		{
			var box = new GameObject("Box");
			box.transform.position = new Vector3(0, 0, 5);
			box.AddComponent<BoxCollider>();
			OnStart program = NewOnStart();
			GameϜlow gameFlow = program.GetComponent<GameϜlow>();
			Ray ray = gameFlow.AddBlock<Ray>();
			Set(ray, "_originType", Ray.OriginType.WorldPoint);
			Set(ray, "_originVector3", new Vector3(0.25f, 0, 0));
			Set(ray, "_directionType", Ray.DirectionType.WorldDirection);
			Set(ray, "_directionVector3", Vector3.forward);
			Variable hit = NewVariable(gameFlow, typeof(RaycastHit));
			// A mask of -1 has every bit set, so the ray tests all layers.
			Act<GetFirstRaycastHit>(program, ("_ray", ray), ("_layers", (LayerMask)(-1)),
				("_outputType", GetFirstRaycastHit.OutputType.RaycastHit), ("_output", hit));
			Variable point = NewVariable(gameFlow, typeof(Vector3));
			Variable local = NewVariable(gameFlow, typeof(Vector3));
			Variable normal = NewVariable(gameFlow, typeof(Vector3));
			Variable distance = NewVariable(gameFlow, typeof(float));
			Variable struck = NewVariable(gameFlow, typeof(GameObject));
			foreach ((GetRaycastHitProperty.Property property, Variable output) in new[] {
				(GetRaycastHitProperty.Property.ImpactPoint, point), (GetRaycastHitProperty.Property.LocalImpactPoint, local),
				(GetRaycastHitProperty.Property.Normal, normal), (GetRaycastHitProperty.Property.Distance, distance),
				(GetRaycastHitProperty.Property.GameObject, struck) })
				Act<GetRaycastHitProperty>(program, ("_sourceVar", hit), ("_property", property), ("_output", output));

			Start(12);

			Assert.IsType<RaycastHit>(hit.objectValue);
			AssertNear(new Vector3(0.25f, 0, 4.5f), point.vector3Value);
			AssertNear(new Vector3(0.25f, 0, -0.5f), local.vector3Value);
			AssertNear(new Vector3(0, 0, -1), normal.vector3Value);
			Assert.Equal(4.5f, distance.floatValue, 3);
			Assert.Same(box, struck.objectValue);
		}
	}
}
