/*
 * A built-in Camera Variable returning Unity's Camera.main on each read, or null when no camera
 * qualifies.
 */
using UnityEngine;
using Object = UnityEngine.Object;

namespace GameFlow
{
	[Help("en", "A built-in Variable that returns the first enabled Camera tagged as 'MainCamera'.")]
	[Help("es", "Una Variable integrada que devuelve la primera Cámara activada cuyo tag es 'MainCamera'.")]
	[AddComponentMenu("")]
	public sealed class BuiltinMainCamera : BuiltinVariable
	{
		public override Object objectValue
		{
			// Queried on every access rather than cached, so it follows camera changes.
			get { return Camera.main; }
		}

		protected override System.Type GetVariableType()
		{
			return typeof(Camera);
		}

		protected override string GetVariableId()
		{
			return "Main Camera";
		}
	}
}
