/*
 * Clones a prefab GameObject and writes the new instance to the function's output. The clone is
 * made under the prefab's parent while the prefab is briefly deactivated. It is then placed either
 * at the prefab's position or at a given point, in world space or relative to the prefab. Its
 * blocks are loaded next, and it is activated if requested. The prefab-position overload forwards
 * to the full overload with world space and no offset.
 */
using UnityEngine;

namespace GameFlow
{
    [Help("en", "Creates an instance of the specified Prefab.")]
    [Help("es", "Crea una instancia del Prefab especificado.")]
    [AddComponentMenu("")]
    public sealed class Instantiate : Function
    {
        public enum Positioning
        {
            PrefabPosition,
            SpecifiedPosition
        }
        public enum PositionType
        {
            Position,
            Transform
        };

        [SerializeField]
        private GameObject _original = null;

        [SerializeField]
        private Variable _originalVar = null;

        [SerializeField]
        private Positioning _positioning = default(Positioning);

        [SerializeField]
        private Variable _positioningVar = null;

        [SerializeField]
        private Vector3 _position = default(Vector3);

        [SerializeField]
        private Variable _positionVar = null;

        [SerializeField]
        private Transform _transform = null;

        [SerializeField]
        private Variable _transformVar = null;

        [SerializeField]
        private PositionType _positionType = PositionType.Position;

        [SerializeField]
        private Space _space = default(Space);

        [SerializeField]
        private bool _relative = true;

        [SerializeField]
        private bool _activate = true;

        // Getters and Setters.
        //
        public GameObject original { get { return _originalVar.GetValue(_original) as GameObject;  /* > */ } }

        public Positioning positioning { get { return (Positioning)_positioningVar.GetValue(_positioning);  /* > */ } }
        /// <summary>
        /// In Position mode the vector comes from the field or its Variable. Otherwise it is the
        /// world position of the chosen Transform, and the origin when none is found.
        /// </summary>
        public Vector3 position
        {
            get
            {
                if(_positionType == PositionType.Position)
                {
                    return _positionVar.GetValue(_position);
                }

                Transform transform = _transformVar.GetComponent<Transform>(_transform);
                return (transform != null) ? transform.position : Vector3.zero;
            }
        }
        public Space space { get { return _space;  /* > */ } }
        public bool relative { get { return _relative;  /* > */ } }
        public bool activate { get { return _activate;  /* > */ } }

        protected override void OnExecute()
        {
            GameObject original = _originalVar.GetValue(_original) as GameObject;
            GameObject instance = null;
            if(positioning == Positioning.PrefabPosition)
            {
                instance = Execute(original, _activate);
            }
            else
            {
                // relative is forced off when the point comes from a Transform, so that
                // transform's position replaces the clone's position instead of being added to it.
                instance = Execute(original, position, _space, (_positionType == PositionType.Position) ? _relative : false, _activate);
            }
            // A null prefab gives a null instance, and the output is set to null.
            _output.SetValue(instance);
        }

        public static GameObject Execute(GameObject prefab, bool activate)
        {
            if(prefab == null)
            {
                return null;
            }
            return Execute(prefab, prefab.transform.position, Space.World, false, activate);
        }

        public static GameObject Execute(GameObject prefab, Vector3 position, Space space, bool relative, bool activate)
        {
            GameObject instance = null;

            if(prefab != null)
            {
                bool prefabActive = prefab.activeSelf;
                // A clone of an inactive object starts inactive, so its components don't wake
                // before positioning and block loading. The prefab's own active state is restored
                // right after.
                prefab.SetActive(false);
                // Cloning in world space keeps the prefab's world pose while parenting the clone
                // to the prefab's parent.
                instance = UnityEngine.Object.Instantiate<GameObject>(prefab, prefab.transform.parent, true);
                prefab.SetActive(prefabActive);

                if(instance != null)
                {
                    if(space == Space.World)
                    {
                        if(relative)
                        {
                            // The clone starts at the prefab's world position, so the offset adds
                            // to it: a prefab at (1,0,0) with position (0,2,0) gives (1,2,0).
                            instance.transform.position += position;
                        }
                        else
                        {
                            instance.transform.position = position;
                        }
                    }
                    else
                    {
                        // In Self space the point is read in the prefab's local frame, including
                        // its rotation and scale. An unrotated prefab at (1,0,0) with scale 2 and
                        // point (0,1,0) gives (1,2,0).
                        instance.transform.position = prefab.transform.TransformPoint(position);
                    }

                    // Blocks are loaded before activation, so they are in place when the instance
                    // first becomes active.
                    Blocks.LoadBlocksInGameObject(instance);

                    // When activate is false the clone stays inactive, even if the prefab was
                    // active.
                    if(activate)
                    {
                        instance.SetActive(true);
                    }

                    // Overwrites the name Unity gives clones, which has a "(Clone)" suffix.
                    instance.name = prefab.name;
                    instance.HideComponents();
                }
            }

            return instance;
        }
    }
}
