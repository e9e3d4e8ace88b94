// The host's part of the example: what the Unity player would do with a saved scene holding one
// GameObject with a GameFlow component and an OnStart program that says hello.
using GameFlow;
using UnityEngine;

public static class ExampleHost
{
	public static void Main()
	{
		// The scene, as the editor would have saved it: a GameObject carrying the GameFlow
		// component, which holds an OnStart program holding a HelloWorld action.
		GameObject gameObject = new GameObject("Hello");
		GameϜlow gameFlow = gameObject.AddComponent<GameϜlow>();
		OnStart program = gameFlow.AddBlock<OnStart>();
		program.AddAction<HelloWorld>();

		// The player calls the [RuntimeInitializeOnLoadMethod] methods once the first scene is
		// awake, then runs its frames.
		Engine.Start(typeof(GameϜlow).Assembly);
		Engine.RunFrames(5);
	}
}
