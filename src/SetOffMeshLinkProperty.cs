/*
 * Assigns one OffMeshLink setting, chosen by _property, from its inspector field or from
 * _valueVar. OnExecute resolves the link through _targetVar with _target passed in, and returns
 * without effect when there is none. OnReset points _target at a link on this GameObject. Each run
 * reads only the value field that matches the chosen property.
 */
using UnityEngine;
using UnityEngine.AI;

namespace GameFlow
{
    [Help("en", "Sets a property of the specified OffMeshLink.")]
    [Help("es", "Modifica una propiedad del componente OffMeshLink especificado.")]
    [AddComponentMenu("")]
    public sealed class SetOffMeshLinkProperty : Action
    {
        /// <summary>
        /// The members have no explicit numbers, so their order fixes the integers stored for saved
        /// actions, and reordering changes what existing actions set.
        /// </summary>
        public enum Property
        {
            Activated,
            Area,
            AutoUpdatePositions,
            BiDirectional,
            CostOverride,
            EndTransform,
            StartTransform
        }

        [SerializeField]
        OffMeshLink _target;

        [SerializeField]
        Variable _targetVar;

        [SerializeField]
        Property _property;

        [SerializeField]
        bool _activatedValue;

        [SerializeField]
        int _areaValue;

        [SerializeField]
        bool _autoUpdatePositionsValue;

        [SerializeField]
        bool _biDirectionalValue;

        [SerializeField]
        float _costOverrideValue;

        [SerializeField]
        Transform _endTransformValue;

        [SerializeField]
        Transform _startTransformValue;

        [SerializeField]
        Variable _valueVar;

        protected override void OnReset()
        {
            _target = gameObject.GetComponent<OffMeshLink>();
        }

        protected override void OnExecute()
        {
            var meshLink = _targetVar.GetComponent<OffMeshLink>(_target);
            // With no link resolved, the action returns and changes nothing.
            if (meshLink  == null)
                return;

            switch (_property)
                {
                case Property.Activated:
                    meshLink.activated = _valueVar.GetValue(_activatedValue);
                    break;

                case Property.Area:
                    // area is a single navigation area index, not a bit mask as in
                    // NavMeshAgent.areaMask.
                    meshLink.area = _valueVar.GetValue(_areaValue);
                    break;

                case Property.AutoUpdatePositions:
                    meshLink.autoUpdatePositions = _valueVar.GetValue(_autoUpdatePositionsValue);
                    break;

                case Property.BiDirectional:
                    meshLink.biDirectional = _valueVar.GetValue(_biDirectionalValue);
                    break;

                case Property.CostOverride:
                    // costOverride replaces the area cost for traversing this link, and a negative
                    // value leaves the area's own cost in use.
                    meshLink.costOverride = _valueVar.GetValue(_costOverrideValue);
                    break;

                case Property.EndTransform:
                    // Both endpoints are resolved as Transform components through the same
                    // _valueVar, so one Variable can supply either the start or the end.
                    meshLink.endTransform = _valueVar.GetComponent<Transform>(_endTransformValue);
                    break;

                case Property.StartTransform:
                    meshLink.startTransform = _valueVar.GetComponent<Transform>(_startTransformValue);
                    break;

                default:break;
            }
        }
    }
}
