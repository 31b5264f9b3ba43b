/*
 * Converts the two-byte timing words of a capture into carrier and space durations for a
 * CarrierRecorder. The first three words calibrate the carrier frequency and record the header
 * burst. After that, the words alternate: first an envelope length, recorded as carrier time, then
 * an end-of-gap time. The envelope length is subtracted from the end-of-gap time to give the
 * space.
 */
namespace Calbelia.Harmony.Web.Driver.Parser.Teach
{
    public class CarrierProcessor
    {
        private int m_Counter;
        private CarrierRecorder m_Receiver;
        private int m_FirstPulseTime;
        private int m_HeaderPulsesTime;
        private int m_LastEnvelopeTime;
        /// <summary>
        /// True when the next word is an envelope length and false when it is a gap measurement;
        /// flipped after every word.
        /// </summary>
        private bool m_IsDataEnvelope = true;

        public CarrierProcessor(CarrierRecorder receiver)
        {
            m_Receiver = receiver;
        }

        public bool Calibrated
        {
            get;
            private set;
        }

        public void ProcessCalibration(int infraredWord)
        {
            // m_Counter counts only calibration words and picks which of the first three roles a
            // word plays; from the fourth word on, words are handed to ProcessData.
            switch (m_Counter++)
            {
                case 0:
                    {
                        m_FirstPulseTime = infraredWord;
                        break;
                    }
                case 1:
                    {
                        m_HeaderPulsesTime = infraredWord;
                        break;
                    }
                case 2:
                    {
                        // The third word is a clock count. With a first pulse of 100, a header of
                        // 1100 and a count of 41, the header spans 1000 time units over 40 clocks,
                        // so the recorder computes 1000000 / 25 = 40000.
                        if (infraredWord > 2)
                        {
                            int totalClocks = infraredWord - 1;
                            int totalTime = m_HeaderPulsesTime - m_FirstPulseTime;
                            if (totalTime <= 0)
                            {
                                throw new InvalidIRDataException(DesktopServiceCodeRepository.ConstantErrorIRDistance);
                            }
                            // The frequency must be reported first, because the recorder creates
                            // its interval list there and rejects any duration that arrives before
                            // it.
                            m_Receiver.OnCarrierIRDetected(totalTime, totalClocks);
                            m_Receiver.OnCarrierIRDuration(true, totalTime);
                            m_LastEnvelopeTime = totalTime;
                            // The header counts as an envelope, so the next word is read as a gap
                            // measured against it.
                            m_IsDataEnvelope = false;
                            Calibrated = true;
                        }
                        else
                        {
                            throw new InvalidIRDataException(DesktopServiceCodeRepository.ConstantErrorIRDistance);
                        }
                        break;
                    }
                default:
                    {
                        ProcessData(infraredWord);
                        break;
                    }
            }
        }

        public void ProcessData(int infraredWord)
        {
            if (infraredWord > 0)
            {
                if (m_IsDataEnvelope)
                {
                    m_LastEnvelopeTime = infraredWord;
                    m_Receiver.OnCarrierIRDuration(true, infraredWord);
                }
                else
                {
                    // Gap words include the preceding envelope: an envelope of 560 followed by
                    // 1690 records a space of 1130. A gap word smaller than the envelope records
                    // nothing.
                    if (infraredWord >= m_LastEnvelopeTime)
                    {
                        int intervalTime = infraredWord - m_LastEnvelopeTime;
                        m_Receiver.OnCarrierIRDuration(false, intervalTime);
                    }
                }
            }
            // Toggled even for zero or skipped words, so the envelope/gap alternation stays tied
            // to word position.
            m_IsDataEnvelope = !m_IsDataEnvelope;
        }
    }
}
