/*
 * Gizmo action that draws a solid or dashed line in one color between two points. Each endpoint
 * has its own source: a Vector2, a Vector3 or a Transform's world position, read through that
 * endpoint's Variable. OnExecute resolves both points, then the static Execute sets the handles
 * color and draws.
 */
using UnityEngine;

namespace GameFlow
{
    [Help("en", "Draws a line between the specified points.")]
    [Help("es", "Dibuja una línea entre los puntos especificados.")]
    [AddComponentMenu("")]
    public sealed class DrawLine : DrawGizmosAction
    {
        /// <summary>
        /// Dashed passes true to the dash flag of GizmosUtils.DrawLine, and Solid passes false.
        /// </summary>
        public enum LineType
        {
            Solid,
            Dashed
        }

        /// <summary>
        /// Selects which serialized field supplies an endpoint.
        /// </summary>
        public enum PointType
        {
            [DisplayAs("Vector2")]    Vector2,
            [DisplayAs("Vector3")]    Vector3,
            [DisplayAs("Transform Position")] Transform
        }

        [SerializeField] private LineType  _lineType;

        [SerializeField] private PointType      _point1Type      = PointType.Vector3;
        [SerializeField] private Vector2        _point1Vector2 = Vector2.zero;
        [SerializeField] private Vector3        _point1Vector3 = Vector3.zero;
        [SerializeField] private Transform      _point1Transform = null;

        [SerializeField] private PointType      _point2Type      = PointType.Vector3;
        [SerializeField] private Vector2        _point2Vector2 = Vector2.zero;
        [SerializeField] private Vector3        _point2Vector3 = Vector3.zero;
        [SerializeField] private Transform      _point2Transform = null;

        [SerializeField] private Color      _color   = Color.white;

        [SerializeField] private Variable   _point1Var;
        [SerializeField] private Variable   _point2Var;
        [SerializeField] private Variable   _colorVar;

        /// <summary>
        /// There is nothing to reset, so the serialized defaults stay as they are.
        /// </summary>
        protected override void OnReset()
        {
        }

        protected override void OnExecute()
        {
            // Starts at the origin, so an endpoint whose Transform is missing is drawn at (0, 0,
            // 0).
            var p1 = Vector3.zero;
            // Both Transform cases share this local, and the second lookup overwrites the first.
            Transform tempTransform = null;
            switch (_point1Type)
            {
            case PointType.Vector2:
                // A Vector2 point gets z = 0 through Unity's implicit conversion, so (3, 4)
                // becomes (3, 4, 0).
                p1 = _point1Var.GetValue(_point1Vector2);
                break;

            case PointType.Vector3:
                p1 = _point1Var.GetValue(_point1Vector3);
                break;

            case PointType.Transform:
                tempTransform = _point1Var.GetComponent<Transform>(_point1Transform);
                // A null Transform leaves p1 at the origin and does not skip the draw.
                if (tempTransform != null) { p1 = tempTransform.position; }
                break;
            }

            var p2 = Vector3.zero;
            switch (_point2Type)
            {
            case PointType.Vector2:
                p2 = _point2Var.GetValue(_point2Vector2);
                break;

            case PointType.Vector3:
                p2 = _point2Var.GetValue(_point2Vector3);
                break;

            case PointType.Transform:
                tempTransform = _point2Var.GetComponent<Transform>(_point2Transform);
                if (tempTransform != null) { p2 = tempTransform.position; }
                break;
            }

            Execute(p1, p2, _colorVar.GetValue(_color), _lineType);
        }

        /// <summary>
        /// Sets the handles color first, because the draw call takes no color of its own.
        /// </summary>
        private static void Execute(Vector3 p1, Vector3 p2, Color color, LineType lineType)
        {
            GizmosUtils.SetHandlesColor(color);
            GizmosUtils.DrawLine(p1, p2, lineType == LineType.Dashed);
        }
    }
}
