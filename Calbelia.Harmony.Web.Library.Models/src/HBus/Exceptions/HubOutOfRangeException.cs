/*
 * An exception whose message is the given text prefixed with "HBusCommunicator: ".
 */
using System;

namespace Calbelia.Harmony.Web.Library.Models.HBus.Exceptions
{
    public class HubOutOfRangeException : Exception
    {
        public HubOutOfRangeException(string msg) : base("HBusCommunicator: " + msg)
        {
        }
    }
}
