/*
 * Hands raw frames to IDTech_parse.processReceivedData, as the SDK does, after setting the static
 * IDT_Device flags that tell the parser what reply it expects. A callback registered through
 * IDT_Device.setCallback records every result in calls, so each test can assert how many callbacks
 * came, of which state, and which fields were parsed. xUnit builds a new instance for each test,
 * so the constructor and Dispose reset the static device state around every test.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using IDTechSDK;
using L100_parse;
using Xunit;

namespace L100.Tests
{
    /// <summary>
    /// The rules of IDTech_parse.processReceivedData, with the frames handed to it as the SDK does.
    /// </summary>
    public class ParserTests : IDisposable
    {
        /// <summary>
        /// One recorded callback. The EMV callback argument is not kept.
        /// </summary>
        class Call
        {
            public DeviceState State;
            public byte[] Data;
            public IDTTransactionData CardData;
            public RETURN_CODE Code;
        }

        readonly List<Call> calls = new List<Call>();

        /// <summary>
        /// Reset runs before the callback is registered, so no flag left over from another test
        /// affects the first frame.
        /// </summary>
        public ParserTests()
        {
            Reset();
            IDT_Device.setCallback((type, state, data, cardData, emvCallback, code) =>
                calls.Add(new Call { State = state, Data = data, CardData = cardData, Code = code }));
        }

        public void Dispose()
        {
            IDT_Device.setCallback(null);
            Reset();
        }

        /// <summary>
        /// Clears the three expected-reply flags and sets the device and protocol types back to
        /// unknown and not set.
        /// </summary>
        static void Reset()
        {
            IDT_Device.pinpadEvent = IDT_Device.cardSwiped = IDT_Device.emvEvent = false;
            IDT_Device._deviceType = IDT_DEVICE_Types.IDT_DEVICE_UNKNOWN;
            IDT_Device._protocolType = DEVICE_PROTOCOL_Types.NOT_SET;
        }

        /// <summary>
        /// Joins the parts into one frame: a string adds its ASCII bytes and a byte array adds its
        /// own bytes. For example, Bytes(new byte[] { 0x02 }, "7") gives { 0x02, 0x37 }. Any other
        /// part type throws InvalidCastException.
        /// </summary>
        static byte[] Bytes(params object[] parts)
        {
            return parts.SelectMany(part => part is string ? Encoding.ASCII.GetBytes((string)part) : (byte[])part).ToArray();
        }

        /// <summary>
        /// Parses one frame as an L100 PIN pad reply. It asserts exactly one DataResponse callback
        /// with event EMV_PIN_READ, and that the parser has cleared pinpadEvent.
        /// </summary>
        IDTTransactionData PinpadResult(byte[] frame)
        {
            calls.Clear();
            IDT_Device.pinpadEvent = true;
            IDTech_parse.processReceivedData(IDT_DEVICE_Types.IDT_DEVICE_L100, frame);
            Call call = Assert.Single(calls);
            Assert.Equal(DeviceState.DataResponse, call.State);
            Assert.Equal(EVENT_TRANSACTION_DATA_Types.EMV_PIN_READ, call.CardData.Event);
            Assert.False(IDT_Device.pinpadEvent);
            return call.CardData;
        }

        [Fact]
        public void PinpadFrames_PinBlock_KeyEntry_FunctionKey()
        {
            // The 36 ASCII characters split into a 20-character KSN and a 16-character PIN block.
            IDTTransactionData pin = PinpadResult(Bytes(new byte[] { 0x02, 0x25, 0x00, 0x06 }, "FFFF0123456789000009041225EEEEEEEEEE", new byte[] { 0x00, 0x00, 0x03 }));
            Assert.Equal("FFFF0123456789000009", pin.pin_KSN);
            Assert.Equal("041225EEEEEEEEEE", pin.pin_pinblock);

            // A 24-byte frame is padded with 0xFF, begins with the 8 header and key bytes, and
            // ends with 0x03. The expected key entry is "12345".
            byte[] keys = Enumerable.Repeat((byte)0xFF, 24).ToArray();
            new byte[] { 0x02, 0x12, 0x00, 0x06, 0x05, 0x12, 0x34, 0x5F }.CopyTo(keys, 0);
            keys[23] = 0x03;
            Assert.Equal("12345", PinpadResult(keys).pin_KeyEntry);

            // A one-character key and a two-character function key each come back exactly as sent.
            Assert.Equal("7", PinpadResult(Bytes(new byte[] { 0x02, 0x02, 0x00, 0x06 }, "7", new byte[] { 0x00, 0x00, 0x03 })).pin_KeyEntry);
            Assert.Equal("F1", PinpadResult(Bytes(new byte[] { 0x02, 0x03, 0x00, 0x06 }, "F1", new byte[] { 0x00, 0x00, 0x03 })).pin_KeyEntry);
        }

        /// <summary>
        /// Neither frame produces a callback. pinpadEvent stays set, so the reply still expected
        /// can be parsed when it arrives.
        /// </summary>
        [Fact]
        public void AcknowledgementFrames_AreIgnored()
        {
            IDT_Device.pinpadEvent = true;
            IDTech_parse.processReceivedData(IDT_DEVICE_Types.IDT_DEVICE_L100, Common.getByteArray("0204000657465047f303"));
            IDTech_parse.processReceivedData(IDT_DEVICE_Types.IDT_DEVICE_L100, Common.getByteArray("02010006060603"));
            Assert.Empty(calls);
            Assert.True(IDT_Device.pinpadEvent);
        }

        [Fact]
        public void StatusFrames_AreNotifications_OnlyTheSwipeOnesReported()
        {
            // The first status frame, parsed as an L100, gives no callback. The second, parsed as
            // a UNIPAY_I, gives one Notification carrying the MSR swipe timeout.
            IDT_Device.pinpadEvent = true;
            IDTech_parse.processReceivedData(IDT_DEVICE_Types.IDT_DEVICE_L100, Common.getByteArray("020300150105111b03"));
            Assert.Empty(calls);

            IDTech_parse.processReceivedData(IDT_DEVICE_Types.UNIPAY_I, Common.getByteArray("020300150003161803"));
            Call call = Assert.Single(calls);
            Assert.Equal(DeviceState.Notification, call.State);
            Assert.Equal(EVENT_NOTIFICATION_Types.NOTIFICATION_MSR_SWIPE_TIMEOUT, call.CardData.Notification);
        }

        [Fact]
        public void PlainSwipe_OnTheCardSwipedPath_SplitsTheTracks()
        {
            // The card-swiped path splits the ASCII swipe into tracks. Each track keeps its start
            // character and its closing '?', the trailing "\r" is in neither track, and track 3
            // stays null.
            IDT_Device.cardSwiped = true;
            IDTech_parse.processReceivedData(IDT_DEVICE_Types.AUGUSTA_II_SERIES, Bytes("%B4111111111111111^CARD/TEST^2512101?;4111111111111111=2512101?\r"));
            Call call = Assert.Single(calls);
            Assert.Equal(DeviceState.TRANSACTION_RESULT, call.State);
            Assert.Equal(CAPTURE_ENCODE_TYPE.CARD_SWIPE_PLAINTEXT, call.CardData.msr_cardType);
            Assert.Equal("%B4111111111111111^CARD/TEST^2512101?", call.CardData.msr_track1);
            Assert.Equal(";4111111111111111=2512101?", call.CardData.msr_track2);
            Assert.Null(call.CardData.msr_track3);
            Assert.False(IDT_Device.cardSwiped);
        }

        [Fact]
        public void DeclinedResponse_KeepsItsResultCode_AndItsTracks()
        {
            // No flag is set. The frame is read as a transaction response whose result code is
            // DECLINED, and tracks 2 and 3 are still kept.
            IDTech_parse.processReceivedData(IDT_DEVICE_Types.AUGUSTA_S_SERIES, Bytes(new byte[] { 0x02, 0x2F, 0x00, 0x06, 0x00, 0x11, 0x00, 0x00 },
                new byte[] { 0x02, 0x00, 0x00, 0x00, 0x1A, 0x07, 0x00, 0x00, 0x00 }, ";4111111111111111=2512101?;12345?", new byte[] { 0x00, 0x00, 0x03 }));
            Call call = Assert.Single(calls);
            Assert.Equal(EMV_RESULT_CODE.EMV_RESULT_CODE_DECLINED, call.CardData.emv_resultCode);
            Assert.Equal(";4111111111111111=2512101?", call.CardData.msr_track2);
            Assert.Equal(";12345?", call.CardData.msr_track3);
        }

        [Fact]
        public void CancelByte_WithASwipePending_CancelsTheSwipeOnTheDevice()
        {
            // The USB link is opened so that the cancel can reach a device, and the finally block
            // closes it again.
            IDT_L100.useUSB();
            try
            {
                // The list is cleared after the link opens, so only the callbacks caused by the
                // 0x15 byte are counted.
                calls.Clear();
                IDT_Device.cardSwiped = true;
                IDTech_parse.processReceivedData(IDT_DEVICE_Types.AUGUSTA_II_SERIES, new byte[] { 0x15 });
                // The pending swipe makes the parser send a cancel frame, receive a reply and then
                // report MSR_CANCEL_TRANSACTION. The two frames are compared as hex.
                Assert.Equal(new[] { DeviceState.SEND_DATA, DeviceState.RECEIVED_DATA, DeviceState.MSR_CANCEL_TRANSACTION }, calls.Select(call => call.State).ToArray());
                Assert.Equal("0202004d430e9003", Common.getHexStringFromBytes(calls[0].Data));
                Assert.Equal("020300150102161803", Common.getHexStringFromBytes(calls[1].Data));
            }
            finally
            {
                IDT_L100.closeUSB();
            }
        }

        [Fact]
        public void EmvData_IsRefusedByTheEligibilityCheck()
        {
            // With emvEvent set, the EMV frame gets one EMV_TRANSACTION_DATA_ERROR callback with
            // code DUKPT_KSN_FAILED_NOT_ELIGIBLE, and the flag is cleared.
            IDT_Device.emvEvent = true;
            IDTech_parse.processReceivedData(IDT_DEVICE_Types.ADVANCED_MAGNESAFE, Common.getByteArray("0200000600000000000003"));
            Call call = Assert.Single(calls);
            Assert.Equal(DeviceState.EMV_TRANSACTION_DATA_ERROR, call.State);
            Assert.Equal(RETURN_CODE.RETURN_CODE_DUKPT_KSN_FAILED_NOT_ELIGIBLE, call.Code);
            Assert.False(IDT_Device.emvEvent);
        }
    }
}
