using UnityEngine;

namespace GameFlow
{
	/// <summary>
	/// Game state shared by every program. A paused game has a time scale of 0; resuming puts back
	/// the time scale it had before.
	/// </summary>
	public static class Game
	{
		private static float _timeScale = 1;

		public static bool started { get; private set; }
		public static bool paused { get; private set; }
		public static bool over { get; private set; }

		/// <summary>
		/// Starts the game (again, once it is over) and notifies OnGameStart programs; a game that
		/// is running already is left as it is.
		/// </summary>
		public static void Start()
		{
			if (started) return;
			started = true;
			over = false;
			new GameStartEvent().DispatchToAll();
		}

		/// <summary>
		/// Ends a started game and notifies OnGameOver programs, once.
		/// </summary>
		public static void Finish()
		{
			if (over || !started) return;
			over = true;
			started = false;
			new GameOverEvent().DispatchToAll();
		}

		public static void Pause()
		{
			if (paused) return;
			paused = true;
			_timeScale = Time.timeScale;
			Time.timeScale = 0;
			new GamePauseEvent().DispatchToAll();
		}

		public static void Resume()
		{
			if (!paused) return;
			paused = false;
			Time.timeScale = _timeScale;
			new GameResumeEvent().DispatchToAll();
		}

		public static void TogglePause()
		{
			if (paused) Resume();
			else Pause();
		}
	}
}
