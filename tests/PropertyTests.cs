using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;
using UnityEngine.Video;
using Xunit;

namespace GameFlow.Tests
{
	public class PropertyTests : TestHost
	{
		/// <summary>
		/// An OnStart program runs SetXProperty with the value in its value Variable, then GetXProperty
		/// of the same property on the same object into an output Variable: the two agree. The property
		/// is the name of the actions' Property enum member, or "_field=Member" where the actions choose
		/// the enum by the component's type; "kind" is the concrete type for an abstract target. A value
		/// given as a type is a new object of that type; as floats, a vector.
		/// </summary>
		[Theory]
		[InlineData("Animation", "WrapMode", WrapMode.Loop)]
		[InlineData("Animator", "Speed", 2.5f)]
		[InlineData("Application", "TargetFrameRate", 30)]
		[InlineData("Audio", "FxMute", true)]
		[InlineData("AudioChorusFilter", "Depth", 0.4f)]
		[InlineData("AudioDistortionFilter", "DistortionLevel", 0.7f)]
		[InlineData("AudioEchoFilter", "Delay", 250f)]
		[InlineData("AudioHighPassFilter", "CutoffFrequency", 1000f)]
		[InlineData("AudioLowPassFilter", "LowpassResonanceQ", 2f)]
		[InlineData("AudioReverbFilter", "DecayTime", 3f)]
		[InlineData("AudioReverbZone", "Room", -500)]
		[InlineData("AudioSource", "Pitch", 1.5f)]
		[InlineData("Camera", "FieldOfView", 45f)]
		[InlineData("CharacterController", "SlopeLimit", 30f)]
		[InlineData("Collider", "_boxProperty=Size", new[] { 1f, 2f, 3f }, typeof(BoxCollider))]
		[InlineData("Collider2D", "_circleProperty=Radius", 2f, typeof(CircleCollider2D))]
		[InlineData("ConstantForce", "Torque", new[] { 0f, 1f, 0f })]
		[InlineData("ConstantForce2D", "Torque", 2f)]
		[InlineData("AreaEffector2D", "ForceMagnitude", 3f)]
		[InlineData("PlatformEffector2D", "SideAngleVariance", 10f)]
		[InlineData("PointEffector2D", "DistanceScale", 2f)]
		[InlineData("SurfaceEffector2D", "Speed", 4f)]
		[InlineData("Joint2D", "_hingeProperty=UseMotor", true, typeof(HingeJoint2D))]
		[InlineData("LensFlare", "Brightness", 0.5f)]
		[InlineData("Light", "Intensity", 2.5f)]
		[InlineData("LineRenderer", "UseWorldSpace", false)]
		[InlineData("MeshFilter", "SharedMesh", typeof(Mesh))]
		[InlineData("MeshRenderer", "SortingOrder", 3)]
		[InlineData("NavMeshAgent", "Speed", 5f)]
		[InlineData("NavMeshObstacle", "Carving", true)]
		[InlineData("OffMeshLink", "CostOverride", 2f)]
		[InlineData("ParticleSystem", "MaxParticles", 50)]
		[InlineData("Physics", "DefaultSolverIterations", 12)]
		[InlineData("Projector", "FieldOfView", 30f)]
		[InlineData("Render", "FogDensity", 0.2f)]
		[InlineData("Rigidbody", "Mass", 3f)]
		[InlineData("Rigidbody2D", "GravityScale", 0.5f)]
		[InlineData("SkinnedMeshRenderer", "UpdateWhenOffscreen", true)]
		[InlineData("Skybox", "Material", typeof(Material))]
		[InlineData("SpriteRenderer", "DrawMode", SpriteDrawMode.Tiled)]
		[InlineData("Terrain", "HeightmapPixelError", 8f)]
		[InlineData("TextMesh", "Text", "Hi")]
		[InlineData("Texture", "_texture2dProperty=FilterMode", FilterMode.Point, typeof(Texture2D))]
		[InlineData("Time", "TimeScale", 0.5f)]
		[InlineData("TrailRenderer", "Time", 2f)]
		[InlineData("VideoPlayer", "PlaybackSpeed", 2f)]
		[InlineData("WindZone", "WindMain", 2f)]
		// UnityEngine.UI
		[InlineData("Button", "Interactable", false)]
		[InlineData("Canvas", "SortingOrder", 2)]
		[InlineData("CanvasGroup", "Alpha", 0.5f)]
		[InlineData("CanvasScaler", "ScaleFactor", 2f)]
		[InlineData("Dropdown", "Transition", Selectable.Transition.None)]
		[InlineData("Outline", "EffectDistance", new[] { 2f, -2f })]
		[InlineData("RawImage", "Maskable", false)]
		[InlineData("Scrollbar", "Size", 0.5f)]
		[InlineData("Selectable", "Colors_FadeDuration", 0.5f)]
		[InlineData("Shadow", "UseGraphicAlpha", false)]
		[InlineData("Slider", "MaxValue", 10f)]
		[InlineData("Text", "FontSize", 20)]
		[InlineData("Toggle", "IsOn", true)]
		public void GetGivesBackWhatSetSet(string kind, string property, object value, Type concrete = null)
		{
			Type set = typeof(GameϜlow).Assembly.GetType("GameFlow.Set" + kind + "Property");
			Type get = typeof(GameϜlow).Assembly.GetType("GameFlow.Get" + kind + "Property");
			if (value is Type type)
				value = type == typeof(Material) ? new Material(Shader.Find("Standard")) : Activator.CreateInstance(type);
			else if (value is float[] v)
				value = v.Length == 2 ? (object)new Vector2(v[0], v[1]) : new Vector3(v[0], v[1], v[2]);

			OnStart program = NewOnStart();
			GameObject gameObject = program.gameObject;
			Action setter = AddAction(program, set), getter = AddAction(program, get);
			FieldInfo targetField = Field(set, "_target"), sourceField = Field(get, "_source");
			if (targetField != null)
			{
				Type targetType = concrete ?? targetField.FieldType;
				object target = targetType == typeof(Texture2D) ? new Texture2D(4, 4) : (object)gameObject.AddComponent(targetType);
				targetField.SetValue(setter, target);
				sourceField.SetValue(getter, target);
			}
			string[] choice = property.Contains("=") ? property.Split('=') : new[] { "_property", property };
			foreach (Action action in new[] { setter, getter })
			{
				FieldInfo propertyField = Field(action.GetType(), choice[0]);
				propertyField.SetValue(action, Enum.Parse(propertyField.FieldType, choice[1]));
			}
			Variable input = NewVariable(gameObject, value.GetType()), output = NewVariable(gameObject, value.GetType());
			input.Assign(value);
			Set(setter, "_valueVar", input);
			Set(getter, "_output", output);

			Start();

			Assert.Equal(value, output.GetValue());
		}

		static Action AddAction(OnStart program, Type type)
		{
			MethodInfo create = typeof(BlockFactory).GetMethod("CreateBlock").MakeGenericMethod(type);
			Action action = (Action)create.Invoke(null, new object[] { program.gameObject });
			program.AddAction(action, 0);
			return action;
		}

		static FieldInfo Field(Type type, string name)
		{
			return type.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
		}

		static Variable NewVariable(GameObject gameObject, Type type)
		{
			Variable variable = gameObject.GetComponent<GameϜlow>().AddBlock<Variable>();
			variable.type = type;
			return variable;
		}
	}
}
