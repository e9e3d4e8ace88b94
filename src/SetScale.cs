using UnityEngine;

namespace GameFlow {
	/// <summary>
    /// SetScale : Sets the scale of a Transform.
    /// </summary>
	[Help("en", "Sets the scale of the specified object.")]
	[Help("es", "Modifica el tamaño del objeto especificado.")]
	[AddComponentMenu("")]
	public sealed class SetScale : TransformAction {
		/// <summary>
		/// Chooses how OnExecute computes the new scale: an explicit vector, the current scale
		/// times a factor, or one value on all three axes.
		/// </summary>
		public enum ScaleInputType {
			Vector3,
			Factor,
			Value
		}
		
		#region Variables 			
		[SerializeField] Variable				_inputTypeVar	= null;
		[SerializeField] ScaleInputType			_inputType		= ScaleInputType.Vector3;
		[SerializeField] Variable				_scaleVar		= null;
		[SerializeField] Vector3				_scale			= Vector3.one;
		[SerializeField] Variable				_factorVar		= null;
		[SerializeField] float					_factor	 		= 1f;
		[SerializeField] Variable				_valueVar		= null;
		[SerializeField] float					_value	  		= 1f;
		#endregion
		#region Variable Properties
        public ScaleInputType inputType {
            // The variable, when set, overrides the serialized enum; its value is cast without a
            // range check.
            get { return (ScaleInputType)_inputTypeVar.GetValue(_inputType); }
		}
        public Vector3 scale {
            get { return _scaleVar.GetValue(_scale); }
		}
        public float factor {
            get { return _factorVar.GetValue(_factor); }
		}
        public float value {
            get { return _valueVar.GetValue(_value); }
		}
		#endregion
		#region Unity Methods 
		#endregion
		#region Public methods
		protected override void OnExecute() {
			Transform t = target;
			if ( t == null ) { return; }
			switch ( inputType ) {
				// Only the Vector3 mode honours relative and multiplier; Factor and Value always
				// set the absolute result.
				case ScaleInputType.Vector3  : Execute( t, scale, relative, multiplier, mask 		);	break;
				// The factor is applied to the current local scale, e.g. (2,1,4) * 0.5 gives
				// (1,0.5,2), before the mask is applied.
				case ScaleInputType.Factor   : Execute( t, t.localScale * factor, mask 				);	break;
				case ScaleInputType.Value    : float v = value; 
											   Execute( t, new Vector3( v, v, v ), mask 			);	break;
			}
		}
		
		/// <summary>
        /// Sets the scale of a Transform to a target value.
        /// </summary>
        /// <param name="t">Transform affected.</param>
        /// <param name="scale">Scale.</param>
        /// <param name="relative">Whether or not the scale is relative.</param>
        /// <param name="multiplier">Multiplier (for relative scales).</param>
        /// <param name="mask">Mask that will be applied to the scale.</param>
        public static void Execute( Transform t, Vector3 scale, bool relative, float multiplier, Vector3 mask ) {
			if ( t == null ) { return; }
			// Relative mode adds instead of multiplying: scale (1,1,1) with input (0.5,0,0) and
			// multiplier 2 gives (2,1,1).
			Vector3 newScale = relative ? t.localScale + scale * multiplier : scale;
			// Masked decides per axis whether the new or the current value is kept, so masked-out
			// axes keep their scale.
			t.localScale = t.localScale.Masked( newScale, mask );
		}
		
		/// <summary>
        /// Sets the scale of a Transform.
        /// </summary>
        /// <param name="t">Transform affected.</param>
        /// <param name="newScale">New scale.</param>
        /// <param name="mask">Mask that will be applied to the scale.</param>
        public static void Execute( Transform t, Vector3 newScale, Vector3 mask ) {
			if ( t == null ) { return; }
			t.localScale = t.localScale.Masked( newScale, mask );
		}
		#endregion
		#region Coroutines 
		#endregion
	}
}
