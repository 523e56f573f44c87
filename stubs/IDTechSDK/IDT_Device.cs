// Stand-in for the vendor SDK library (IDTechSDK): the SDK's device class. Its static part holds
// the SDK's state, the callback and the link to the L100 stand-in (L100Pad.cs); its one instance
// is the controller whose commands the demos and the parser call. IDT_Device.SharedController,
// IDT_Device.sharedController and IDT_L100.SharedController are that one instance.
using System;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;

namespace IDTechSDK
{
    public class IDT_Device
    {
        public static IDT_DEVICE_Types _deviceType;
        public static DEVICE_INTERFACE_Types _connectionType;
        public static DEVICE_PROTOCOL_Types _protocolType;
        public static bool emvEvent;
        public static bool cardSwiped;
        public static bool pinpadEvent;
        public static bool bypassCheck;
        public static bool _autoAuthenticate;
        public static bool isMSREncryptionEnabled;
        public static bool isCheckDataKeyExist;
        public static int _ledStatus;
        public static byte[] _tagQueue;

        public static readonly IDT_Device sharedController = new IDT_Device();
        public static IDT_Device SharedController { get { return sharedController; } }

        internal static readonly L100Pad pad = new L100Pad();
        /// <summary>
        /// The interface that the L100 was opened on, NOTSET while no link is open.
        /// </summary>
        internal static DEVICE_INTERFACE_Types l100Link;
        private static CallBack callback;

        internal IDT_Device() { }

        public static void setCallback(CallBack messageCallBack)
        {
            callback = messageCallBack;
        }

        public static void sendCallback(DeviceState state, byte[] data, IDTTransactionData cardData, EMV_Callback emvCallback, RETURN_CODE transactionResultCode)
        {
            CallBack cb = callback;
            if (cb != null)
                cb(_deviceType, state, data, cardData, emvCallback, transactionResultCode);
        }

        /// <summary>
        /// A callback about the L100 link itself, which names the L100 whatever the default device.
        /// </summary>
        internal static void l100Callback(DeviceState state, byte[] data, RETURN_CODE rt)
        {
            CallBack cb = callback;
            if (cb != null)
                cb(IDT_DEVICE_Types.IDT_DEVICE_L100, state, data, null, null, rt);
        }

        /// <summary>
        /// Ends the request that the SDK was waiting on.
        /// </summary>
        public static void resetSDKStatus()
        {
            pinpadEvent = false;
            bypassCheck = false;
        }

        /// <summary>
        /// The eligibility check on a device's key data. The stand-in has no key data to check,
        /// so it refuses every device, and nothing changes that.
        /// </summary>
        public static bool IsEligible(byte[] data)
        {
            return false;
        }

        public static string SDK_Version()
        {
            return Assembly.GetExecutingAssembly().GetName().Version.ToString();
        }

        public static string[] getDLLVersions()
        {
            return new string[] { string.Format("IDTechSDK, Version {0}\r\n", SDK_Version()), (string)parser("DLL_Version").Invoke(null, null) };
        }

        public static void setDeviceType(IDT_DEVICE_Types type, DEVICE_INTERFACE_Types connection, DEVICE_PROTOCOL_Types protocol)
        {
            _deviceType = type;
            _connectionType = connection;
            _protocolType = protocol;
            sendCallback(DeviceState.DefaultDeviceTypeChange, null, null, null, RETURN_CODE.RETURN_CODE_DO_SUCCESS);
        }

        public static void setDeviceType(IDT_DEVICE_Types type, DEVICE_INTERFACE_Types connection, DEVICE_PROTOCOL_Types protocol, string name)
        {
            setDeviceType(type, connection, protocol);
        }

        /// <summary>
        /// Only an L100 sits on a serial port here. The last flag has no meaning for it.
        /// </summary>
        public static bool useSerialPort(IDT_DEVICE_Types type, DEVICE_PROTOCOL_Types protocol, int port, bool flag)
        {
            return type == IDT_DEVICE_Types.IDT_DEVICE_L100 && IDT_L100.useSerialPort(port);
        }

        public static bool useSerialPort(IDT_DEVICE_Types type, DEVICE_PROTOCOL_Types protocol, int port, int baud, bool flag)
        {
            return type == IDT_DEVICE_Types.IDT_DEVICE_L100 && IDT_L100.useSerialPort(port, baud);
        }

        /// <summary>
        /// A member of IDTech_parse in L100parse, found by name: L100parse references the SDK, not
        /// the other way round, and its DLL sits beside the program.
        /// </summary>
        private static MethodInfo parser(string name)
        {
            return Assembly.Load("L100parse").GetType("L100_parse.IDTech_parse").GetMethod(name);
        }

