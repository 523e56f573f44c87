// Stand-in for the L100 PIN pad (a device, not rebuilt), in process. It reads the NGA frames that
// the SDK sends, answers each from its own state, and sends the result of a PIN or key entry
// later, unasked, through IDT_Device.frameArrived. The keys typed on it come from the environment
// variable L100_KEYS, read at each request; its display is printed on the console. The README
// lists its command codes.
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Threading;

namespace IDTechSDK
{
    /// <summary>
    /// The framing that the SDK and the pad share: STX, the data's length (two bytes, low first),
    /// the data, its LRC (the XOR of the data bytes), its SUM (the low byte of their sum) and ETX.
    /// An answer's data starts with ACK, or with NAK and a two-byte code.
    /// </summary>
    internal static class NGA
    {
        internal const byte ACK = 0x06;
        internal const byte NAK = 0x15;

        internal static byte[] wrap(byte[] data)
        {
            byte lrc = 0, sum = 0;
            foreach (byte b in data)
            {
                lrc ^= b;
                sum += b;
            }
            byte[] frame = new byte[data.Length + 6];
            frame[0] = 0x02;
            frame[1] = (byte)data.Length;
            frame[2] = (byte)(data.Length >> 8);
            data.CopyTo(frame, 3);
            frame[frame.Length - 3] = lrc;
            frame[frame.Length - 2] = sum;
            frame[frame.Length - 1] = 0x03;
            return frame;
        }

        /// <summary>
        /// The data of a well-formed frame, or null.
        /// </summary>
        internal static byte[] unwrap(byte[] frame)
        {
            if (frame.Length < 6 || frame[1] + frame[2] * 256 != frame.Length - 6)
                return null;
            byte[] data = Common.subBytes(frame, 3, frame.Length - 6);
            return wrap(data).SequenceEqual(frame) ? data : null;
        }

        internal static RETURN_CODE code(byte[] data)
        {
            return data[0] == NAK ? (RETURN_CODE)(data[1] * 256 + data[2]) : RETURN_CODE.RETURN_CODE_DO_SUCCESS;
        }
    }

    internal class L100Pad
    {
        private const int KEY_MILLISECONDS = 250;
        private static readonly byte[] baudCodes = { 2, 3, 4, 6, 7, 9 };
        // PIN DUKPT, PIN master, PIN session, MSR DUKPT, ICC DUKPT, admin: 0x01 loaded.
        private static readonly byte[] keyStatus = { 0x01, 0x00, 0x00, 0x00, 0x00, 0x01 };
        // Firmware version, serial number, model number.
        private static readonly string[] identity = { "L100 V1.00 (stand-in)", "L100000001", "L100" };

        private readonly string[] lines = { "", "", "", "" };
        private readonly string[] prompts = new string[10];
        private byte baudCode = 9;
        private bool backlight = true;
        private TimeSpan clock = new DateTime(2000, 1, 1) - DateTime.Now;
        private int ksnCounter;
        private Timer entryTimer;
        private byte[] pendingResult;

        internal byte[] handle(byte[] frame)
        {
            byte[] data = NGA.unwrap(frame);
            if (data == null)
                return NGA.wrap(nak(RETURN_CODE.RETURN_CODE_FRAME_CHECK_FAILED));
            lock (this)
            {
                try
                {
                    return NGA.wrap(answer(data.Length < 2 ? -1 : data[0] * 256 + data[1], data.Skip(2).ToArray()));
                }
                catch (IndexOutOfRangeException)
                {
                    // The request is too short for its command.
                    return NGA.wrap(nak(RETURN_CODE.RETURN_CODE_INVALID_PARAMETER));
                }
            }
        }

