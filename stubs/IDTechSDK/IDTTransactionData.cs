// Stand-in for the vendor SDK library (IDTechSDK): the data that a callback carries, with the
// fields that the parser fills and the demos read.
namespace IDTechSDK
{
    /// <summary>
    /// Carries one callback's PIN, MSR and EMV data as plain public fields with no logic, so any
    /// field left unset reads as null, zero or false.
    /// </summary>
    public class IDTTransactionData
    {
        public EVENT_TRANSACTION_DATA_Types Event;
        public EVENT_NOTIFICATION_Types Notification;

        public string pin_KSN;
        public string pin_pinblock;
        public string pin_KeyEntry;

        public CAPTURE_ENCODE_TYPE msr_cardType;
        public CAPTURE_ENCRYPT_TYPE msr_captureEncryptType;
        public int msr_captureEncodeStatus;
        public byte msr_errorCode;
        public byte[] msr_rawData;
        public string msr_track1;
        public string msr_track2;
        public string msr_track3;
        public int msr_track1Length;
        public int msr_track2Length;
        public int msr_track3Length;
        public byte[] msr_encTrack1;
        public byte[] msr_encTrack2;
        public byte[] msr_encTrack3;
        public byte[] msr_hashTrack1;
        public byte[] msr_hashTrack2;
        public byte[] msr_hashTrack3;
        public byte[] msr_sessionID;
        public byte[] msr_KSN;
        public string device_RSN;
        public bool iccPresent;

        public bool isCTLS;
        public CTLS_APPLICATION ctlsApplication;
        public EMV_ENCRYPTION_MODE emv_encryptionMode;
        public EMV_RESULT_CODE emv_resultCode;
        public byte emv_rfStateCode;
        public byte[] emv_unencryptedTags;
        public byte[] emv_encryptedTags;
        public byte[] emv_maskedTags;
        public byte[] emv_clearingRecord;
        public byte SW1;
        public byte SW2;
        public byte[] mac;
        public byte[] macKSN;
    }

    public class EMV_Callback
    {
        public byte[] lcd_messages;
    }
}
