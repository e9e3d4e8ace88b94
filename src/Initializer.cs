/*
 * Runs once at startup: initializes the stats and mouse controllers, loads blocks, executes each
 * registered program, then on every later scene load reloads that scene's blocks and dispatches a
 * SceneLoadEvent to all listeners.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace GameFlow {
/// <summary>
/// Class for initializing GameFlow.
/// </summary>
public static class Initializer {

	[RuntimeInitializeOnLoadMethod]
	private static void Init () {
		StatsController.Init ();
		MouseDeltaController.Init ();
		MouseButtonController.Init ();
		Blocks.LoadAll ();
		AwakePrograms ();

		SceneManager.sceneLoaded += OnSceneLoaded;
	}

	/// <summary>
	/// Filled by AddProgram; only programs added before Init runs are executed at startup.
	/// </summary>
	private static List<Program> _programs=new List<Program>();

	internal static void AddProgram (Program program) {
		_programs.AddOnlyOnce<Program> (program);
	}

	private static void AwakePrograms() {
		foreach (Program program in _programs) {
			if (program != null) {
				program.Execute ();
			}
		}
	}

	private static void OnSceneLoaded (Scene scene, LoadSceneMode mode) {
		Blocks.LoadAll (scene);
		SceneLoadEvent e = new SceneLoadEvent (scene, mode);
		e.DispatchToAll ();
	}
}
}
