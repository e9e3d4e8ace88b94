using System;

namespace GameFlow
{
	public static class ConsoleUtils
	{
		/// <summary>
		/// Clears the editor's console; does nothing where there is no editor.
		/// </summary>
		public static void ClearConsole()
		{
			Type logEntries = RuntimeReflection.GetType("UnityEditor.LogEntries");
			var clear = logEntries != null ? logEntries.GetMethod("Clear") : null;
			if (clear != null) clear.Invoke(null, null);
		}
	}
}
