/*
 * Finds which element of a List lies closest to a reference position and stores that element's
 * GameObject in an output variable. OnExecute works out the position from either a Transform
 * resolved through _referenceVar or a point read through _referencePointVar. It then hands the
 * list from GetList and that position to the static ExecuteWith, which other code can also call
 * directly. Only lists whose element type is Transform or GameObject are searched. Any other list,
 * an empty one, or one holding only null entries yields null.
 */
using UnityEngine;

namespace GameFlow
{
    [AddComponentMenu("")]
    [Help("en", "Gets the nearest item in the given List to a given point or object.")]
    [Help("es", "Devuelve el elemento más cercano de la List dada a un punto u objeto especificado.")]
    public sealed class GetNearest : ListFunction
    {
        /// <summary>
        /// Selects which pair of fields supplies the reference position: the Transform pair or the
        /// Vector3 pair.
        /// </summary>
        public enum ReferenceType
        {
            Transform,
            Point
        }

        [SerializeField] private ReferenceType _referenceType;
        [SerializeField] private Transform _reference;
        [SerializeField] private Variable _referenceVar;
        [SerializeField] private Vector3 _referencePoint;
        [SerializeField] private Variable _referencePointVar;

        protected override void OnExecute()
        {
            if (_output == null)
            {
                return;
            }
            Vector3 position = Vector3.zero;
            switch (_referenceType)
            {
                case ReferenceType.Transform:
                    Transform reference = _referenceVar.GetComponent<Transform>(_reference);
                    if (reference == null)
                    {
                        // With no reference transform, the result is cleared to null rather than
                        // left stale, whereas the Point case always goes on to the search.
                        _output.SetValue((GameObject)null);
                        return;
                    }
                    position = reference.position;
                    break;

                case ReferenceType.Point:
                    position = _referencePointVar.GetValue(_referencePoint);
                    break;
            }
            ExecuteWith(GetList(), position, _output);
        }

        public static void ExecuteWith(List list, Vector3 reference, Variable output)
        {
            if (list == null)
            {
                return;
            }

            if (output == null)
            {
                return;
            }

            int count = list.Count;

            // minDistance starts at zero but is never compared on its own. The nearest < 0 test
            // lets the first non-null element set it, and later elements replace it only when
            // strictly closer, so ties keep the lower index. For example, squared distances 9, 4,
            // 4 pick index 1.
            float minDistance = 0f;
            int nearest = -1;

            if (list.type == typeof(Transform))
            {
                for (int i = 0; i < count; ++i)
                {
                    Transform t = list.GetObjectAt(i) as Transform;
                    if (t != null)
                    {
                        // Squared distances sort in the same order as real distances and skip the
                        // square root.
                        float distanceSquared = (t.position - reference).sqrMagnitude;
                        if (distanceSquared < minDistance || nearest < 0)
                        {
                            nearest = i;
                            minDistance = distanceSquared;
                        }
                    }
                }
                if (nearest >= 0)
                {
                    // A Transform list still reports the owning GameObject, so both list kinds
                    // write a GameObject.
                    output.SetValue((list.GetObjectAt(nearest) as Transform).gameObject);
                    return;
                }
            }
            else if (list.type == typeof(GameObject))
            {
                for (int i = 0; i < count; ++i)
                {
                    GameObject go = list.GetObjectAt(i) as GameObject;
                    if (go != null)
                    {
                        Transform t = go.transform;
                        float distanceSquared = (t.position - reference).sqrMagnitude;
                        if (distanceSquared < minDistance || nearest < 0)
                        {
                            nearest = i;
                            minDistance = distanceSquared;
                        }
                    }
                }
                if (nearest >= 0)
                {
                    output.SetValue(list.GetObjectAt(nearest) as GameObject);
                    return;
                }
            }
            output.SetValue((GameObject)null);
        }
    }
}
