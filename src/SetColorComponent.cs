/*
 * Changes one channel of a Color stored in a Variable and leaves the other channels as they were.
 * OnExecute picks the int or float overload of Execute according to _valueType. Each overload
 * reads the variable's color, replaces the chosen channel and writes the whole color back with
 * SetValue.
 */
using UnityEngine;

namespace GameFlow
{
	/// <summary>
	/// Sets the value of a specified component of a specified color.
	/// </summary>
	[Help("en","Sets a component of the specified color.")]
    [Help("es", "Cambia una component del color especificado.")]
    [AddComponentMenu("")]
	public sealed class SetColorComponent : Action
	{
		//+++++++++++++++++//
		// PUBLIC ENUMS	//
		//+++++++++++++++++//
		
		public enum ValueType
		{
			Integer,
			Float
		}
		
		//+++++++++++++++++++++//
		// INSPECTOR PROPERTIES //
		//+++++++++++++++++++++//

		[SerializeField] private Variable _variable;
		[SerializeField] private ColorComponent _component;
		[SerializeField] private Variable _componentVar;
		/// <summary>
		/// Integer values are treated as 0–255 and scaled to Unity's 0–1 range; Float values are
		/// written to the channel unchanged.
		/// </summary>
		[SerializeField] private ValueType _valueType;
		[SerializeField] private int _value;
		[SerializeField] private float _floatValue;
		[SerializeField] private Variable _valueVar;
		
		//++++++++++++//
		// ACTION LOGIC //
		//+++++++++++++=//

		protected override void OnExecute()
		{
			if( _valueType == ValueType.Integer )
			{
				Execute( _variable, component, _valueVar.GetValue( _value ) );
			}
			else if( _valueType == ValueType.Float )
			{
				Execute( _variable, component, _valueVar.GetValue( _floatValue ) );
			}
		}
		
		public ColorComponent component
		{
			get { return (ColorComponent)_componentVar.GetValue( _component ); }
		}
	
		public static void Execute( Variable variable, ColorComponent component, int value )
		{
			// A null variable leaves nothing to change.
			if( variable == null ) return;
			Color c = variable.colorValue;
			switch( component )
			{
				// Dividing by 255f maps 255 to 1.0 and 128 to about 0.502. Values outside 0–255
				// give channels outside 0–1, since Color does not clamp.
				case ColorComponent.R: c.r = value / 255f; break;
				case ColorComponent.G: c.g = value / 255f; break;
				case ColorComponent.B: c.b = value / 255f; break;
				case ColorComponent.A: c.a = value / 255f; break;
			}
			variable.SetValue( c );
		}
		
		public static void Execute( Variable variable, ColorComponent component, float value )
		{
			if( variable == null ) return;
			Color c = variable.colorValue;
			switch( component )
			{
				// Float input is stored as given, so 0.5 sets the channel to half intensity.
				case ColorComponent.R: c.r = value; break;
				case ColorComponent.G: c.g = value; break;
				case ColorComponent.B: c.b = value; break;
				case ColorComponent.A: c.a = value; break;
			}
			// Color is a struct, so c is a copy of colorValue; without this write-back the
			// variable would keep its old color.
			variable.SetValue( c );
		}
		
		//++++++++++++++++++//
		// DELEGATED ACTION //
		//++++++++++++++++++//

		protected override void OnDelegate()
		{
			Skip();
		}
	}
}
