/*
 * Reads one chosen property of an OffMeshLink and writes it to the output variable. OnReset seeds
 * _source with the OffMeshLink on this GameObject. OnExecute resolves the link through _sourceVar
 * with that field as the fallback and copies the member that _property selects. It does nothing
 * when no link resolves.
 */
using UnityEngine;
using UnityEngine.AI;

namespace GameFlow
{
    [AddComponentMenu("")]
    [Help("en", "Gets a property of the specified OffMeshLink component.")]
    [Help("es", "Lee una propiedad del componente OffMeshLink especificado.")]
    public sealed class GetOffMeshLinkProperty : Function
    {
        /// <summary>
        /// EndTransform and StartTransform hand a Transform to the output. Area gives an int and
        /// CostOverride a float, and the remaining members give bool values.
        /// </summary>
        public enum Property
        {
            Activated,
            Area,
            AutoUpdatePositions,
            BiDirectional,
            CostOverride,
            EndTransform,
            Occupied,
            StartTransform
        }

        [SerializeField] private OffMeshLink _source;
        [SerializeField] private Variable _sourceVar;
        [SerializeField] private Property _property;

        protected override void OnReset()
        {
            _source = gameObject.GetComponent<OffMeshLink>();
        }

        protected override void OnExecute()
        {
            OffMeshLink source = _sourceVar.GetComponent<OffMeshLink>(_source);
            // Returning here leaves the output holding its previous value instead of clearing it.
            if (source == null)
            {
                return;
            }
            switch (_property)
            {
                case Property.Activated:
                    _output.SetValue(source.activated);
                    break;

                case Property.Area:
                    _output.SetValue(source.area);
                    break;

                case Property.AutoUpdatePositions:
                    _output.SetValue(source.autoUpdatePositions);
                    break;

                case Property.BiDirectional:
                    _output.SetValue(source.biDirectional);
                    break;

                case Property.CostOverride:
                    _output.SetValue(source.costOverride);
                    break;

                case Property.EndTransform:
                    _output.SetValue(source.endTransform);
                    break;

                case Property.Occupied:
                    _output.SetValue(source.occupied);
                    break;

                case Property.StartTransform:
                    _output.SetValue(source.startTransform);
                    break;
            }
        }
    }
}
