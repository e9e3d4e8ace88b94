/*
 * Reads one property of a 2D physics joint and writes it to the output inherited from
 * GameFlow.Function. OnExecute first finds the joint. It takes it from _sourceVar, or falls back
 * to the _source field that OnReset fills from the same GameObject, and stops without writing
 * anything if neither gives a joint. It then tests the joint against nine concrete joint classes
 * in turn. The first match picks which of the nine per-type selector fields is read, and a switch
 * copies the chosen property into the output, with booleans sent through SetToggleValue and every
 * other value through SetValue. A joint of any other class, or a selector value with no case,
 * leaves the output untouched.
 */
using UnityEngine;

namespace GameFlow {

	/// <summary>
	/// Gets a property of the specified <c>Joint 2D</c> component.
	/// </summary>
	[Help("en", "Gets a property of the specified Joint 2D component.")]
	[Help("es", "Lee una propiedad del componente Joint 2D especificado.")]
	[AddComponentMenu("")]
	public sealed class GetJoint2DProperty : GameFlow.Function {

		/// <summary>
		/// Joint read when the variable supplies none. OnReset overwrites it with a joint found on
		/// this GameObject.
		/// </summary>
		[SerializeField]
		private Joint2D       _source;

		/// <summary>
		/// Consulted first on every execution, so a joint held here wins over _source.
		/// </summary>
		[SerializeField]
		private Variable      _sourceVar;
		
		/// <summary>
		/// Holds a JointProperty, whose six members have the same names and values (0 to 5) as the
		/// first six members of every per-type enum below.
		/// </summary>
		[SerializeField]
		private JointProperty _jointProperty;
		
		/// <summary>
		/// Read only when the joint found is a DistanceJoint2D. The other eight selectors keep
		/// whatever they hold but are ignored for that joint. Like every selector here, an unset
		/// field defaults to its enum's first member, BreakForce, so a fresh component outputs the
		/// break force of any joint type.
		/// </summary>
		[SerializeField]
		private DistanceJointProperty _distanceProperty;

		/// <summary>
		/// Read only when the joint found is a FixedJoint2D.
		/// </summary>
		[SerializeField]
		private FixedJointProperty _fixedProperty;

		/// <summary>
		/// Read only when the joint found is a FrictionJoint2D.
		/// </summary>
		[SerializeField]
		private FrictionJointProperty _frictionProperty;

		/// <summary>
		/// Read only when the joint found is a HingeJoint2D.
		/// </summary>
		[SerializeField]
		private HingeJointProperty _hingeProperty;

		/// <summary>
		/// Read only when the joint found is a RelativeJoint2D.
		/// </summary>
		[SerializeField]
		private RelativeJointProperty _relativeProperty;

		/// <summary>
		/// Read only when the joint found is a SliderJoint2D.
		/// </summary>
		[SerializeField]
		private SliderJointProperty _sliderProperty;

		/// <summary>
		/// Read only when the joint found is a SpringJoint2D.
		/// </summary>
		[SerializeField]
		private SpringJointProperty _springProperty;

		/// <summary>
		/// Read only when the joint found is a TargetJoint2D.
		/// </summary>
		[SerializeField]
		private TargetJointProperty _targetProperty;

		/// <summary>
		/// Read only when the joint found is a WheelJoint2D.
		/// </summary>
		[SerializeField]
		private WheelJointProperty _wheelProperty;
		

		/// <inheritdoc/>
		protected override void OnReset() {
			// GetComponent returns a single Joint2D even when the GameObject carries several, and
			// null when it has none. In that case execution can only get a joint through
			// _sourceVar.
			_source = gameObject.GetComponent<Joint2D>();
		}

