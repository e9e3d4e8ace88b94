/*
 * Base for 3D collision event programs. CacheParameters looks up the Source, Other, Contact Point
 * and Relative Velocity parameters, and SetParameters fills them from each CollisionEvent.
 */
namespace GameFlow
{
    public abstract class CollisionEventProgram : EventProgram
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
        /// Writes into the fields that CacheParameters set, so that method must have run before any
        /// event is delivered.
        /// </summary>
        protected override void SetParameters(GFEvent e)
        {
            // The as cast yields null for an event that is not a CollisionEvent, and the following
            // SetValue calls would then throw.
            var collisionEvent = e as CollisionEvent;
            sourceParam.SetValue(collisionEvent.source);
            otherParam.SetValue(collisionEvent.other);
            pointParam.SetValue(collisionEvent.contactPoint);
            velocityParam.SetValue(collisionEvent.relativeVelocity);
        }
    }
}
