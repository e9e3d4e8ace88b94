/*
 * Base for application event programs; resetting one calls HideSettings.
 */
namespace GameFlow
{
    public abstract class ApplicationEventProgram : EventProgram
    {
        protected override void OnReset()
        {
            HideSettings();
        }
    }
}
