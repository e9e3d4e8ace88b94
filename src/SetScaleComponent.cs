using UnityEngine;

namespace GameFlow {
	/// <summary>
    /// SetScaleComponent : Sets the value of a component of the scale of the specified Transform.
    /// </summary>
	[Help("en", "Sets the value of a component of the scale of the specified Transform.")]
	[Help("es", "Modifica el valor de una componente del tamaño del Transform especificado.")]
	[AddComponentMenu("")]
	public sealed class SetScaleComponent : TransformAction {
		#region Variables 
		[SerializeField] Vector3Component		_component;
		[SerializeField] Variable				_componentVar	= null;	
		[SerializeField] float					_value	  		= 1f;
		[SerializeField] Variable				_valueVar		= null;
		#endregion
		#region Variable Properties
        public Vector3Component component {
            // The variable's value is cast to Vector3Component without a range check; a value
            // outside X, Y and Z hits no case below and leaves the scale unchanged.
            get { return (Vector3Component)_componentVar.GetValue(_component); }
		}
        public float value {
            get { return _valueVar.GetValue(_value); }
		}
		#endregion 
		#region Unity Methods 
		#endregion
		#region Public methods
		protected override void OnExecute() {
			Execute( target, component, value, relative, multiplier );
		}
		
		/// <summary>
        /// Sets the value of a component of the scale of the specified Transform.
        /// Possible values for component: x,y,z
        /// </summary>
        /// <param name="t">Transform affected.</param>
        /// <param name="component">Component.</param>
        /// <param name="value">Value.</param>
        /// <param name="relative">Whether or not it is relative.</param>
        /// <param name="multiplier">Multiplier (for relative scales).</param>
        public static void Execute( Transform t, Vector3Component component, float value, bool relative, float multiplier ) {
			if ( t == null ) { return; }
			// Transform.localScale returns a copy, so the changed axis only takes effect when the
			// whole vector is assigned back at the end.
			Vector3 scale = t.localScale;
			switch ( component ) {
				// In relative mode the value is added, not multiplied: x 2 with value 1 and
				// multiplier 3 gives 5.
				case Vector3Component.X : scale.x = relative ? scale.x + value * multiplier : value;				break;
				case Vector3Component.Y	: scale.y = relative ? scale.y + value * multiplier : value;				break;
				case Vector3Component.Z : scale.z = relative ? scale.z + value * multiplier : value;				break;
			}
			t.localScale = scale;
		}
		#endregion
		#region Coroutines
		#endregion
	}
}
