/*
 * Base for activation event programs; it caches the "Source" parameter that subclasses fill from
 * each event.
 */
namespace GameFlow
{
    public abstract class ActivationEventProgram : EventProgram
    {
        protected Parameter sourceParam;

        protected override void CacheParameters()
        {
            sourceParam = this.GetParameter("Source");
        }
    }
}
