/*
 * Base class for gizmo actions that draw a bounding box. It takes the box from a Transform
 * hierarchy, a MeshRenderer, a 3D or 2D collider, or a literal Bounds value. It chooses the
 * selected or unselected color depending on whether the object or a parent counts as selected.
 * Both are then passed to the abstract Draw that subclasses implement.
 */
using UnityEngine;

namespace GameFlow
{
    [Help("en", "Draws the bounding box of the specified Transform.")]
    [Help("es", "Dibuja la caja que delimita al Transform especificado.")]
    [AddComponentMenu("")]
    public abstract class BaseDrawBounds : DrawGizmosAction
    {
        public enum TargetType { Transform, Mesh, Collider, Bounds, Collider2D }
        [SerializeField] private TargetType _targetType = TargetType.Transform;

        [SerializeField] private Transform _transform = null;
        [SerializeField] private Variable _transformVar = null;
        [SerializeField] private MeshRenderer _mesh = null;
        [SerializeField] private Variable _meshVar = null;
        [SerializeField] private Collider _collider = null;
        [SerializeField] private Variable _colliderVar = null;
        [SerializeField] private Collider2D _collider2d = null;
        [SerializeField] private Variable _collider2dVar = null;
        [SerializeField] private Bounds _bounds = new Bounds();
        [SerializeField] private Variable _boundsVar = null;

        [SerializeField] private Color _selectedColor = new Color(1f, 1f, 0f, 0.75f);
        /// <summary>
        /// Both defaults are the same yellow; only the opacity differs, 0.75 when selected and 0.25
        /// otherwise.
        /// </summary>
        [SerializeField] private Color _unselectedColor = new Color(1f, 1f, 0f, 0.25f);
        [SerializeField] private Variable _selectedColorVar = null;
        [SerializeField] private Variable _unselectedColorVar = null;

        /// <summary>
        /// Prefills the Transform, Collider and MeshRenderer fields from the host GameObject; the
        /// Collider2D field is not prefilled.
        /// </summary>
        protected override void OnReset()
        {
            _transform = gameObject.GetComponent<Transform>();
            _collider = gameObject.GetComponent<Collider>();
            _mesh = gameObject.GetComponent<MeshRenderer>();
        }

        protected override void OnExecute()
        {
            var bounds = new Bounds(Vector3.zero, Vector3.zero);
            // The Bounds target has no object, so selected stays false and that target is always
            // drawn in the unselected color.
            bool selected = false;

            switch (_targetType)
            {
                case TargetType.Transform:
                    var t = _transformVar.GetComponent(_transform);

                    if (t == null)
                    {
                        return;
                    }

                    // The target counts as selected if either the object itself is in the
                    // selection or SelectionContainsParentOf reports a match.
                    selected = HierarchyUtils.SelectionContains(t.gameObject) ||
                               HierarchyUtils.SelectionContainsParentOf(t.gameObject);
                    bounds = TransformUtils.CalculateBounds(t);
                    break;

                case TargetType.Mesh:
                    var m = _meshVar.GetComponent(_mesh);

                    if (m == null)
                    {
                        return;
                    }

                    selected = HierarchyUtils.SelectionContains(m.gameObject) ||
                               HierarchyUtils.SelectionContainsParentOf(m.gameObject);
                    bounds = m.bounds;
                    // Renderer bounds are a world-space box around the geometry. This keeps its
                    // size but moves its center to the Transform's position, so the box surrounds
                    // the pivot.
                    bounds.center = m.GetComponent<Transform>().position;
                    break;

                case TargetType.Collider:
                    var c = _colliderVar.GetComponent(_collider);

                    if (c == null)
                    {
                        return;
                    }

                    selected = HierarchyUtils.SelectionContains(c.gameObject) ||
                               HierarchyUtils.SelectionContainsParentOf(c.gameObject);
                    // Collider bounds are used exactly as the physics engine reports them.
                    bounds = c.bounds;
                    break;

                case TargetType.Collider2D:
                    var d = _collider2dVar.GetComponent(_collider2d);

                    if (d == null)
                    {
                        return;
                    }

                    selected = HierarchyUtils.SelectionContains(d.gameObject) ||
                               HierarchyUtils.SelectionContainsParentOf(d.gameObject);
                    bounds = d.bounds;
                    break;

                case TargetType.Bounds:
                    bounds = _boundsVar.GetValue(_bounds);
                    break;
            }

            // Each color is read through its own Variable, with the inspector color as the
            // default.
            var color = selected ? _selectedColorVar.GetValue(_selectedColor) : _unselectedColorVar.GetValue(_unselectedColor);

            // Only an alpha of exactly zero skips drawing; any small nonzero alpha is still drawn.
            if (color.a == 0f)
            {
                // There is no point in drawing this.
                return;
            }

            Draw(bounds, color);
        }

        /// <summary>
        /// Receives the resolved box and color; subclasses decide how to render them.
        /// </summary>
        protected abstract void Draw(Bounds bounds, Color color);
    }
}
