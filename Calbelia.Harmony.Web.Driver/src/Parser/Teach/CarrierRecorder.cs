/*
 * Collects alternating carrier and space durations and renders them as a hex string headed by the
 * carrier frequency. Calls must come in order. OnCarrierIRDetected sets the frequency and creates
 * the interval list. OnCarrierIRDuration then adds durations, merging consecutive ones of the same
 * kind. OnCarrierIRFinished stores the last pending interval, and finally IrdaString formats the
 * list.
 */
namespace Calbelia.Harmony.Web.Driver.Parser.Teach
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Text;

    public class CarrierRecorder
    {
        /// <summary>
        /// Threshold for the Accumulated flag; an interval whose merged time exceeds it sets the
        /// flag, but recording continues.
        /// </summary>
        private const int ConstantMaxCarrierLength = 500000;

        /// <summary>
        /// The interval still growing; it enters m_Intervals only when the kind changes or
        /// recording finishes.
        /// </summary>
        private Interval m_CurrentInterval = null;
        private List<Interval> m_Intervals = null;

        public CarrierRecorder()
        {
            Finished = false;
            CarrierFrequency = 0;
            Accumulated = false;
        }

        public bool Finished
        {
            get;
            private set;
        }

        public bool Accumulated
        {
            get;
            private set;
        }

        public int CarrierFrequency
        {
            get;
            private set;
        }

        public void OnCarrierIRDetected(int envelopeTime, int clocksInEnvelope)
        {
            if (clocksInEnvelope > 0 && envelopeTime > 0)
            {
                // Average time per clock: 1000 over 40 clocks is 25, which gives a frequency of
                // 40000 after truncation to int. Non-positive inputs leave the frequency and the
                // list unchanged.
                double microTime = ((double)envelopeTime / (double)clocksInEnvelope);
                CarrierFrequency = (int)(1000000 / microTime);
                // A new list is made on each call, so a repeated call discards earlier intervals.
                m_Intervals = new List<Interval>();
            }
        }

        public void OnCarrierIRDuration(bool isCarrier, int time)
        {
            if (m_Intervals == null)
            {
                throw new InvalidIRDataException(DesktopServiceCodeRepository.ConstantErrorIRBadHeader);
            }

            if (m_CurrentInterval != null)
            {
                // Same kind as the pending interval, so carrier durations of 300 and then 200
                // become one carrier interval of 500.
                if (m_CurrentInterval.IsCarrier == isCarrier)
                {
                    m_CurrentInterval.AddTime(time);
                    DetermineStopCondition();
                    return;
                }
                else
                {
                    m_Intervals.Add(m_CurrentInterval);
                    m_CurrentInterval = null;
                }
            }
            m_CurrentInterval = new Interval(isCarrier, time);

            DetermineStopCondition();
        }

        private void DetermineStopCondition()
        {
            if (m_CurrentInterval.Time > ConstantMaxCarrierLength)
            {
                Accumulated = true;
            }
        }

        public void OnCarrierIRFinished()
        {
            if (m_CurrentInterval != null)
            {
                m_Intervals.Add(m_CurrentInterval);
                m_CurrentInterval = null;
            }
            Finished = true;
        }

        /// <summary>
        /// Only intervals already in the list are written, so the last pending interval is missing
        /// if this runs before OnCarrierIRFinished.
        /// </summary>
        public string IrdaString()
        {
            if (m_Intervals == null)
            {
                throw new InvalidIRDataException(DesktopServiceCodeRepository.ConstantErrorIRBadHeader);
            }

            // Capacity is nine characters per entry: one letter plus up to eight hex digits.
            StringBuilder buffer = new StringBuilder(((m_Intervals.Count) * 9) + 9);
            // For example, a frequency of 40000, a carrier of 1000 and a space of 500 give
            // "F9C40P03E8S01F4".
            buffer.Append("F" + GetPaddedHexNumber(CarrierFrequency));
            foreach (Interval interval in m_Intervals)
            {
                string time = GetPaddedHexNumber(interval.Time);
                if (interval.IsCarrier)
                {
                    buffer.Append("P" + time);
                }
                else
                {
                    buffer.Append("S" + time);
                }
            }

            return buffer.ToString();
        }

        private static string GetPaddedHexNumber(int number)
        {
            // Formats as eight uppercase hex digits, shortened to the low four when the high four
            // are zero: 40000 gives "9C40", while 70000 stays "00011170".
            string value = number.ToString("X8", CultureInfo.CurrentCulture);
            if ("0000" == value.Substring(0, 4))
            {
                value = value.Substring(4, 4);
            }
            return value;
        }

        /// <summary>
        /// One run of carrier or space time; AddTime extends it when durations of the same kind
        /// merge.
        /// </summary>
        internal class Interval
        {
            private bool m_IsCarrier;
            private int m_Time;

            public Interval(bool isCarrier, int time)
            {
                m_IsCarrier = isCarrier;
                m_Time = time;
            }

            public bool IsCarrier
            {
                get
                {
                    return m_IsCarrier;
                }
            }

            public int Time
            {
                get
                {
                    return m_Time;
                }
            }

            public void AddTime(int time)
            {
                m_Time += time;
            }
        }
    }
}
