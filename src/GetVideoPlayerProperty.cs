/*
 * Reads one chosen property of a VideoPlayer and writes it to the output. The player comes from
 * _sourceVar, with the serialized _source as the fallback. Per-track audio properties also get a
 * track index from _trackVar, with _track as the fallback, and pass it to the player's per-track
 * getter. Some unsigned, 64-bit or double values are converted to int or float before writing,
 * which changes their range or precision. If no player is found, nothing is written.
 */
using UnityEngine;
using UnityEngine.Video;

namespace GameFlow
{
    ///<summary>Gets a property of the specified VideoPlayer component.</summary>
    [Help("en", "Gets a property of the specified VideoPlayer component.")]
    [Help("es", "Lee una propiedad del componente VideoPlayer especificado.")]
    [AddComponentMenu("")]
    public sealed class GetVideoPlayerProperty : Function
    {
        /// <summary>
        /// Each value selects one case in OnExecute. Unity stores serialized enums by their integer
        /// value, so inserting or reordering entries changes the property that saved instances
        /// select.
        /// </summary>
        public enum Property
        {
            AspectRatio,
            AudioOutputMode,
            AudioTrackChannelCount,
            AudioTrackCount,
            AudioTrackEnabled,
            AudioTrackLanguageCode,
            AudioTrackMute,
            AudioTrackTargetAudioSource,
            AudioTrackVolume,
            CanSetDirectAudioVolume,
            CanSetPlaybackSpeed,
            CanSetSkipOnDrop,
            CanSetTime,
            CanSetTimeSource,
            CanStep,
            Clip,
            ControlledAudioTrackCount,
            ExternalReferenceTime,
            Frame,
            FrameCount,
            FrameRate,
            IsLooping,
            IsPlaying,
            IsPrepared,
            PlaybackSpeed,
            PlayOnAwake,
            RenderMode,
            SendFrameReadyEvents,
            SkipOnDrop,
            Source,
            TargetCamera,
            TargetCamera3DLayout,
            TargetCameraAlpha,
            TargetMaterialProperty,
            TargetMaterialRenderer,
            TargetTexture,
            Texture,
            Time,
            TimeReference,
            TimeSource,
            Url,
            WaitForFirstFrame
        };

        [SerializeField] private VideoPlayer _source;
        [SerializeField] private Variable _sourceVar;
        /// <summary>
        /// Track index used only by the AudioTrack properties. It is cast to ushort before use, and
        /// that cast wraps: -1 becomes 65535 and 65536 becomes 0.
        /// </summary>
        [SerializeField] private int _track;
        [SerializeField] private Variable _trackVar;
        /// <summary>
        /// A new instance reads the clip unless another property is chosen.
        /// </summary>
        [SerializeField] private Property _property = Property.Clip;

        protected override void OnReset()
        {
            // Defaults the source to the VideoPlayer on this GameObject, or null if there is none.
            _source = gameObject.GetComponent<VideoPlayer>();
        }

