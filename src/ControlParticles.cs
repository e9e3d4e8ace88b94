/*
 * Applies one of six commands to a resolved ParticleSystem: clear, emit, play, pause, stop or
 * toggle. The child flag, the emit count and the stop behaviour each come through their own
 * Variable, while the command is read only from the serialized _action field.
 */
using UnityEngine;

namespace GameFlow
{
	[Help("en", "Controls the specified ParticleSystem component.")]
	[Help("es", "Controla el componente ParticleSystem especificado.")]
	[AddComponentMenu("")]
	public sealed class ControlParticles: GameFlow.Action
	{
		[SerializeField] private ParticleSystem _particleSystem;
		[SerializeField] private Variable _particleSystemVar;
		[SerializeField] private Action _action = Action.Play;
		[SerializeField] private bool _withChildren = true;
		[SerializeField] private Variable _withChildrenVar;
		[SerializeField] private int _count = 10;
		[SerializeField] private Variable _countVar;
		[SerializeField] private ParticleSystemStopBehavior _stopBehaviour = ParticleSystemStopBehavior.StopEmitting;
		[SerializeField] private Variable _stopBehaviourVar;


		public ControlParticles():base() {}


		public bool withChildren
		{
			get {return _withChildrenVar.GetValue(_withChildren);}
		}

		public int count
		{
			get {return _countVar.GetValue(_count);}
		}

		public ParticleSystemStopBehavior stopBehaviour
		{
			get {return (ParticleSystemStopBehavior)_stopBehaviourVar.GetValue(_stopBehaviour);}
		}


		protected override void OnExecute()
		{
			ParticleSystem particleSystem = _particleSystemVar.GetComponent<ParticleSystem>(_particleSystem);
			if(particleSystem == null) return;

			switch(_action)
			{
				case Action.Clear:
				particleSystem.Clear(withChildren);
				break;

				case Action.Emit:
				// Emit spawns count particles at once and takes no child flag, so the default of
				// 10 adds ten particles.
				particleSystem.Emit(count);
				break;

				case Action.Play:
				particleSystem.Play(withChildren);
				break;

				case Action.Pause:
				particleSystem.Pause(withChildren);
				break;

				case Action.Stop:
				// stopBehaviour decides whether only emission stops or existing particles are
				// cleared too. StopEmitting is the default.
				particleSystem.Stop(withChildren, stopBehaviour);
				break;

				case Action.Toggle:
				// A stopped or paused system starts playing. Any other state is stopped with the
				// same behaviour as Stop.
				if(particleSystem.isStopped || particleSystem.isPaused)
				{
					particleSystem.Play(withChildren);
				}
				else
				{
					particleSystem.Stop(withChildren, stopBehaviour);
				}
				break;
			}
		}


		protected override void OnDelegate()
		{
			// OnDelegate calls Skip instead of sending a command.
			Skip();
		}


		/// <summary>
		/// Unity stores the chosen value by its numeric position, so reordering or inserting
		/// entries changes what saved actions do.
		/// </summary>
		public enum Action
		{
			Clear,
			Emit,
			Play,
			Pause,
			Stop,
			Toggle
		}
	}
}
