using System;
using System.Collections.Generic;
using UnityEngine;

namespace GameFlow
{
	/// <summary>
	/// Counts game time frame by frame while enabled. A Countdown expires after its duration,
	/// raising a TimerExpireEvent, and starts again when autoRestart is set; a Stopwatch counts up
	/// with no limit. A paused game holds it unless ignorePause is set.
	/// </summary>
	[Help("en", "Timer that notifies its expiration to OnTimerExpire programs.")]
	[Help("es", "Temporizador que notifica su expiración a los programas OnTimerExpire.")]
	[AddComponentMenu("")]
	public sealed class Timer : DataBlock, IEventDispatcher
	{
		[SerializeField] private float _duration = 1;
		[SerializeField] private bool _autoRestart;
		[SerializeField] private bool _ignorePause;
		[SerializeField] private TimerType _type = TimerType.Countdown;

		private float _elapsedTime;
		private bool _expired;
		private List<IEventListener> _expireListeners = new List<IEventListener>();

		public float duration { get { return _duration; } set { _duration = value; } }
		public bool autoRestart { get { return _autoRestart; } set { _autoRestart = value; } }
		public bool ignorePause { get { return _ignorePause; } set { _ignorePause = value; } }
		public TimerType type { get { return _type; } set { _type = value; } }

		public float elapsedTime { get { return _elapsedTime; } }
		public bool expired { get { return _expired; } }
		public bool stopped { get; private set; }

		protected override void OnLoad()
		{
			if (OrphanityCheck()) return;
			enabled = enabledInEditor;
		}

		private void Update()
		{
			if (!enabledInEditor || !rootEnabled || stopped) return;
			if (Game.paused && !ignorePause) return;
			if (_expired)
			{
				if (!autoRestart) return;
				_expired = false;
				_elapsedTime = 0;
			}
			_elapsedTime += ignorePause ? Time.unscaledDeltaTime : Time.deltaTime;
			if (type != TimerType.Stopwatch && _elapsedTime >= duration)
			{
				_elapsedTime = duration;
				_expired = true;
				var e = new TimerExpireEvent(this);
				e.DispatchTo(_expireListeners);
				e.DispatchToAll();
			}
		}

		/// <summary>
		/// Counts again from zero.
		/// </summary>
		public void Restart()
		{
			_elapsedTime = 0;
			_expired = false;
			stopped = false;
		}

		/// <summary>
		/// Goes on counting from the elapsed time.
		/// </summary>
		public void Resume()
		{
			stopped = false;
		}

		/// <summary>
		/// Stops counting, keeping the elapsed time, or setting it back to zero when reset.
		/// </summary>
		public void Stop(bool reset)
		{
			stopped = true;
			if (reset)
			{
				_elapsedTime = 0;
				_expired = false;
			}
		}

		public void AddListener(IEventListener listener, Type eventType)
		{
			if (eventType == typeof(TimerExpireEvent))
				_expireListeners.AddOnlyOnce(listener);
		}

		public void RemoveListener(IEventListener listener, Type eventType)
		{
			if (eventType == typeof(TimerExpireEvent))
				_expireListeners.Remove(listener);
		}
	}
}
