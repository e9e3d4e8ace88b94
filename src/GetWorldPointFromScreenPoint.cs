/*
 * Turns a screen position into a world point using the main camera and writes the result as a
 * Vector3. It either raycasts into the physics scene or projects the point directly.
 */
using UnityEngine;

namespace GameFlow
{
    ///<summary>Gets a 3D world point from the specified 2D screen point.</summary>
    [Help("en", "Gets a 3D world point from the specified 2D screen point.")]
    [Help("es", "Obtiene un punto 3D a partir del punto de pantalla 2D especificado.")]
    [AddComponentMenu("")]
    public sealed class GetWorldPointFromScreenPoint : Function
    {
        [SerializeField] private Vector2 _position;
        [SerializeField] private Variable _positionVar;
        /// <summary>
        /// True selects the raycast path; false selects direct projection.
        /// </summary>
        [SerializeField] private bool _useRaycasting = true;

        protected override void OnExecute()
        {
            if (_output == null) return;

            // The position comes from _positionVar, with _position as the fallback.
            Vector2 position = _positionVar.GetValue(_position);

            Camera cam = Camera.main;
            // Camera.main is null when no enabled camera is tagged MainCamera, and then nothing is
            // written.
            if (cam == null) return;

            if (_useRaycasting)
            {
                // The ray starts at the camera and passes through the given pixel.
                UnityEngine.Ray ray = cam.ScreenPointToRay(new Vector3(position.x, position.y));
                UnityEngine.RaycastHit hit;

                if (Physics.Raycast(ray, out hit))
                {
                    _output.SetValue(hit.point);
                }
                else
                {
                    // A miss writes Vector3.zero.
                    _output.SetValue(Vector3.zero);
                }
            }
            else
            {
                // The Vector2 becomes a Vector3 with z equal to 0, and ScreenToWorldPoint treats z
                // as the distance in world units from the camera.
                Vector3 worldPoint = cam.ScreenToWorldPoint(position);
                _output.SetValue(worldPoint);
            }
        }
    }
}
