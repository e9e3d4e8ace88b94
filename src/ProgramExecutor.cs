using UnityEngine;

namespace GameFlow {
/// <summary>
/// Proxy used to provide the API "behind" Unity versions.
/// </summary>
public interface IProgramExecutorProxy {
#pragma warning disable 1591
	bool executing {get;}
	bool ExecuteProgram (Program program, bool forceInstance, bool useUpdate, bool logElapsedTime, bool ignorePause);
	void Break ();
#pragma warning restore 1591
}

/// <summary>
/// Utility class for executing programs "on demand".
/// Also see Program.Execute() method.
/// </summary>
public static class ProgramExecutor {
	/// <summary>
	/// Proxy used to provide the API "behind" Unity versions.
	/// </summary>
	public static IProgramExecutorProxy proxy;

	private static Program _lastProgram;
	private static bool _forceInstance;
	private static bool _useUpdate;
	private static bool _logElapsedTime;
	private static bool _ignorePause;

	/// <summary>
	/// Determines whether a program is being executed.
	/// </summary>
	/// <value><c>true</c> if there is a program being executed; otherwise, <c>false</c>.</value>
	public static bool executing {
		get {
			// Play mode always reports false, as on-demand execution is editor-only.
			return Application.isPlaying?false:(proxy!=null?proxy.executing:false);
		}
	}

	/// <summary>
	/// Executes the specified program.
	/// </summary>
	/// <param name="program">Program to execute.</param>
	/// <param name="forceInstance">If set to <c>true</c> force instance.</param>
	/// <param name="useUpdate">If set to <c>true</c> use update.</param>
	/// <param name="logElapsedTime">If set to <c>true</c> log elapsed time.</param>
	/// <param name="ignorePause">If set to <c>true</c> ignore pause.</param>
	public static void ExecuteProgram(Program program, bool forceInstance, bool useUpdate, bool logElapsedTime, bool ignorePause) {
		// does not execute in Play mode .. because it conflicts with Macro system
		if (!Application.isPlaying){ 
			if (proxy != null && proxy.ExecuteProgram(program, forceInstance, useUpdate, logElapsedTime, ignorePause)) {
				_lastProgram = program;
				_forceInstance = forceInstance;
				_useUpdate = useUpdate;
				_logElapsedTime = logElapsedTime;
				_ignorePause = ignorePause;
			}
		}
	}

	/// <summary>
	/// Resets the execution counts.
	/// </summary>
	private static void ResetExecutionCounts () {
		// Also finds inactive objects and assets, not just objects in loaded scenes.
		Program[] programs = Resources.FindObjectsOfTypeAll<Program>();
		for (int i=0; i<programs.Length; i++) {
			programs [i].executionCount = 0;
		}
	}

	/// <summary>
	/// Executes the last program that was executed.
	/// </summary>
	public static void ExecuteLast () {
		// With no earlier run, this passes a null program to the proxy.
		ExecuteProgram (_lastProgram, _forceInstance, _useUpdate, _logElapsedTime, _ignorePause);
	}

	/// <summary>
	/// Breaks the current execution.
	/// </summary>
	public static void Break() {
		// Does nothing in Play mode or when no proxy is set.
		if (!Application.isPlaying && proxy != null) {
			proxy.Break ();
		}
	}
}
}
