using System;

namespace Calbelia.Harmony.Web.Library.ButtonMappingUtils.UserControls
{
    public partial class RemoteScroller
    {
        /// <summary>
        /// Timer step: moves the viewer toward VerticalTarget by the step that setting the target
        /// gave, at most MaxDistancePerScroll at a time, and stops the timer on the target.
        /// </summary>
        void Tick(object sender, EventArgs e)
        {
            double offset = TargetScrollViewer.VerticalOffset;
            double step = ScrollPixelsPerTick;
            if (MaxDistancePerScroll > 0 && step > MaxDistancePerScroll)
            {
                step = MaxDistancePerScroll;
            }

            double next = _VerticalTarget < offset ? Math.Max(_VerticalTarget, offset - step) : Math.Min(_VerticalTarget, offset + step);
            TargetScrollViewer.ScrollToVerticalOffset(next);
            if (next == _VerticalTarget)
            {
                StopTick();
            }
        }
    }
}
