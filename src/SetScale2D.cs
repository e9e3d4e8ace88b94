using UnityEngine;

namespace GameFlow {
	/// <summary>
    /// SetScale2D : Sets the scale of a specified object.
    /// </summary>
	[Help("en", "Sets the 2D scale of the specified object.")]
	[Help("es", "Modifica el tamaño 2D del objeto especificado.")]
	[AddComponentMenu("")]
	public sealed class SetScale2D : TransformAction2D {
		/// <summary>
		/// 2D counterpart of SetScale: the same three input modes, with only x and y computed.
		/// </summary>
		public enum ScaleInputType {
			Vector2,
			Factor,
			Value
		}
		
		#region Variables 			
		[SerializeField] Variable				_inputTypeVar	= null;
		[SerializeField] ScaleInputType			_inputType		= ScaleInputType.Vector2;
		[SerializeField] Variable				_scaleVar		= null;
		[SerializeField] Vector2				_scale			= Vector2.one;
		[SerializeField] Variable				_factorVar		= null;
		[SerializeField] float					_factor	 		= 1f;
		[SerializeField] Variable				_valueVar		= null;
		[SerializeField] float					_value	  		= 1f;
		#endregion
		#region Variable Properties
        public ScaleInputType inputType {
            get { return (ScaleInputType)_inputTypeVar.GetValue(_inputType); }
		}
        public Vector2 scale {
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
				case ScaleInputType.Vector2: Execute( t, scale, relative, multiplier, mask2d );					break;
				// The cast drops z, so only x and y are multiplied by the factor; the Vector2
				// overload of Masked is left to decide z.
				case ScaleInputType.Factor : Execute( t, (Vector2)t.localScale * factor, mask2d );				break;
				case ScaleInputType.Value  : float v = value; 
											 Execute( t, new Vector2( v, v ), mask2d );	            			break;
			}
		}
		
		/// <summary>
        /// Sets the scale of a Transform.
        /// </summary>
        /// <param name="t">Transform affected.</param>
        /// <param name="scale2d">2D scale.</param>
        /// <param name="relative">Whether or not the scale is relative.</param>
        /// <param name="multiplier">Multiplier (for relative scales).</param>
        /// <param name="mask2d">2D Mask that will be applied to the scale.</param>
        public static void Execute( Transform t, Vector2 scale2d, bool relative, float multiplier, Vector2 mask2d ) {
			if ( t == null ) { return; }
			// Relative mode adds scale2d times multiplier to the current x and y, e.g. (1,2) +
			// (1,1) * 0.5 gives (1.5,2.5).
			Vector2 newScale = relative ? (Vector2)t.localScale + scale2d * multiplier : scale2d;
			// This calls the Vector2 overload of Masked; how z is handled depends on that
			// overload.
			t.localScale = t.localScale.Masked( newScale, mask2d );
		}

		/// <summary>
        /// Sets the scale of a Transform.
        /// </summary>
        /// <param name="t">Transform affected.</param>
        /// <param name="newScale">New scale.</param>
        /// <param name="mask2d">2D Mask that will be applied to the scale.</param>
        public static void Execute( Transform t, Vector2 newScale, Vector2 mask2d ) {
			if ( t == null ) { return; }
			t.localScale = t.localScale.Masked( newScale, mask2d );
		}
		#endregion
		#region Coroutines 
		#endregion
	}
}
