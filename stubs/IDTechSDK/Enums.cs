// Stand-in for the vendor SDK library (IDTechSDK): its enums and the callback delegate, written
// from the members that the three parts use. The parts were written against different versions
// of the SDK, so one value often carries several names; every name is kept.
namespace IDTechSDK
{
    public delegate void CallBack(IDT_DEVICE_Types type, DeviceState state, byte[] data, IDTTransactionData cardData, EMV_Callback emvCallback, RETURN_CODE transactionResultCode);

    public enum DeviceState
    {
        Connecting = 1, CONNECTING = Connecting,
        Connected = 2, CONNECTED = Connected,
        Disconnected = 3, DISCONNECTED = Disconnected,
        ConnectionFailed = 4, CONNECTION_FAILED = ConnectionFailed,
        DefaultDeviceTypeChange = 5, CONNECTED_AND_READY = DefaultDeviceTypeChange,
        Notification = 6, STATUS_NOTIFICATION = Notification,
        DataResponse = 7, TRANSACTION_RESULT = DataResponse, NONE = DataResponse,
        SendData = 8, SEND_DATA = SendData,
        ReceiveData = 9, RECEIVED_DATA = ReceiveData,
        Command_Timeout = 10, COMMAND_TIMEOUT = Command_Timeout,
        MSRDataError = 11, DECODING_ERROR = MSRDataError,
        Swipe_Timeout = 12, SWIPE_TIMEOUT = Swipe_Timeout,
        TransactionCancelled = 13, PINPAD_CANCELLED = TransactionCancelled,
        Device_Timeout = 14, IDLE_TIMEOUT = Device_Timeout,
        TransactionFailed = 15, TRANSACTION_FAILED = TransactionFailed,
        EMV_Callback = 16, FINISHED_PROCESSING = EMV_Callback,
        NotificationPINPad = 17, PINPAD_KEY_PRESSED = NotificationPINPad,
        Swipe = 18,
        Tap = 19,
        EMV_CANCEL_TRANSACTION = 20,
        EMV_TRANSACTION_DATA_ERROR = 21,
        MSR_CANCEL_TRANSACTION = 22,
        MSR_CANCEL_SUCCESSFUL = 23,
    }

    // The codes are 16 bits wide: the forms print them as (ushort) hex. The L100 stand-in sends
    // its own codes (0x01xx) in its NAK frames; the SDK's own codes are 0xFFxx.
    public enum RETURN_CODE
    {
        RETURN_CODE_DO_SUCCESS = 0, NEO_SUCCESS = RETURN_CODE_DO_SUCCESS,
        RETURN_CODE_FRAME_CHECK_FAILED = 0x0101,
        RETURN_CODE_UNKNOWN_COMMAND = 0x0102,
        RETURN_CODE_INVALID_PARAMETER = 0x0103,
        RETURN_CODE_PROMPT_NOT_SAVED = 0x0104,
        RETURN_CODE_ENTRY_TIMEOUT = 0x0105,
        RETURN_CODE_ENTRY_FAILED = 0x0106,
        RETURN_CODE_ERR_DISCONNECT = 0xFF01,
        RETURN_CODE_DUKPT_KSN_FAILED_NOT_ELIGIBLE = 0xFF02,
    }

    public enum EVENT_TRANSACTION_DATA_Types
    {
        EVENT_MSR_DATA_READY = 1,
        EVENT_CHIP_DATA_READY = 2,
        EVENT_PIN_ENTRY_DATA_READY = 3, EVENT_TRANSACTION_DATA_Types_ENCRYPTED_PIN = EVENT_PIN_ENTRY_DATA_READY, EMV_PIN_READ = EVENT_PIN_ENTRY_DATA_READY,
        EVENT_DEVICE_RESPONSE_TIMEOUT = 4,
    }

    public enum EVENT_NOTIFICATION_Types
    {
        NOTIFICATION_NONE = 0,
        NOTIFICATION_MSR_NO_SWIPE_DETECTED = 1,
        NOTIFICATION_MSR_SWIPE_CANCELLED_BY_HOST = 2,
        NOTIFICATION_MSR_SWIPE_TIMEOUT = 3,
    }

    public enum IDT_DEVICE_Types
    {
        IDT_DEVICE_UNKNOWN = 0,
        IDT_DEVICE_L100,
        ADVANCED_MAGNESAFE,
        AUGUSTA_SERIES,
        AUGUSTA_II_SERIES,
        AUGUSTA_S_MINI,
        AUGUSTA_S_SERIES,
        DYNAMAX,
        SCIOSENSE_SERIES,
        UNIPAY_I,
        UNIPAY_III,
        VIVOPAY_SERIES,
    }

    public enum DEVICE_PROTOCOL_Types
    {
        NOT_SET = 0,
        CMD_RAW,
        CMD_TEXT,
        IDT_PROTO_SECURE,
        PROTOCOL_SERIAL_WITH_MAGIC_PACKET,
        PROTOCOL_SSH,
    }

    public enum DEVICE_INTERFACE_Types
    {
        NOTSET = 0,
        INTERFACE_USB = 1,
        IDTECH_DEVICE_SERIAL_CONNECTION = 2, INTERFACE_UART = IDTECH_DEVICE_SERIAL_CONNECTION,
        IDTECH_DEVICE_AUDIO_CONNECTION = 3,
        IDTECH_DEVICE_USB_EXTERNAL_APPLE_ACCESSORY_CONNECTION = 4,
        IDTECH_DEVICE_BLUETOOTH_HID_CONNECTION = 5,
    }

    public enum CAPTURE_ENCODE_TYPE
    {
        ERROR = 0,
        CARD_SWIPE_PLAINTEXT,
        CARD_OPEN_PROTOCOL_PLAINTEXT,
        CARD_SWIPE_ENHANCED_ENCRYPTION,
        CARD_OPEN_PROTOCOL_ENHANCED_ENCRYPTION,
    }

    // The parser casts bit 1 of a reader's flags to this type and to EMV_ENCRYPTION_MODE: clear is
    // TDES, set is AES.
    public enum CAPTURE_ENCRYPT_TYPE
    {
        ENCRYPTION_TDES = 0,
        ENCRYPTION_AES128 = 1,
        ENCRYPTION_NONE = 2,
    }

    public enum EMV_ENCRYPTION_MODE
    {
        TDES = 0,
        AES128 = 1,
    }

    public enum EMV_RESULT_CODE
    {
        EMV_RESULT_CODE_ARQC = 1,
        EMV_RESULT_CODE_DECLINED,
        EMV_RESULT_CODE_BYPASS,
        EMV_RESULT_CODE_CANCELLED,
        EMV_RESULT_CODE_CARD_REMOVED,
        EMV_RESULT_CODE_FALLBACK,
        EMV_RESULT_CODE_TRANSACTION_OCCURRING,
        EMV_RESULT_CODE_CLESS_STSTUS_NOT_READY,
        DEVICE_EMV_ARQC_READY,
    }

    public enum CTLS_APPLICATION
    {
        ZIP_RF = 1,
    }
}