		/// <inheritdoc/>
		protected override void OnExecute() {
			// The variable takes priority, and the joint assigned directly is used when no
			// variable is set.
			var source = _sourceVar.GetComponent<Joint2D>(_source);

			// Unity's overloaded equality also treats a destroyed joint as null, so a joint
			// destroyed after it was assigned also ends execution here without writing to the
			// output.
			if (source == null) {
				return;
			}

			// The as cast gives null for every other class. None of the nine classes tested below
			// derives from another in UnityEngine, so at most one branch matches, and their order
			// only changes how many casts run before it.
			var distanceJointSrc = source as DistanceJoint2D;
			if (distanceJointSrc != null) {
				// The switch is keyed on this joint type's own selector, never on _jointProperty.
				// A selector value with no case writes nothing.
				switch (_distanceProperty) {
				case DistanceJointProperty.BreakForce:
					_output.SetValue(distanceJointSrc.breakForce);
					break;
				case DistanceJointProperty.BreakTorque:
					_output.SetValue(distanceJointSrc.breakTorque);
					break;
				case DistanceJointProperty.ConnectedBody:
					// connectedBody is null when the joint is attached to a fixed point in world
					// space rather than to another Rigidbody2D. That null is passed straight to
					// SetValue.
					_output.SetValue(distanceJointSrc.connectedBody);
					break;
				case DistanceJointProperty.EnableCollision:
					// Booleans go through SetToggleValue here and in every branch. All other
					// types, including Vector2 anchors and Rigidbody2D references, use SetValue.
					_output.SetToggleValue(distanceJointSrc.enableCollision);
					break;
				case DistanceJointProperty.ReactionForce:
					// reactionForce is a Vector2 and reactionTorque a float, both reported by the
					// physics engine from its latest simulation step.
					_output.SetValue(distanceJointSrc.reactionForce);
					break;
				case DistanceJointProperty.ReactionTorque:
					_output.SetValue(distanceJointSrc.reactionTorque);
					break;
				case DistanceJointProperty.Anchor:
					_output.SetValue(distanceJointSrc.anchor);
					break;
				case DistanceJointProperty.AutoConfigureConnectedAnchor:
					_output.SetToggleValue(distanceJointSrc.autoConfigureConnectedAnchor);
					break;
				case DistanceJointProperty.ConnectedAnchor:
					_output.SetValue(distanceJointSrc.connectedAnchor);
					break;
				case DistanceJointProperty.AutoConfigureDistance:
					_output.SetToggleValue(distanceJointSrc.autoConfigureDistance);
					break;
				case DistanceJointProperty.Distance:
					_output.SetValue(distanceJointSrc.distance);
					break;
				}
				// Returning here keeps the remaining casts from running once the joint type is
				// settled.
				return;
			}

			var fixedJointSrc = source as FixedJoint2D;
			if (fixedJointSrc != null) {
				switch (_fixedProperty) {
				case FixedJointProperty.BreakForce:
					_output.SetValue(fixedJointSrc.breakForce);
					break;
				case FixedJointProperty.BreakTorque:
					_output.SetValue(fixedJointSrc.breakTorque);
					break;
				case FixedJointProperty.ConnectedBody:
					_output.SetValue(fixedJointSrc.connectedBody);
					break;
				case FixedJointProperty.EnableCollision:
					_output.SetToggleValue(fixedJointSrc.enableCollision);
					break;
				case FixedJointProperty.ReactionForce:
					_output.SetValue(fixedJointSrc.reactionForce);
					break;
				case FixedJointProperty.ReactionTorque:
					_output.SetValue(fixedJointSrc.reactionTorque);
					break;
				case FixedJointProperty.Anchor:
					_output.SetValue(fixedJointSrc.anchor);
					break;
				case FixedJointProperty.AutoConfigureConnectedAnchor:
					_output.SetToggleValue(fixedJointSrc.autoConfigureConnectedAnchor);
					break;
				case FixedJointProperty.ConnectedAnchor:
					_output.SetValue(fixedJointSrc.connectedAnchor);
					break;
				case FixedJointProperty.DampingRatio:
					// FixedJoint2D exposes dampingRatio and frequency like a spring does.
					// FixedJointProperty adds them at values 9 and 10.
					_output.SetValue(fixedJointSrc.dampingRatio);
					break;
				case FixedJointProperty.Frequency:
					_output.SetValue(fixedJointSrc.frequency);
					break;
				case FixedJointProperty.ReferenceAngle:
					_output.SetValue(fixedJointSrc.referenceAngle);
					break;
				}
				return;
			}

			var frictionJointSrc = source as FrictionJoint2D;
			if (frictionJointSrc != null) {
				switch (_frictionProperty) {
				case FrictionJointProperty.BreakForce:
					_output.SetValue(frictionJointSrc.breakForce);
					break;
				case FrictionJointProperty.BreakTorque:
					_output.SetValue(frictionJointSrc.breakTorque);
					break;
				case FrictionJointProperty.ConnectedBody:
					_output.SetValue(frictionJointSrc.connectedBody);
					break;
				case FrictionJointProperty.EnableCollision:
					_output.SetToggleValue(frictionJointSrc.enableCollision);
					break;
				case FrictionJointProperty.ReactionForce:
					_output.SetValue(frictionJointSrc.reactionForce);
					break;
				case FrictionJointProperty.ReactionTorque:
					_output.SetValue(frictionJointSrc.reactionTorque);
					break;
				case FrictionJointProperty.Anchor:
					_output.SetValue(frictionJointSrc.anchor);
					break;
				case FrictionJointProperty.AutoConfigureConnectedAnchor:
					_output.SetToggleValue(frictionJointSrc.autoConfigureConnectedAnchor);
					break;
				case FrictionJointProperty.ConnectedAnchor:
					_output.SetValue(frictionJointSrc.connectedAnchor);
					break;
				case FrictionJointProperty.MaxForce:
					_output.SetValue(frictionJointSrc.maxForce);
					break;
				case FrictionJointProperty.MaxTorque:
					_output.SetValue(frictionJointSrc.maxTorque);
					break;
				}
				return;
			}

			var hingeJointSrc = source as HingeJoint2D;
			if (hingeJointSrc != null) {
				switch (_hingeProperty) {
				case HingeJointProperty.BreakForce:
					_output.SetValue(hingeJointSrc.breakForce);
					break;
				case HingeJointProperty.BreakTorque:
					_output.SetValue(hingeJointSrc.breakTorque);
					break;
				case HingeJointProperty.ConnectedBody:
					_output.SetValue(hingeJointSrc.connectedBody);
					break;
				case HingeJointProperty.EnableCollision:
					_output.SetToggleValue(hingeJointSrc.enableCollision);
					break;
				case HingeJointProperty.ReactionForce:
					_output.SetValue(hingeJointSrc.reactionForce);
					break;
				case HingeJointProperty.ReactionTorque:
					_output.SetValue(hingeJointSrc.reactionTorque);
					break;
				case HingeJointProperty.Anchor:
					_output.SetValue(hingeJointSrc.anchor);
					break;
				case HingeJointProperty.AutoConfigureConnectedAnchor:
					_output.SetToggleValue(hingeJointSrc.autoConfigureConnectedAnchor);
					break;
				case HingeJointProperty.ConnectedAnchor:
					_output.SetValue(hingeJointSrc.connectedAnchor);
					break;
				case HingeJointProperty.JointAngle:
					// jointAngle and jointSpeed are read-only values that come from the joint's
					// current motion, unlike the configured limits and motor read below.
					_output.SetValue(hingeJointSrc.jointAngle);
					break;
				case HingeJointProperty.JointSpeed:
					_output.SetValue(hingeJointSrc.jointSpeed);
					break;
				case HingeJointProperty.Limits_Max:
					// limits is a JointAngleLimits2D struct, so max is read from a copy. An
					// underscore in a member name such as Limits_Max maps to a nested field like
					// this, and Motor_ and Suspension_ names follow the same pattern. For a hinge
					// these limits are angles in degrees.
					_output.SetValue(hingeJointSrc.limits.max);
					break;
				case HingeJointProperty.Limits_Min:
					_output.SetValue(hingeJointSrc.limits.min);
					break;
				case HingeJointProperty.LimitState:
					// limitState is a JointLimitState2D enum value handed to SetValue as it is.
					_output.SetValue(hingeJointSrc.limitState);
					break;
				case HingeJointProperty.Motor_MaxTorque:
					// motor is a JointMotor2D struct. Its maxMotorTorque and motorSpeed are
					// returned whether or not useMotor is set.
					_output.SetValue(hingeJointSrc.motor.maxMotorTorque);
					break;
				case HingeJointProperty.Motor_Speed:
					_output.SetValue(hingeJointSrc.motor.motorSpeed);
					break;
				case HingeJointProperty.ReferenceAngle:
					_output.SetValue(hingeJointSrc.referenceAngle);
					break;
				case HingeJointProperty.UseLimits:
					_output.SetToggleValue(hingeJointSrc.useLimits);
					break;
				case HingeJointProperty.UseMotor:
					_output.SetToggleValue(hingeJointSrc.useMotor);
					break;
				}
				return;
			}

			// RelativeJoint2D has no anchor properties, so from value 6 on RelativeJointProperty
			// continues with AngularOffset where the other enums have Anchor.
			var relativeJointSrc = source as RelativeJoint2D;
			if (relativeJointSrc != null) {
				switch (_relativeProperty) {
				case RelativeJointProperty.BreakForce:
					_output.SetValue(relativeJointSrc.breakForce);
					break;
				case RelativeJointProperty.BreakTorque:
					_output.SetValue(relativeJointSrc.breakTorque);
					break;
				case RelativeJointProperty.ConnectedBody:
					_output.SetValue(relativeJointSrc.connectedBody);
					break;
				case RelativeJointProperty.EnableCollision:
					_output.SetToggleValue(relativeJointSrc.enableCollision);
					break;
				case RelativeJointProperty.ReactionForce:
					_output.SetValue(relativeJointSrc.reactionForce);
					break;
				case RelativeJointProperty.ReactionTorque:
					_output.SetValue(relativeJointSrc.reactionTorque);
					break;
				case RelativeJointProperty.AngularOffset:
					_output.SetValue(relativeJointSrc.angularOffset);
					break;
				case RelativeJointProperty.AutoConfigureOffset:
					_output.SetToggleValue(relativeJointSrc.autoConfigureOffset);
					break;
				case RelativeJointProperty.CorrectionScale:
					_output.SetValue(relativeJointSrc.correctionScale);
					break;
				case RelativeJointProperty.LinearOffset:
					_output.SetValue(relativeJointSrc.linearOffset);
					break;
				case RelativeJointProperty.MaxForce:
					_output.SetValue(relativeJointSrc.maxForce);
					break;
				case RelativeJointProperty.MaxTorque:
					_output.SetValue(relativeJointSrc.maxTorque);
					break;
				case RelativeJointProperty.Target:
					_output.SetValue(relativeJointSrc.target);
					break;
				}
				return;
			}

			// SliderJoint2D shares the hinge cases and adds angle, autoConfigureAngle and
			// jointTranslation. Its limits are a JointTranslationLimits2D, so Limits_Max and
			// Limits_Min here are distances along the slide axis rather than angles.
			var sliderJointSrc = source as SliderJoint2D;
			if (sliderJointSrc != null) {
				switch (_sliderProperty) {
				case SliderJointProperty.BreakForce:
					_output.SetValue(sliderJointSrc.breakForce);
					break;
				case SliderJointProperty.BreakTorque:
					_output.SetValue(sliderJointSrc.breakTorque);
					break;
				case SliderJointProperty.ConnectedBody:
					_output.SetValue(sliderJointSrc.connectedBody);
					break;
				case SliderJointProperty.EnableCollision:
					_output.SetToggleValue(sliderJointSrc.enableCollision);
					break;
				case SliderJointProperty.ReactionForce:
					_output.SetValue(sliderJointSrc.reactionForce);
					break;
				case SliderJointProperty.ReactionTorque:
					_output.SetValue(sliderJointSrc.reactionTorque);
					break;
				case SliderJointProperty.Anchor:
					_output.SetValue(sliderJointSrc.anchor);
					break;
				case SliderJointProperty.AutoConfigureConnectedAnchor:
					_output.SetToggleValue(sliderJointSrc.autoConfigureConnectedAnchor);
					break;
				case SliderJointProperty.ConnectedAnchor:
					_output.SetValue(sliderJointSrc.connectedAnchor);
					break;
				case SliderJointProperty.Angle:
					_output.SetValue(sliderJointSrc.angle);
					break;
				case SliderJointProperty.AutoConfigureAngle:
					_output.SetToggleValue(sliderJointSrc.autoConfigureAngle);
					break;
				case SliderJointProperty.JointSpeed:
					_output.SetValue(sliderJointSrc.jointSpeed);
					break;
				case SliderJointProperty.JointTranslation:
					_output.SetValue(sliderJointSrc.jointTranslation);
					break;
				case SliderJointProperty.Limits_Max:
					_output.SetValue(sliderJointSrc.limits.max);
					break;
				case SliderJointProperty.Limits_Min:
					_output.SetValue(sliderJointSrc.limits.min);
					break;
				case SliderJointProperty.LimitState:
					_output.SetValue(sliderJointSrc.limitState);
					break;
				case SliderJointProperty.Motor_MaxTorque:
					_output.SetValue(sliderJointSrc.motor.maxMotorTorque);
					break;
				case SliderJointProperty.Motor_Speed:
					_output.SetValue(sliderJointSrc.motor.motorSpeed);
					break;
				case SliderJointProperty.ReferenceAngle:
					_output.SetValue(sliderJointSrc.referenceAngle);
					break;
				case SliderJointProperty.UseLimits:
					_output.SetToggleValue(sliderJointSrc.useLimits);
					break;
				case SliderJointProperty.UseMotor:
					_output.SetToggleValue(sliderJointSrc.useMotor);
					break;
				}
				return;
			}

			// The spring cases match the distance branch plus dampingRatio and frequency. Distance
			// is value 10 in DistanceJointProperty but 11 in SpringJointProperty, so a stored
			// value cannot be carried from one enum to the other.
			var springJointSrc = source as SpringJoint2D;
			if (springJointSrc != null) {
				switch (_springProperty) {
				case SpringJointProperty.BreakForce:
					_output.SetValue(springJointSrc.breakForce);
					break;
				case SpringJointProperty.BreakTorque:
					_output.SetValue(springJointSrc.breakTorque);
					break;
				case SpringJointProperty.ConnectedBody:
					_output.SetValue(springJointSrc.connectedBody);
					break;
				case SpringJointProperty.EnableCollision:
					_output.SetToggleValue(springJointSrc.enableCollision);
					break;
				case SpringJointProperty.ReactionForce:
					_output.SetValue(springJointSrc.reactionForce);
					break;
				case SpringJointProperty.ReactionTorque:
					_output.SetValue(springJointSrc.reactionTorque);
					break;
				case SpringJointProperty.Anchor:
					_output.SetValue(springJointSrc.anchor);
					break;
				case SpringJointProperty.AutoConfigureConnectedAnchor:
					_output.SetToggleValue(springJointSrc.autoConfigureConnectedAnchor);
					break;
				case SpringJointProperty.ConnectedAnchor:
					_output.SetValue(springJointSrc.connectedAnchor);
					break;
				case SpringJointProperty.AutoConfigureDistance:
					_output.SetToggleValue(springJointSrc.autoConfigureDistance);
					break;
				case SpringJointProperty.DampingRatio:
					_output.SetValue(springJointSrc.dampingRatio);
					break;
				case SpringJointProperty.Distance:
					_output.SetValue(springJointSrc.distance);
					break;
				case SpringJointProperty.Frequency:
					_output.SetValue(springJointSrc.frequency);
					break;
				}
				return;
			}

			// TargetJoint2D has no connected anchor, so AutoConfigureTarget sits at value 7, where
			// most other enums have AutoConfigureConnectedAnchor.
			var targetJointSrc = source as TargetJoint2D;
			if (targetJointSrc != null) {
				switch (_targetProperty) {
				case TargetJointProperty.BreakForce:
					_output.SetValue(targetJointSrc.breakForce);
					break;
				case TargetJointProperty.BreakTorque:
					_output.SetValue(targetJointSrc.breakTorque);
					break;
				case TargetJointProperty.ConnectedBody:
					_output.SetValue(targetJointSrc.connectedBody);
					break;
				case TargetJointProperty.EnableCollision:
					_output.SetToggleValue(targetJointSrc.enableCollision);
					break;
				case TargetJointProperty.ReactionForce:
					_output.SetValue(targetJointSrc.reactionForce);
					break;
				case TargetJointProperty.ReactionTorque:
					_output.SetValue(targetJointSrc.reactionTorque);
					break;
				case TargetJointProperty.Anchor:
					_output.SetValue(targetJointSrc.anchor);
					break;
				case TargetJointProperty.AutoConfigureTarget:
					_output.SetToggleValue(targetJointSrc.autoConfigureTarget);
					break;
				case TargetJointProperty.DampingRatio:
					_output.SetValue(targetJointSrc.dampingRatio);
					break;
				case TargetJointProperty.Frequency:
					_output.SetValue(targetJointSrc.frequency);
					break;
				case TargetJointProperty.MaxForce:
					_output.SetValue(targetJointSrc.maxForce);
					break;
				case TargetJointProperty.Target:
					_output.SetValue(targetJointSrc.target);
					break;
				}
				return;
			}

			// This is the last class tested. A joint of any other Joint2D class skips this check
			// too, and the method ends with nothing written.
			var wheelJointSrc = source as WheelJoint2D;
			if (wheelJointSrc != null) {
				switch (_wheelProperty) {
				case WheelJointProperty.BreakForce:
					_output.SetValue(wheelJointSrc.breakForce);
					break;
				case WheelJointProperty.BreakTorque:
					_output.SetValue(wheelJointSrc.breakTorque);
					break;
				case WheelJointProperty.ConnectedBody:
					_output.SetValue(wheelJointSrc.connectedBody);
					break;
				case WheelJointProperty.EnableCollision:
					_output.SetToggleValue(wheelJointSrc.enableCollision);
					break;
				case WheelJointProperty.ReactionForce:
					_output.SetValue(wheelJointSrc.reactionForce);
					break;
				case WheelJointProperty.ReactionTorque:
					_output.SetValue(wheelJointSrc.reactionTorque);
					break;
				case WheelJointProperty.Anchor:
					_output.SetValue(wheelJointSrc.anchor);
					break;
				case WheelJointProperty.AutoConfigureConnectedAnchor:
					_output.SetToggleValue(wheelJointSrc.autoConfigureConnectedAnchor);
					break;
				case WheelJointProperty.ConnectedAnchor:
					_output.SetValue(wheelJointSrc.connectedAnchor);
					break;
				case WheelJointProperty.JointSpeed:
					_output.SetValue(wheelJointSrc.jointSpeed);
					break;
				case WheelJointProperty.JointTranslation:
					_output.SetValue(wheelJointSrc.jointTranslation);
					break;
				case WheelJointProperty.Motor_MaxTorque:
					_output.SetValue(wheelJointSrc.motor.maxMotorTorque);
					break;
				case WheelJointProperty.Motor_Speed:
					_output.SetValue(wheelJointSrc.motor.motorSpeed);
					break;
				case WheelJointProperty.Suspension_Angle:
					// suspension is a JointSuspension2D struct, and its angle, dampingRatio and
					// frequency are each read from a copy.
					_output.SetValue(wheelJointSrc.suspension.angle);
					break;
				case WheelJointProperty.Suspension_DampingRatio:
					_output.SetValue(wheelJointSrc.suspension.dampingRatio);
					break;
				case WheelJointProperty.Suspension_Frequency:
					_output.SetValue(wheelJointSrc.suspension.frequency);
					break;
				case WheelJointProperty.UseMotor:
					_output.SetToggleValue(wheelJointSrc.useMotor);
					break;
				// These two cases come last in the switch, matching their values of 17 and 18 in
				// WheelJointProperty.
				case WheelJointProperty.JointAngle:
					_output.SetValue(wheelJointSrc.jointAngle);
					break;
				case WheelJointProperty.JointLinearSpeed:
					_output.SetValue(wheelJointSrc.jointLinearSpeed);
					break;
				}
				return;
			}

		}

