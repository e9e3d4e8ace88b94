/*
 * Reads one chosen property from a Camera and writes it to the inherited _output. OnReset points
 * _source at the main camera, and OnExecute resolves the camera through _sourceVar.GetComponent
 * with _source passed in. A switch over the serialized _property then picks the member to copy,
 * each case handing one camera value to SetValue. When no camera is resolved, the method returns
 * without writing, so the output keeps whatever value it held before.
 */
using UnityEngine;
using UnityEngine.Serialization;
namespace GameFlow
{
    [Help("en","Gets a property of the specified Camera component.")]
    [Help("es","Lee una propiedad del componente Camera especificado.")]
    [AddComponentMenu("")]
    public sealed class GetCameraProperty : Function
    {
        /// <summary>
        /// Unity stores an enum field as its integer value, so inserting or reordering members here
        /// changes which property already saved components select; new members belong at the end.
        /// </summary>
        public enum Property
        {
            ActualRenderingPath,
            Aspect,
            BackgroundColor,
            ClearFlags,
            CullingMask,
            Depth,
            DepthTextureMode,
            Enabled,
            EventMask,
            FarClipPlane,
            FieldOfView,
            HDR,
            LayerCullDistances,
            LayerCullSpherical,
            NearClipPlane,
            Ortographic,
            OrtographicSize,
            PixelHeight,
            PixelRect,
            PixelWidth,
            Rect,
            RenderingPath,
            StereoConvergence,
            StereoEnabled,
            StereoSeparation,
            TargetTexture,
            TransparencySortMode,
            UseOcclusionCulling,
            Velocity
        }

        /// <summary>
        /// FormerlySerializedAs lets data saved under the field name _target still load into
        /// _source, so the attribute has to stay for those saved assets to keep their camera.
        /// </summary>
        [SerializeField]
        [FormerlySerializedAs("_target")]
        private Camera _source;

        /// <summary>
        /// Data saved under the field name _targetVar loads into this field in the same way.
        /// </summary>
        [SerializeField]
        [FormerlySerializedAs("_targetVar")]
        private Variable _sourceVar;

        /// <summary>
        /// Chooses the case in OnExecute; a value that matches no case leaves the output unwritten.
        /// </summary>
        [SerializeField]
        private Property _property;

        protected override void OnReset()
        {
            // Defaults to the scene's main camera. This is null if no camera is tagged as main.
            _source = Camera.main;
        }

        protected override void OnExecute()
        {
            // The variable takes priority; the directly assigned camera is used when no variable
            // is set.
            Camera camera = _sourceVar.GetComponent<Camera>(_source);

            // Unity's overloaded == also treats a destroyed Camera as null, so a camera destroyed
            // after assignment ends the call here as well.
            if(camera == null)
                return;

            switch(_property)
            {
            case Property.ActualRenderingPath:
                _output.SetValue(camera.actualRenderingPath);
                break;

            case Property.Aspect:
                _output.SetValue(camera.aspect);
                break;

            case Property.BackgroundColor:
                _output.SetValue(camera.backgroundColor);
                break;

            case Property.ClearFlags:
                _output.SetValue(camera.clearFlags);
                break;

            case Property.CullingMask:
                _output.SetValue(camera.cullingMask);
                break;

            case Property.Depth:
                _output.SetValue(camera.depth);
                break;

            case Property.DepthTextureMode:
                _output.SetValue(camera.depthTextureMode);
                break;

            case Property.Enabled:
                _output.SetValue(camera.enabled);
                break;

            case Property.EventMask:
                _output.SetValue(camera.eventMask);
                break;

            case Property.FarClipPlane:
                _output.SetValue(camera.farClipPlane);
                break;

            case Property.FieldOfView:
                _output.SetValue(camera.fieldOfView);
                break;

            case Property.HDR:
                // The HDR entry reads the allowHDR member.
                _output.SetValue(camera.allowHDR);
                break;

            case Property.LayerCullDistances:
                break;

            case Property.LayerCullSpherical:
                _output.SetValue(camera.layerCullSpherical);
                break;

            case Property.NearClipPlane:
                _output.SetValue(camera.nearClipPlane);
                break;
                    
            case Property.Ortographic:
                // Ortographic keeps its spelling in the enum but reads the orthographic member.
                _output.SetValue(camera.orthographic);
                break;

            case Property.OrtographicSize:
                _output.SetValue(camera.orthographicSize);
                break;

            case Property.PixelHeight:
                // The value is read by property name through RuntimeReflection and unboxed to int,
                // so the named property must return an int, and a mistyped name only shows up at
                // run time.
                _output.SetValue((int)RuntimeReflection.GetPropertyValue(typeof(Camera), camera, "pixelHeight"));
                break;

            case Property.PixelRect:
                _output.SetValue(camera.pixelRect);
                break;

            case Property.PixelWidth:
                // Same reflection read as PixelHeight, for the width in pixels.
                _output.SetValue((int)RuntimeReflection.GetPropertyValue(typeof(Camera), camera, "pixelWidth"));
                break;

            case Property.Rect:
                _output.SetValue(camera.rect);
                break;

            case Property.RenderingPath:
                _output.SetValue(camera.renderingPath);
                break;

            case Property.StereoConvergence:
                _output.SetValue(camera.stereoConvergence);
                break;

            case Property.StereoEnabled:
                _output.SetValue(camera.stereoEnabled);
                break;

            case Property.StereoSeparation:
                _output.SetValue(camera.stereoSeparation);
                break;

            case Property.TargetTexture:
                // Writes the RenderTexture reference, which is null when the camera renders to the
                // screen.
                _output.SetValue(camera.targetTexture);
                break;

            case Property.TransparencySortMode:
                _output.SetValue(camera.transparencySortMode);
                break;

            case Property.UseOcclusionCulling:
                _output.SetValue(camera.useOcclusionCulling);
                break;

            case Property.Velocity:
                _output.SetValue(camera.velocity);
                break;
            }
        }
    }
}
