using UnityEngine;

namespace GameFlow
{
	/// <summary>
	/// Finishes when the Timer expires or no Timer is set. Outside Play mode, or inside an
	/// ephemeral program, it finishes immediately.
	/// </summary>
	[Help("en", "Waits the specified Timer for expiration.")]
	[Help("es", "Espera hasta que el Timer especificado haya terminado.")]
	[AddComponentMenu("")]
	public sealed class WaitForTimer : Action
	{
		[SerializeField] Timer _target;
		[SerializeField] Variable _targetVar;

		public Timer timer
		{
			get { return _targetVar.GetValue (_target) as Timer; }
		}

		/// <summary>
		/// Set only in OnLoad, and never cleared here.
		/// </summary>
		private bool _finished; // used to allow single iteration in edit mode

		public override bool finished
		{
			get { return _finished || timer == null || timer.expired; }
		}

		protected override void OnReset()
		{
			_target = gameObject.GetComponent<Timer>();
		}

		/// <summary>
		/// An ephemeral program would otherwise wait on the timer without end.
		/// </summary>
		protected override void OnLoad()
		{
			_finished = !Application.isPlaying; // end if in edit mode

			if (!_finished)
			{
				var p = ActionUtils.GetProgram(this);
				_finished |= p != null && p.ephemeral; // or if the program is run forever
			}
		}

		protected override void OnDelegate()
		{
			Skip();
		}
	}
}
