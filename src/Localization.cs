/*
 * Stores one value per language for a Variable and returns the entry for the active language from
 * each typed getter. Languages live in _languages, and the values live in a per-type list whose
 * positions match it, so entry i of the list in use belongs to _languages[i]; AddItem extends both
 * together. Each overridden getter checks dataType, finds a position with GetLanguageIndex, and
 * falls back to a fixed default when the list is empty or no language matches. Other data types
 * defer to the base Variable. Booleans, enums, toggles and layers share intValues, and tags share
 * stringValues with strings.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace GameFlow {
	/// <summary>
	/// A Localization is simply a Variable wich stores a value per supported Systemlanguage.
	/// </summary>
	[Help( "en", "Definition of a localized variable." )]
	[Help( "es", "Definición de una variable localizada." )]
	[AddComponentMenu( "" )]
	public sealed class Localization : Variable {
		/// <summary>
		/// When set, this language takes priority over GameSettings.language in every lookup. It is
		/// static, so it applies to all Localization instances at once.
		/// </summary>
		public static Language currentLanguage;

		[SerializeField]
		private List<SystemLanguage>	_languages 			= new List<SystemLanguage>();
		[SerializeField]
		private Backing					_backing;
		[SerializeField]
		[TextArea]
		private string					_text;
		[SerializeField]
		private float					_elementHeight 		= 42;
		[SerializeField]
		private List<string>			_stringValues;
		[SerializeField]
		private List<int>				_intValues;
		[SerializeField]
		private List<float>				_floatValues;
		[SerializeField]
		private List<Vector2>			_vector2Values;
		[SerializeField]
		private List<Vector3>			_vector3Values;
		[SerializeField]
		private List<Vector4>			_vector4Values;
		[SerializeField]
		private List<Rect>				_rectValues;
		[SerializeField]
		private List<Color>				_colorValues;
		[SerializeField]
		private List<UnityEngine.Object>	_objectValues;
		[SerializeField]
		private List<AnimationCurve>	_curveValues;
		[SerializeField]
		private List<Bounds>			_boundsValues;
		[SerializeField]
		private List<Quaternion>		_quaternionValues;

		public enum Backing { None
		}
		
		public string key { get { return id; } }
		
		public List<SystemLanguage>		languages 		{ get { return _languages; } }
		/// <summary>
		/// Each list getter creates its list on first access, so lookups and AddItem work even when
		/// the serialized field is null.
		/// </summary>
		List<string>		stringValues	{ get { _stringValues = _stringValues ?? new List<string>();
															return _stringValues; } }
		List<int>			intValues 		{ get { _intValues = _intValues ?? new List<int>(); 
															return _intValues; } }
		List<float>			floatValues		{ get { _floatValues = _floatValues ?? new List<float>();
															return _floatValues; } }
		List<Vector2>		vector2Values	{ get { _vector2Values = _vector2Values ?? new List<Vector2>();
															return _vector2Values; } }
		List<Vector3>		vector3Values	{ get { _vector3Values = _vector3Values ?? new List<Vector3>();
															return _vector3Values; } }
		List<Vector4>		vector4Values	{ get { _vector4Values = _vector4Values ?? new List<Vector4>();
															return _vector4Values; } }
		List<Rect>			rectValues		{ get { _rectValues = _rectValues ?? new List<Rect>();
															return _rectValues; } }
		List<Color>			colorValues		{ get { _colorValues = _colorValues ?? new List<Color>();
															return _colorValues; } }
		List<UnityEngine.Object>	objectValues	{ get { _objectValues = _objectValues ?? new List<UnityEngine.Object>();
															return _objectValues; } }
		List<AnimationCurve> curveValues { get { _curveValues = _curveValues ?? new List<AnimationCurve>();
															return _curveValues; } }
		List<Bounds> boundsValues { get { _boundsValues = _boundsValues ?? new List<Bounds>();
															return _boundsValues; } }
		List<Quaternion> quaternionValues { get { _quaternionValues = _quaternionValues ?? new List<Quaternion>();
															return _quaternionValues; } }
	
		public override string	stringValue {
										get		{ 
													if ( dataType == DataType.String || dataType == DataType.Tag ) {
														// Example: with _languages [English, Spanish],
														// stringValues ["Hello", "Hola"] and Spanish as the
														// current language, the index is 1 and "Hola" is
														// returned. With no entries, or no matching
														// language, the id-based text from GetIdForControls
														// is returned instead.
														int index = stringValues.Count == 0 ? -1 : GetLanguageIndex();
														return index < 0 ? GetIdForControls() : stringValues[ index ];
													}
													return base.stringValue;
												}
									}
	
		public override int		intValue	{
										get		{
													if ( dataType == DataType.Integer || dataType == DataType.Layer ) {
														// With no entries, or no listed language, integers
														// and layers read as 0.
														int index = intValues.Count == 0 ? -1 : GetLanguageIndex();
														return index < 0 ? 0 : intValues[ index ];
													}
													return base.intValue;
												}
									}
		public override float		floatValue	{
										get		{
													if ( dataType == DataType.Float ) {
														int index = floatValues.Count == 0 ? -1 : GetLanguageIndex();
														return index < 0 ? 0 : floatValues[ index ];
													}
													return base.floatValue;
												}
									}
		public override bool		boolValue 	{
										get		{
													if ( dataType == DataType.Boolean ) {
														// Booleans are stored as integers; any nonzero entry
														// reads as true.
														int index = intValues.Count == 0 ? -1 : GetLanguageIndex();
														return index < 0 ? false : intValues[ index ] != 0;
													}
													return base.boolValue;
												}
									}
		public override Vector2	vector2Value {
										get		{
													if ( dataType == DataType.Vector2 ) {
														int index = vector2Values.Count == 0 ? -1 : GetLanguageIndex();
														// Vector fallbacks are zero vectors; new Vector3( 0,
														// 0 ) sets z to 0 as well.
														return index < 0 ? new Vector2( 0, 0 ) : vector2Values[ index ];
													}
													return base.vector2Value;
												}
									}
		
		public override Vector3	vector3Value {
										get		{
													if ( dataType == DataType.Vector3 ) {
														int index = vector3Values.Count == 0 ? -1 : GetLanguageIndex();
														return index < 0 ? new Vector3( 0, 0 ) : vector3Values[ index ];
													}
													return base.vector3Value;
												}
									}
		
		public override Vector4	vector4Value {
										get		{
													if ( dataType == DataType.Vector4 ) {
														int index = vector4Values.Count == 0 ? -1 : GetLanguageIndex();
														return index < 0 ? new Vector4( 0, 0 ) : vector4Values[ index ];
													}
													return base.vector4Value;
												}
									}
		
		public override Rect		rectValue {
										get		{
													if ( dataType == DataType.Rect ) {
														int index = rectValues.Count == 0 ? -1 : GetLanguageIndex();
														return index < 0 ? RectExt.zero : rectValues[ index ];
													}
													return base.rectValue;
												}
									}
		
		public override Color		colorValue	{
										get		{
													if ( dataType == DataType.Color ) {
														int index = colorValues.Count == 0 ? -1 : GetLanguageIndex();
														// With no entries, colors fall back to black,
														// matching the value AddItem gives new rows.
														return index < 0 ? Color.black : colorValues[ index ];
													}
													return base.colorValue;
												}
									}
	
		public override UnityEngine.Object	objectValue {
										get		{
													if ( dataType == DataType.Object ) {
														// Null is returned when no object entry applies.
														int index = objectValues.Count == 0 ? -1 : GetLanguageIndex();
														return index < 0 ? null : objectValues[ index ];
													}
													return base.objectValue;
												}
									}
	
		public override Enum		enumValue	{
										get		{
													if ( dataType == DataType.Enum ) {
														int index = intValues.Count == 0 ? -1 : GetLanguageIndex();
														// The stored integer is converted back to an enum of
														// the variable's type; when nothing matches, the
														// placeholder None.None is returned.
														return index < 0 ? None.None : Enum.ToObject( type, intValues[ index ] ) as Enum;
													}
													return base.enumValue;
												}
									}
		
		public override bool toggleValue { 
										get	{
												if ( dataType == DataType.Toggle ) {
													int index = intValues.Count == 0 ? -1 : GetLanguageIndex();
													return index < 0 ? false : ( intValues[ index ] != 0 );
												}
												return base.toggleValue;
											}
									}
		
		/// <summary>
		/// Tags read through stringValue, which also handles DataType.Tag, so they get the same
		/// language lookup and the same fallback.
		/// </summary>
		public override string	tagValue	{
											get {
												// Tags are stored in stringValues, like strings.
												return stringValue;
											}
									}
		public override int		layerValue	{
											get {
												// Layers are stored in intValues, like integers.
												return intValue;
											}
									}
		
	
		public override AnimationCurve	animationCurveValue	{
											get	{
													if ( dataType == DataType.AnimationCurve ) {
														int index = curveValues.Count == 0 ? -1 : GetLanguageIndex();
														// A new, empty AnimationCurve is created on each
														// call when there is no entry.
														return index < 0 ? new AnimationCurve() : curveValues[ index ];
													}
													return base.animationCurveValue;
												}
									}
		
		public override Bounds	boundsValue	{
											get	{
												if ( dataType == DataType.Bounds ) {
													int index = boundsValues.Count == 0 ? -1 : GetLanguageIndex();
													return index < 0 ? BoundsExt.zero : boundsValues[ index ];
												}
												return base.boundsValue;
											}
									}
		
		public override Quaternion	quaternionValue	{
											get	{
												if ( dataType == DataType.Quaternion ) {
													int index = quaternionValues.Count == 0 ? -1 : GetLanguageIndex();
													// Quaternions fall back to identity, not an all-zero
													// rotation.
													return index < 0 ? Quaternion.identity : quaternionValues[ index ];
												}
												return base.quaternionValue;
											}
									}

		protected override void OnReset()
		{
			MakeReadOnly();
		}
	
		/// <summary>
		/// Looks up the active language in _languages, then the default from LocalizationSettings,
		/// and returns -1 when neither is listed. IndexOf returns the first match, so a language
		/// listed twice only ever has its first entry read. Example: with _languages [English,
		/// Spanish], current language French and default English, the result is 0.
		/// </summary>
		private int GetLanguageIndex()
		{
			SystemLanguage language = currentLanguage != null ? currentLanguage.systemLanguage : GameSettings.language.systemLanguage; 
			int index = _languages.IndexOf( language );
			if ( index < 0 )
				index = _languages.IndexOf( LocalizationSettings.GetDefaultLanguage().systemLanguage );
			return index;
		}
		
		/// <summary>
		/// Appends a language row plus a matching default value to the list used by the current
		/// data type, keeping positions aligned. The new row is always English, so a second call
		/// adds a duplicate that lookups never reach until its language is changed.
		/// </summary>
		public void AddItem()
		{
			_languages.Add( SystemLanguage.English );
			switch ( dataType ) {
				case DataType.String:
					stringValues.Add("");
					break;
				case DataType.Integer:
				case DataType.Boolean:
				case DataType.Enum:
				case DataType.Toggle:
				case DataType.Layer:
					// Integer-backed types share intValues, so booleans and toggles start false
					// and layers start at 0.
					intValues.Add(0);
					break;
				case DataType.Float:
					floatValues.Add(0.0f);
					break;
				case DataType.Vector2:
					vector2Values.Add( new Vector2() );
					break;
				case DataType.Vector3:
					vector3Values.Add( new Vector3() );
					break;
				case DataType.Vector4:
					vector4Values.Add( new Vector4() );
					break;
				case DataType.Rect:
					rectValues.Add( RectExt.zero );
					break;
				case DataType.Color:
					colorValues.Add( Color.black );
					break;
				case DataType.Object:
					objectValues.Add( null );
					break;
				case DataType.Tag:
					// Tags start as Untagged rather than an empty string.
					stringValues.Add("Untagged");
					break;
				case DataType.AnimationCurve:
					curveValues.Add( new AnimationCurve() );
					break; 
				case DataType.Bounds:
					boundsValues.Add( BoundsExt.zero );
					break;
				case DataType.Quaternion:
					quaternionValues.Add( Quaternion.identity );
					break;
			}
		}

		public override string GetTypeForSelectors()
		{
			// Example: a variable whose typeName is String is listed as "Localized String".
			return "Localized " + typeName;
		}
	
		}
}
