/*
 * Stops playback on either a legacy Animation component or an Animator, as _targetType selects.
 * The target, clip and animator properties each resolve a reference through its Variable with the
 * inline field passed in. The static Execute overloads do the stopping, so other code can call
 * them directly.
 */
using UnityEngine;
using System;

namespace GameFlow
{
	[AddComponentMenu("")]
	[Help("en","Stops the playback of the specified animation (Animation or Animator).")]
	[Help("es","Detiene la reproducción de la animación (Animation o Animator) especificada.")]
	public sealed class StopAnimation: Action
	{
		public enum TargetType
		{
			Animation,
			Animator
		}

		[SerializeField] private TargetType _targetType;
		[SerializeField] private Animation _anim;
		[SerializeField] private Variable _animVar;
		[SerializeField] private AnimationClip _clip;
		[SerializeField] private Variable _clipVar;
		[SerializeField] private int _clipIndex;
		[SerializeField] private Animator _animator;
		[SerializeField] private Variable _animatorVar;
		[SerializeField] private string _clipName = string.Empty;

		public StopAnimation()
		{
		}

		public Animation target
		{
			get {
				return _animVar.GetComponent<Animation>(_anim);
			}
		}

		public AnimationClip clip
		{
			get {
				return _clipVar.GetValue(_clip) as AnimationClip;
			}
		}

		public Animator animator
		{
			get {
				return _animatorVar.GetComponent<Animator>(_animator);
			}
		}

		protected override void OnExecute()
		{
			switch (_targetType) {
			case TargetType.Animation:
				Execute(target, clip);
				break;
			case TargetType.Animator:
				Execute(animator);
				break;
			}
		}

		public static void Execute(Animation animation, AnimationClip clip)
		{
			if (animation == null) {
				return;
			}

			// With no clip given, the Animation's default clip name is stopped instead. If neither
			// clip exists there is no name to stop, so the call returns.
			if (clip == null && animation.clip == null) {
				return;
			}

			animation.Stop(clip != null ? clip.name : animation.clip.name);
		}

		public static void Execute(Animator animator)
		{
			if (animator == null) {
				return;
			}

			// Animator.StopPlayback ends the playback mode that StartPlayback begins.
			animator.StopPlayback();
		}

		protected override void OnDelegate()
		{
			Skip();
		}
	}
}
