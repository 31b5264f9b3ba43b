/*
 * Splits a byte buffer into text lines, turning each byte into one char with no multi-byte
 * decoding. ReadLine keeps a read position across calls and treats \n, \r or \r followed by \n as
 * a line end. HasSkipLF reports whether the last returned line ended in \r.
 */
namespace Calbelia.Harmony.Web.Driver.Builder.File
{
    using System.Text;

    /// <summary>
    /// EzInputReader class
    /// </summary>
    internal class EzInputReader
    {
        /// <summary>
        /// m_NChars is the buffer length and m_NextChar the index of the next unread byte.
        /// </summary>
        private int m_NChars;
        private int m_NextChar;
        private bool m_SkipLF;
        private byte[] m_Buff;

        /// <summary>
        /// Initializes a new instance of the EzInputReader class
        /// </summary>
        /// <param name="buf">Buffer</param>
        public EzInputReader(byte[] buf)
        {
            m_Buff = buf;
            m_NChars = buf.Length;
        }

        /// <summary>
        /// Check skip line feed
        /// </summary>
        /// <returns>True if skip line feed</returns>
        public bool HasSkipLF()
        {
            return m_SkipLF;
        }

        /// <summary>
        /// Reads the next line
        /// </summary>
        /// <returns>Line read, or null at the end of the buffer</returns>
        public string ReadLine()
        {
            StringBuilder sb = null;

            while (true)
            {
                // At the end, a partly built last line with no terminator is returned; otherwise
                // null marks that nothing is left.
                if (m_NextChar >= m_NChars)
                {
                    if (sb != null && sb.Length > 0)
                    {
                        return sb.ToString();
                    }
                    else
                    {
                        return null;
                    }
                }

                bool eol = false;
                char chr = '\0';

                // A leading \n is skipped on every call, which consumes the \n of a \r\n pair; as
                // a result, a bare \n right after another line end does not yield an empty line.
                if (m_Buff[m_NextChar] == '\n')
                {
                    m_NextChar++;
                }

                m_SkipLF = false;
                int i;
                for (i = m_NextChar; i < m_NChars; i++)
                {
                    chr = (char)m_Buff[i];
                    if (chr == '\n' || chr == '\r')
                    {
                        eol = true;
                        break;
                    }
                }

                int startChar = m_NextChar;
                m_NextChar = i;
                if (eol)
                {
                    string str;
                    if (sb == null)
                    {
                        sb = new StringBuilder();
                        for (int j = startChar; j < i; j++)
                        {
                            sb.Append((char)m_Buff[j]);
                        }

                        str = sb.ToString();
                    }
                    else
                    {
                        for (int j = startChar; j < i; j++)
                        {
                            sb.Append((char)m_Buff[j]);
                        }

                        str = sb.ToString();
                    }

                    // Moves past the terminator. Example: for "ab\r\ncd" the first call returns
                    // "ab" with the position on \n; the second call skips it and returns "cd" from
                    // the end-of-buffer branch.
                    m_NextChar++;
                    if (chr == '\r')
                    {
                        m_SkipLF = true;
                    }

                    return str;
                }

                // No terminator was found, so the rest of the buffer is added and the loop runs
                // once more to reach the end branch.
                if (sb == null)
                {
                    sb = new StringBuilder(80);
                }

                for (int j = startChar; j < i; j++)
                {
                    sb.Append((char)m_Buff[j]);
                }
            }
        }
    }
}