        /// <summary>
        /// Every frame that the L100 sends unasked goes to the traffic log and to the parser. A NAK
        /// ends the pending entry; the SDK reports it, as the parser takes such a status frame for
        /// a notification and passes over it.
        /// </summary>
        internal static void frameArrived(byte[] frame)
        {
            if (l100Link == DEVICE_INTERFACE_Types.NOTSET)
                return;
            l100Callback(DeviceState.ReceiveData, frame, RETURN_CODE.RETURN_CODE_DO_SUCCESS);
            RETURN_CODE rt = NGA.code(NGA.unwrap(frame));
            if (rt != RETURN_CODE.RETURN_CODE_DO_SUCCESS)
            {
                pinpadEvent = false;
                l100Callback(rt == RETURN_CODE.RETURN_CODE_ENTRY_TIMEOUT ? DeviceState.Device_Timeout : DeviceState.TransactionFailed, null, rt);
            }
            parser("processReceivedData").Invoke(null, new object[] { IDT_DEVICE_Types.IDT_DEVICE_L100, frame });
        }

        /// <summary>
        /// Sends one frame to the L100 over the open link and reads its answer: the data after an
        /// ACK into reply, or the code of a NAK. Both frames go to the callback as traffic.
        /// </summary>
        private static RETURN_CODE exchange(byte[] request, ref byte[] reply)
        {
            if (l100Link == DEVICE_INTERFACE_Types.NOTSET)
                return RETURN_CODE.RETURN_CODE_ERR_DISCONNECT;
            l100Callback(DeviceState.SendData, request, RETURN_CODE.RETURN_CODE_DO_SUCCESS);
            byte[] answer = pad.handle(request);
            l100Callback(DeviceState.ReceiveData, answer, RETURN_CODE.RETURN_CODE_DO_SUCCESS);
            byte[] data = NGA.unwrap(answer);
            RETURN_CODE rt = NGA.code(data);
            if (rt == RETURN_CODE.RETURN_CODE_DO_SUCCESS)
                reply = Common.subBytes(data, 1, data.Length - 1);
            return rt;
        }

        private static RETURN_CODE command(byte[] data, ref byte[] reply)
        {
            return exchange(NGA.wrap(data), ref reply);
        }

        private static RETURN_CODE command(params byte[] data)
        {
            byte[] reply = null;
            return command(data, ref reply);
        }

        private static RETURN_CODE command(byte[] head, string text)
        {
            return command(Common.combineByteArrays(head, Encoding.ASCII.GetBytes(text)));
        }

        private static RETURN_CODE getText(byte which, ref string text)
        {
            byte[] reply = null;
            RETURN_CODE rt = command(new byte[] { 0x78, 0x46, which }, ref reply);
            if (rt == RETURN_CODE.RETURN_CODE_DO_SUCCESS)
                text = Encoding.ASCII.GetString(reply);
            return rt;
        }

        /// <summary>
        /// The pad answers a PIN request at once and sends the entry's result later, unasked; the
        /// flag tells the parser to read it. It is set first, as the result may come at any time.
        /// </summary>
        private static RETURN_CODE pinRequest(byte[] data)
        {
            pinpadEvent = true;
            RETURN_CODE rt = command(data);
            if (rt != RETURN_CODE.RETURN_CODE_DO_SUCCESS)
                pinpadEvent = false;
            return rt;
        }

        public RETURN_CODE device_getFirmwareVersion(ref string version)
        {
            return getText(0x01, ref version);
        }

        public RETURN_CODE config_getSerialNumber(ref string serialNumber)
        {
            return getText(0x02, ref serialNumber);
        }

        public RETURN_CODE config_getModelNumber(ref string modelNumber)
        {
            return getText(0x03, ref modelNumber);
        }

        public RETURN_CODE device_rebootDevice()
        {
            return command(0x78, 0x52);
        }

        public RETURN_CODE device_getKeyStatus(ref byte[] status)
        {
            return command(new byte[] { 0x78, 0x4B }, ref status);
        }

        /// <summary>
        /// Sets the pad's clock to the computer's, as BCD: century, year, month, day, hour,
        /// minute, second.
        /// </summary>
        public RETURN_CODE device_setDateTime()
        {
            return command(Common.combineByteArrays(new byte[] { 0x78, 0x54 }, Common.getByteArray(DateTime.Now.ToString("yyyyMMddHHmmss"))));
        }

        public RETURN_CODE device_getDateTime(ref byte[] dateTime)
        {
            return command(new byte[] { 0x78, 0x74 }, ref dateTime);
        }

        public RETURN_CODE device_enterStopMode()
        {
            return command(0x78, 0x53);
        }

        public RETURN_CODE device_setSleepModeTime(int seconds)
        {
            return command(0x78, 0x73, (byte)(seconds >> 8), (byte)seconds);
        }

        public RETURN_CODE config_setBaudRate(int baudCode)
        {
            return command(0x78, 0x42, (byte)baudCode);
        }

