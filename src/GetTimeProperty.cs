/*
 * Reads the one UnityEngine.Time value chosen by _property each time the block executes and writes
 * it to _output, so the output holds a snapshot from that moment and does not follow later frames.
 * Frame counts and capture framerate are integers; the other values are floats in seconds or, for
 * TimeScale, a multiplier.
 */
using UnityEngine;

namespace GameFlow
{
    /// <summary>
    /// Gets the <see cref="UnityEngine.Time"/> properties.
    /// </summary>
    [AddComponentMenu("")]
    [Help("en", "Gets the value of a time-related property.")]
    [Help("es", "Lee el valor de una propiedad relativa al tiempo.")]
    public sealed class GetTimeProperty : Function
    {
        /// <summary>
        /// Time properties provided by Unity.
        /// </summary>
        public enum Property
        {
            /// <summary>
            /// Unity stores _property as the member's integer, so reordering or inserting members
            /// changes which property an already saved block reads.
            /// </summary>
            CaptureFramerate,
            DeltaTime,
            FixedDeltaTime,
            FixedTime,
            FrameCount,
            FrameBeginTime,
            MaximumDeltaTime,
            RealtimeSinceStartup,
            RenderedFrameCount,
            SmoothDeltaTime,
            TimeScale,
            TimeSinceLevelLoad,
            UnscaledDeltaTime,
            UnscaledTime,
        }

        /// <summary>
        /// Time property.
        /// </summary>
        [SerializeField]
        private Property _property = Property.CaptureFramerate;

        #region Function implementation
        /// <summary>
        /// Gets a time value.
        /// </summary>
        protected override void OnExecute()
        {
            // Each case copies a single property, so the result depends only on _property and the
            // engine clock at the moment of the call.
            switch (_property)
            {
            case GetTimeProperty.Property.CaptureFramerate:
                _output.SetValue(Time.captureFramerate);
                break;
            // DeltaTime and SmoothDeltaTime are scaled by TimeScale while the Unscaled members are
            // not: with timeScale 0.5 and a real frame of 0.02 seconds, DeltaTime reads 0.01 and
            // UnscaledDeltaTime reads 0.02.
            case GetTimeProperty.Property.DeltaTime:
                _output.SetValue(Time.deltaTime);
                break;
            case GetTimeProperty.Property.FixedDeltaTime:
                _output.SetValue(Time.fixedDeltaTime);
                break;
            case GetTimeProperty.Property.FixedTime:
                _output.SetValue(Time.fixedTime);
                break;
            case GetTimeProperty.Property.FrameCount:
                _output.SetValue(Time.frameCount);
                break;
            // FrameBeginTime is Time.time, the scaled time at the start of the current frame, so
            // two reads within one frame give the same number.
            case GetTimeProperty.Property.FrameBeginTime:
                _output.SetValue(Time.time);
                break;
            case GetTimeProperty.Property.MaximumDeltaTime:
                _output.SetValue(Time.maximumDeltaTime);
                break;
            case GetTimeProperty.Property.RealtimeSinceStartup:
                _output.SetValue(Time.realtimeSinceStartup);
                break;
            case GetTimeProperty.Property.RenderedFrameCount:
                _output.SetValue(Time.renderedFrameCount);
                break;
            case GetTimeProperty.Property.SmoothDeltaTime:
                _output.SetValue(Time.smoothDeltaTime);
                break;
            case GetTimeProperty.Property.TimeScale:
                _output.SetValue(Time.timeScale);
                break;
            case GetTimeProperty.Property.TimeSinceLevelLoad:
                _output.SetValue(Time.timeSinceLevelLoad);
                break;
            case GetTimeProperty.Property.UnscaledDeltaTime:
                _output.SetValue(Time.unscaledDeltaTime);
                break;
            case GetTimeProperty.Property.UnscaledTime:
                _output.SetValue(Time.unscaledTime);
                break;
            // A value outside the enum writes nothing, and the output keeps whatever it held.
            default:
                break;
            }
        }
        #endregion
    }
}
