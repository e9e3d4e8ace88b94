/*
 * Sets one property of a 2D physics joint when the action runs. The joint is looked up at execute
 * time through a variable, with a serialized Joint2D passed in as its argument. The joint's
 * runtime type decides which of nine per-type property selectors is read, so each joint type keeps
 * its own serialized choice and switching the target between types does not lose the others. The
 * selected property then decides which shared value field supplies the new value (float, bool,
 * Vector2 or Rigidbody2D), always read through _valueVar with that field passed in. Settings held
 * in struct properties such as motors, limits and suspensions are copied, edited and written back,
 * and at most one property is written per execution.
 */
using UnityEngine;

namespace GameFlow
{
    /// <summary>
    /// Sets a property of the specified Joint 2D component.
    /// </summary>
    [Help("en", "Sets a property of the specified Joint 2D component.")]
    [Help("es", "Modifica una propiedad del componente Joint 2D especificado.")]
    [AddComponentMenu("")]
    public sealed class SetJoint2DProperty : Action
    {
        /// <summary>
        /// Joint 2D properties.
        /// </summary>
        public enum JointProperty
        {
            /// <summary>
            /// Every other property enum in this class starts with these same four members in this
            /// order, so their values 0 to 3 mean the same setting for all joint types; inserting
            /// or reordering members shifts the integers Unity serializes for enum fields and makes
            /// saved actions select a different property.
            /// </summary>
            BreakForce,
            BreakTorque,
            ConnectedBody,
            EnableCollision
        }
        
        /// <summary>
        /// Distance Joint 2D properties.
        /// </summary>
        public enum DistanceJointProperty
        {
            BreakForce,
            BreakTorque,
            ConnectedBody,
            EnableCollision,
            /// <summary>
            /// Anchor and ConnectedAnchor are filled from the Vector2 value, the two AutoConfigure
            /// members from the bool value, and Distance from the float value.
            /// </summary>
            Anchor,
            AutoConfigureConnectedAnchor,
            ConnectedAnchor,
            AutoConfigureDistance,
            Distance
        }
        
        /// <summary>
        /// Fixed Joint 2D properties.
        /// </summary>
        public enum FixedJointProperty
        {
            BreakForce,
            BreakTorque,
            ConnectedBody,
            EnableCollision,
            Anchor,
            AutoConfigureConnectedAnchor,
            ConnectedAnchor,
            /// <summary>
            /// DampingRatio and Frequency are both read from the float value field and written
            /// directly onto the fixed joint.
            /// </summary>
            DampingRatio,
            Frequency
        }
        
        /// <summary>
        /// Friction Joint 2D properties.
        /// </summary>
        public enum FrictionJointProperty
        {
            BreakForce,
            BreakTorque,
            ConnectedBody,
            EnableCollision,
            Anchor,
            AutoConfigureConnectedAnchor,
            ConnectedAnchor,
            /// <summary>
            /// MaxForce and MaxTorque are floats written straight onto the friction joint, with no
            /// struct copy involved.
            /// </summary>
            MaxForce,
            MaxTorque
        }
        
        /// <summary>
        /// Hinge Joint 2D properties.
        /// </summary>
        public enum HingeJointProperty
        {
            BreakForce,
            BreakTorque,
            ConnectedBody,
            EnableCollision,
            Anchor,
            AutoConfigureConnectedAnchor,
            ConnectedAnchor,
            /// <summary>
            /// Members with an underscore name one field inside a struct-valued joint property:
            /// Limits_ edits the angle limits and Motor_ the motor, each by copy, change and
            /// write-back in OnExecute, so the struct's other field keeps its value.
            /// </summary>
            Limits_Max,
            Limits_Min,
            Motor_MaxTorque,
            Motor_Speed,
            UseLimits,
            UseMotor,
        }
        
        /// <summary>
        /// Relative Joint 2D properties.
        /// </summary>
        public enum RelativeJointProperty
        {
            BreakForce,
            BreakTorque,
            ConnectedBody,
            EnableCollision,
            /// <summary>
            /// This enum has no anchor members; LinearOffset is the only member filled from the
            /// Vector2 value, AutoConfigureOffset reads the bool, and the offset, correction and
            /// limit members read the float.
            /// </summary>
            AngularOffset,
            AutoConfigureOffset,
            CorrectionScale,
            LinearOffset,
            MaxForce,
            MaxTorque
        }
        
