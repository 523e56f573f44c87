// Stand-in for the vendor SDK library (IDTechSDK): the byte, hex and TLV helpers that the parser
// and the demos call, each worked out from how its callers use it.
using System;
using System.Collections.Generic;

namespace IDTechSDK
{
    public static class Common
    {
        /// <summary>
        /// Lower-case hex with no separators, for example "0204000657465047f303".
        /// </summary>
        public static string getHexStringFromBytes(byte[] data)
        {
            return BitConverter.ToString(data).Replace("-", "").ToLower();
        }

        /// <summary>
        /// Reads a hex string, two digits a byte, in either case.
        /// </summary>
        public static byte[] getByteArray(string hex)
        {
            byte[] data = new byte[hex.Length / 2];
            for (int i = 0; i < data.Length; i++)
                data[i] = Convert.ToByte(hex.Substring(i * 2, 2), 16);
            return data;
        }

        /// <summary>
        /// One character a byte, as the parser's own track loops read them.
        /// </summary>
        public static string byteToString(byte[] data, int offset, int length)
        {
            char[] chars = new char[length];
            for (int i = 0; i < length; i++)
                chars[i] = (char)data[offset + i];
            return new string(chars);
        }

        public static byte[] subBytes(byte[] data, int offset, int length)
        {
            byte[] part = new byte[length];
            Array.Copy(data, offset, part, 0, length);
            return part;
        }

        /// <summary>
        /// A null array counts as empty: the parser appends to tag lists that start as null.
        /// </summary>
        public static byte[] combineByteArrays(byte[] first, byte[] second)
        {
            first = first ?? new byte[0];
            second = second ?? new byte[0];
            byte[] both = new byte[first.Length + second.Length];
            first.CopyTo(both, 0);
            second.CopyTo(both, first.Length);
            return both;
        }

        /// <summary>
        /// Every tag of the TLV data with its value as hex, keyed by the tag in upper-case hex
        /// ("DFEE25"). Nested tags are not opened: the parser opens FFEE01 itself.
        /// </summary>
        public static Dictionary<string, string> processTLVUnencrypted(byte[] data)
        {
            Dictionary<string, string> tags = new Dictionary<string, string>();
            string tag, value;
            for (int pos = 0; (pos = readTLV(data, pos, out tag, out value)) > 0; )
                tags[tag] = value;
            return tags;
        }

        /// <summary>
        /// The tags under "unencrypted", "encrypted" and "masked". Nothing in TLV data tells an
        /// encrypted or masked value from a clear one without the reader's key data, so every tag
        /// is filed as unencrypted and the other two lists stay empty.
        /// </summary>
        public static Dictionary<string, Dictionary<string, string>> processTLV(byte[] data)
        {
            Dictionary<string, Dictionary<string, string>> lists = new Dictionary<string, Dictionary<string, string>>();
            lists["unencrypted"] = processTLVUnencrypted(data);
            lists["encrypted"] = new Dictionary<string, string>();
            lists["masked"] = new Dictionary<string, string>();
            return lists;
        }

        /// <summary>
        /// Reads the one TLV at pos into list and its size into length, and returns its mask as
        /// the parser switches on it (0 unencrypted, 1 encrypted, 2 masked), by processTLV's rule.
        /// Data that ends inside the TLV is taken whole, so the caller's loop always moves on.
        /// </summary>
        public static int getNextTag(byte[] data, int pos, ref Dictionary<string, string> list, ref int length)
        {
            string tag, value;
            int next = readTLV(data, pos, out tag, out value);
            list = new Dictionary<string, string>();
            if (next < 0)
            {
                length = data.Length - pos;
                return 0;
            }
            list[tag] = value;
            length = next - pos;
            return 0;
        }

        public static byte[] encodeTags(Dictionary<string, string> tags)
        {
            List<byte> data = new List<byte>();
            foreach (KeyValuePair<string, string> tag in tags)
            {
                byte[] value = getByteArray(tag.Value);
                data.AddRange(getByteArray(tag.Key));
                if (value.Length > 0xFF)
                    data.AddRange(new byte[] { 0x82, (byte)(value.Length >> 8), (byte)value.Length });
                else if (value.Length > 0x7F)
                    data.AddRange(new byte[] { 0x81, (byte)value.Length });
                else
                    data.Add((byte)value.Length);
                data.AddRange(value);
            }
            return data.ToArray();
        }

        /// <summary>
        /// A notification is a status frame that a device sends unasked: an NGA frame whose data
        /// is NAK and a two-byte code. The code names the notification; a code that names none
        /// (such as the L100's entry codes, which the SDK reports itself) is still a notification,
        /// so that no reader mistakes it for data.
        /// </summary>
        public static bool checkNotification(byte[] frame, ref EVENT_NOTIFICATION_Types notification)
        {
            byte[] data = NGA.unwrap(frame);
            if (data == null || data.Length != 3 || data[0] != NGA.NAK)
                return false;
            notification = (EVENT_NOTIFICATION_Types)(data[1] * 256 + data[2]);
            return true;
        }

        /// <summary>
        /// Reads the BER-TLV at pos: a tag of one byte, or of more while the first byte's low five
        /// bits are all set and each next byte has its top bit set; then a length of one byte, or
        /// 0x81 or 0x82 and one or two length bytes. Returns the position after the value, or -1
        /// where the data ends first.
        /// </summary>
        private static int readTLV(byte[] data, int pos, out string tag, out string value)
        {
            tag = value = null;
            int start = pos;
            if (pos >= data.Length)
                return -1;
            if ((data[pos++] & 0x1F) == 0x1F)
                while (pos < data.Length && (data[pos++] & 0x80) == 0x80) { }
            int tagEnd = pos;
            if (pos >= data.Length)
                return -1;
            int length = data[pos++];
            if (length == 0x81 || length == 0x82)
            {
                int count = length - 0x80;
                if (pos + count > data.Length)
                    return -1;
                for (length = 0; count > 0; count--)
                    length = length * 256 + data[pos++];
            }
            if (pos + length > data.Length)
                return -1;
            tag = getHexStringFromBytes(subBytes(data, start, tagEnd - start)).ToUpper();
            value = getHexStringFromBytes(subBytes(data, pos, length));
            return pos + length;
        }
    }
}
