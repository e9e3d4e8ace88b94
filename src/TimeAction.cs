/*
 * Base for actions that last a duration: Setup restarts an internal timer from duration, and the
 * action counts as finished once the timer expires or the subclass calls Finish. Outside play
 * mode, or inside an ephemeral program, it finishes right after Setup.
 */
namespace GameFlow {
  using System;
  using UnityEngine;

  public abstract class TimeAction : Action {
    [SerializeField]
    private float _duration;
    [SerializeField]
    private Variable _durationVar;

    public float duration {
      // _durationVar.GetValue receives the serialized number as its default.
      get { return _durationVar.GetValue(_duration); }
      protected set {
        _duration = value;
        // Setting a literal drops the variable link.
        _durationVar = null;
        _timer.duration = value;
      }
    }

    public float elapsedTime {
      get { return _timer.elapsedTime; }
    }

    public float elapsedUnit {
      get { return _timer.elapsedUnit; }
    }

    protected bool timerStopped {
      get { return _timer.stopped; }
    }

    public float lastTime {
      get { return _timer.lastTime; }
    }

    private InternalTimer _timer = new InternalTimer(0.0f);

    internal override void _OnReset() {
      _duration = GetDefaultDuration();
      OnReset();
    }

    public virtual float GetDefaultDuration() {
      return 1.0f;
    }

    private bool _finishAfterSetup;

    internal override void _OnLoad() {
      // Fixed at load time, so it reflects whether the game was playing when the action loaded.
      _finishAfterSetup = !Application.isPlaying;
      if (!_finishAfterSetup) {
        Program program = ActionUtils.GetProgram(this);
        _finishAfterSetup |= program != null && program.ephemeral;
      }

      base._OnLoad();
    }

    bool _finished;

    internal override void _OnSetup() {
      _finished = false;

      StartTimer();
      OnSetup();

      if (_finishAfterSetup) {
        _finished = true;
        _timer.Finish();
      }
    }

    protected void StartTimer() {
      _timer.duration = duration;
      Program program = ActionUtils.GetProgram(this);
      // Without an owning program the timer ignores pause.
      _timer.ignorePause = program != null ? program.ignorePause : true;
      _timer.Restart();
    }

    protected void StopTimer() {
      if (_timer != null)
        _timer.Stop();
    }

    protected void ResumeTimer() {
      if (_timer != null)
        _timer.Resume();
    }

    protected void Finish() {
      _finished = true;
    }

    public override bool finished {
      get {
        // A null timer also counts as finished.
        return _finished || _timer == null || _timer.expired;
      }
    }

    public override bool immediate {
      get { return _timer.duration == 0.0f; }
    }
  }
}
