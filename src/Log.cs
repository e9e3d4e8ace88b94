using UnityEngine;

namespace GameFlow {
/// <summary>
/// GameFlow Log utility class.
/// </summary>
public static class Log {
	/// <summary>
	/// Prefixed to every message so GameFlow output can be spotted in the console.
	/// </summary>
	private static string _header = "[ GameFlow ]  ";

	/// <summary>
	/// Sends an informative message.
	/// </summary>
	/// <param name="message">Message</param>
	/// <param name="context">Context.</param>
	public static void Info(object message, Object context=null) {
		// A trailing newline is appended to each message.
		Debug.Log(_header + message + "\n", context);
	}

	/// <summary>
	/// Sends a warning message.
	/// </summary>
	/// <param name="message">Message</param>
	/// <param name="context">Context.</param>
	public static void Warning(object message, Object context=null) {
		Debug.LogWarning(_header + message + "\n", context);
	}

	/// <summary>
	/// Sends an error message.
	/// </summary>
	/// <param name="message">Message</param>
	/// <param name="context">Context.</param>
	public static void Error(object message, Object context=null) {
		Debug.LogError(_header + message + "\n", context);
	}

	/// <summary>
	/// Send message when the specified class or method is being made obsolete.
	/// </summary>
	/// <param name="obsolete">Obsolete class or method.</param>
	/// <param name="replacement">Suggested replacement class or method.</param>
	/// <param name="context">Context.</param>
	public static void Obsolete(string obsolete, string replacement, Object context=null) {
		// Logged as a warning, not an error, so it is not treated as a failure.
		Warning (obsolete + " is OBSOLETE, please use " + replacement + " instead.\n", context);
	}
}
}