        protected override void OnExecute()
        {
            VideoPlayer source = _sourceVar.GetComponent<VideoPlayer>(_source);
            // With no player, the method returns and the output is left untouched.
            if (source == null) return;

            switch (_property)
            {
                case Property.AspectRatio:
                    // Writes the VideoAspectRatio enum value itself, not a numeric ratio.
                    _output.SetValue(source.aspectRatio);
                    break;

                case Property.AudioOutputMode:
                    // Writes the VideoAudioOutputMode enum value.
                    _output.SetValue(source.audioOutputMode);
                    break;

                case Property.AudioTrackChannelCount:
                    // The same wrapping ushort cast is repeated in every per-track case below,
                    // each with its own local.
                    ushort channelCountTrackIdx = (ushort)_trackVar.GetValue(_track);
                    // GetAudioChannelCount returns a ushort, which is widened to int for the
                    // output.
                    _output.SetValue((int)source.GetAudioChannelCount(channelCountTrackIdx));
                    break;

                case Property.AudioTrackCount:
                    // audioTrackCount is a ushort, widened to int.
                    _output.SetValue((int)source.audioTrackCount);
                    break;

                case Property.AudioTrackEnabled:
                    ushort enabledTrackIdx = (ushort)_trackVar.GetValue(_track);
                    // Writes a bool for the track at the wrapped index.
                    _output.SetValue(source.IsAudioTrackEnabled(enabledTrackIdx));
                    break;

                case Property.AudioTrackLanguageCode:
                    ushort codeTrackIdx = (ushort)_trackVar.GetValue(_track);
                    // Writes the language code string reported for that track.
                    _output.SetValue(source.GetAudioLanguageCode(codeTrackIdx));
                    break;

                case Property.AudioTrackMute:
                    ushort muteTrackIdx = (ushort)_trackVar.GetValue(_track);
                    // Writes the mute flag that the player keeps for direct audio output on that
                    // track.
                    _output.SetValue(source.GetDirectAudioMute(muteTrackIdx));
                    break;

                case Property.AudioTrackTargetAudioSource:
                    ushort sourceTrackIdx = (ushort)_trackVar.GetValue(_track);
                    // Writes the AudioSource assigned to that track, which may be null.
                    _output.SetValue(source.GetTargetAudioSource(sourceTrackIdx));
                    break;

                case Property.AudioTrackVolume:
                    ushort volumeTrackIdx = (ushort)_trackVar.GetValue(_track);
                    // Writes the float volume that the player keeps for direct audio output on
                    // that track.
                    _output.SetValue(source.GetDirectAudioVolume(volumeTrackIdx));
                    break;

                case Property.CanSetDirectAudioVolume:
                    _output.SetValue(source.canSetDirectAudioVolume);
                    break;

                case Property.CanSetPlaybackSpeed:
                    _output.SetValue(source.canSetPlaybackSpeed);
                    break;

                case Property.CanSetSkipOnDrop:
                    _output.SetValue(source.canSetSkipOnDrop);
                    break;

                case Property.CanSetTime:
                    _output.SetValue(source.canSetTime);
                    break;

                case Property.CanSetTimeSource:
                    _output.SetValue(source.canSetTimeSource);
                    break;

                case Property.CanStep:
                    _output.SetValue(source.canStep);
                    break;

                case Property.Clip:
                    // Writes the assigned VideoClip, which may be null, for example when the
                    // player uses a URL.
                    _output.SetValue(source.clip);
                    break;

                case Property.ControlledAudioTrackCount:
                    // controlledAudioTrackCount is a ushort, widened to int.
                    _output.SetValue((int)source.controlledAudioTrackCount);
                    break;

                case Property.ExternalReferenceTime:
                    break;

                case Property.Frame:
                    // frame is a long. After the float cast it is exact only up to 16,777,216;
                    // above that, neighbouring frame numbers can give the same value.
                    _output.SetValue((float)source.frame);
                    break;

                case Property.FrameCount:
                    // frameCount is an unsigned 64-bit value and loses precision the same way when
                    // cast to float.
                    _output.SetValue((float)source.frameCount);
                    break;

                case Property.FrameRate:
                    // frameRate is already a float, so it is written as is.
                    _output.SetValue(source.frameRate);
                    break;

                case Property.IsLooping:
                    _output.SetValue(source.isLooping);
                    break;

                case Property.IsPlaying:
                    _output.SetValue(source.isPlaying);
                    break;

                case Property.IsPrepared:
                    _output.SetValue(source.isPrepared);
                    break;

                case Property.PlaybackSpeed:
                    _output.SetValue(source.playbackSpeed);
                    break;

                case Property.PlayOnAwake:
                    _output.SetValue(source.playOnAwake);
                    break;

                case Property.RenderMode:
                    // Writes the VideoRenderMode enum value.
                    _output.SetValue(source.renderMode);
                    break;

                case Property.SendFrameReadyEvents:
                    _output.SetValue(source.sendFrameReadyEvents);
                    break;

                case Property.SkipOnDrop:
                    _output.SetValue(source.skipOnDrop);
                    break;

                case Property.Source:
                    // Writes the VideoSource enum, which tells whether the player uses clip or
                    // url.
                    _output.SetValue(source.source);
                    break;

                case Property.TargetCamera:
                    _output.SetValue(source.targetCamera);
                    break;

                case Property.TargetCamera3DLayout:
                    break;

                case Property.TargetCameraAlpha:
                    _output.SetValue(source.targetCameraAlpha);
                    break;

                case Property.TargetMaterialProperty:
                    _output.SetValue(source.targetMaterialProperty);
                    break;

                case Property.TargetMaterialRenderer:
                    _output.SetValue(source.targetMaterialRenderer);
                    break;

                case Property.TargetTexture:
                    _output.SetValue(source.targetTexture);
                    break;

                case Property.Texture:
                    _output.SetValue(source.texture);
                    break;

                case Property.Time:
                    // time is a double cast to float. At 100,000 seconds the float can only
                    // resolve steps of about 0.008 seconds.
                    _output.SetValue((float)source.time);
                    break;

                case Property.TimeReference:
                    break;

                case Property.TimeSource:
                    // Writes the VideoTimeSource enum value.
                    _output.SetValue(source.timeSource);
                    break;

                case Property.Url:
                    // Writes the url string, which is independent of clip.
                    _output.SetValue(source.url);
                    break;

                case Property.WaitForFirstFrame:
                    _output.SetValue(source.waitForFirstFrame);
                    break;
            }
        }
    }
}
