/*
 * Base for 2D collision event programs. CacheParameters looks up four named parameters, and
 * SetParameters copies a CollisionEvent's source, other object, contact point and relative
 * velocity into them.
 */
using UnityEngine;

namespace GameFlow
{
	public abstract class Collision2DEventProgram : EventProgram
	{
        protected Parameter sourceParam;
        protected Parameter otherParam;
        protected Parameter pointParam;
        protected Parameter velocityParam;

		protected override void CacheParameters()
		{
            sourceParam = this.GetParameter("Source");
			otherParam = this.GetParameter("Other");
			pointParam = this.GetParameter("Contact Point");
			velocityParam = this.GetParameter("Relative Velocity");
		}

		/// <summary>
		/// Writes into the fields that CacheParameters set, so that method must have run first.
		/// </summary>
		protected override void SetParameters(GFEvent e)
		{
            // The as cast yields null for any event that is not a CollisionEvent, and the next
            // line would then throw, so only collision events may be passed here.
            var collisionEvent = e as CollisionEvent;
            sourceParam.SetValue(collisionEvent.source);
			otherParam.SetValue(collisionEvent.other);
			pointParam.SetValue(collisionEvent.contactPoint);
			velocityParam.SetValue(collisionEvent.relativeVelocity);
		}
    }
}
