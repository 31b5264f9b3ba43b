/*
 * Exposes one event, OperationComplete, whose arguments carry a string.
 */
using System;
using Calbelia.Harmony.Web.Library.Common;

namespace Calbelia.Harmony.Web.Library.WFM.Core.Views
{
    public interface IGuidableOperation
    {
        event EventHandler<EventArgs<string>> OperationComplete;

    }
}