        private byte[] answer(int command, byte[] p)
        {
            switch (command)
            {
                case 0x7846: // xF n: firmware version (1), serial number (2), model number (3)
                    if (p[0] < 1 || p[0] > identity.Length)
                        return nak(RETURN_CODE.RETURN_CODE_INVALID_PARAMETER);
                    return ack(Encoding.ASCII.GetBytes(identity[p[0] - 1]));
                case 0x7852: // xR: reboot
                    cancelEntry();
                    clearLines();
                    return ack();
                case 0x784B: // xK: key status
                    return ack(keyStatus);
                case 0x7854: // xT yyyyMMddHHmmss in BCD: set the clock
                    DateTime time;
                    if (!DateTime.TryParseExact(Common.getHexStringFromBytes(p), "yyyyMMddHHmmss", CultureInfo.InvariantCulture, DateTimeStyles.None, out time))
                        return nak(RETURN_CODE.RETURN_CODE_INVALID_PARAMETER);
                    clock = time - DateTime.Now;
                    return ack();
                case 0x7874: // xt: read the clock
                    return ack(Common.getByteArray((DateTime.Now + clock).ToString("yyyyMMddHHmmss")));
                case 0x7853: // xS: enter stop mode
                    return ack();
                case 0x7873: // xs ss: sleep time in seconds
                    return p.Length == 2 ? ack() : nak(RETURN_CODE.RETURN_CODE_INVALID_PARAMETER);
                case 0x7842: // xB n: set the baud code
                    if (!baudCodes.Contains(p[0]))
                        return nak(RETURN_CODE.RETURN_CODE_INVALID_PARAMETER);
                    baudCode = p[0];
                    return ack();
                case 0x7862: // xb: read the baud code
                    return ack(baudCode);
                case 0x5042: // PB ffff dddd: beep, frequency and duration
                    return p.Length == 4 ? ack() : nak(RETURN_CODE.RETURN_CODE_INVALID_PARAMETER);
                case 0x4C43: // LC: clear all lines
                    clearLines();
                    return ack();
                case 0x4C63: // Lc n: clear line n
                    return show(p[0], "");
                case 0x4C50: // LP n text: save prompt n
                    if (p[0] < 1 || p[0] > prompts.Length)
                        return nak(RETURN_CODE.RETURN_CODE_INVALID_PARAMETER);
                    prompts[p[0] - 1] = Common.byteToString(p, 1, p.Length - 1);
                    return ack();
                case 0x4C70: // Lp n m: show prompt n on line m
                    if (p[0] < 1 || p[0] > prompts.Length)
                        return nak(RETURN_CODE.RETURN_CODE_INVALID_PARAMETER);
                    if (prompts[p[0] - 1] == null)
                        return nak(RETURN_CODE.RETURN_CODE_PROMPT_NOT_SAVED);
                    return show(p[1], prompts[p[0] - 1]);
                case 0x4C4D: // LM n text: show text on line n
                    return show(p[0], Common.byteToString(p, 1, p.Length - 1));
                case 0x4C42: // LB 01/00: backlight on or off
                    backlight = p[0] == 1;
                    return ack();
                case 0x4C62: // Lb: read the backlight
                    return ack((byte)(backlight ? 1 : 0));
                case 0x5045: // PE mode timeout length PAN message: encrypted PIN
                    string pan = Common.byteToString(p, 3, p[2]);
                    return startEntry(digits(), 4, 12, p[1], pin => pinResult(pin, pan));
                case 0x504B: // PK message language mask min max timeout: key entry
                    return startEntry(digits(), p[3], p[4], p[5], keyResult);
                case 0x5041: // PA message language min max timeout: amount entry
                    return startEntry(digits(), p[2], p[3], p[4], keyResult);
                case 0x5046: // PF timeout: function key, the first key pressed
                    return startEntry(new string(keys().Take(1).ToArray()), 1, 1, p[0], key => ack(Encoding.ASCII.GetBytes(key)));
                case 0x5043: // PC: cancel the entry
                    cancelEntry();
                    return ack();
                default:
                    return nak(RETURN_CODE.RETURN_CODE_UNKNOWN_COMMAND);
            }
        }

        private static byte[] ack(params byte[] payload)
        {
            return Common.combineByteArrays(new byte[] { NGA.ACK }, payload);
        }

        private static byte[] nak(RETURN_CODE code)
        {
            return new byte[] { NGA.NAK, (byte)((int)code >> 8), (byte)code };
        }

        private byte[] show(int line, string text)
        {
            if (line < 1 || line > lines.Length)
                return nak(RETURN_CODE.RETURN_CODE_INVALID_PARAMETER);
            lines[line - 1] = text;
            Console.WriteLine("L100 display line {0}: {1}", line, text);
            return ack();
        }

        private void clearLines()
        {
            for (int i = 0; i < lines.Length; i++)
                lines[i] = "";
            Console.WriteLine("L100 display cleared");
        }

        private static string keys()
        {
            return Environment.GetEnvironmentVariable("L100_KEYS") ?? "";
        }

        private static string digits()
        {
            return new string(keys().Where(char.IsDigit).ToArray());
        }

        /// <summary>
        /// Answers "waiting for PIN" and sends the entry's result once the keys are typed: a NAK
        /// when no key comes before the timeout, or when the count lies outside min and max.
        /// </summary>
        private byte[] startEntry(string typed, int min, int max, int timeout, Func<string, byte[]> result)
        {
            byte[] data;
            int delay;
            if (typed.Length == 0)
            {
                data = nak(RETURN_CODE.RETURN_CODE_ENTRY_TIMEOUT);
                delay = timeout * 1000;
            }
            else
            {
                data = typed.Length < min || typed.Length > max ? nak(RETURN_CODE.RETURN_CODE_ENTRY_FAILED) : result(typed);
                delay = typed.Length * KEY_MILLISECONDS;
            }
            cancelEntry();
            pendingResult = NGA.wrap(data);
            entryTimer = new Timer(sendResult, pendingResult, delay, Timeout.Infinite);
            return ack(Encoding.ASCII.GetBytes("WFP"));
        }

        private void sendResult(object frame)
        {
            lock (this)
            {
                if (pendingResult != frame)
                    return;
                cancelEntry();
            }
            IDT_Device.frameArrived((byte[])frame);
        }

        private void cancelEntry()
        {
            pendingResult = null;
            if (entryTimer != null)
                entryTimer.Dispose();
            entryTimer = null;
        }

        /// <summary>
        /// The KSN, which steps by one each PIN entry, and the PIN block in ISO 9564 format 0: 0,
        /// the PIN's length and the PIN, padded with F, XOR 0000 and the twelve digits of the PAN
        /// before its check digit. The stand-in holds no key, so the block stays clear.
        /// </summary>
        private byte[] pinResult(string pin, string pan)
        {
            string ksn = "FFFF0123456789" + (++ksnCounter).ToString("X6");
            string panDigits = pan.Substring(0, pan.Length - 1).PadLeft(12, '0');
            ulong block = Convert.ToUInt64(("0" + pin.Length.ToString("X") + pin).PadRight(16, 'F'), 16)
                ^ Convert.ToUInt64("0000" + panDigits.Substring(panDigits.Length - 12), 16);
            return ack(Encoding.ASCII.GetBytes(ksn + block.ToString("X16")));
        }

        /// <summary>
        /// The count of keys, then the keys as BCD digits padded with F to sixteen bytes.
        /// </summary>
        private static byte[] keyResult(string keys)
        {
            return Common.combineByteArrays(new byte[] { NGA.ACK, (byte)keys.Length }, Common.getByteArray(keys.PadRight(32, 'F').Substring(0, 32)));
        }
    }
}