		/// <summary>
		/// Identifies possible properties that can be obtained.
		/// </summary>
		public enum JointProperty {
			/// <summary>
			/// Values run 0 to 5 and match the first six members of each enum below by both name
			/// and number.
			/// </summary>
			BreakForce,
			BreakTorque,
			ConnectedBody,
			EnableCollision,
			ReactionForce,
			ReactionTorque
		}

		/// <summary>
		/// Identifies possible properties that can be obtained on the specified
		/// <c>Distance joint 2D</c>.
		/// </summary>
		public enum DistanceJointProperty {
			/// <summary>
			/// Unity stores serialized enum fields as their integer value, so inserting or
			/// reordering members in any of these enums changes which property an already saved
			/// component reads. Here the values run 0 to 10, with Distance at 10.
			/// </summary>
			BreakForce,
			BreakTorque,
			ConnectedBody,
			EnableCollision,
			ReactionForce,
			ReactionTorque,
			Anchor,
			AutoConfigureConnectedAnchor,
			ConnectedAnchor,
			AutoConfigureDistance,
			Distance
		}

		/// <summary>
		/// Identifies possible properties that can be obtained on the specified
		/// <c>Fixed joint 2D</c>.
		/// </summary>
		public enum FixedJointProperty {
			/// <summary>
			/// Values run 0 to 11: DampingRatio is 9, Frequency 10 and ReferenceAngle 11.
			/// </summary>
			BreakForce,
			BreakTorque,
			ConnectedBody,
			EnableCollision,
			ReactionForce,
			ReactionTorque,
			Anchor,
			AutoConfigureConnectedAnchor,
			ConnectedAnchor,
			DampingRatio,
			Frequency,
			ReferenceAngle
		}