        public RETURN_CODE config_getBaudRate(ref int baudCode)
        {
            byte[] reply = null;
            RETURN_CODE rt = command(new byte[] { 0x78, 0x62 }, ref reply);
            if (rt == RETURN_CODE.RETURN_CODE_DO_SUCCESS)
                baudCode = reply[0];
            return rt;
        }

        /// <summary>
        /// Sends the hex command as typed: framed as NGA data when wrap is set, else as the whole
        /// frame. The answer's data after the ACK comes back in response.
        /// </summary>
        public RETURN_CODE device_sendDataCommand(string command, bool wrap, ref byte[] response)
        {
            if (command.Length % 2 != 0 || !Regex.IsMatch(command, "^[0-9A-Fa-f]*$"))
                return RETURN_CODE.RETURN_CODE_INVALID_PARAMETER;
            byte[] data = Common.getByteArray(command);
            return exchange(wrap ? NGA.wrap(data) : data, ref response);
        }

        public RETURN_CODE pin_sendBeep(int frequency, int duration)
        {
            return command(0x50, 0x42, (byte)(frequency >> 8), (byte)frequency, (byte)(duration >> 8), (byte)duration);
        }

        public RETURN_CODE lcd_clearAllLines()
        {
            return command(0x4C, 0x43);
        }

        public RETURN_CODE lcd_clearDisplay(int line)
        {
            return command(0x4C, 0x63, (byte)line);
        }

        public RETURN_CODE lcd_savePrompt(int prompt, string text)
        {
            return command(new byte[] { 0x4C, 0x50, (byte)prompt }, text);
        }

        public RETURN_CODE lcd_displayPrompt(int prompt, int line)
        {
            return command(0x4C, 0x70, (byte)prompt, (byte)line);
        }

        public RETURN_CODE lcd_displayMessage(int line, string text)
        {
            return command(new byte[] { 0x4C, 0x4D, (byte)line }, text);
        }

        public RETURN_CODE lcd_enableBacklight(bool enable)
        {
            return command(0x4C, 0x42, (byte)(enable ? 1 : 0));
        }

        public RETURN_CODE lcd_getBacklightStatus(ref bool enabled)
        {
            byte[] reply = null;
            RETURN_CODE rt = command(new byte[] { 0x4C, 0x62 }, ref reply);
            if (rt == RETURN_CODE.RETURN_CODE_DO_SUCCESS)
                enabled = reply[0] == 1;
            return rt;
        }

        /// <summary>
        /// Timeouts go as one byte of seconds, the PAN with its length in front of it.
        /// </summary>
        public RETURN_CODE pin_getEncryptedPIN(int mode, string PAN, string message, int timeout)
        {
            byte[] head = { 0x50, 0x45, (byte)mode, (byte)timeout, (byte)PAN.Length };
            return pinRequest(Common.combineByteArrays(head, Encoding.ASCII.GetBytes(PAN + message)));
        }

        public RETURN_CODE pin_promptForKeyInput(int messageID, int languageID, bool maskInput, int minLength, int maxLength, int timeout)
        {
            return pinRequest(new byte[] { 0x50, 0x4B, (byte)messageID, (byte)languageID, (byte)(maskInput ? 1 : 0), (byte)minLength, (byte)maxLength, (byte)timeout });
        }

        public RETURN_CODE pin_promptForAmountInput(int messageID, int languageID, int minLength, int maxLength, int timeout)
        {
            return pinRequest(new byte[] { 0x50, 0x41, (byte)messageID, (byte)languageID, (byte)minLength, (byte)maxLength, (byte)timeout });
        }

        public RETURN_CODE pin_getFunctionKey(int timeout)
        {
            return pinRequest(new byte[] { 0x50, 0x46, (byte)timeout });
        }

        public RETURN_CODE pin_cancelPINEntry()
        {
            RETURN_CODE rt = command(0x50, 0x43);
            if (rt == RETURN_CODE.RETURN_CODE_DO_SUCCESS)
            {
                pinpadEvent = false;
                l100Callback(DeviceState.TransactionCancelled, null, rt);
            }
            return rt;
        }

        // Commands of other readers, which the parser sends on their behalf. They go to the
        // connected device like any other; the L100 does not know them.

        public RETURN_CODE emv_authenticateTransaction(byte[] tags)
        {
            return command(Common.combineByteArrays(new byte[] { 0x45, 0x41 }, tags));
        }

        public RETURN_CODE emv_cancelTransaction()
        {
            return command(0x45, 0x43);
        }

        public RETURN_CODE msr_cancelMSRSwipe()
        {
            return command(0x4D, 0x43);
        }

        public RETURN_CODE device_controlLED_ICC(int mode, int interval)
        {
            return command(0x78, 0x49, (byte)mode, (byte)(interval >> 8), (byte)interval);
        }

        public RETURN_CODE device_listenForCardRemoval()
        {
            return command(0x78, 0x72);
        }
    }
}