        /// <summary>
        /// Slider Joint 2D properties.
        /// </summary>
        public enum SliderJointProperty
        {
            BreakForce,
            BreakTorque,
            ConnectedBody,
            EnableCollision,
            Anchor,
            AutoConfigureConnectedAnchor,
            ConnectedAnchor,
            /// <summary>
            /// Angle is a float stored on the joint itself, while the Limits_ members edit the
            /// translation limits struct and the Motor_ members edit the motor struct.
            /// </summary>
            Angle,
            AutoConfigureAngle,
            Limits_Max,
            Limits_Min,
            Motor_MaxTorque,
            Motor_Speed,
            UseLimits,
            UseMotor
        }
        
        /// <summary>
        /// Spring Joint 2D properties.
        /// </summary>
        public enum SpringJointProperty
        {
            BreakForce,
            BreakTorque,
            ConnectedBody,
            EnableCollision,
            Anchor,
            AutoConfigureConnectedAnchor,
            ConnectedAnchor,
            /// <summary>
            /// The first eight members match the distance enum, but Distance is 9 here and 8 there,
            /// so the same name can be a different stored integer in each enum.
            /// </summary>
            AutoConfigureDistance,
            DampingRatio,
            Distance,
            Frequency
        }
        
        /// <summary>
        /// Target Joint 2D properties.
        /// </summary>
        public enum TargetJointProperty
        {
            BreakForce,
            BreakTorque,
            ConnectedBody,
            EnableCollision,
            Anchor,
            /// <summary>
            /// Target joints list Anchor but no connected anchor; AutoConfigureTarget reads the
            /// bool value and Target reads the Vector2 value.
            /// </summary>
            AutoConfigureTarget,
            DampingRatio,
            Frequency,
            MaxForce,
            Target
        }
        
        /// <summary>
        /// Wheel Joint 2D properties.
        /// </summary>
        public enum WheelJointProperty
        {
            BreakForce,
            BreakTorque,
            ConnectedBody,
            EnableCollision,
            Anchor,
            AutoConfigureConnectedAnchor,
            ConnectedAnchor,
            Motor_MaxTorque,
            Motor_Speed,
            /// <summary>
            /// Each Suspension_ member changes one field of the wheel's suspension struct; this
            /// enum has Motor_ members and UseMotor but no limits.
            /// </summary>
            Suspension_Angle,
            Suspension_DampingRatio,
            Suspension_Frequency,
            UseMotor
        }       

        /// <summary>
        /// Serialized joint reference handed to _targetVar as its argument in OnExecute; OnReset
        /// fills it from this GameObject.
        /// </summary>
        [SerializeField]
        private Joint2D _target;
        /// <summary>
        /// Variable asked for a Joint2D on every execution, so the target can change between runs
        /// without editing the action.
        /// </summary>
        [SerializeField]
        private Variable _targetVar;
        [SerializeField]
        private JointProperty _jointProperty;
        /// <summary>
        /// Each of these nine selectors is read only when the joint's runtime type matches its
        /// enum, so all of them can hold values at once while only one takes effect per execution.
        /// </summary>
        [SerializeField]
        private DistanceJointProperty _distanceProperty;
        [SerializeField]
        private FixedJointProperty _fixedProperty;
        [SerializeField]
        private FrictionJointProperty _frictionProperty;
        [SerializeField]
        private HingeJointProperty _hingeProperty;
        [SerializeField]
        private RelativeJointProperty _relativeProperty;
        [SerializeField]
        private SliderJointProperty _sliderProperty;
        [SerializeField]
        private SpringJointProperty _springProperty;
        [SerializeField]
        private TargetJointProperty _targetProperty;
        [SerializeField]
        private WheelJointProperty _wheelProperty;
        /// <summary>
        /// The four value fields form one shared pool, and the selected property decides which one
        /// is read while the others are ignored; for example, a hinge joint with Limits_Max reads
        /// _floatValue and leaves _vector2Value unused.
        /// </summary>
        [SerializeField]
        private Vector2 _vector2Value;
        [SerializeField]
        private bool _boolValue;
        /// <summary>
        /// Read only for ConnectedBody members, through _valueVar.GetComponent rather than
        /// GetValue, so the variable is asked for a Rigidbody2D component.
        /// </summary>
        [SerializeField]
        private Rigidbody2D _rigidbodyValue;
        [SerializeField]
        private float _floatValue;
        /// <summary>
        /// One variable serves every property type: the same instance is asked for a float, bool,
        /// Vector2 or Rigidbody2D depending on the selected member, with the matching serialized
        /// field passed in.
        /// </summary>
        [SerializeField]
        private Variable _valueVar;        