		/// <summary>
		/// Identifies possible properties that can be obtained on the specified
		/// <c>Friction joint 2D</c>.
		/// </summary>
		public enum FrictionJointProperty {
			/// <summary>
			/// Values run 0 to 10, with MaxForce at 9 and MaxTorque at 10.
			/// </summary>
			BreakForce,
			BreakTorque,
			ConnectedBody,
			EnableCollision,
			ReactionForce,
			ReactionTorque,
			Anchor,
			AutoConfigureConnectedAnchor,
			ConnectedAnchor,
			MaxForce,
			MaxTorque
		}

		/// <summary>
		/// Identifies possible properties that can be obtained on the specified
		/// <c>Hinge joint 2D</c>.
		/// </summary>
		public enum HingeJointProperty {
			/// <summary>
			/// Values run 0 to 18, for example Limits_Max at 11 and UseMotor at 18.
			/// </summary>
			BreakForce,
			BreakTorque,
			ConnectedBody,
			EnableCollision,
			ReactionForce,
			ReactionTorque,
			Anchor,
			AutoConfigureConnectedAnchor,
			ConnectedAnchor,
			JointAngle,
			JointSpeed,
			Limits_Max,
			Limits_Min,
			LimitState,
			Motor_MaxTorque,
			Motor_Speed,
			ReferenceAngle,
			UseLimits,
			UseMotor
		}

