/*
 * Turns a stream of captured infrared packets into the text pulse description built by
 * CarrierRecorder. Each packet is wrapped in InfraredData and must carry a zero error code. A data
 * packet must also carry a sequence number one above the previous one. The first packet's words
 * calibrate the CarrierProcessor, and later words are timing durations. A done packet closes the
 * recording, after which IRData returns the result. State persists across AddPackets calls, so
 * packets may arrive in several batches, but an instance has no reset.
 */
namespace Calbelia.Harmony.Web.Driver.Parser.Teach
{
    using System.Collections.Generic;

    public sealed class Analyzer : IAnalyzer
    {
        private CarrierRecorder m_Receiver;
        private CarrierProcessor m_Carrier;
        private int m_PacketSequence;
        private int m_PacketCount;

        public Analyzer()
        {
            // Holds -1 until the first data packet sets the starting sequence.
            m_PacketSequence = -1;
            m_Receiver = new CarrierRecorder();
            // The processor and the analyzer share one recorder: the processor reports durations
            // into it, and IRData reads the text back out of it.
            m_Carrier = new CarrierProcessor(m_Receiver);
        }

        private void ProcessIrCommands(InfraredData infraredData)
        {
            if (infraredData.ErrorCode != InfraredData.ConstantIRCapSuccess)
            {
                throw new InvalidIRDataException(DesktopServiceCodeRepository.ConstantErrorIRIncompleteData);
            }

            switch (infraredData.CommandCode)
            {
                case InfraredData.ConstantIRCapData:
                    {
                        if (m_PacketCount == 0)
                        {
                            // The first packet fixes the starting sequence, whatever its value.
                            m_PacketSequence = infraredData.Sequence;
                        }
                        else
                        {
                            // Sequence numbers are four bits wide and wrap, so after 15 the next
                            // expected value is 0: 14, 15, 0, 1 is accepted, while 14, 0 raises
                            // incomplete data.
                            if (m_PacketSequence >= 15)
                            {
                                m_PacketSequence = -1;
                            }

                            if (m_PacketSequence + 1 != infraredData.Sequence)
                            {
                                throw new InvalidIRDataException(DesktopServiceCodeRepository.ConstantErrorIRIncompleteData);
                            }
                            else
                            {
                                ++m_PacketSequence;
                            }
                        }

                        for (int i = 0; i < infraredData.WordLength; i++)
                        {
                            int word = infraredData.GetInfraredWord(i);
                            // m_PacketCount is raised only after the whole packet is handled, so
                            // every word of the first packet goes to calibration.
                            if (m_PacketCount == 0)
                            {
                                m_Carrier.ProcessCalibration(word);
                            }
                            else
                            {
                                m_Carrier.ProcessData(word);
                            }
                        }
                        // Calibration needs at least three words in the first packet; a shorter
                        // first packet leaves the processor uncalibrated and is rejected as a bad
                        // header.
                        if (!m_Carrier.Calibrated)
                        {
                            throw new InvalidIRDataException(DesktopServiceCodeRepository.ConstantErrorIRBadHeader);
                        }
                        break;
                    }
                case InfraredData.ConstantIRCapDone:
                    {
                        m_Receiver.OnCarrierIRFinished();
                        break;
                    }
                default:
                    break;
            }
        }
        #region IAnalyzer Members

        void IAnalyzer.AddPackets(ICollection<byte[]> packets)
        {
            foreach (byte[] packet in packets)
            {
                ProcessIrCommands(new InfraredData(packet));
                // Counted only after processing, so a packet that throws is not counted and the
                // rest of the collection is skipped.
                this.m_PacketCount++;
            }
        }

        string IAnalyzer.IRData()
        {
            return m_Receiver.IrdaString();
        }

        int IAnalyzer.PacketCount()
        {
            return this.m_PacketCount;
        }

        #endregion
    }
}
