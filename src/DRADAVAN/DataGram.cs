using System;
using System.Text;
using System.Net.Sockets;
using System.Collections.Generic;

namespace DRADAVAN
{
    /// <summary>
    /// Wire layout, little-endian on x86: Int32 command, Int32 name byte count, Int32 message byte
    /// count, then the UTF-8 name and message. A 3-byte name with no message is 15 bytes.
    /// </summary>
    public class DataGram
    {
        public DataGramCommand m_Command;
        public String m_Name;
        public String m_Message;

        // Constructor
        public DataGram()
        {
            m_Command = DataGramCommand.None;
            m_Name = null;
            m_Message = null;
        }  // public DataGram()

        // Constructor that takes a byte[] and converts it to the dataGram object
        public DataGram(byte[] theBuffer)
        {
            m_Command = DataGramCommand.None;
            m_Name = null;
            m_Message = null;

            // A buffer too short for the header carries no command
            if (theBuffer == null || theBuffer.Length < 12) return;

            DataGramCommand aCommand = (DataGramCommand)System.BitConverter.ToInt32(theBuffer, 0);
            int aTextLength = System.BitConverter.ToInt32(theBuffer, 4);
            int aMessageLength = System.BitConverter.ToInt32(theBuffer, 8);

            // Lengths must fit inside the received buffer
            int aAvailable = theBuffer.Length - 12;
            // The lengths are checked against the received size before any decoding, so a
            // malformed header leaves the command None and both strings null.
            if (aTextLength < 0 || aTextLength > aAvailable) return;
            if (aMessageLength < 0 || aMessageLength > aAvailable - aTextLength) return;

            m_Command = aCommand;

            // A zero length decodes to null rather than an empty string, and ToBuffer writes null
            // as 0, so "" and null cannot be told apart after a round trip.
            if (aTextLength > 0)
                m_Name = System.Text.Encoding.UTF8.GetString(theBuffer, 12, aTextLength);
            else
                m_Name = null;

            if (aMessageLength > 0)
                m_Message = System.Text.Encoding.UTF8.GetString(theBuffer, 12 + aTextLength, aMessageLength);
            else
                m_Message = null;
        }

        /// <summary>
        /// Byte counts are UTF-8 byte lengths, not character counts, matching the constructor's
        /// decoding.
        /// </summary>
        public byte[] ToBuffer()
        {
            // Convert the DataGram to the byte[] format for transmission
            List<byte> aBuffer = new List<byte>();

            // Process the Command
            aBuffer.AddRange(BitConverter.GetBytes((Int32)m_Command));

            // Process the name and message size
            if (m_Name != null)
                aBuffer.AddRange(BitConverter.GetBytes(System.Text.Encoding.UTF8.GetByteCount(m_Name)));
            else
                aBuffer.AddRange(BitConverter.GetBytes(0));

            if (m_Message != null)
                aBuffer.AddRange(BitConverter.GetBytes(System.Text.Encoding.UTF8.GetByteCount(m_Message)));
            else
                aBuffer.AddRange(BitConverter.GetBytes(0));

            // Process the Name and Message
            if (m_Name != null)
                aBuffer.AddRange(System.Text.Encoding.UTF8.GetBytes(m_Name));

            if (m_Message != null)
                aBuffer.AddRange(System.Text.Encoding.UTF8.GetBytes(m_Message));

            return aBuffer.ToArray();

        } // public byte[] ToBuffer()

    }  // public class DataGram



}  // namespace DRADAVAN
