/*
 * Applies a color to the colorable components a GameObject carries: its Renderer's material, a UI
 * Text and a UI Image. The target and color properties resolve the inspector values through
 * Variables. OnExecute passes them to the static Execute, which can also be called directly with
 * any object and color.
 */
using UnityEngine;
using UnityEngine.UI;

namespace GameFlow
{
	/// <summary>
	/// Sets the color of the specified object.
	/// </summary>
	[Help("en","Sets the color of the specified object.")]
    [Help("es", "Cambia el color del objeto especificado.")]
    [AddComponentMenu("")]
	public sealed class SetColor : Action
	{
        //+++++++++++++++++++++++//
        // INSPECTOR PROPERTIES //
        //+++++++++++++++++++++++//

        [SerializeField] private GameObject _target;
		[SerializeField] private Variable _targetVar;
		[SerializeField] private Variable _colorVar;
		[SerializeField] private Color _color = Color.white;
		
		//++++++++++++++++++++++++++//
		// VARIABLE PROPERTY ACCESS //
		//++++++++++++++++++++++++++//
		
		public GameObject target
		{
			// The as-cast makes a variable holding anything other than a GameObject resolve to
			// null, which Execute then ignores.
			get { return _targetVar.GetValue( _target ) as GameObject; }
		}
		
		public Color color
		{
			get { return _colorVar.GetValue( _color ); }
		}
		
		//+++++++++++++++//
		// ACTION LOGIC //
		//+++++++++++++++//

		protected override void OnReset()
		{
			// Defaults the target to the GameObject this action is on.
			_target = gameObject;
		}
		
		protected override void OnExecute()
		{
			Execute( target, color );
		}
		
		public static void Execute( GameObject target, Color color )
		{
			if( target == null ) return;
			
			// The three component checks are independent, so an object with more than one of these
			// components has each of them recolored.
			Renderer r = target.GetComponent<Renderer>();
			if( r != null )
			{
				// Reading Renderer.material gives this renderer its own material instance, so the
				// new color does not reach other objects sharing the original material.
				r.material.color = color;
			}
			
			Text t = target.GetComponent<Text>();
			if( t != null )
			{
				t.color = color;
			}
			
			Image i = target.GetComponent<Image>();
			if( i != null )
			{
				i.color = color;
			}
		}
		
		//++++++++++++++++++++//
		// REUSABLE BEHAVIOUR //
		//++++++++++++++++++++//

		protected override void OnDelegate()
		{
			Skip();
		}
	}
}
