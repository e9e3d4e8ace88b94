/*
 * Casts a ray through the 3D or 2D physics engine, limited to a layer mask, and reports where it
 * hit. Ray here is GameFlow's own type, carrying rayType, origin, direction and length, which is
 * why Unity's physics types are written with the UnityEngine prefix. OnExecute picks the engine
 * from rayType and takes the first entry RaycastAll returns. It writes that point either in world
 * space or converted into the local space of the transform that was hit. The static Execute and
 * Execute2D repeat these steps and return a caller-supplied fallback instead of writing nothing.
 */
using UnityEngine;

namespace GameFlow
{
    [Help("en","Gets the impact point after casting the specified Ray.")]
    [Help("es","Devuelve el punto de impacto resultado de lanzar el rayo (Ray) especificado.")]
    [AddComponentMenu("")]
    public sealed class GetImpactPoint : Function
    {
        [SerializeField] private Ray _ray = null;
        [SerializeField] private Variable _rayVar = null;

        /// <summary>
        /// Only colliders on layers set in this mask are considered, by both the 3D and the 2D
        /// cast.
        /// </summary>
        [SerializeField] private LayerMask _layers;
        
        [SerializeField] private Space _space = Space.World;
        [SerializeField] private Variable _spaceVar = null;
        
        #region EVENT HANDLERS

        protected override void OnReset()
        {
            // Default mask assigned on reset; LayerMask converts implicitly from an int bit field.
            _layers = 65531;
        }

        protected override void OnExecute()
        {
            if (_output == null)
                return;

            // The as cast yields null when the resolved value is not a GameFlow Ray, and the next
            // check treats that like a missing ray.
            Ray ray = _rayVar.GetValue(_ray) as Ray;

            if (ray == null)
                return;

            Space space = (Space)_spaceVar.GetValue(_space);

            switch (ray.rayType)
            {
                case Ray.RayType.Ray3D:
                {
                    UnityEngine.Ray r = ray.ToUnityRay();
                    // The cast length comes from the Ray itself, so colliders further along the
                    // direction than ray.length are not reported.
                    UnityEngine.RaycastHit[] hits = Physics.RaycastAll(r, ray.length, _layers);
                    
                    // When nothing is hit, the output keeps whatever it held before.
                    if (hits.Length == 0)
                        return;

                    Vector3 hit = hits[0].point;

                    if (space == Space.World)
                    {
                        _output.SetValue(hit);
                    }
                    else
                    {
                        // Local mode converts through the transform of the collider that was hit,
                        // not through this GameObject's transform.
                        _output.SetValue(hits[0].transform.InverseTransformPoint(hit));
                    }

                    break;
                }
                case Ray.RayType.Ray2D:
                {
                    // The 2D cast takes origin and direction directly; ToUnityRay is only needed
                    // for the 3D API.
                    UnityEngine.RaycastHit2D[] hits = Physics2D.RaycastAll(ray.origin, ray.direction, ray.length, _layers);

                    if (hits.Length == 0)
                        return;

                    Vector2 hit = hits[0].point;

                    if (space == Space.World)
                    {
                        _output.SetValue(hit);
                    }
                    else
                    {
                        // InverseTransformPoint widens the Vector2 to a Vector3 with z = 0, so
                        // local mode writes a Vector3 while world mode writes a Vector2.
                        _output.SetValue(hits[0].transform.InverseTransformPoint(hit));
                    }

                    break;
                }
            }
        }

        #endregion

        #region PUBLIC METHODS

        /// <summary>
        /// Performs a 3D cast without reading rayType; Execute2D covers the 2D engine. Returns
        /// noImpact for a null ray or when nothing is hit.
        /// </summary>
        public static Vector3 Execute(Ray ray, LayerMask layers, Space space, Vector3 noImpact)
        {
            if (ray == null)
                return noImpact;

            //Get impact point for 3D Ray
            {
                UnityEngine.Ray r = ray.ToUnityRay();
                UnityEngine.RaycastHit[] hits = Physics.RaycastAll(r, ray.length, layers);

                if (hits.Length == 0)
                    return noImpact;

                Vector3 hit = hits[0].point;

                if (space == Space.World)
                {
                    return hit;
                }
                else
                {
                    return hits[0].transform.InverseTransformPoint(hit);
                }
            }
        }

        public static Vector2 Execute2D(Ray ray, LayerMask layers, Space space, Vector2 noImpact)
        {
            if (ray == null)
                return noImpact;

            //Get impact point for 2D Ray
            {
                UnityEngine.RaycastHit2D[] hits = Physics2D.RaycastAll(ray.origin, ray.direction, ray.length, layers);

                if (hits.Length == 0)
                    return noImpact;

                Vector2 hit = hits[0].point;

                if (space == Space.World)
                {
                    return hit;
                }
                else
                {
                    // The local point is a Vector3 and converts implicitly back to Vector2 on
                    // return, which drops z.
                    return hits[0].transform.InverseTransformPoint(hit);
                }
            }
        }

        protected override void OnDelegate()
        {
            Skip();
        }

        #endregion
    }
}
