/*
 * Reads one property of a Path component and writes it to the output variable. It does nothing
 * when no output is set or no Path resolves. It defines no OnReset, so _target starts unset rather
 * than being seeded from this GameObject.
 */
using UnityEngine;

namespace GameFlow
{
    [AddComponentMenu("")]
    [Help("en", "Gets a property of the specified Path component.")]
    [Help("es", "Lee una propiedad del componente Path especificado.")]
    public sealed class GetPathProperty : Function
    {
        /// <summary>
        /// PathType, Subdivisions, Closed, Color and Length copy the Path members of the same
        /// meaning. Points reports the path's NonNullObjectCount.
        /// </summary>
        public enum Property
        {
            PathType,
            Subdivisions,
            Closed,
            Color,
            Length,
            Points
        }

        [SerializeField] private Path _target;
        [SerializeField] private Variable _targetVar;
        [SerializeField] private Property _property;

        protected override void OnExecute()
        {
            // An unset output ends the call before the path is even resolved.
            if (_output == null)
            {
                return;
            }
            // As in most blocks here, the variable is tried first, with the serialized field as
            // its fallback.
            Path path = _targetVar.GetComponent<Path>(_target);
            if (path == null)
            {
                return;
            }
            switch (_property)
            {
                case Property.PathType:
                    _output.SetValue(path.pathType);
                    break;
                case Property.Subdivisions:
                    _output.SetValue(path.subdivisions);
                    break;
                case Property.Closed:
                    _output.SetValue(path.closed);
                    break;
                case Property.Color:
                    _output.SetValue(path.color);
                    break;
                case Property.Length:
                    _output.SetValue(path.length);
                    break;
                case Property.Points:
                    _output.SetValue(path.NonNullObjectCount);
                    break;
            }
        }
    }
}
