/*
 * Writes one chosen setting of a VideoPlayer. The serialized Property picks the setting, and the
 * new value comes from the matching serialized field passed through the shared _valueVar.
 * OnExecute resolves the player through _targetVar, starting from the one OnReset found on the
 * same GameObject, and returns if none is found. Per-track audio settings also read a track index
 * and go through VideoPlayer methods that take a track instead of a property setter. Object-valued
 * results are cast with as, so a value of the wrong type assigns null.
 */
using UnityEngine;
using UnityEngine.Video;
using System;

namespace GameFlow
{
    /// <summary>
    /// Sets a property of the specified VideoPlayer component.
    /// </summary>
    [Help("en", "Sets a property of the specified VideoPlayer component.")]
    [Help("es", "Modifica una propiedad del componente VideoPlayer especificado.")]
    [AddComponentMenu("")]
    public sealed class SetVideoPlayerProperty : Action
    {
        /// <summary>
        /// Selects the setting to write; the comment on each member names the value type it
        /// expects. Unity stores enum fields by number, so inserting a member mid-list would shift
        /// saved selections.
        /// </summary>
        public enum Property
        {
            AspectRatio,                // VideoAspectRatio
            AudioOutputMode,            // VideoAudioOutputMode
            /// <summary>
            /// The four AudioTrack members all use _track to pick which track they change.
            /// </summary>
            AudioTrackAudioSource,      // AudioSource
            AudioTrackEnabled,          // bool
            AudioTrackMute,             // bool
            AudioTrackVolume,           // float
            Clip,                       // VideoClip
            ControlledAudioTrackCount,  // int
            ExternalReferenceTime,      // double
            Frame,                      // long
            IsLooping,                  // bool
            PlaybackSpeed,              // float
            PlayOnAwake,                // bool
            RenderMode,                 // VideoRenderMode
            SendFrameReadyEvents,       // bool
            SkipOnDrop,                 // bool
            Source,                     // VideoSource
            TargetCamera,               // Camera
            TargetCamera3DLayout,       // Video3DLayout
            TargetCameraAlpha,          // float
            TargetMaterialProperty,     // string
            TargetMaterialRenderer,     // Renderer
            TargetTexture,              // RenderTexture
            Time,                       // double
            TimeReference,              // double
            TimeSource,                 // VideoTimeSource
            Url,                        // string
            WaitForFirstFrame,          // bool
        }

        [SerializeField] private VideoPlayer _target;
        [SerializeField] private Variable _targetVar;
        /// <summary>
        /// Defaults to Clip; only the value field matching this choice is read on execute.
        /// </summary>
        [SerializeField] private Property _property = Property.Clip;
        /// <summary>
        /// Track index for the four AudioTrack properties, optionally supplied by _trackVar; every
        /// other property ignores it.
        /// </summary>
        [SerializeField] private int _track;                                    // Property.AudioTrackX
        [SerializeField] private Variable _trackVar;
        [SerializeField] private VideoAspectRatio _aspectRatioValue;
        [SerializeField] private VideoAudioOutputMode _audioOutputModeValue;
        [SerializeField] private AudioSource _audioTrackAudioSourceValue;
        [SerializeField] private bool _audioTrackEnabledValue;
        /// <summary>
        /// Mute starts true and volume starts at 1, and a new action applies these if they are left
        /// unedited.
        /// </summary>
        [SerializeField] private bool _audioTrackMuteValue = true;
        [SerializeField] private float _audioTrackVolumeValue = 1.0f;
        [SerializeField] private VideoClip _clipValue;
        [SerializeField] private int _controlledAudioTrackCountValue;
        [SerializeField] private int _frameValue;
        [SerializeField] private bool _isLoopingValue;
        [SerializeField] private float _playbackSpeedValue;
        [SerializeField] private bool _playOnAwakeValue;
        [SerializeField] private VideoRenderMode _renderModeValue;
        [SerializeField] private bool _sendFrameReadyEventsValue;
        [SerializeField] private bool _skipOnDropValue;
        [SerializeField] private VideoSource _sourceValue;
        [SerializeField] private Camera _targetCameraValue;
        [SerializeField] private float _targetCameraAlphaValue;
        [SerializeField] private string _targetMaterialPropertyValue;
        [SerializeField] private Renderer _targetMaterialRendererValue;
        [SerializeField] private RenderTexture _targetTextureValue;
        [SerializeField] private float _timeValue;
        [SerializeField] private VideoTimeSource _timeSourceValue;
        [SerializeField] private string _urlValue;
        [SerializeField] private bool _waitForFirstFrameValue;
        /// <summary>
        /// One override Variable shared by all properties; the value field of the selected property
        /// is what reaches its GetValue or GetComponent call.
        /// </summary>
        [SerializeField] private Variable _valueVar;

        protected override void OnReset()
        {
            // Inspector reset default: the VideoPlayer on this GameObject, or null if it has none.
            _target = gameObject.GetComponent<VideoPlayer>();
        }