		/// <summary>
		/// Identifies possible properties that can be obtained on the specified
		/// <c>Relative joint 2D</c>.
		/// </summary>
		public enum RelativeJointProperty {
			/// <summary>
			/// Values run 0 to 12, from AngularOffset at 6 to Target at 12.
			/// </summary>
			BreakForce,
			BreakTorque,
			ConnectedBody,
			EnableCollision,
			ReactionForce,
			ReactionTorque,
			AngularOffset,
			AutoConfigureOffset,
			CorrectionScale,
			LinearOffset,
			MaxForce,
			MaxTorque,
			Target
		}

		/// <summary>
		/// Identifies possible properties that can be obtained on the specified
		/// <c>Slider joint 2D</c>.
		/// </summary>
		public enum SliderJointProperty {
			/// <summary>
			/// Values run 0 to 20, for example Limits_Max at 13 and LimitState at 15.
			/// </summary>
			BreakForce,
			BreakTorque,
			ConnectedBody,
			EnableCollision,
			ReactionForce,
			ReactionTorque,
			Anchor,
			AutoConfigureConnectedAnchor,
			ConnectedAnchor,
			Angle,
			AutoConfigureAngle,
			JointSpeed,
			JointTranslation,
			Limits_Max,
			Limits_Min,
			LimitState,
			Motor_MaxTorque,
			Motor_Speed,
			ReferenceAngle,
			UseLimits,
			UseMotor
		}

