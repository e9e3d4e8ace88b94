/*
 * Reads one chosen setting of a NavMeshObstacle and writes it to the block's output variable.
 * OnReset seeds the serialized source with the NavMeshObstacle on the same GameObject, if there is
 * one. OnExecute resolves the obstacle through _sourceVar, passing that field as the fallback,
 * then copies the property picked by _property. When no obstacle resolves, the output is left
 * untouched.
 */
using UnityEngine;
using UnityEngine.AI;

namespace GameFlow
{
    [AddComponentMenu("")]
    [Help("en", "Gets a property of the specified NavMeshObstacle component.")]
    [Help("es", "Lee una propiedad del componente NavMeshObstacle especificado.")]
    public sealed class GetNavMeshObstacleProperty : Function
    {
        /// <summary>
        /// Picks the value OnExecute copies. Each member maps to the NavMeshObstacle property of
        /// the same meaning, and the output receives that property's own type, for example a bool
        /// for Carving or a Vector3 for Center and Size.
        /// </summary>
        public enum Property
        {
            CarveOnlyStationary,
            Carving,
            CarvingMoveThreshold,
            CarvingTimeToStationary,
            Center,
            Height,
            Radius,
            Shape,
            Size,
            Velocity
        }

        /// <summary>
        /// Handed to _sourceVar.GetComponent as the fallback object when the obstacle is resolved.
        /// </summary>
        [SerializeField] private NavMeshObstacle _source;
        [SerializeField] private Variable _sourceVar;
        [SerializeField] private Property _property;

        protected override void OnReset()
        {
            _source = gameObject.GetComponent<NavMeshObstacle>();
        }

        protected override void OnExecute()
        {
            NavMeshObstacle source = _sourceVar.GetComponent<NavMeshObstacle>(_source);
            if (source == null)
            {
                return;
            }
            switch (_property)
            {
                case Property.CarveOnlyStationary:
                    _output.SetValue(source.carveOnlyStationary);
                    break;

                case Property.Carving:
                    _output.SetValue(source.carving);
                    break;

                case Property.CarvingMoveThreshold:
                    _output.SetValue(source.carvingMoveThreshold);
                    break;

                case Property.CarvingTimeToStationary:
                    _output.SetValue(source.carvingTimeToStationary);
                    break;

                case Property.Center:
                    _output.SetValue(source.center);
                    break;

                case Property.Height:
                    _output.SetValue(source.height);
                    break;

                case Property.Radius:
                    _output.SetValue(source.radius);
                    break;

                case Property.Shape:
                    _output.SetValue(source.shape);
                    break;

                case Property.Size:
                    _output.SetValue(source.size);
                    break;

                case Property.Velocity:
                    _output.SetValue(source.velocity);
                    break;
            }
        }
    }
}
