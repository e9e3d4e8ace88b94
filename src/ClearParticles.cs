/*
 * Clears the live particles of a ParticleSystem resolved through _targetVar when the target type
 * is System.
 */
using UnityEngine;

namespace GameFlow
{
	[Help("en", "Removes all particles from the specified ParticleSystem or ParticleEmitter.")]
	[Help("es", "Elimina todas las partículas del ParticleSystem o ParticleEmitter especificado.")]
	[AddComponentMenu("")]
	public sealed class ClearParticles: Action
	{
		[SerializeField] private TargetType _targetType;
		[SerializeField] private ParticleSystem _targetSystem;
		[SerializeField] private Variable _targetVar;


		public ClearParticles():base() {}


		protected override void OnExecute()
		{
			switch(_targetType)
			{
				case TargetType.System:
				// The value is cast with as, so a Variable holding anything other than a
				// ParticleSystem yields null and nothing is cleared.
				ParticleSystem particleSystem = _targetVar.GetValue(_targetSystem) as ParticleSystem;
				if(particleSystem != null) particleSystem.Clear();
				break;

				case TargetType.Emitter:
				break;
			}
		}


		protected override void OnDelegate()
		{
			// OnDelegate calls Skip rather than running the clear.
			Skip();
		}


		public enum TargetType
		{
			System,
			Emitter	
		}
	}
}
