#define TIMER_DEBUG
using UnityEngine;

namespace GameFlow {
/// <summary>
/// Internal Timer class.
/// </summary>
internal class InternalTimer {
	/// <summary>
	/// When true, time is read from realtimeSinceStartup, so it keeps advancing while the game's
	/// time scale is zero.
	/// </summary>
	public bool ignorePause; // unscaled time

	public InternalTimer (float duration) {
		this.duration = duration;
		this.stopped = true;
	}

	public InternalTimer (bool ignorePause=false) {
		this.ignorePause = ignorePause;
		this.unlimited = true;
		this.stopped = true;
	}

	/// <summary>
	/// Gets a value indicating whether this timer is stopped.
	/// </summary>
	/// <value><c>true</c> if stopped; otherwise, <c>false</c>.</value>
	public bool stopped { get; private set; }

	/// <summary>
	/// Duration.
	/// </summary>
	public float duration {
		get {
			return _duration;
		}
		set {
			_duration = value;
			unlimited = false;
		}
	}

	/// <summary>
	/// Gets the elapsed time.
	/// </summary>
	/// <value>The elapsed time.</value>
	public float elapsedTime {
		get {
			if (!stopped) {
				// While running, this is recomputed on each read; when stopped, it returns the
				// value frozen by Stop, Reset or Finish.
				_elapsedTime = _currentTime - _startTime;
				if (!unlimited) {
					_elapsedTime = (_elapsedTime > _duration) ? _duration : _elapsedTime;
				}
			}
			if (_lastTime != _elapsedTime) {
				_lastTime = _elapsedTime;
			}
			return _elapsedTime;
		}
	}

	/// <summary>
	/// Gets the last time.
	/// </summary>
	/// <value>The last time.</value>
	public float lastTime {
		get {
			return _lastTime;
		}
	}

	/// <summary>
	/// Gets the elapsed unit.
	/// Unit type value.
	/// </summary>
	/// <value>The elapsed unit.</value>
	public float elapsedUnit {
		get {
			// A zero or negative duration reports completion (1). For example, 1.5 elapsed over a
			// 3 duration gives 0.5.
			float res = (_duration > 0) ? (elapsedTime / _duration) : 1;
			return res > 1 ? 1 : res;
		}
	}

	/// <summary>
	/// Gets a value indicating whether this timer has expired.
	/// </summary>
	/// <value><c>true</c> if this timer has expired; otherwise, <c>false</c>.</value>
	public bool expired {
		get {
			// With no positive duration, an unlimited timer never expires, while a limited one
			// with zero duration is expired at once.
			return (_duration > 0) ? (elapsedTime >= _duration) : !unlimited;
		}
	}

	/// <summary>
	/// Reset the timer.
	/// </summary>
	public void Reset() {
		_elapsedTime = 0;
		stopped = true;
	}

	// current time obtained through Unity API
	private float _currentTime { get { return ignorePause?Time.realtimeSinceStartup : Time.time; } }

	/// <summary>
	/// Start this timer.
	/// </summary>
	public void Restart() {
		_startTime = _currentTime; 
		stopped = false;
	}

	/// <summary>
	/// Resume this timer.
	/// </summary>
	public void Resume() {
		// Shifts the start back by the stored elapsed time, so, for example, 2s elapsed before
		// stopping continues from 2s; resuming a running timer just restarts it.
		_startTime = _currentTime - (stopped ? _elapsedTime : 0);
		stopped = false;
	}

	/// <summary>
	/// Stop this timer.
	/// </summary>
	public void Stop() {
		_elapsedTime = _currentTime - _startTime;
		stopped = true;
	}

	/// <summary>
	/// Finish this timer.
	/// </summary>
	public void Finish() {
		stopped = true;
		_elapsedTime = _duration;
	}

	private bool unlimited;
	private float _duration;
	private float _startTime;
	private float _elapsedTime;
	private float _lastTime;
}
}
