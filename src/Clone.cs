/*
 * Duplicates a GameObject, then either keeps the copy at the original's place or moves it to a
 * given point. It then loads the copy's blocks, optionally activates it, restores the original's
 * name and writes the clone to the output Variable. OnExecute chooses between the two static
 * Execute overloads according to clonePositioning. The shorter overload forwards to the longer one
 * with the original's world position, Space.World and no relative offset. After the output is set,
 * SetParent is called on the clone with original.GetParent().
 */
using UnityEngine;

namespace GameFlow
{
	[Help("en", "Creates a duplicate or clone of the specified GameObject.")]
	[Help("es", "Crea un duplicado o clon del GameObject especificado.")]
	[AddComponentMenu("")]
	public sealed class Clone: Function
	{
		[SerializeField] private GameObject _original;
		[SerializeField] private Variable _originalVar;
		[SerializeField] private Positioning _clonePositioning;
		[SerializeField] private Variable _clonePositioningVar;
		[SerializeField] private PositionType _positionType = PositionType.Position;
		[SerializeField] private Vector3 _position;
		[SerializeField] private Variable _positionVar;
		[SerializeField] private Transform _transform;
		[SerializeField] private Variable _transformVar;
		[SerializeField] private Space _space;
		[SerializeField] private bool _relative;
		[SerializeField] private bool _activate = true;


		public Clone():base() {}


		public GameObject original
		{
			get {return _originalVar.GetValue(_original) as GameObject;}
		}

		public Positioning clonePositioning
		{
			get {return (Positioning)_clonePositioningVar.GetValue(_clonePositioning);}
		}

		/// <summary>
		/// The point comes either from the vector, read through _positionVar, or in Transform mode
		/// from the world position of a resolved Transform. Vector3.zero is used when no Transform
		/// resolves.
		/// </summary>
		public Vector3 position
		{
			get
			{
				if(_positionType == PositionType.Position)
				{
					return _positionVar.GetValue(_position);
				}
				else
				{
					Transform transform = _transformVar.GetComponent<Transform>(_transform);
					return transform != null? transform.position: Vector3.zero;
				}
			}
		}

		public Space space
		{
			get {return _space;}
		}

		public bool relative
		{
			get {return _relative;}
		}

		public bool activate
		{
			get {return _activate;}
		}


		protected override void OnExecute()
		{
			GameObject original = _originalVar.GetValue(_original) as GameObject;
			GameObject result = null;

			if(clonePositioning == Positioning.GameObjectPosition)
			{
				result = Clone.Execute(original, _activate);
			}
			else
			{
				result = Clone.Execute(
					original,
					_activate,
					position,
					_space,
					_positionType == PositionType.Position? _relative: false
				);
			}

			_output.SetValue(result);
			// result is non-null only when original was non-null, so original can be dereferenced
			// here.
			if(result != null) result.SetParent(original.GetParent ());
		}


		public static GameObject Execute(GameObject original, bool activate)
		{
			if(original == null) return null;
			return Execute(original, activate, original.transform.position, Space.World, false);
		}

		public static GameObject Execute(GameObject original, bool activate, Vector3 position, Space space, bool relative)
		{
			GameObject clone = null;

			if(original != null)
			{
				// Passing worldPositionStays as true keeps the copy's world pose identical to the
				// original's under the same parent before it is moved.
				clone = UnityEngine.Object.Instantiate<GameObject>(original, original.transform.parent, true);
				if(clone != null)
				{
					// Take an original at (2,0,0) with no rotation or scale and a position of
					// (1,0,0). World absolute puts the clone at (1,0,0) and World relative at
					// (3,0,0). Self goes through the original's TransformPoint, which also gives
					// (3,0,0) but follows the original's rotation and scale.
					if(space == Space.World)
					{
						if(relative)
						{
							clone.transform.position += position;
						}
						else
						{
							clone.transform.position = position;
						}
					}
					else
					{
						clone.transform.position = original.transform.TransformPoint(position);
					}

					Blocks.LoadBlocksInGameObject(clone);
					// When activate is false the clone keeps whatever active state it copied from
					// the original; it is not deactivated.
					if(activate) clone.SetActive(true);
					// Instantiate appends "(Clone)" to the name, so the original's name is
					// restored here.
					clone.name = original.name;
					clone.HideComponents();
				}
			}

			return clone;
		}


		public enum PositionType
		{
			Position,
			Transform
		}

		public enum Positioning
		{
			GameObjectPosition = 0,
			SpecifiedPosition = 1
		}
	}
}
