/*
 * Changes one Canvas setting at execution time. The target property resolves the Canvas again
 * through _targetVar.GetComponent on each read, so OnExecute copies it into a local once and stops
 * there if it is null. _property then selects a single assignment, whose value comes from
 * _valueVar.GetValue, or from GetComponent for the world camera.
 */
using UnityEngine;


namespace GameFlow {

    [AddComponentMenu("")]
    [Help("en", "Modifies the value of a property of the specified Canvas component.")]
    [Help("es", "Modifica el valor de una propiedad del componente Canvas especificado.")]
    public sealed class SetCanvasProperty: Action {
        /// <summary>
        /// _property is serialized by integer position, so reordering or inserting members changes
        /// what saved actions set.
        /// </summary>
        public enum Property {
            OverridePixelPerfect,
            OverrideSorting,
            PixelPerfect,
            PlaneDistance,
            ReferencePixelsPerUnit,
            RenderMode,
            ScaleFactor,
            SortingLayerID,
            SortingLayerName,
            SortingOrder,
            WorldCamera
        }
        
        
        // target
        [SerializeField] Canvas _target;
        [SerializeField] Variable _targetVar;
        public Canvas target   { get { return _targetVar.GetComponent<Canvas>(_target); } }


        // property
        [SerializeField] Property _property;

        // value
        [SerializeField] bool _overridePixelPerfectValue;
        [SerializeField] bool _overrideSortingValue;
        [SerializeField] bool _pixelPerfectValue;
        [SerializeField] float _planeDistanceValue;
        [SerializeField] float _referencePixelsPerUnitValue;
        [SerializeField] RenderMode _renderModeValue;
        [SerializeField] float _scaleFactorValue;
        /// <summary>
        /// The sorting layer can be set by ID or by name through separate members. The ID is
        /// Unity's unique layer ID, not the index in the sorting layer list.
        /// </summary>
        [SerializeField] int _sortingLayerIDValue;
        [SerializeField] string _sortingLayerNameValue;
        [SerializeField] int _sortingOrderValue;
        [SerializeField] Camera _worldCameraValue;
        [SerializeField] Variable _valueVar;

        //---------------------------------

        protected override void OnReset() {
            _target = gameObject.GetComponent<Canvas>();
        }

        protected override void OnExecute() {
            var target = this.target;
            if(target == null) return;

            switch(_property) {
            case Property.OverridePixelPerfect: target.overridePixelPerfect = _valueVar.GetValue(_overridePixelPerfectValue); break;
            case Property.OverrideSorting: target.overrideSorting = _valueVar.GetValue(_overrideSortingValue); break;
            case Property.PixelPerfect: target.pixelPerfect = _valueVar.GetValue(_pixelPerfectValue); break;
            // planeDistance takes effect only in ScreenSpaceCamera render mode, where it sets how
            // far in front of the camera the canvas sits.
            case Property.PlaneDistance: target.planeDistance = _valueVar.GetValue(_planeDistanceValue); break;
            case Property.ReferencePixelsPerUnit: target.referencePixelsPerUnit = _valueVar.GetValue(_referencePixelsPerUnitValue); break;
            // The result of GetValue is cast back to RenderMode.
            case Property.RenderMode: target.renderMode = (RenderMode) _valueVar.GetValue(_renderModeValue); break;
            case Property.ScaleFactor: target.scaleFactor = _valueVar.GetValue(_scaleFactorValue); break;
            case Property.SortingLayerID: target.sortingLayerID = _valueVar.GetValue(_sortingLayerIDValue); break;
            case Property.SortingLayerName: target.sortingLayerName = _valueVar.GetValue(_sortingLayerNameValue); break;
            case Property.SortingOrder: target.sortingOrder = _valueVar.GetValue(_sortingOrderValue); break;
            // Like the target, the camera is resolved as a component rather than through GetValue.
            case Property.WorldCamera: target.worldCamera = _valueVar.GetComponent<Camera>(_worldCameraValue); break;
            }
        }
    }
}
