/*
 * A message type holding one flag, IsViewOpen, for a requested view state.
 */
using Calbelia.Harmony.Web.Library.Common;

namespace Calbelia.Harmony.Web.Library.Core.Controls
{
    public class PopupViewStateChangeRequest : MessageBase
    {
        public bool IsViewOpen { get; set; }
    }
}
