/*
 * A message that carries a Start or Stop AnimationState. Start is the enum's first value, so an
 * unset state defaults to Start.
 */
namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.Messages
{
    public class ZScanMessage : Library.Common.MessageBase
    {
        public enum AnimationStates
        {
            Start,
            Stop,
        }

        public AnimationStates AnimationState { get; set; }
    }
}
