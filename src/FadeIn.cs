/*
 * Raises a target GameObject's alpha from fully transparent to fully opaque over the action's
 * duration, optionally after a delay. OnSetup caches the target's Renderer material, Text, Image
 * and CanvasGroup when present, then starts a separate delay timer. While a delay is pending it
 * also stops the main timer. OnExecute holds the start alpha until the delay timer expires, then
 * resumes the main timer and interpolates by its normalized progress. SetAlpha pushes one alpha
 * value into every cached component, and the action counts as finished only when the base timing
 * and the delay timer are both done.
 */
using UnityEngine;
using UnityEngine.UI;

namespace GameFlow
{
	/// <summary>Makes the specified GameObject appear gradually.</summary>
	[Help("en", "Makes the specified GameObject appear gradually.")]
	[Help("es", "Hace aparecer gradualmente el GameObject especificado.")]
	[AddComponentMenu("")]
	public sealed class FadeIn : TimeAction
	{
		#region Public Properties

		public GameObject target
		{
			// Resolved anew on every access through _targetVar, with _target passed in; the result
			// may be null.
			get { return _targetVar.GetValue(_target) as GameObject; }
		}
		
		#endregion

		#region Static Fields

		/// <summary>
		/// Copied into _startAlpha and _endAlpha in OnSetup.
		/// </summary>
		private static float _START_ALPHA = 0.0f;
		private static float _END_ALPHA = 1.0f;
		
		#endregion

		#region Private Fields

		[SerializeField]
		private GameObject _target;
		[SerializeField]
		private Variable _targetVar;
		[SerializeField]
		private float _delay;
		[SerializeField]
		private Variable _delayVar;
		
		private float _startAlpha;
		private float _endAlpha;
		
		private CanvasGroup _canvasGroup;
		private Material _material;
		private Text _text;
		private Image _image;
		
		/// <summary>
		/// Null marks an action whose target was missing at setup; OnExecute and finished both test
		/// for it.
		/// </summary>
		private InternalTimer _delayTimer;
		
		#endregion
		#region Protected Methods

		protected override void OnReset()
		{
			// By default the fade acts on the GameObject that owns this action.
			_target = gameObject;
		}

		protected override void OnSetup()
		{
			if (target == null)
			{
				// Clearing the timer stops OnExecute from fading and keeps finished from waiting
				// on a delay timer from a previous run.
				_delayTimer = null;
				Finish();
				return;
			}

			Renderer renderer = target.GetComponent<Renderer>();
			// Renderer.material gives this renderer its own material instance, so the fade does
			// not alter other objects that share the material.
			_material = (renderer != null ? renderer.material : null);

			_text = target.GetComponent<Text>();
			_image = target.GetComponent<Image>();
			_canvasGroup = target.GetComponent<CanvasGroup>();

			// Setup alpha values:
			_startAlpha = _START_ALPHA;
			_endAlpha = _END_ALPHA;

			float delayDuration = _delayVar.GetValue(_delay);
			StartDelayTimer(delayDuration);

			// With a delay the main timer is held, so elapsedUnit does not advance during the
			// wait; OnExecute resumes it once the delay expires.
			if (delayDuration > 0.0f)
			{	StopTimer();
			}

			// The object starts hidden (alpha 0) when there is a delay or a duration; with both at
			// zero it jumps straight to the end alpha of 1.
			SetAlpha(delayDuration > 0.0f || this.duration > 0.0f ? _startAlpha : _endAlpha);
		}

		private void StartDelayTimer(float delayDuration)
		{
			_delayTimer = new InternalTimer(delayDuration);

			Program p = ActionUtils.GetProgram(this);
			// The delay timer follows the program's pause setting; with no program found it keeps
			// running while the game is paused.
			_delayTimer.ignorePause = (p != null ? p.ignorePause : true);

			_delayTimer.Restart();
		}

		protected override void OnExecute()
		{
			// An action without a target ended in OnSetup.
			if (_delayTimer == null)
			{	return;
			}

			float elapsed;

			// Holds the start alpha while a positive delay is still running; a zero delay skips
			// this branch at once.
			if (_delayTimer.duration > 0.0f && !_delayTimer.expired)
			{	elapsed = 0.0f;
			}
			else
			{
				if (timerStopped)
				{	ResumeTimer();
				}

				// A zero duration gives 1, meaning full opacity at once. Example: with a 2 s
				// duration and half of it elapsed, elapsedUnit is 0.5 and Lerp(0, 1, 0.5) yields
				// alpha 0.5.
				elapsed = (duration > 0.0f ? elapsedUnit : 1.0f);
			}

			float alpha = Mathf.Lerp(_startAlpha, _endAlpha, elapsed);
			SetAlpha(alpha);
		}
		
		/// <summary>
		/// Only the alpha channel changes and the RGB values are kept. Missing components are
		/// skipped, so a target with none of the four is left unchanged.
		/// </summary>
		private void SetAlpha(float a)
		{
			Color c;

			if (_material != null)
			{
				c = _material.color;
				c.a = a;
				_material.color = c;
			}

			if (_text != null)
			{
				c = _text.color;
				c.a = a;
				_text.color = c;
			}
			
			if (_image != null)
			{
				c = _image.color;
				c.a = a;
				_image.color = c;
			}

			if (_canvasGroup != null)
			{	_canvasGroup.alpha = a;
			}
		}

		public override bool finished
		{
			get
			{
				// A target that was missing at setup leaves the delay timer null, so only the base
				// state decides.
				return base.finished && (_delayTimer == null || _delayTimer.expired);
			}
		}
		
		#endregion
	}
}