		/// <summary>
		/// Identifies possible properties that can be obtained on the specified
		/// <c>Spring joint 2D</c>.
		/// </summary>
		public enum SpringJointProperty {
			/// <summary>
			/// Values run 0 to 12, with Distance at 11, one past its value in
			/// DistanceJointProperty.
			/// </summary>
			BreakForce,
			BreakTorque,
			ConnectedBody,
			EnableCollision,
			ReactionForce,
			ReactionTorque,
			Anchor,
			AutoConfigureConnectedAnchor,
			ConnectedAnchor,
			AutoConfigureDistance,
			DampingRatio,
			Distance,
			Frequency
		}

		/// <summary>
		/// Identifies possible properties that can be obtained on the specified
		/// <c>Target joint 2D</c>.
		/// </summary>
		public enum TargetJointProperty {
			/// <summary>
			/// Values run 0 to 11, with MaxForce at 10 and Target at 11.
			/// </summary>
			BreakForce,
			BreakTorque,
			ConnectedBody,
			EnableCollision,
			ReactionForce,
			ReactionTorque,
			Anchor,
			AutoConfigureTarget,
			DampingRatio,
			Frequency,
			MaxForce,
			Target
		}

		/// <summary>
		/// Identifies possible properties that can be obtained on the specified
		/// <c>Wheel joint 2D</c>.
		/// </summary>
		public enum WheelJointProperty {
			/// <summary>
			/// Values run 0 to 18, with Suspension_Angle at 13 and UseMotor at 16.
			/// </summary>
			BreakForce,
			BreakTorque,
			ConnectedBody,
			EnableCollision,
			ReactionForce,
			ReactionTorque,
			Anchor,
			AutoConfigureConnectedAnchor,
			ConnectedAnchor,
			JointSpeed,
			JointTranslation,
			Motor_MaxTorque,
			Motor_Speed,
			Suspension_Angle,
			Suspension_DampingRatio,
			Suspension_Frequency,
			UseMotor,
			/// <summary>
			/// JointAngle (17) and JointLinearSpeed (18) follow UseMotor, so members added before
			/// them would shift both values.
			/// </summary>
			JointAngle,
			JointLinearSpeed
		}
		
	}

}
