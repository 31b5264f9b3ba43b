/*
 * Enum of additional action kinds. Without explicit values, members number from 0 in declaration
 * order.
 */
using System;

namespace Calbelia.Harmony.Web.Data.Web
{
    public enum AdditionalActionType
    {
        NotSpecified,
        Next,
        Previous,
        Start,
        Finish,
        GreaterTen,
        GreaterHundred,
        PowerOn,
        PowerOff,
        PowerToggle,
        Action,
        Delay,
        Hold,
		Dev
    }
}
