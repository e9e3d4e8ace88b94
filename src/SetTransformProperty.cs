/*
 * Moves, rotates or scales a Transform, either as a whole vector or along one axis, when the
 * action executes. The target comes through _targetVar or _target, _property picks the case, and
 * that case reads either _vector3Value or the single float _value through _valueVar. When relative
 * is true the value is added to the current one instead of replacing it.
 */
using UnityEngine;
using UnityEngine.UI;

namespace GameFlow
{
	[Help("en", "Sets a property of the specified Transform component.")]
	[Help("es", "Modifica una propiedad del componente Transform especificado.")]
	[AddComponentMenu("")]
	public sealed class SetTransformProperty : Action
	{
		/// <summary>
		/// Sep1 to Sep4 separate groups in the list and have no case in OnExecute, so choosing one
		/// changes nothing; the whole-vector members sit at the end, and reordering any member
		/// shifts saved integer selections.
		/// </summary>
		public enum Property
		{
			LocalPositionX = 0,
			LocalPositionY,
			LocalPositionZ,

			Sep1,

			WorldPositionX,
			WorldPositionY,
			WorldPositionZ,

			Sep2,

			LocalRotationX,
			LocalRotationY,
			LocalRotationZ,

			Sep3,

			WorldRotationX,
			WorldRotationY,
			WorldRotationZ,

			Sep4,

			LocalScaleX,
			LocalScaleY,
			LocalScaleZ,

			LocalPosition,
			WorldPosition,
			LocalRotation,
			WorldRotation,
			LocalScale
		}

		/// <summary>
		/// Read again in every case instead of being cached, so a change to _relativeVar applies
		/// from the next execution.
		/// </summary>
		public bool relative { get { return _relativeVar.GetValue(_relative); } }

		protected override void OnExecute()
		{
			// The target variable wins; the fixed Transform is used only when no variable is
			// set.
			var t = _targetVar.GetComponent(_target);
			if (t == null)
				return;

			switch (_property)
			{
				case Property.LocalPosition:
					{
						var v = _valueVar.GetValue(_vector3Value);
						// Relative adds component-wise: localPosition (1,2,3) with value (0,1,0)
						// becomes (1,3,3); otherwise the value replaces it outright.
						t.localPosition = relative ? t.localPosition + v : v;
						break;
					}

				case Property.LocalPositionX:
					{
						var f = _valueVar.GetValue(_value);
						// Transform properties return Vector3 copies, so one axis is changed on a
						// local and the whole vector written back; for example x=2 and _value=3
						// give 5 when relative and 3 otherwise.
						var v = t.localPosition;
						v.x = relative ? v.x + f : f;
						t.localPosition = v;
						break;
					}

				case Property.LocalPositionY:
					{
						var f = _valueVar.GetValue(_value);
						var v = t.localPosition;
						v.y = relative ? v.y + f : f;
						t.localPosition = v;
						break;
					}

				case Property.LocalPositionZ:
					{
						var f = _valueVar.GetValue(_value);
						var v = t.localPosition;
						v.z = relative ? v.z + f : f;
						t.localPosition = v;
						break;
					}

				case Property.WorldPosition:
				{
					var v = _valueVar.GetValue(_vector3Value);
					t.position = relative ? t.position + v : v;
					break;
				}

				case Property.WorldPositionX:
					{
						var f = _valueVar.GetValue(_value);
						var v = t.position;
						v.x = relative ? v.x + f : f;
						t.position = v;
						break;
					}

				case Property.WorldPositionY:
					{
						var f = _valueVar.GetValue(_value);
						var v = t.position;
						v.y = relative ? v.y + f : f;
						t.position = v;
						break;
					}

				case Property.WorldPositionZ:
					{
						var f = _valueVar.GetValue(_value);
						var v = t.position;
						v.z = relative ? v.z + f : f;
						t.position = v;
						break;
					}

				case Property.LocalRotation:
				{
					var v = _valueVar.GetValue(_vector3Value);
					// Euler angles are read back from the stored rotation and come normalized to
					// 0–360: after setting x to -10, a relative +5 starts from 350 and writes 355,
					// the same angle as -5.
					t.localEulerAngles = relative ? t.localEulerAngles + v : v;
					break;
				}

				case Property.LocalRotationX:
					{
						var f = _valueVar.GetValue(_value);
						var v = t.localEulerAngles;
						v.x = relative ? v.x + f : f;
						t.localEulerAngles = v;
						break;
					}

				case Property.LocalRotationY:
					{
						var f = _valueVar.GetValue(_value);
						var v = t.localEulerAngles;
						v.y = relative ? v.y + f : f;
						t.localEulerAngles = v;
						break;
					}

				case Property.LocalRotationZ:
					{
						var f = _valueVar.GetValue(_value);
						var v = t.localEulerAngles;
						v.z = relative ? v.z + f : f;
						t.localEulerAngles = v;
						break;
					}

				case Property.WorldRotation:
				{
					var v = _valueVar.GetValue(_vector3Value);
					t.eulerAngles = relative ? t.eulerAngles + v : v;
					break;
				}

				case Property.WorldRotationX:
					{
						var f = _valueVar.GetValue(_value);
						// Only one axis is meant to change, but all three are written back, and
						// the other two are re-expressed from the quaternion, so they may read
						// differently afterwards while describing the same rotation.
						var v = t.eulerAngles;
						v.x = relative ? v.x + f : f;
						t.eulerAngles = v;
						break;
					}

				case Property.WorldRotationY:
					{
						var f = _valueVar.GetValue(_value);
						var v = t.eulerAngles;
						v.y = relative ? v.y + f : f;
						t.eulerAngles = v;
						break;
					}

				case Property.WorldRotationZ:
					{
						var f = _valueVar.GetValue(_value);
						var v = t.eulerAngles;
						v.z = relative ? v.z + f : f;
						t.eulerAngles = v;
						break;
					}

				case Property.LocalScale:
				{
					var v = _valueVar.GetValue(_vector3Value);
					// Relative scale adds rather than multiplies: localScale (2,2,2) with value
					// (0.5,0.5,0.5) becomes (2.5,2.5,2.5), not (1,1,1).
					t.localScale = relative ? t.localScale + v : v;
					break;
				}

				case Property.LocalScaleX:
					{
						var f = _valueVar.GetValue(_value);
						var v = t.localScale;
						v.x = relative ? v.x + f : f;
						t.localScale = v;
						break;
					}

				case Property.LocalScaleY:
					{
						var f = _valueVar.GetValue(_value);
						var v = t.localScale;
						v.y = relative ? v.y + f : f;
						t.localScale = v;
						break;
					}

				case Property.LocalScaleZ:
					{
						var f = _valueVar.GetValue(_value);
						var v = t.localScale;
						v.z = relative ? v.z + f : f;
						t.localScale = v;
						break;
					}
			}
		}

		[SerializeField] private Transform _target;
		[SerializeField] private Variable _targetVar;

		[SerializeField] private Property _property;
		[SerializeField] private float _value;
		[SerializeField] private Vector3 _vector3Value;
		[SerializeField] private Variable _valueVar;

		[SerializeField] private bool _relative;
		[SerializeField] private Variable _relativeVar;
	}
}
