/*
 * Base for mouse event programs. It caches the Source and Mouse Position parameters, and on each
 * event it copies the MouseEvent's source and position into them.
 */
using UnityEngine;

namespace GameFlow
{
    public abstract class MouseEventProgram : EventProgram
    {
        protected Parameter sourceParam;
        protected Parameter positionParam;

        protected override void CacheParameters()
        {
            sourceParam = this.GetParameter("Source");
            positionParam = this.GetParameter("Mouse Position");
        }

        protected override void SetParameters(GFEvent e)
        {
            // A non-MouseEvent makes this cast null, and the next line would then throw.
            var mouseEvent = e as MouseEvent;
            sourceParam.SetValue(mouseEvent.source);
            positionParam.SetValue(mouseEvent.position);
        }
    }
}