        /// <summary>
        /// Prefills _target with a Joint2D from this same GameObject, or null when it has none; if
        /// several joints are attached, GetComponent returns only one of them.
        /// </summary>
        protected override void OnReset()
        {
            _target = gameObject.GetComponent<Joint2D>();
        }        

        /// <summary>
        /// Resolves the joint, then tests its runtime type against nine joint classes in turn; the
        /// first match runs a switch on its own selector and returns. None of these joint classes
        /// derives from another, so the test order does not change which branch runs. A selector
        /// value outside its enum matches no case and writes nothing.
        /// </summary>
        protected override void OnExecute()
        {
            var joint = _targetVar.GetComponent<Joint2D>(_target);
            // The variable wins, and _target is passed to it as the fallback.
            // With no joint from either source, the action silently does nothing. No error is
            // raised.
            if (joint == null)
            {
                return;
            }
            // The as cast yields null instead of throwing when the joint is another type, which
            // lets control fall through to the next type test.
            var distJoint = joint as DistanceJoint2D;
            if (distJoint != null)
            {
                // Only _distanceProperty is consulted here; selectors for other joint types are
                // ignored even if set.
                switch (_distanceProperty)
                {
                    case DistanceJointProperty.BreakForce:
                        // Break force and break torque are floats, so the literal _floatValue is
                        // the argument passed to GetValue.
                        distJoint.breakForce = _valueVar.GetValue(_floatValue);
                        break;
                    case DistanceJointProperty.BreakTorque:
                        distJoint.breakTorque = _valueVar.GetValue(_floatValue);
                        break;
                    case DistanceJointProperty.ConnectedBody:
                        // ConnectedBody is the one member resolved as a component, from
                        // _rigidbodyValue; if that yields null, the joint is left with no
                        // connected body.
                        distJoint.connectedBody = _valueVar.GetComponent<Rigidbody2D>(_rigidbodyValue);
                        break;
                    case DistanceJointProperty.EnableCollision:
                        distJoint.enableCollision = _valueVar.GetValue(_boolValue);
                        break;
                    case DistanceJointProperty.Anchor:
                        distJoint.anchor = _valueVar.GetValue(_vector2Value);
                        break;
                    case DistanceJointProperty.AutoConfigureConnectedAnchor:
                        distJoint.autoConfigureConnectedAnchor = _valueVar.GetValue(_boolValue);
                        break;
                    case DistanceJointProperty.ConnectedAnchor:
                        distJoint.connectedAnchor = _valueVar.GetValue(_vector2Value);
                        break;
                    case DistanceJointProperty.AutoConfigureDistance:
                        distJoint.autoConfigureDistance = _valueVar.GetValue(_boolValue);
                        break;
                    case DistanceJointProperty.Distance:
                        distJoint.distance = _valueVar.GetValue(_floatValue);
                        break;
                }
                return;
            }
            var fixedJoint = joint as FixedJoint2D;
            if (fixedJoint != null)
            {
                // Same pattern as the distance branch, with DampingRatio and Frequency in place of
                // the distance settings.
                switch (_fixedProperty)
                {
                    case FixedJointProperty.BreakForce:
                        fixedJoint.breakForce = _valueVar.GetValue(_floatValue);
                        break;
                    case FixedJointProperty.BreakTorque:
                        fixedJoint.breakTorque = _valueVar.GetValue(_floatValue);
                        break;
                    case FixedJointProperty.ConnectedBody:
                        fixedJoint.connectedBody = _valueVar.GetComponent<Rigidbody2D>(_rigidbodyValue);
                        break;
                    case FixedJointProperty.EnableCollision:
                        fixedJoint.enableCollision = _valueVar.GetValue(_boolValue);
                        break;
                    case FixedJointProperty.Anchor:
                        fixedJoint.anchor = _valueVar.GetValue(_vector2Value);
                        break;
                    case FixedJointProperty.AutoConfigureConnectedAnchor:
                        fixedJoint.autoConfigureConnectedAnchor = _valueVar.GetValue(_boolValue);
                        break;
                    case FixedJointProperty.ConnectedAnchor:
                        fixedJoint.connectedAnchor = _valueVar.GetValue(_vector2Value);
                        break;
                    case FixedJointProperty.DampingRatio:
                        fixedJoint.dampingRatio = _valueVar.GetValue(_floatValue);
                        break;
                    case FixedJointProperty.Frequency:
                        fixedJoint.frequency = _valueVar.GetValue(_floatValue);
                        break;
                }
                return;
            }
            var frictionJoint = joint as FrictionJoint2D;
            if (frictionJoint != null)
            {
                // The friction branch adds MaxForce and MaxTorque after the shared anchor members.
                switch (_frictionProperty)
                {
                    case FrictionJointProperty.BreakForce:
                        frictionJoint.breakForce = _valueVar.GetValue(_floatValue);
                        break;
                    case FrictionJointProperty.BreakTorque:
                        frictionJoint.breakTorque = _valueVar.GetValue(_floatValue);
                        break;
                    case FrictionJointProperty.ConnectedBody:
                        frictionJoint.connectedBody = _valueVar.GetComponent<Rigidbody2D>(_rigidbodyValue);
                        break;
                    case FrictionJointProperty.EnableCollision:
                        frictionJoint.enableCollision = _valueVar.GetValue(_boolValue);
                        break;
                    case FrictionJointProperty.Anchor:
                        frictionJoint.anchor = _valueVar.GetValue(_vector2Value);
                        break;
                    case FrictionJointProperty.AutoConfigureConnectedAnchor:
                        frictionJoint.autoConfigureConnectedAnchor = _valueVar.GetValue(_boolValue);
                        break;
                    case FrictionJointProperty.ConnectedAnchor:
                        frictionJoint.connectedAnchor = _valueVar.GetValue(_vector2Value);
                        break;
                    case FrictionJointProperty.MaxForce:
                        frictionJoint.maxForce = _valueVar.GetValue(_floatValue);
                        break;
                    case FrictionJointProperty.MaxTorque:
                        frictionJoint.maxTorque = _valueVar.GetValue(_floatValue);
                        break;
                }
                return;
            }
            var hingeJoint = joint as HingeJoint2D;
            if (hingeJoint != null)
            {
                // The hinge switch mixes direct assignments with struct edits for limits and
                // motor.
                switch (_hingeProperty)
                {
                    case HingeJointProperty.BreakForce:
                        hingeJoint.breakForce = _valueVar.GetValue(_floatValue);
                        break;
                    case HingeJointProperty.BreakTorque:
                        hingeJoint.breakTorque = _valueVar.GetValue(_floatValue);
                        break;
                    case HingeJointProperty.ConnectedBody:
                        hingeJoint.connectedBody = _valueVar.GetComponent<Rigidbody2D>(_rigidbodyValue);
                        break;
                    case HingeJointProperty.EnableCollision:
                        hingeJoint.enableCollision = _valueVar.GetValue(_boolValue);
                        break;
                    case HingeJointProperty.Anchor:
                        hingeJoint.anchor = _valueVar.GetValue(_vector2Value);
                        break;
                    case HingeJointProperty.AutoConfigureConnectedAnchor:
                        hingeJoint.autoConfigureConnectedAnchor = _valueVar.GetValue(_boolValue);
                        break;
                    case HingeJointProperty.ConnectedAnchor:
                        hingeJoint.connectedAnchor = _valueVar.GetValue(_vector2Value);
                        break;
                    case HingeJointProperty.Limits_Max:
                        // limits is a struct property, so changing a field on the value read would
                        // only alter a copy; the copy is taken, one bound changed and the whole
                        // struct assigned back. For example, with min -30, max 45 and a float
                        // value of 90, the joint ends with min -30 and max 90.
                        var angleLimits = hingeJoint.limits;
                        angleLimits.max = _valueVar.GetValue(_floatValue);
                        hingeJoint.limits = angleLimits;
                        break;
                    case HingeJointProperty.Limits_Min:
                        // angleLimits was declared in the previous case; switch sections share one
                        // scope, so this case reuses the name and refills it from the joint before
                        // editing.
                        angleLimits = hingeJoint.limits;
                        angleLimits.min = _valueVar.GetValue(_floatValue);
                        hingeJoint.limits = angleLimits;
                        break;
                    case HingeJointProperty.Motor_MaxTorque:
                        // Same copy, edit and write-back for the motor struct, so motorSpeed
                        // survives a change to maxMotorTorque and the reverse.
                        var motor = hingeJoint.motor;
                        motor.maxMotorTorque = _valueVar.GetValue(_floatValue);
                        hingeJoint.motor = motor;
                        break;
                    case HingeJointProperty.Motor_Speed:
                        motor = hingeJoint.motor;
                        motor.motorSpeed = _valueVar.GetValue(_floatValue);
                        hingeJoint.motor = motor;
                        break;
                    case HingeJointProperty.UseLimits:
                        // Changing limit or motor values does not switch them on; UseLimits and
                        // UseMotor are separate members, so enabling them takes another execution
                        // with that member selected.
                        hingeJoint.useLimits = _valueVar.GetValue(_boolValue);
                        break;
                    case HingeJointProperty.UseMotor:
                        hingeJoint.useMotor = _valueVar.GetValue(_boolValue);
                        break;
                }
                return;
            }
            var relJoint = joint as RelativeJoint2D;
            if (relJoint != null)
            {
                // Relative joints carry offsets and limits instead of anchors, so this switch has
                // no anchor cases.
                switch (_relativeProperty)
                {
                    case RelativeJointProperty.BreakForce:
                        relJoint.breakForce = _valueVar.GetValue(_floatValue);
                        break;
                    case RelativeJointProperty.BreakTorque:
                        relJoint.breakTorque = _valueVar.GetValue(_floatValue);
                        break;
                    case RelativeJointProperty.ConnectedBody:
                        relJoint.connectedBody = _valueVar.GetComponent<Rigidbody2D>(_rigidbodyValue);
                        break;
                    case RelativeJointProperty.EnableCollision:
                        relJoint.enableCollision = _valueVar.GetValue(_boolValue);
                        break;
                    case RelativeJointProperty.AngularOffset:
                        // AngularOffset reads the float value, while LinearOffset further down
                        // reads the Vector2 value.
                        relJoint.angularOffset = _valueVar.GetValue(_floatValue);
                        break;
                    case RelativeJointProperty.AutoConfigureOffset:
                        relJoint.autoConfigureOffset = _valueVar.GetValue(_boolValue);
                        break;
                    case RelativeJointProperty.CorrectionScale:
                        relJoint.correctionScale = _valueVar.GetValue(_floatValue);
                        break;
                    case RelativeJointProperty.LinearOffset:
                        relJoint.linearOffset = _valueVar.GetValue(_vector2Value);
                        break;
                    case RelativeJointProperty.MaxForce:
                        relJoint.maxForce = _valueVar.GetValue(_floatValue);
                        break;
                    case RelativeJointProperty.MaxTorque:
                        relJoint.maxTorque = _valueVar.GetValue(_floatValue);
                        break;
                }
                return;
            }
            var sliderJoint = joint as SliderJoint2D;
            if (sliderJoint != null)
            {
                // The slider switch covers the most members of any branch: fifteen, one for each
                // enum entry.
                switch (_sliderProperty)
                {
                    case SliderJointProperty.BreakForce:
                        sliderJoint.breakForce = _valueVar.GetValue(_floatValue);
                        break;
                    case SliderJointProperty.BreakTorque:
                        sliderJoint.breakTorque = _valueVar.GetValue(_floatValue);
                        break;
                    case SliderJointProperty.ConnectedBody:
                        sliderJoint.connectedBody = _valueVar.GetComponent<Rigidbody2D>(_rigidbodyValue);
                        break;
                    case SliderJointProperty.EnableCollision:
                        sliderJoint.enableCollision = _valueVar.GetValue(_boolValue);
                        break;
                    case SliderJointProperty.Anchor:
                        sliderJoint.anchor = _valueVar.GetValue(_vector2Value);
                        break;
                    case SliderJointProperty.AutoConfigureConnectedAnchor:
                        sliderJoint.autoConfigureConnectedAnchor = _valueVar.GetValue(_boolValue);
                        break;
                    case SliderJointProperty.ConnectedAnchor:
                        sliderJoint.connectedAnchor = _valueVar.GetValue(_vector2Value);
                        break;
                    case SliderJointProperty.Angle:
                        sliderJoint.angle = _valueVar.GetValue(_floatValue);
                        break;
                    case SliderJointProperty.AutoConfigureAngle:
                        sliderJoint.autoConfigureAngle = _valueVar.GetValue(_boolValue);
                        break;
                    case SliderJointProperty.Limits_Max:
                        // Slider limits are a separate struct of translation bounds, handled with
                        // the same copy and write-back as the hinge limits.
                        var limits = sliderJoint.limits;
                        limits.max = _valueVar.GetValue(_floatValue);
                        sliderJoint.limits = limits;
                        break;
                    case SliderJointProperty.Limits_Min:
                        limits = sliderJoint.limits;
                        limits.min = _valueVar.GetValue(_floatValue);
                        sliderJoint.limits = limits;
                        break;
                    case SliderJointProperty.Motor_MaxTorque:
                        // motor is declared again here because each switch statement has its own
                        // scope, so the hinge branch's variable is not visible.
                        var motor = sliderJoint.motor;
                        motor.maxMotorTorque = _valueVar.GetValue(_floatValue);
                        sliderJoint.motor = motor;
                        break;
                    case SliderJointProperty.Motor_Speed:
                        motor = sliderJoint.motor;
                        motor.motorSpeed = _valueVar.GetValue(_floatValue);
                        sliderJoint.motor = motor;
                        break;
                    case SliderJointProperty.UseLimits:
                        sliderJoint.useLimits = _valueVar.GetValue(_boolValue);
                        break;
                    case SliderJointProperty.UseMotor:
                        sliderJoint.useMotor = _valueVar.GetValue(_boolValue);
                        break;
                }
                return;
            }
            var springJoint = joint as SpringJoint2D;
            if (springJoint != null)
            {
                // The spring branch shares its anchor and distance members with the distance
                // branch and adds DampingRatio and Frequency.
                switch (_springProperty)
                {
                    case SpringJointProperty.BreakForce:
                        springJoint.breakForce = _valueVar.GetValue(_floatValue);
                        break;
                    case SpringJointProperty.BreakTorque:
                        springJoint.breakTorque = _valueVar.GetValue(_floatValue);
                        break;
                    case SpringJointProperty.ConnectedBody:
                        springJoint.connectedBody = _valueVar.GetComponent<Rigidbody2D>(_rigidbodyValue);
                        break;
                    case SpringJointProperty.EnableCollision:
                        springJoint.enableCollision = _valueVar.GetValue(_boolValue);
                        break;
                    case SpringJointProperty.Anchor:
                        springJoint.anchor = _valueVar.GetValue(_vector2Value);
                        break;
                    case SpringJointProperty.AutoConfigureConnectedAnchor:
                        springJoint.autoConfigureConnectedAnchor = _valueVar.GetValue(_boolValue);
                        break;
                    case SpringJointProperty.ConnectedAnchor:
                        springJoint.connectedAnchor = _valueVar.GetValue(_vector2Value);
                        break;
                    case SpringJointProperty.AutoConfigureDistance:
                        springJoint.autoConfigureDistance = _valueVar.GetValue(_boolValue);
                        break;
                    case SpringJointProperty.DampingRatio:
                        springJoint.dampingRatio = _valueVar.GetValue(_floatValue);
                        break;
                    case SpringJointProperty.Distance:
                        springJoint.distance = _valueVar.GetValue(_floatValue);
                        break;
                    case SpringJointProperty.Frequency:
                        springJoint.frequency = _valueVar.GetValue(_floatValue);
                        break;
                }
                return;
            }
            var targetJoint = joint as TargetJoint2D;
            if (targetJoint != null)
            {
                // The target branch writes Anchor but has no connected-anchor or
                // auto-configure-anchor case.
                switch (_targetProperty)
                {
                    case TargetJointProperty.BreakForce:
                        targetJoint.breakForce = _valueVar.GetValue(_floatValue);
                        break;
                    case TargetJointProperty.BreakTorque:
                        targetJoint.breakTorque = _valueVar.GetValue(_floatValue);
                        break;
                    case TargetJointProperty.ConnectedBody:
                        targetJoint.connectedBody = _valueVar.GetComponent<Rigidbody2D>(_rigidbodyValue);
                        break;
                    case TargetJointProperty.EnableCollision:
                        targetJoint.enableCollision = _valueVar.GetValue(_boolValue);
                        break;
                    case TargetJointProperty.Anchor:
                        targetJoint.anchor = _valueVar.GetValue(_vector2Value);
                        break;
                    case TargetJointProperty.AutoConfigureTarget:
                        targetJoint.autoConfigureTarget = _valueVar.GetValue(_boolValue);
                        break;
                    case TargetJointProperty.DampingRatio:
                        targetJoint.dampingRatio = _valueVar.GetValue(_floatValue);
                        break;
                    case TargetJointProperty.Frequency:
                        targetJoint.frequency = _valueVar.GetValue(_floatValue);
                        break;
                    case TargetJointProperty.MaxForce:
                        targetJoint.maxForce = _valueVar.GetValue(_floatValue);
                        break;
                    case TargetJointProperty.Target:
                        // Target takes the Vector2 value, the same field that Anchor uses.
                        targetJoint.target = _valueVar.GetValue(_vector2Value);
                        break;
                }
                return;
            }
            // This is the last type tested; a joint that is not a WheelJoint2D either leaves the
            // method after this block with nothing written.
            var wheelJoint = joint as WheelJoint2D;
            if (wheelJoint != null)
            {
                switch (_wheelProperty)
                {
                    case WheelJointProperty.BreakForce:
                        wheelJoint.breakForce = _valueVar.GetValue(_floatValue);
                        break;
                    case WheelJointProperty.BreakTorque:
                        wheelJoint.breakTorque = _valueVar.GetValue(_floatValue);
                        break;
                    case WheelJointProperty.ConnectedBody:
                        wheelJoint.connectedBody = _valueVar.GetComponent<Rigidbody2D>(_rigidbodyValue);
                        break;
                    case WheelJointProperty.EnableCollision:
                        wheelJoint.enableCollision = _valueVar.GetValue(_boolValue);
                        break;
                    case WheelJointProperty.Anchor:
                        wheelJoint.anchor = _valueVar.GetValue(_vector2Value);
                        break;
                    case WheelJointProperty.AutoConfigureConnectedAnchor:
                        wheelJoint.autoConfigureConnectedAnchor = _valueVar.GetValue(_boolValue);
                        break;
                    case WheelJointProperty.ConnectedAnchor:
                        wheelJoint.connectedAnchor = _valueVar.GetValue(_vector2Value);
                        break;
                    case WheelJointProperty.Motor_MaxTorque:
                        // The wheel motor is another struct, edited by copy and write-back like
                        // the hinge and slider motors.
                        var motor = wheelJoint.motor;
                        motor.maxMotorTorque = _valueVar.GetValue(_floatValue);
                        wheelJoint.motor = motor;
                        break;
                    case WheelJointProperty.Motor_Speed:
                        motor = wheelJoint.motor;
                        motor.motorSpeed = _valueVar.GetValue(_floatValue);
                        wheelJoint.motor = motor;
                        break;
                    case WheelJointProperty.Suspension_Angle:
                        // suspension is a struct too, and each of the three Suspension_ cases
                        // copies it, changes one field and assigns it back; for example, setting
                        // Suspension_Frequency to 4 keeps the existing damping ratio and angle.
                        var suspension = wheelJoint.suspension;
                        suspension.angle = _valueVar.GetValue(_floatValue);
                        wheelJoint.suspension = suspension;
                        break;
                    case WheelJointProperty.Suspension_DampingRatio:
                        suspension = wheelJoint.suspension;
                        suspension.dampingRatio = _valueVar.GetValue(_floatValue);
                        wheelJoint.suspension = suspension;
                        break;
                    case WheelJointProperty.Suspension_Frequency:
                        suspension = wheelJoint.suspension;
                        suspension.frequency = _valueVar.GetValue(_floatValue);
                        wheelJoint.suspension = suspension;
                        break;
                    case WheelJointProperty.UseMotor:
                        // UseMotor is the only on/off switch in this branch, since the wheel enum
                        // offers no limits.
                        wheelJoint.useMotor = _valueVar.GetValue(_boolValue);
                        break;
                }
                return;
            }
        }
    }
}