        protected override void OnExecute()
        {
            VideoPlayer target = _targetVar.GetComponent<VideoPlayer>(_target);

            if (target == null)
            {
                return;
            }

            switch (_property)
            {
                case Property.AspectRatio:
                    // Enum settings are boxed to Enum so _valueVar's enum overload is used, then
                    // cast back to the VideoPlayer enum type.
                    target.aspectRatio = (VideoAspectRatio)_valueVar.GetValue((Enum)_aspectRatioValue);
                    break;
                case Property.AudioOutputMode:
                    target.audioOutputMode = (VideoAudioOutputMode)_valueVar.GetValue((Enum)_audioOutputModeValue);
                    break;
                case Property.AudioTrackAudioSource:
                    // The int index is narrowed to ushort, the type these track methods take. A
                    // switch body is one scope, so track declared here is simply reassigned by the
                    // later audio cases.
                    ushort track = (ushort)_trackVar.GetValue(_track);
                    // The AudioSource is resolved with _valueVar's GetComponent, the same way the
                    // target player is, rather than with GetValue.
                    target.SetTargetAudioSource(track, _valueVar.GetComponent<AudioSource>(_audioTrackAudioSourceValue));
                    break;
                case Property.AudioTrackEnabled:
                    track = (ushort)_trackVar.GetValue(_track);
                    target.EnableAudioTrack(track, _valueVar.GetValue(_audioTrackEnabledValue));
                    break;
                case Property.AudioTrackMute:
                    track = (ushort)_trackVar.GetValue(_track);
                    target.SetDirectAudioMute(track, _valueVar.GetValue(_audioTrackMuteValue));
                    break;
                case Property.AudioTrackVolume:
                    track = (ushort)_trackVar.GetValue(_track);
                    target.SetDirectAudioVolume(track, _valueVar.GetValue(_audioTrackVolumeValue));
                    break;
                case Property.Clip:
                    // as yields null when the value read is not a VideoClip, and that null is then
                    // assigned to the clip.
                    target.clip = _valueVar.GetValue(_clipValue) as VideoClip;
                    break;
                case Property.ControlledAudioTrackCount:
                    // The count is narrowed to ushort before it is assigned.
                    target.controlledAudioTrackCount = (ushort)_valueVar.GetValue(_controlledAudioTrackCountValue);
                    break;
                case Property.ExternalReferenceTime:
                    break;
                case Property.Frame:
                    target.frame = _valueVar.GetValue(_frameValue);
                    break;
                case Property.IsLooping:
                    target.isLooping = _valueVar.GetValue(_isLoopingValue);
                    break;
                case Property.PlaybackSpeed:
                    target.playbackSpeed = _valueVar.GetValue(_playbackSpeedValue);
                    break;
                case Property.PlayOnAwake:
                    target.playOnAwake = _valueVar.GetValue(_playOnAwakeValue);
                    break;
                case Property.RenderMode:
                    target.renderMode = (VideoRenderMode)_valueVar.GetValue((Enum)_renderModeValue);
                    break;
                case Property.SendFrameReadyEvents:
                    target.sendFrameReadyEvents = _valueVar.GetValue(_sendFrameReadyEventsValue);
                    break;
                case Property.SkipOnDrop:
                    target.skipOnDrop = _valueVar.GetValue(_skipOnDropValue);
                    break;
                case Property.Source:
                    target.source = (VideoSource)_valueVar.GetValue((Enum)_sourceValue);
                    break;
                case Property.TargetCamera:
                    // As with the other object settings, a result that is not a Camera assigns
                    // null.
                    target.targetCamera = _valueVar.GetValue(_targetCameraValue) as Camera;
                    break;
                case Property.TargetCamera3DLayout:
                    break;
                case Property.TargetCameraAlpha:
                    target.targetCameraAlpha = _valueVar.GetValue(_targetCameraAlphaValue);
                    break;
                case Property.TargetMaterialProperty:
                    target.targetMaterialProperty = _valueVar.GetValue(_targetMaterialPropertyValue);
                    break;
                case Property.TargetMaterialRenderer:
                    // A result that is not a Renderer assigns null.
                    target.targetMaterialRenderer = _valueVar.GetValue(_targetMaterialRendererValue) as Renderer;
                    break;
                case Property.TargetTexture:
                    // A result that is not a RenderTexture assigns null.
                    target.targetTexture = _valueVar.GetValue(_targetTextureValue) as RenderTexture;
                    break;
                case Property.Time:
                    target.time = _valueVar.GetValue(_timeValue);
                    break;
                case Property.TimeReference:
                    break;
                case Property.TimeSource:
                    target.timeSource = (VideoTimeSource)_valueVar.GetValue((Enum)_timeSourceValue);
                    break;
                case Property.Url:
                    // The player only plays from this url when its source is Url, which the Source
                    // property sets in a separate execution.
                    target.url = _valueVar.GetValue(_urlValue);
                    break;
                case Property.WaitForFirstFrame:
                    target.waitForFirstFrame = _valueVar.GetValue(_waitForFirstFrameValue);
                    break;
            }
        }
    }
}
