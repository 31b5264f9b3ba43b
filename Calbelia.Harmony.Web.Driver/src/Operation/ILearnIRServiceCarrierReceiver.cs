namespace Calbelia.Harmony.Web.Driver.Operation
{
    /// <summary>
    /// This handles returning the IR information to the driver for what the IR carrier is
    /// </summary>
    public interface ILearnIRServiceCarrierReceiver
    {
        /// <summary>
        /// Timings are given in microseconds. A detection call comes first, then durations, then a
        /// finish call that reports whether an error occurred.
        /// </summary>
        void OnCarrierIRDetected(int initialOnTimeInMicroseconds, int initialEnvelopeTimeInMicroseconds, int numberClocksInInitialEnvelope);
        void OnCarrierIRDuration(bool isCarrier, int timeInMicroseconds);
        void OnCarrierIRFinished(bool wasError);
    }
}
