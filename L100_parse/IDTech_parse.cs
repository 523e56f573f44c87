/*
 * Turns raw byte frames from card-reader devices into an IDTTransactionData object and reports the
 * result through IDT_Device.sendCallback. processReceivedData is the entry point. It drops frames
 * it ignores, handles notifications, cancel bytes and PIN-pad replies, then branches on the shared
 * IDT_Device flags emvEvent and cardSwiped to decode either chip (TLV) data or magnetic-stripe
 * data. Four private parser methods decode the stripe layouts into the same cData track,
 * encrypted-track, hash and serial-number fields. The flags, the LED status and the tag queue are
 * static members of IDT_Device that persist between calls, so the order in which frames arrive
 * decides how a later frame is read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Reflection;
using IDTechSDK;

namespace L100_parse
{
    /// <summary>
    /// Holds no fields of its own; all state it reads or changes between calls lives in static
    /// members of IDT_Device, and all its methods are static.
    /// </summary>
    class IDTech_parse
    {
        /// <summary>
        /// Reports the name and version of the assembly that contains this class, not the caller's,
        /// as "Name, Version a.b.c.d" followed by a carriage return and line feed.
        /// </summary>
        public static string DLL_Version()
        {
            AssemblyName assemblyName = Assembly.GetExecutingAssembly().GetName();
            Version version = assemblyName.Version;
            return string.Format("{0}, Version {1}\r\n", assemblyName.Name, version.ToString());
        }
        /// <summary>
        /// Decodes a stripe record with a seven-byte header. Byte 0 is the card type, bytes 2 to 4
        /// are the clear track lengths, and bytes 5 and 6 are flag bytes. Sections then follow in a
        /// fixed order: clear tracks 1-3, encrypted tracks 1-3, hashes 1-3, a 10-byte RSN and a
        /// 10-byte KSN. hashLength comes from the caller (20 or 32 here). Any shortfall returns at
        /// once and leaves the later cData fields unset.
        /// </summary>
        private static void parserEnhancedEncryptionMSRFormat(IDTTransactionData cData, byte[] resData, int hashLength)
        {
            // A buffer shorter than seven bytes lacks the second flag byte, so cData is left
            // completely untouched.
            if (resData.Length < 7)
                return;

            // Only 0x80 and 0x81 map to real capture types; any other first byte records ERROR,
            // but the rest of the record is still parsed.
            switch (resData[0])
            {
                case 0x80:
                    {
                        cData.msr_cardType = CAPTURE_ENCODE_TYPE.CARD_SWIPE_ENHANCED_ENCRYPTION;
                        break;
                    }
                case 0x81:
                    {
                        cData.msr_cardType = CAPTURE_ENCODE_TYPE.CARD_OPEN_PROTOCOL_ENHANCED_ENCRYPTION;
                        break;
                    }
                default:
                    {
                        cData.msr_cardType = CAPTURE_ENCODE_TYPE.ERROR;
                        break;
                    }

            }

            // The block size decides how far each encrypted track is padded: 8 bytes for TDES, the
            // default, and 16 bytes for AES-128.
            int blockSize = 8;

            cData.msr_captureEncryptType = CAPTURE_ENCRYPT_TYPE.ENCRYPTION_TDES;
            // Bit 0x10 of byte 5 selects AES-128 and the 16-byte block; when it is clear the TDES
            // default set just above stands.
            if ((resData[5] & 0x10) == 0x10)
            {
                cData.msr_captureEncryptType = CAPTURE_ENCRYPT_TYPE.ENCRYPTION_AES128;
                blockSize = 16;
            }

            // Byte 5 holds the bits for RSN presence (0x80), clear tracks 1-3 (0x01, 0x02, 0x04)
            // and the ICC flag (0x20).
            bool hasRSN = ((resData[5] & 0x80) == 0x80);

            bool track1Status = ((resData[5] & 0x01) == 0x01);
            bool track2Status = ((resData[5] & 0x02) == 0x02);
            bool track3Status = ((resData[5] & 0x04) == 0x04);

            cData.iccPresent = ((resData[5] & 0x20) == 0x20);

            // Byte 6 holds the bits for KSN presence (0x80), hashes for tracks 1-3 (0x08, 0x10,
            // 0x20) and encrypted tracks 1-3 (0x01, 0x02, 0x04).
            bool hasKSN = ((resData[6] & 0x80) == 0x80);

            bool hashTrack1Status = ((resData[6] & 0x08) == 0x08);
            bool hashTrack2Status = ((resData[6] & 0x10) == 0x10);
            bool hashTrack3Status = ((resData[6] & 0x20) == 0x20);

            bool hasEncT1 = ((resData[6] & 0x01) == 0x01);
            bool hasEncT2 = ((resData[6] & 0x02) == 0x02);
            bool hasEncT3 = ((resData[6] & 0x04) == 0x04);

            // Bytes 2 to 4 give the clear length of each track. These lengths are also used to
            // size the encrypted and hash sections, so they are stored even when the clear text
            // itself is absent. Byte 1 is not read.
            cData.msr_track1Length = resData[2];
            cData.msr_track2Length = resData[3];
            cData.msr_track3Length = resData[4];

            // The cursor starts just past the header. A section whose flag is clear is skipped
            // without moving the cursor, so every later section shifts forward.
            int pos = 7;

            int et1_Length = 0;
            int et2_Length = 0;
            int et3_Length = 0;

            // Clear text is copied only when both the length is non-zero and the present bit is
            // set. If it would run past the buffer, parsing stops there and nothing further is
            // filled in.
            if ((cData.msr_track1Length > 0) & track1Status)
            {
                if (pos + cData.msr_track1Length > resData.Length)
                    return;
                cData.msr_track1 = Common.byteToString(resData, pos, cData.msr_track1Length);
                pos += cData.msr_track1Length;
            }

            // The encrypted length is the clear length rounded up to the block size. It is only
            // computed here, because encrypted data follows all three clear tracks. Example, TDES:
            // length 37 gives 8 - 37 % 8 = 3, so 40 bytes. Length 40 gives padding 8, reset to 0,
            // so 40 bytes. With AES, length 37 gives 16 - 5 = 11, so 48 bytes.
            if ((cData.msr_track1Length > 0) & hasEncT1)
            {
                int padding = blockSize - cData.msr_track1Length % blockSize;
                if (padding == blockSize)
                    padding = 0;
                et1_Length = cData.msr_track1Length + padding;
            }

            // Same rule as track 1: both the length and the present bit are needed, and an overrun
            // ends parsing.
            if ((cData.msr_track2Length > 0) && track2Status)
            {
                if (pos + cData.msr_track2Length > resData.Length)
                    return;
                cData.msr_track2 = Common.byteToString(resData, pos, cData.msr_track2Length);
                pos += cData.msr_track2Length;
            }

            // Track 2 encrypted size uses the same round-up. Example, AES, length 19: 16 - 3 = 13,
            // so 32 bytes.
            if ((cData.msr_track2Length > 0) & hasEncT2)
            {
                int padding = blockSize - cData.msr_track2Length % blockSize;
                if (padding == blockSize)
                    padding = 0;
                et2_Length = cData.msr_track2Length + padding;
            }

            if ((cData.msr_track3Length > 0) && track3Status)
            {
                if (pos + cData.msr_track3Length > resData.Length)
                    return;
                cData.msr_track3 = Common.byteToString(resData, pos, cData.msr_track3Length);
                pos += cData.msr_track3Length;
            }

            if ((cData.msr_track3Length > 0) & hasEncT3)
            {
                int padding = blockSize - cData.msr_track3Length % blockSize;
                if (padding == blockSize)
                    padding = 0;
                et3_Length = cData.msr_track3Length + padding;
            }

            // Reaching the end of the buffer here means the optional trailing sections are absent;
            // this is a normal stop, not an error.
            if (pos >= resData.Length)
                return;

            // Encrypted tracks are kept as raw bytes. If a padded length would run past the
            // buffer, parsing stops rather than keeping a truncated copy.
            if (hasEncT1 && et1_Length > 0)
            {
                if (pos + et1_Length > resData.Length)
                    return;
                cData.msr_encTrack1 = new byte[et1_Length];
                Array.Copy(resData, pos, cData.msr_encTrack1, 0, et1_Length);
                pos += et1_Length;
            }

            if (pos >= resData.Length)
                return;

            if (hasEncT2 && et2_Length > 0)
            {
                if (pos + et2_Length > resData.Length)
                    return;
                cData.msr_encTrack2 = new byte[et2_Length];
                Array.Copy(resData, pos, cData.msr_encTrack2, 0, et2_Length);
                pos += et2_Length;
            }

            if (pos >= resData.Length)
                return;

            if (hasEncT3 && et3_Length > 0)
            {
                if (pos + et3_Length > resData.Length)
                    return;
                cData.msr_encTrack3 = new byte[et3_Length];
                Array.Copy(resData, pos, cData.msr_encTrack3, 0, et3_Length);
                pos += et3_Length;
            }

            if (pos >= resData.Length)
                return;

            // A hash is read only when its bit is set and the matching clear length is non-zero.
            // Each hash takes exactly hashLength bytes.
            if (hashTrack1Status && cData.msr_track1Length > 0)
            {
                if (pos + hashLength > resData.Length)
                    return;
                cData.msr_hashTrack1 = new byte[hashLength];
                Array.Copy(resData, pos, cData.msr_hashTrack1, 0, hashLength);
                pos += hashLength;
            }

            if (pos >= resData.Length)
                return;
            if (hashTrack2Status && cData.msr_track2Length > 0)
            {
                if (pos + hashLength > resData.Length)
                    return;
                cData.msr_hashTrack2 = new byte[hashLength];
                Array.Copy(resData, pos, cData.msr_hashTrack2, 0, hashLength);
                pos += hashLength;
            }

            if (pos >= resData.Length)
                return;
            if (hashTrack3Status && cData.msr_track3Length > 0)
            {
                if (pos + hashLength > resData.Length)
                    return;
                cData.msr_hashTrack3 = new byte[hashLength];
                Array.Copy(resData, pos, cData.msr_hashTrack3, 0, hashLength);
                pos += hashLength;
            }

            if (pos >= resData.Length)
                return;
            // The 10 RSN bytes are stored as a hex string, so the field is 20 characters long.
            if (hasRSN)
            {
                if (pos + 10 > resData.Length)
                    return;
                byte[] rsnBytes = new byte[10];
                Array.Copy(resData, pos, rsnBytes, 0, 10);
                cData.device_RSN = Common.getHexStringFromBytes(rsnBytes);
                pos += 10;
            }

            if (pos >= resData.Length)
                return;
            // The KSN is kept as 10 raw bytes and is the last section. Bytes after it are ignored.
            if (hasKSN)
            {
                if (pos + 10 > resData.Length)
                    return;
                cData.msr_KSN = new byte[10];
                Array.Copy(resData, pos, cData.msr_KSN, 0, 10);
                pos += 10;
            }
        }

        /// <summary>
        /// Decodes a plaintext record: byte 6 is cast directly to the encryption type, bytes 3 to 5
        /// are the track lengths, and track text starts at byte 9. The caller must pass at least
        /// seven bytes, because bytes 3 to 6 are read without a length check. This is the only
        /// parser here that sets cData.Event itself.
        /// </summary>
        private static void parserPlaintextNGAMSRFormat(IDTTransactionData cData, byte[] resData)
        {
            cData.msr_captureEncryptType = (CAPTURE_ENCRYPT_TYPE)resData[6];
            cData.msr_track1Length = resData[3];
            cData.msr_track2Length = resData[4];
            cData.msr_track3Length = resData[5];

            // Each track is read only if it fits. A track that does not fit is skipped without
            // advancing, and the next track is tried at the same position. A single 0x0d byte
            // after a track is stepped over. Example: track 1 of 10 bytes at 9..18, 0x0d at 19,
            // track 2 starting at 20.
            int pos = 9;

            if (cData.msr_track1Length > 0 && pos + cData.msr_track1Length <= resData.Length)
            {
                cData.msr_track1 = Common.byteToString(resData, pos, cData.msr_track1Length);
                pos += cData.msr_track1Length;
                if (pos < resData.Length && resData[pos] == 0x0d)
                    ++pos;
            }

            if (cData.msr_track2Length > 0 && pos + cData.msr_track2Length <= resData.Length)
            {
                cData.msr_track2 = Common.byteToString(resData, pos, cData.msr_track2Length);

                // The ICC flag is taken from the character at index 4 after the first '='. In
                // standard track-2 layout, that character is the first service-code digit that
                // follows the four-digit expiry. Example: "=2512201..." has '2' at index 4, so
                // iccPresent becomes true. A value of '1' leaves it false.
                string[] tArray = cData.msr_track2.Split('=');
                if ((tArray != null) && (tArray.Length > 1))
                {
                    string trackTwoPostEquals = tArray[1];
                    if (trackTwoPostEquals.Length >= 5)
                    {
                        char checkDigitCharacter = trackTwoPostEquals[4];
                        cData.iccPresent = ((checkDigitCharacter == '2') || (checkDigitCharacter == '6'));
                    }
                }

                pos += cData.msr_track2Length;
                if (pos < resData.Length && resData[pos] == 0x0d)
                    ++pos;
            }

            if (cData.msr_track3Length > 0 && pos + cData.msr_track3Length <= resData.Length)
            {
                cData.msr_track3 = Common.byteToString(resData, pos, cData.msr_track3Length);
                pos += cData.msr_track3Length;
                if (pos < resData.Length && resData[pos] == 0x0d)
                    ++pos;
            }
            cData.Event = EVENT_TRANSACTION_DATA_Types.EVENT_MSR_DATA_READY;
        }

        /// <summary>
        /// Decodes an encrypted stripe record with an 11-byte header. Byte 0 bit 0x02 selects AES
        /// or TDES, byte 5 is the encode status, bytes 6 to 8 are the track lengths, byte 9 is the
        /// clear-section flags (sFormat) and byte 10 is the encrypted-section flags (eFormat). The
        /// whole buffer is kept as raw data before any check, so even a too-short frame leaves
        /// msr_rawData set.
        /// </summary>
        private static void parserUniPayEncryptionMSRFormat(IDTTransactionData cData, byte[] resData)
        {
            cData.msr_rawData = resData;

            if (resData.Length < 11)
                return;

            // The two tests are exact complements, so exactly one encryption type is assigned.
            if ((resData[0] & 0x02) == 0x02)
            {
                cData.msr_captureEncryptType = CAPTURE_ENCRYPT_TYPE.ENCRYPTION_AES128;
            }
            if ((resData[0] & 0x02) == 0x00)
            {
                cData.msr_captureEncryptType = CAPTURE_ENCRYPT_TYPE.ENCRYPTION_TDES;
            }

            cData.msr_captureEncodeStatus = resData[5];

            int track1Length = resData[6];
            int track2Length = resData[7];
            int track3Length = resData[8];

            // sFormat bits 0x01-0x04 mark clear tracks and 0x20 marks ICC presence. eFormat bits
            // mark encrypted tracks (0x01-0x04), hashes (0x08, 0x10, 0x20), a session ID (0x40)
            // and a KSN (0x80).
            char sFormat = (char)resData[9];
            char eFormat = (char)resData[10];

            int blockSize = 8;

            if (cData.msr_captureEncryptType == CAPTURE_ENCRYPT_TYPE.ENCRYPTION_AES128)
            {
                blockSize = 16;
            }

            cData.iccPresent = ((sFormat & 0x20) == 0x20);

            // Sections are read in this order: clear tracks, encrypted tracks, session ID, hashes,
            // serial number, KSN. That order differs from the enhanced format, where the hashes
            // come before the serial number with nothing in between.
            int pos = 11;

            // Unlike the enhanced parser, a track length is stored in cData only when that clear
            // track is present. Each byte is widened one-to-one into a char, with no text
            // decoding.
            if ((sFormat & 0x01) == 0x01)
            {
                if (pos + track1Length > resData.Length)
                    return;
                char[] track1Array = new char[track1Length];
                for (int i = 0; i < track1Array.Length; i++)
                {
                    track1Array[i] = (char)resData[pos + i];
                }
                pos += track1Length;
                cData.msr_track1 = new String(track1Array);
                cData.msr_track1Length = track1Length;
            }

            if ((sFormat & 0x02) == 0x02)
            {
                if (pos + track2Length > resData.Length)
                    return;
                char[] track2Array = new char[track2Length];
                for (int i = 0; i < track2Array.Length; i++)
                {
                    track2Array[i] = (char)resData[pos + i];
                }
                pos += track2Length;
                cData.msr_track2 = new String(track2Array);
                cData.msr_track2Length = track2Length;
            }

            if ((sFormat & 0x04) == 0x04)
            {
                if (pos + track3Length > resData.Length)
                    return;
                char[] track3Array = new char[track3Length];
                for (int i = 0; i < track3Array.Length; i++)
                {
                    track3Array[i] = (char)resData[pos + i];
                }
                pos += track3Length;
                cData.msr_track3 = new String(track3Array);
                cData.msr_track3Length = track3Length;
            }

            // The variable named padding ends up holding the full padded length. Example, TDES
            // track 1 of 37 bytes: padding 3, plus 37, gives 40 bytes copied. An exact multiple
            // such as 40 stays 40.
            if ((eFormat & 0x01) == 0x01)
            {
                int padding = blockSize - track1Length % blockSize;
                if (padding == blockSize)
                    padding = 0;

                padding += track1Length;
                if (pos + padding > resData.Length)
                    return;
                byte[] trackArray = new byte[padding];
                for (int i = 0; i < trackArray.Length; i++)
                {
                    trackArray[i] = resData[pos + i];
                }
                pos += padding;
                cData.msr_encTrack1 = trackArray;
            }
            // Track 2 uses the same round-up. Example, AES, length 19: 13 + 19 = 32 bytes.
            if ((eFormat & 0x02) == 0x02)
            {
                int padding = blockSize - track2Length % blockSize;
                if (padding == blockSize)
                    padding = 0;

                padding += track2Length;
                if (pos + padding > resData.Length)
                    return;
                byte[] trackArray = new byte[padding];
                for (int i = 0; i < trackArray.Length; i++)
                {
                    trackArray[i] = resData[pos + i];
                }
                pos += padding;
                cData.msr_encTrack2 = trackArray;
            }
            if ((eFormat & 0x04) == 0x04)
            {
                int padding = blockSize - track3Length % blockSize;
                if (padding == blockSize)
                    padding = 0;

                padding += track3Length;
                if (pos + padding > resData.Length)
                    return;
                byte[] trackArray = new byte[padding];
                for (int i = 0; i < trackArray.Length; i++)
                {
                    trackArray[i] = resData[pos + i];
                }
                pos += padding;
                cData.msr_encTrack3 = trackArray;
            }

            // The session ID is a fixed 8 bytes and sits between the encrypted tracks and the
            // hashes.
            if ((eFormat & 0x40) == 0x40)
            {
                if (pos + 8 > resData.Length)
                    return;
                byte[] sessionIDArray = new byte[8];
                for (int i = 0; i < sessionIDArray.Length; i++)
                {
                    sessionIDArray[i] = resData[pos + i];
                }
                pos += 8;
                cData.msr_sessionID = sessionIDArray;
            }

            // In this format each hash is a fixed 20 bytes; no caller-supplied length is used.
            if ((eFormat & 0x08) == 0x08)
            {
                if (pos + 20 > resData.Length)
                    return;
                byte[] hashTrackArray = new byte[20];
                for (int i = 0; i < hashTrackArray.Length; i++)
                {
                    hashTrackArray[i] = resData[pos + i];
                }
                pos += hashTrackArray.Length;
                cData.msr_hashTrack1 = hashTrackArray;
            }
            if ((eFormat & 0x10) == 0x10)
            {
                if (pos + 20 > resData.Length)
                    return;
                byte[] hashTrackArray = new byte[20];
                for (int i = 0; i < hashTrackArray.Length; i++)
                {
                    hashTrackArray[i] = resData[pos + i];
                }
                pos += hashTrackArray.Length;
                cData.msr_hashTrack2 = hashTrackArray;
            }
            if ((eFormat & 0x20) == 0x20)
            {
                if (pos + 20 > resData.Length)
                    return;
                byte[] hashTrackArray = new byte[20];
                for (int i = 0; i < hashTrackArray.Length; i++)
                {
                    hashTrackArray[i] = resData[pos + i];
                }
                pos += hashTrackArray.Length;
                cData.msr_hashTrack3 = hashTrackArray;
            }

            // The serial number is read only when strictly more than ten bytes remain, and it is
            // stored as characters rather than hex. The KSN test below also needs more than ten
            // bytes left. Example: with 21 bytes left after the hashes, both are read; with 20
            // left, only the serial number is.
            if ((resData.Length - pos) > 10)
            {
                char[] deviceSerialNumberArray = new char[10];
                for (int i = 0; i < 10; i++)
                {
                    deviceSerialNumberArray[i] = (char)resData[pos + i];
                }
                pos += 10;
                cData.device_RSN = new String(deviceSerialNumberArray);
            }

            // The KSN needs both eFormat bit 0x80 and enough remaining bytes; otherwise msr_KSN
            // stays unset.
            if (((eFormat & 0x80) == 0x80) && (resData.Length - pos) > 10)
            {
                byte[] ksnArray = new byte[10];
                for (int i = 0; i < ksnArray.Length; i++)
                {
                    ksnArray[i] = resData[pos + i];
                }
                pos += ksnArray.Length;
                cData.msr_KSN = ksnArray;
            }
        }
        /// <summary>
        /// Decodes a plaintext record whose byte 0 is a flag byte. All bytes after it are widened
        /// to chars. Bit 0x02 of byte 0 is shifted down to 0 or 1 and cast to the encryption type.
        /// Track fields are filled only when byte 1 is 0x25, and byte 1 is read unchecked.
        /// </summary>
        private static void parserUniPayPlaintextMSRFormat(IDTTransactionData cData, byte[] resData)
        {
            char[] msrArray = new char[resData.Length - 1];
            for (int i = 0; i < msrArray.Length; i++)
            {
                msrArray[i] = (char)resData[i + 1];
            }

            cData.msr_captureEncryptType = (CAPTURE_ENCRYPT_TYPE)((resData[0] & 0x02) >> 1);

            if (resData[1] == 0x25) // mag
            {
                String strMSR = new String(msrArray);

                // The text begins with the byte checked above, and each '?' ends a track. Every
                // segment longer than one character gets its '?' back and is stored as the next
                // track. Example: "%AB?;12=34?" splits into "%AB", ";12=34" and "", so tracks 1
                // and 2 are set and track 3 is not.
                string[] arrayPAN = strMSR.Split('?'); // split 1/2/3 tracks

                cData.msr_cardType = CAPTURE_ENCODE_TYPE.CARD_SWIPE_PLAINTEXT;

                // String.Split always returns at least one element, so this branch runs whenever
                // the mag test passed.
                if (arrayPAN.Count() > 0) // track 1
                {
                    string track = arrayPAN[0];
                    if (track.Length > 1)
                    {
                        cData.msr_track1 = track + "?";
                        cData.msr_track1Length = cData.msr_track1.Length;
                    }
                }
                if (arrayPAN.Count() > 1) // track 2
                {
                    string track = arrayPAN[1];
                    if (track.Length > 1)
                    {
                        cData.msr_track2 = track + "?";
                        cData.msr_track2Length = cData.msr_track2.Length;
                    }
                }
                if (arrayPAN.Count() > 2) // track 3
                {
                    string track = arrayPAN[2];
                    if (track.Length > 1)
                    {
                        cData.msr_track3 = track + "?";
                        cData.msr_track3Length = cData.msr_track3.Length;
                        // A third segment that starts with '%' changes the card type from
                        // CARD_SWIPE_PLAINTEXT to CARD_OPEN_PROTOCOL_PLAINTEXT.
                        if (cData.msr_track3.StartsWith("%"))
                            cData.msr_cardType = CAPTURE_ENCODE_TYPE.CARD_OPEN_PROTOCOL_PLAINTEXT;
                    }
                }
            }
        }

        /// <summary>
        /// Returns true when Common.checkNotification recognises the frame, and the caller then
        /// stops processing it. Only the three MSR notification kinds below reset the SDK status
        /// and send a Notification callback with a fresh cData. Every other recognised notification
        /// is swallowed without any callback.
        /// </summary>
        private static bool processNotification(byte[] respI)
        {
            EVENT_NOTIFICATION_Types eventNotification = EVENT_NOTIFICATION_Types.NOTIFICATION_NONE;
            bool isNotification = Common.checkNotification(respI, ref eventNotification);
            if (isNotification == true)
            {
                RETURN_CODE rc = RETURN_CODE.RETURN_CODE_DO_SUCCESS;
                IDTTransactionData cData = new IDTTransactionData();
                cData.Notification = eventNotification;

                switch (eventNotification)
                {

                    case EVENT_NOTIFICATION_Types.NOTIFICATION_MSR_NO_SWIPE_DETECTED:
                    case EVENT_NOTIFICATION_Types.NOTIFICATION_MSR_SWIPE_CANCELLED_BY_HOST:
                    case EVENT_NOTIFICATION_Types.NOTIFICATION_MSR_SWIPE_TIMEOUT:
                        {
                            IDT_Device.resetSDKStatus();
                            IDT_Device.sendCallback(DeviceState.Notification, null, cData, null, rc);
                            break;
                        }
                    default:
                        break;

                }
            }
            return isNotification;
        }
        /// <summary>
        /// Runs on a worker task after an ARQC result when auto-authentication is on. It resets the
        /// SDK status before calling emv_authenticateTransaction with null, so the processing
        /// thread does not wait for the authentication.
        /// </summary>
        static void threadAuthenticate()
        {
            IDT_Device.resetSDKStatus();
            IDT_Device.sharedController.emv_authenticateTransaction(null);
        }



        /// <summary>
        /// Single entry point for every received frame. The checks run in a fixed order: silent
        /// drops, magic-packet EMV routing, notifications, cancel bytes, PIN-pad replies,
        /// device-specific flag updates, then the chip-data branch or the swipe branch. Reordering
        /// them changes which decoder claims a frame. Most paths end by resetting the SDK status,
        /// sending a callback and clearing cardSwiped and emvEvent.
        /// </summary>
        public static void processReceivedData(IDT_DEVICE_Types sender, byte[] resData)
        {
            // Set only when an AUGUSTA_S_SERIES result frame has had its header stripped below.
            // The AUGUSTA_S swipe path uses it to decide whether the buffer still carries that
            // header.
            bool needs_reset = false;

            // A 99-byte frame with 0xCC at both index 0 and index 62 is dropped with no callback
            // and no state change.
            if (resData.Length == 99)
            {
                if ((resData[0] == 0xCC) && (resData[62] == 0xCC))
                    return;
            }
            // Under the magic-packet protocol, a frame longer than 12 bytes with 0x61 at index 10
            // goes whole to the comm profile's parserEMVCallback, and nothing else happens here.
            if (IDT_Device._protocolType == DEVICE_PROTOCOL_Types.PROTOCOL_SERIAL_WITH_MAGIC_PACKET)
            {
                if (resData.Length > 12)
                {
                    if (resData[10] == 0x61) //Getting an EMV notification
                    {
                        Profile.getComm(IDT_Device._deviceType, IDT_Device._connectionType).parserEMVCallback(resData);
                        return;
                    }
                }
            }
            // rc starts as success and is replaced only by the error and result-code paths; it is
            // the code sent in the final callback.
            RETURN_CODE rc = RETURN_CODE.RETURN_CODE_DO_SUCCESS;
            // A new cData is built for every frame, so any field that no decoder fills stays at
            // its default in the callback.
            IDTTransactionData cData = new IDTTransactionData();


            // Notification frames are consumed here, before the null and empty checks and before
            // any flag changes.
            if (IDTech_parse.processNotification(resData) == true)
                return;
            // When true, some swipe paths report EVENT_CHIP_DATA_READY instead of
            // EVENT_MSR_DATA_READY. It is set when a frame arrives while an EMV transaction was
            // expected.
            bool convertToMSR = false;

            if (resData == null)
                return;

            if (resData.Length == 0)
                return;

            // A seven-byte frame matching this fixed hex string is ignored. The comparison is
            // case-insensitive because the hex string is upper-cased first.
            if (resData.Length == 7)
            {
                if (Common.getHexStringFromBytes(resData).ToUpper().Equals("02010006060603"))
                    return;
            }

            // Under the SSH protocol, a single 0x18 byte cancels the swipe and is reported as MSR
            // data holding only that byte. Both flags are then cleared so the next frame starts
            // fresh.
            if ((IDT_Device._protocolType == DEVICE_PROTOCOL_Types.PROTOCOL_SSH) && ((resData != null) && (resData.Length == 1) && (resData[0] == 0x18)))
            {
                IDT_Device.sharedController.msr_cancelMSRSwipe();
                cData.Event = EVENT_TRANSACTION_DATA_Types.EVENT_MSR_DATA_READY;
                cData.msr_rawData = resData;
                IDT_Device.resetSDKStatus();
                IDT_Device.sendCallback(DeviceState.NONE, null, cData, null, rc);
                IDT_Device.cardSwiped = false;
                IDT_Device.emvEvent = false;
                return;
            }

            // During an EMV transaction over magic packets, a frame whose byte 10 is neither 0x60
            // nor 0x61 is treated as a swipe. The flags are switched so the swipe branch below
            // handles it, and convertToMSR makes that branch label the result as chip data.
            if ((IDT_Device.emvEvent) && (IDT_Device._protocolType == DEVICE_PROTOCOL_Types.PROTOCOL_SERIAL_WITH_MAGIC_PACKET) && (resData.Length > 10))
            {
                if ((resData[10] != 0x60) && (resData[10] != 0x61))
                {
                    IDT_Device.emvEvent = false;
                    IDT_Device.cardSwiped = true;
                    convertToMSR = true;
                }
            }

            // These two senders always get emvEvent set and cardSwiped cleared, so their frames
            // reach the chip-data branch below unless a single-byte cancel frame returns first.
            if ((sender == IDT_DEVICE_Types.AUGUSTA_SERIES) || (sender == IDT_DEVICE_Types.AUGUSTA_S_MINI))
            {
                IDT_Device.emvEvent = true;
                IDT_Device.cardSwiped = false;
                convertToMSR = true;
            }

            // While a PIN-pad reply is pending, frames must start with 2 and end with 3 or they
            // are dropped, and one fixed frame is always ignored. Valid replies are told apart by
            // length alone. A valid frame of any other length falls through to normal processing
            // with pinpadEvent still set.
            if (IDT_Device.pinpadEvent)
            {
                if (Common.getHexStringFromBytes(resData).Equals("0204000657465047f303"))
                    return;
                if ((resData[0] != 2) || (resData[resData.Length - 1] != 3))
                    return;

                // A 43-byte reply holds a 20-character KSN at bytes 4-23 and a 16-character PIN
                // block at bytes 24-39, both read as text.
                if (resData.Length == 43)
                {
                    cData.Event = EVENT_TRANSACTION_DATA_Types.EVENT_PIN_ENTRY_DATA_READY;
                    cData.pin_KSN   = Common.byteToString(resData, 4, 20);
                    cData.pin_pinblock = Common.byteToString(resData, 24, 16);
                    IDT_Device.sendCallback(DeviceState.NONE, null, cData, null, rc);
                    IDT_Device.pinpadEvent = false;
                    return;
                }
                else if (resData.Length == 24)
                {
                    // A 24-byte reply is turned into 48 hex characters. Byte 4 gives the key-entry
                    // length in hex characters, counted from character 10 (byte 5 onward) and
                    // capped at the 38 characters that remain. Example: byte 4 = 6 takes the hex
                    // of bytes 5 to 7.
                    cData.Event = EVENT_TRANSACTION_DATA_Types.EVENT_PIN_ENTRY_DATA_READY;
                    string pinEntry = Common.getHexStringFromBytes(resData);
                    cData.pin_KeyEntry = pinEntry.Substring(10, Math.Min(resData[4], pinEntry.Length - 10));
                    IDT_Device.sendCallback(DeviceState.NONE, null, cData, null, rc);
                    IDT_Device.pinpadEvent = false;
                    return;
                }
                else if (resData.Length == 9 || resData.Length == 8)
                {
                    // An 8- or 9-byte reply holds key-entry text from byte 4, dropping 4 leading
                    // and 3 trailing bytes. Example: a 9-byte frame yields 2 characters.
                    cData.Event = EVENT_TRANSACTION_DATA_Types.EVENT_PIN_ENTRY_DATA_READY;
                    cData.pin_KeyEntry = Common.byteToString(resData, 4, resData.Length - 7);
                    IDT_Device.sendCallback(DeviceState.NONE, null, cData, null, rc);
                    IDT_Device.pinpadEvent = false;
                    return;
                }
            }

			// For DYNAMAX, a frame longer than 10 bytes with bit 0x80 set in byte 0 marks a swipe.
			if ((sender == IDT_DEVICE_Types.DYNAMAX) && (resData.Length > 10))
			{
				if ((resData[0] & 0x80) == 0x80)
				{
					IDT_Device.cardSwiped = true;
				}
			}

			// An AUGUSTA_S_SERIES result frame (byte 4 = 0x00, byte 5 = 0x11 or 0x07) ends the
			// chip attempt. The ICC LED is turned off if lit, convertToMSR inherits the previous
			// emvEvent, and the frame is rerouted to the swipe branch. The header is then stripped
			// so the stripe parsers see bare data.
			if ((sender == IDT_DEVICE_Types.AUGUSTA_S_SERIES) && (resData.Length > 10))
			{
				if (resData[4] == 0x00)
				{
					if ((resData[5] == 0x11) || (resData[5] == 0x07)) 
					{
						IDT_Device.resetSDKStatus();
						if (IDT_Device._ledStatus > 0)
						{
							IDT_Device.bypassCheck = true;
							IDT_Device.sharedController.device_controlLED_ICC(0, 0);
							IDT_Device._ledStatus = 0;
						}
						convertToMSR = IDT_Device.emvEvent;
						IDT_Device.emvEvent = false;
						IDT_Device.cardSwiped = true;
						// For 0x11, 8 leading and 3 trailing bytes are dropped. Example: a 50-byte
						// frame becomes the 39 bytes resData[8..46]. For 0x07, 7 leading and 3
						// trailing bytes are dropped.
						if (resData[5] == 0x11) {
							cData.emv_resultCode = EMV_RESULT_CODE.EMV_RESULT_CODE_DECLINED;
							byte[] ss = new byte[resData.Length-11];
							Array.Copy(resData, 8, ss, 0, ss.Length);
							resData = ss;
						}
						else if (resData[5] == 0x07) {
							cData.emv_resultCode = EMV_RESULT_CODE.EMV_RESULT_CODE_BYPASS;
							byte[] ss = new byte[resData.Length-10];
							Array.Copy(resData, 7, ss, 0, ss.Length);
							resData = ss;
						}
						needs_reset = true;
					}
				}
			}

            // For these five senders, a frame longer than 10 bytes starting with 0x01 or 0x03
            // followed by 0x00 counts as a swipe. Those are the layouts decoded in the matching
            // swipe block below.
            if ((sender == IDT_DEVICE_Types.AUGUSTA_SERIES) ||
                (sender == IDT_DEVICE_Types.AUGUSTA_S_MINI) ||
                (sender == IDT_DEVICE_Types.UNIPAY_III) ||
                (sender == IDT_DEVICE_Types.SCIOSENSE_SERIES) ||
                (sender == IDT_DEVICE_Types.UNIPAY_I))
            {
                if (resData.Length > 10)
                {
                    if ((resData[0] == 0x01) || (resData[0] == 0x03))
                    {
                        if (resData[1] == 0x00)
                        {
                            IDT_Device.cardSwiped = true;
                        }
                    }
                }
            }

            // A single 0x15 byte cancels the pending operation. On AUGUSTA_S_SERIES with the LED
            // lit, the LED is set to mode 2 with 500, card removal is awaited on a worker task,
            // and an EMV cancel is reported. That block does not return, so the checks below can
            // send a second cancel callback. If neither flag is set, the byte falls through to
            // normal processing.
            if ((resData.Length == 1))
                if (resData[0] == 0x15)
                {
					if (IDT_Device._deviceType == IDT_DEVICE_Types.AUGUSTA_S_SERIES && IDT_Device._ledStatus > 0) {
						IDT_Device.resetSDKStatus();
						IDT_Device.bypassCheck = true;
						IDT_Device.sharedController.device_controlLED_ICC(2, 500);
						IDT_Device._ledStatus = 2;
						Task.Run(() => 
						{
							IDT_Device.sharedController.device_listenForCardRemoval();
						});
						IDT_Device.sharedController.emv_cancelTransaction();
						IDT_Device.sendCallback(DeviceState.EMV_CANCEL_TRANSACTION, null, null, null, RETURN_CODE.RETURN_CODE_DO_SUCCESS);
					}
                    if (IDT_Device.cardSwiped)
                    {
                        IDT_Device.resetSDKStatus();
                        IDT_Device.sharedController.msr_cancelMSRSwipe();
						IDT_Device.sendCallback(DeviceState.MSR_CANCEL_TRANSACTION, null, null, null, RETURN_CODE.RETURN_CODE_DO_SUCCESS);
                        return;
                    }
                    else if (IDT_Device.emvEvent)
                    {
                        IDT_Device.resetSDKStatus();
                        IDT_Device.sharedController.emv_cancelTransaction();
						IDT_Device.sendCallback(DeviceState.EMV_CANCEL_TRANSACTION, null, null, null, RETURN_CODE.RETURN_CODE_DO_SUCCESS);
                        return;
                    }
                }
            // A single 0x83 byte during a swipe reports MSR_CANCEL_SUCCESSFUL after optionally
            // blinking the AUGUSTA_S LED. Without a swipe pending, it falls through.
            if ((resData.Length == 1) && (resData[0] == 0x83))
            {
                if (IDT_Device.cardSwiped)
                {
                    IDT_Device.resetSDKStatus();
					if (IDT_Device._deviceType == IDT_DEVICE_Types.AUGUSTA_S_SERIES && IDT_Device._ledStatus > 0) {
						IDT_Device.bypassCheck = true;
						IDT_Device.sharedController.device_controlLED_ICC(2, 500);
						IDT_Device._ledStatus = 2;
						Task.Run(() => 
						{
							IDT_Device.sharedController.device_listenForCardRemoval();
						});
					}
                    IDT_Device.sharedController.msr_cancelMSRSwipe();
                    IDT_Device.sendCallback(DeviceState.MSR_CANCEL_SUCCESSFUL, null, null, null, RETURN_CODE.RETURN_CODE_DO_SUCCESS);
                    return;
                }
            }

			// Chip-data branch. VIVOPAY frames are handled first. Then eligibility is checked,
			// then the generic EMV layout used by five device types. Every path that reaches a
			// decision here returns, so only unmatched senders fall through to the final callback.
			if (IDT_Device.emvEvent)
            {
                if (sender == IDT_DEVICE_Types.VIVOPAY_SERIES) {
                    // CTLS Interface EN
                    int ctlsLength = (resData.Length > 3) ? (resData[2] + resData[3] * 256 - 3) : -1;
                    if ((ctlsLength < 0) || (4 + ctlsLength > resData.Length))
                    {
                        IDT_Device.emvEvent = false;
                        IDT_Device.resetSDKStatus();
                        return;
                    }
                    cData.isCTLS = true;
                    cData.ctlsApplication = (CTLS_APPLICATION)resData[1];
                    byte[] ctlsArray = new byte[ctlsLength];
                    for (int i = 0; i < ctlsArray.Length; i++)
                    {
                        ctlsArray[i] = resData[4 + i];
                    }
                    // The payload is parsed twice: once as a flat tag map to pull out the track
                    // tags, and once grouped into unencrypted, encrypted and masked sets. Each set
                    // is re-encoded as bytes.
                    Dictionary<string, string> tlvu = Common.processTLVUnencrypted(ctlsArray);
                    Dictionary<string, Dictionary<string, string>> LTLV = Common.processTLV(ctlsArray);

                    Dictionary<string, string> TagList = new Dictionary<string, string>();
                    LTLV.TryGetValue("unencrypted", out TagList);
                    cData.emv_unencryptedTags = Common.encodeTags(TagList);

                    LTLV.TryGetValue("encrypted", out TagList);
                    cData.emv_encryptedTags = Common.encodeTags(TagList);

                    LTLV.TryGetValue("masked", out TagList);
                    cData.emv_maskedTags = Common.encodeTags(TagList);

                    string dValue = "";

                    // Tags 1F11 and 1F12 hold track 1 and track 2 as hex; they are converted to
                    // bytes and decoded as UTF-8 text.
                    if (tlvu.TryGetValue("1F11", out dValue))
                    {
                        byte[] trackOneByteArray = Common.getByteArray(dValue);
                        cData.msr_track1 = Encoding.UTF8.GetString(trackOneByteArray);
                        cData.msr_track1Length = cData.msr_track1.Length;
                    }

                    if (tlvu.TryGetValue("1F12", out dValue))
                    {
                        byte[] trackTwoByteArray = Common.getByteArray(dValue);
                        cData.msr_track2 = Encoding.UTF8.GetString(trackTwoByteArray);
                        cData.msr_track2Length = cData.msr_track2.Length;

                        string[] trackTwoArray = cData.msr_track2.Split('=');



                        // Same ICC test as for stripe track 2: the character at index 4 after the
                        // first '=' being '2' or '6' marks a chip card.
                        if (trackTwoArray.Length > 1)
                        {
                            char checkDigitCharacter = trackTwoArray[1][4];
                            cData.iccPresent = ((checkDigitCharacter == '2') || (checkDigitCharacter == '6'));
                        }
                    }


                    IDT_Device.emvEvent = false;
                    cData.Event = EVENT_TRANSACTION_DATA_Types.EVENT_CHIP_DATA_READY;

                    byte[] ctlsResultCodeAndLength = null;

                    // After decoding, the device is asked for a result code with a separate
                    // command. For a two-byte reply, the second byte is remapped (0x81 to 0x03,
                    // 0x82 to 0x00, 0x84 to 0x04) before being cast to EMV_RESULT_CODE. If the
                    // command fails, emv_resultCode keeps its default.
                    if ((IDT_Device.sharedController.device_sendDataCommand("7E26", true, ref ctlsResultCodeAndLength) == RETURN_CODE.RETURN_CODE_DO_SUCCESS) && (ctlsResultCodeAndLength != null))
                    {
						if (ctlsResultCodeAndLength.Length == 2) {
							if (ctlsResultCodeAndLength[1] == 0x81) 
							{
								ctlsResultCodeAndLength [1] = 0x03;
							}
							if (ctlsResultCodeAndLength [1] == 0x82) {
								ctlsResultCodeAndLength [1] = 0x00;
							}
							if (ctlsResultCodeAndLength [1] == 0x84) {
								ctlsResultCodeAndLength [1] = 0x04;
							}
						}
						cData.emv_resultCode = (EMV_RESULT_CODE)ctlsResultCodeAndLength[1];
                    }

                    IDT_Device.resetSDKStatus();
                    IDT_Device.sendCallback(DeviceState.NONE, null, cData, null, rc);
                    return;
                }

                // Outside the magic-packet protocol, a frame that fails IsEligible gets an error
                // callback with RETURN_CODE_DUKPT_KSN_FAILED_NOT_ELIGIBLE and ends the EMV
                // transaction.
                if ((IDT_Device.IsEligible(resData) == false) && (IDT_Device._protocolType != DEVICE_PROTOCOL_Types.PROTOCOL_SERIAL_WITH_MAGIC_PACKET))
                {
                    IDT_Device.sendCallback(DeviceState.EMV_TRANSACTION_DATA_ERROR, null, null, null, RETURN_CODE.RETURN_CODE_DUKPT_KSN_FAILED_NOT_ELIGIBLE);
                    IDT_Device.emvEvent = false;
                    IDT_Device.resetSDKStatus();
                    return;
                }

                if ((sender == IDT_DEVICE_Types.ADVANCED_MAGNESAFE) || (sender == IDT_DEVICE_Types.DYNAMAX) || (sender == IDT_DEVICE_Types.AUGUSTA_S_MINI) || (sender == IDT_DEVICE_Types.AUGUSTA_S_SERIES) || (sender == IDT_DEVICE_Types.AUGUSTA_SERIES))
                {
                    if (resData.Length > 5)
                    {
                        // The return code is bytes 4-5 big-endian. Example: 0x03, 0x0A gives 778.
                        // A 0x15 at byte 3 sends this code as an error and cancels the EMV
                        // transaction.
                        rc = (RETURN_CODE)(resData[4] * 256 + resData[5]);
                    }

                    if (resData[3] == 0x15)
                    {
                        IDT_Device.sendCallback(DeviceState.EMV_TRANSACTION_DATA_ERROR, null, null, null, rc);
                        IDT_Device.emvEvent = false;
                        IDT_Device.resetSDKStatus();
                        IDT_Device.sharedController.emv_cancelTransaction();

                        return;
                    }
                    // Magic-packet frames carry 8 extra header bytes, which moves the flag byte
                    // from index 6 to index 14.
                    int offset = 0;
                    if (IDT_Device._protocolType == DEVICE_PROTOCOL_Types.PROTOCOL_SERIAL_WITH_MAGIC_PACKET)
                    {
                        offset = 8;
                    }
                    // A clear bit 0x01 means ICC present. Bits 0x06 both clear mean TDES; any of
                    // them set means AES-128.
                    cData.iccPresent = ((resData[6 + offset] & 0x01) == 0 ? true : false);
                    cData.emv_encryptionMode = EMV_ENCRYPTION_MODE.AES128;
                    if ((resData[6 + offset] & 0x06) == 0)
                    {
                        cData.emv_encryptionMode = EMV_ENCRYPTION_MODE.TDES;
                    }

                    IDT_Device.emvEvent = false;
                    // By default the EMV data is everything except 7 leading and 3 trailing bytes.
                    // For magic packets, it is bytes 12-13 big-endian minus 1. A negative result
                    // ends processing with no callback.
                    int emvDataLength = resData.Length - 10;
                    if (IDT_Device._protocolType == DEVICE_PROTOCOL_Types.PROTOCOL_SERIAL_WITH_MAGIC_PACKET)
                    {
                        emvDataLength = resData[12] * 256 + resData[13] - 1;

                        if (emvDataLength < 0)
                        {
                            IDT_Device.resetSDKStatus();
                            return;
                        }
                    }

                    bool eventEMVMAC = false;
                    // DYNAMAX uses offset 5 and a little-endian length in bytes 10-11. A MAC is
                    // present when bytes 8-9 (little-endian) exceed that length by exactly 32.
                    // Example: 0x40, 0x01 gives 320 and 0x20, 0x01 gives 288; the difference is
                    // 32, so the MAC is read.
                    if (sender == IDT_DEVICE_Types.DYNAMAX)
                    {
                        offset = 5;
                        emvDataLength = resData[11] * 256 + resData[10];
                        eventEMVMAC = ((resData[9] * 256 + resData[8] - emvDataLength) == 32);
                    }

                    // A length above 2000, a negative length or a length that overruns the frame
                    // ends processing silently, with only a status reset and no callback.
                    if (emvDataLength > 2000)
                    {
                        IDT_Device.resetSDKStatus();
                        return;
                    }

                    if ((emvDataLength < 0) || (7 + offset + emvDataLength > resData.Length))
                    {
                        IDT_Device.resetSDKStatus();
                        return;
                    }

                    // EMV data starts at 7 + offset. Example, default layout: a 100-byte frame
                    // gives 90 bytes copied from index 7, leaving the last 3 bytes out.
                    byte[] emvData = new byte[emvDataLength];
                    Array.Copy(resData, 7 + offset, emvData, 0, emvData.Length);

                    // When the MAC is flagged and 30 bytes follow the data, the 16-byte MAC is
                    // taken 2 bytes past the data and the 10-byte MAC KSN 20 bytes past it.
                    if (eventEMVMAC && (7 + offset + emvData.Length + 30 <= resData.Length))
                    {
                        cData.mac = new byte[16];
                        Array.Copy(resData, 7 + offset + emvData.Length + 2, cData.mac, 0, 16);

                        cData.macKSN = new byte[10];
                        Array.Copy(resData, 7 + offset + emvData.Length + 20, cData.macKSN, 0, 10);
                    }

                    // The raw tag data is kept in the shared IDT_Device._tagQueue; each chip frame
                    // replaces what the previous one stored there.
                    IDT_Device._tagQueue = new byte[emvData.Length];
                    Array.Copy(emvData, IDT_Device._tagQueue, emvData.Length);

                    Dictionary<string, Dictionary<string, string>> LTLV = Common.processTLV(IDT_Device._tagQueue);

                    Dictionary<string, string> TagList = new Dictionary<string, string>();
                    LTLV.TryGetValue("unencrypted", out TagList);
                    cData.emv_unencryptedTags = Common.encodeTags(TagList);

                    LTLV.TryGetValue("encrypted", out TagList);
                    cData.emv_encryptedTags = Common.encodeTags(TagList);

                    LTLV.TryGetValue("masked", out TagList);
                    cData.emv_maskedTags = Common.encodeTags(TagList);

                    // The default result is CARD_REMOVED. Tag DFEE25 or the frame header can
                    // replace it below.
                    EMV_RESULT_CODE emvResult = EMV_RESULT_CODE.EMV_RESULT_CODE_CARD_REMOVED;

                    bool dynaMax_DFEE25_Exist = false;
                    if ((cData.emv_unencryptedTags != null) && (cData.emv_unencryptedTags.Length > 4))
                    {
                        // The unencrypted tags are parsed again to find three tags. DFEE25 holds a
                        // four-hex-digit result code. DFEE23 holds embedded stripe data. DFEE26
                        // holds a configuration byte.
                        Dictionary<string, string> unencryptedTags = Common.processTLVUnencrypted(cData.emv_unencryptedTags);
                        if (unencryptedTags != null)
                        {
                            string DFEE25 = "";
                            unencryptedTags.TryGetValue("DFEE25", out DFEE25);
                            if (DFEE25 != null)
                                if (DFEE25.Length == 4)
                                {
                                    emvResult = (EMV_RESULT_CODE)int.Parse(DFEE25, System.Globalization.NumberStyles.HexNumber);
                                    dynaMax_DFEE25_Exist = true;
                                }

                            string DFEE23 = "";
                            unencryptedTags.TryGetValue("DFEE23", out DFEE23);
                            if (DFEE23 != null)
                                if (DFEE23.Length > 6)
                                {
                                    // The embedded stripe data loses 3 leading and 3 trailing
                                    // bytes and is then decoded as the enhanced format with
                                    // 20-byte hashes. Example: a 60-byte DFEE23 value gives 54
                                    // bytes starting at index 3.
                                    byte[] DFEE23Array = Common.getByteArray(DFEE23);
                                    byte[] msrData = new byte[DFEE23Array.Length - 6];
                                    Array.Copy(DFEE23Array, 3, msrData, 0, msrData.Length);

                                    parserEnhancedEncryptionMSRFormat(cData, msrData, 20);
                                }

                            string DFEE26 = "";
                            unencryptedTags.TryGetValue("DFEE26", out DFEE26);
                            if (DFEE26 != null)
                                if (DFEE26.Length > 0)
                                {
                                    // In the configuration byte, bit 0x01 means contactless and
                                    // bit 0x02, shifted down to 0 or 1, sets both the EMV and the
                                    // MSR encryption types. A clear bit 0x80 overrides MSR
                                    // encryption to ENCRYPTION_NONE.
                                    byte configuration = Common.getByteArray(DFEE26)[0];
                                    cData.isCTLS = ((configuration & 0x01) == 0x01);
                                    cData.emv_encryptionMode = (EMV_ENCRYPTION_MODE)((configuration & 0x02) >> 1);
                                    cData.msr_captureEncryptType = (CAPTURE_ENCRYPT_TYPE)((configuration & 0x02) >> 1);
                                    if ((configuration & 0x80) == 0x00)
                                        cData.msr_captureEncryptType = CAPTURE_ENCRYPT_TYPE.ENCRYPTION_NONE;
                                }
                        }
                    }

                    // Without DFEE25, non-magic frames take the result from bytes 4-5 big-endian.
                    // Magic frames report FALLBACK if byte 14 has bit 0x01 or 0x08 set, and
                    // otherwise keep CARD_REMOVED.
                    if (dynaMax_DFEE25_Exist == false)
                    {
                        if (IDT_Device._protocolType != DEVICE_PROTOCOL_Types.PROTOCOL_SERIAL_WITH_MAGIC_PACKET)
                        {
                            emvResult = (EMV_RESULT_CODE)(resData[4] * 256 + resData[5]);
                        }
                        else if (((resData[14] & 0x01) == 0x01) || ((resData[14] & 0x08) == 0x08))
                        {
                            emvResult = EMV_RESULT_CODE.EMV_RESULT_CODE_FALLBACK;
                        }
                    }

                    cData.emv_resultCode = emvResult;

                    IDT_Device.emvEvent = false;
                    cData.Event = EVENT_TRANSACTION_DATA_Types.EVENT_CHIP_DATA_READY;

                    // A BYPASS result is sent right away, skipping the ARQC and LED handling
                    // below.
                    if (emvResult == EMV_RESULT_CODE.EMV_RESULT_CODE_BYPASS)
                    {
                        IDT_Device.sendCallback(DeviceState.NONE, null, cData, null, RETURN_CODE.RETURN_CODE_DO_SUCCESS);
                        IDT_Device.resetSDKStatus();
                        return;
                    }

					// An ARQC result with auto-authentication on sends no callback here.
					// threadAuthenticate continues the transaction on a worker task. With
					// auto-authentication off, the ARQC data is sent below like any other result.
					if (emvResult == EMV_RESULT_CODE.DEVICE_EMV_ARQC_READY)
                    {
                        if (IDT_Device._autoAuthenticate)
                        {
                            Task.Run(() =>
                            {
                                threadAuthenticate();
                            });
                            return;
                        }
                    }

					// On AUGUSTA_S_SERIES with the LED lit, every result except CANCELLED and ARQC
					// sets the LED to mode 2 with 500 and starts a worker that waits for card
					// removal.
					if ((IDT_Device._deviceType == IDT_DEVICE_Types.AUGUSTA_S_SERIES) && (IDT_Device._ledStatus > 0) &&
						(emvResult != EMV_RESULT_CODE.EMV_RESULT_CODE_CANCELLED) &&
						(emvResult != EMV_RESULT_CODE.DEVICE_EMV_ARQC_READY)) {
						IDT_Device.bypassCheck = true;
						IDT_Device.sharedController.device_controlLED_ICC(2, 500);
						IDT_Device._ledStatus = 2;
						Task.Run(() => {
							IDT_Device.sharedController.device_listenForCardRemoval();
						});
					}
                    IDT_Device.sendCallback(DeviceState.NONE, null, cData, null, RETURN_CODE.RETURN_CODE_DO_SUCCESS);
                    IDT_Device.resetSDKStatus();
                    return;
                }
            }
            else if (IDT_Device.cardSwiped)
            {
                // DYNAMAX swipes use the enhanced format with 32-byte hashes, then go on to the
                // final callback.
                if (sender == IDT_DEVICE_Types.DYNAMAX)
                {
                    cData.msr_rawData = resData;
                    cData.Event = EVENT_TRANSACTION_DATA_Types.EVENT_MSR_DATA_READY;
                    parserEnhancedEncryptionMSRFormat(cData, resData, 32); //SHA256 has 32-byte length
                }
                else if ((sender == IDT_DEVICE_Types.AUGUSTA_II_SERIES) || (sender == IDT_DEVICE_Types.AUGUSTA_S_SERIES))
                {
                    // AUGUSTA_II_SERIES and AUGUSTA_S_SERIES keep the whole frame as raw data and
                    // switch the ICC LED off if it is lit. The event becomes chip data when the
                    // frame arrived during an EMV transaction.
                    cData.msr_rawData = resData;
                    cData.Event = EVENT_TRANSACTION_DATA_Types.EVENT_MSR_DATA_READY;
                    if (convertToMSR)
                        cData.Event = EVENT_TRANSACTION_DATA_Types.EVENT_CHIP_DATA_READY;

                    IDT_Device.resetSDKStatus();
					if (IDT_Device._deviceType == IDT_DEVICE_Types.AUGUSTA_S_SERIES && IDT_Device._ledStatus > 0) {
						IDT_Device.bypassCheck = true;
						IDT_Device.sharedController.device_controlLED_ICC(0, 0);
						IDT_Device._ledStatus = 0;
					}

                    // Three short frame shapes carry an error marked 0x15, with the return code in
                    // the two bytes after it. Example: the 3-byte frame 15 01 02 gives code 0x0102
                    // = 258. The 10-byte shape sends no cData and leaves cardSwiped set. Short
                    // frames without the marker fall through to the final callback holding only
                    // raw data.
                    if (resData.Length == 9)
                    {
                        if (0x15 == resData[3])
                        {
                            IDT_Device.cardSwiped = false;
                            IDT_Device.sendCallback(DeviceState.EMV_TRANSACTION_DATA_ERROR, null, cData, null, (RETURN_CODE)(resData[4] * 256 + resData[5]));
                            IDT_Device.resetSDKStatus();
                            return;
                        }
                    }
                    else if (resData.Length == 3)
                    {
                        if (0x15 == resData[0])
                        {
                            IDT_Device.cardSwiped = false;
                            IDT_Device.sendCallback(DeviceState.EMV_TRANSACTION_DATA_ERROR, null, cData, null, (RETURN_CODE)(resData[1] * 256 + resData[2]));
                            IDT_Device.resetSDKStatus();
                            return;
                        }
                    }
                    else if (resData.Length == 10)
                    {
                        if (0x15 == resData[4])
                        {
                            IDT_Device.sendCallback(DeviceState.EMV_TRANSACTION_DATA_ERROR, null, null, null, (RETURN_CODE)(resData[5] * 256 + resData[6]));
                            IDT_Device.resetSDKStatus();
                            return;
                        }
                    }
                    else if (sender == IDT_DEVICE_Types.AUGUSTA_S_SERIES)
                    {
						// When the header was not stripped above, a frame longer than 10 bytes
						// with byte 3 not 0x06 is enhanced-encrypted data once 3 leading and 3
						// trailing bytes are removed. Otherwise it is plaintext. In that case the
						// parser gets bytes 4 onward minus 3 trailing, so its track offset 9 lines
						// up with the raw data copied from index 13.
						if (!needs_reset){
							if ((resData.Length > 10) && (resData[3] != 0x06))
							{
								byte[] ss = new byte[resData.Length-6];
								Array.Copy(resData, 3, ss, 0, ss.Length);
								parserEnhancedEncryptionMSRFormat(cData, ss, 20);
							}
							else {
								cData.msr_rawData = new byte[resData.Length - 16];
								Array.Copy(resData, 13, cData.msr_rawData, 0, cData.msr_rawData.Length);
								byte[] ss = new byte[resData.Length - 7];
								Array.Copy(resData, 4, ss, 0, ss.Length);
								parserPlaintextNGAMSRFormat(cData, ss);
							}	
						} else {
							// With the header already stripped, the enhanced decoder is used only
							// when MSR encryption is enabled and a data key exists. Otherwise the
							// stripped buffer is parsed as plaintext, with raw data from index 9,
							// where its tracks begin.
							if ((resData.Length > 10) && (IDT_Device.isMSREncryptionEnabled) && (IDT_Device.isCheckDataKeyExist))
							{
								parserEnhancedEncryptionMSRFormat (cData, resData, 20);
							}
							else {
								cData.msr_rawData = new byte[resData.Length - 9];
								Array.Copy(resData, 9, cData.msr_rawData, 0, cData.msr_rawData.Length);

								parserPlaintextNGAMSRFormat(cData, resData);
							}
						}
                    }
                    else
                    {
					    // A frame ending in 0x0d whose first byte is not 0x00 gets a 0x00 inserted
					    // at the front, so it takes the plaintext path. Example: [0x25, ..., 0x0d]
					    // becomes [0x00, 0x25, ..., 0x0d].
					    if ((resData [resData.Length - 1] == 0x0d) && (resData [0] != 0x00)) {

						    byte[] r = resData;
						    resData = new byte[r.Length + 1];
						    Buffer.BlockCopy (r, 0, resData, 1, r.Length);
						    resData [0] = 0x00;

					    }
					    if (resData[0] == 0x00)
					    {
						    parserUniPayPlaintextMSRFormat(cData, resData);
					    }
                        else if ((resData[0] & 0x04) == 0x04)
                        {
                            // The encrypted layout is decoded only if the bytes after the flag
                            // byte pass IsEligible. Otherwise the event is set to
                            // EVENT_DEVICE_RESPONSE_TIMEOUT and no track data is filled. A first
                            // byte with neither pattern leaves only the event that was already
                            // set.
                            byte[] deviceSN = new byte[resData.Length - 1];
                            for (int i = 0; i < deviceSN.Length; i++)
                            {
                                deviceSN[i] = resData[i + 1];
                            }

                            if (IDT_Device.IsEligible(deviceSN) == false)
                            {
                                cData.Event = EVENT_TRANSACTION_DATA_Types.EVENT_DEVICE_RESPONSE_TIMEOUT;
                            }
                            else {
                                parserUniPayEncryptionMSRFormat(cData, resData);
                            }
                        }
                    }
                }

                if ((sender == IDT_DEVICE_Types.AUGUSTA_SERIES) ||
                    (sender == IDT_DEVICE_Types.AUGUSTA_S_MINI) ||
                    (sender == IDT_DEVICE_Types.UNIPAY_III) ||
                    (sender == IDT_DEVICE_Types.SCIOSENSE_SERIES) ||
                    (sender == IDT_DEVICE_Types.UNIPAY_I)
                    )
                {
                    if (resData.Length > 10)
                    {
                        if ((resData[0] == 0x01) || (resData[0] == 0x03))
                        {
                            if (resData[1] == 0x00)
                            {
                                // First layout: bytes 4-6 are FF EE 12. Byte 2 is the contactless
                                // application. In byte 3, bit 0x01 means contactless and bit 0x02
                                // means AES. The TLV data runs from byte 4 up to the last 2 bytes.
                                if (resData[0] == 0x01 && resData[1] == 0x00 &&
                                    resData[4] == 0xFF && resData[5] == 0xEE && resData[6] == 0x12)
                                {
                                    cData.ctlsApplication = (CTLS_APPLICATION)resData[2];
                                    cData.isCTLS = (resData[3] & 0x01) == 0x01;
                                    cData.emv_encryptionMode = EMV_ENCRYPTION_MODE.TDES;
                                    if ((resData[3] & 0x02) == 0x02)
                                        cData.emv_encryptionMode = EMV_ENCRYPTION_MODE.AES128;
                                    byte[] trackData = Common.subBytes(resData, 4, resData.Length - 6);

                                    Dictionary<string, Dictionary<string, string>> LTLV = Common.processTLV(trackData);

                                    Dictionary<string, string> TagList = new Dictionary<string, string>();
                                    LTLV.TryGetValue("unencrypted", out TagList);
                                    cData.emv_unencryptedTags = Common.encodeTags(TagList);

                                    LTLV.TryGetValue("encrypted", out TagList);
                                    cData.emv_encryptedTags = Common.encodeTags(TagList);

                                    LTLV.TryGetValue("masked", out TagList);
                                    cData.emv_maskedTags = Common.encodeTags(TagList);

                                    cData.Event = EVENT_TRANSACTION_DATA_Types.EVENT_MSR_DATA_READY;
                                }
							    else if (resData[0] == 0x01 && resData[1] == 0x00 && resData[3] > 31) {
                                    cData.ctlsApplication = (CTLS_APPLICATION)resData[2];
                                    cData.isCTLS = !(cData.ctlsApplication == CTLS_APPLICATION.ZIP_RF);

                                    String str = Common.byteToString(resData, 3, resData.Length - 5);

                                    string[] trackArray = str.Split(';');

                                    if (trackArray.Count() > 0)
                                    {
                                        cData.msr_track1 = trackArray[0];
                                        cData.msr_track1Length = cData.msr_track1.Length;
                                    }
                                    if (trackArray.Count() > 1)
                                    {
                                        cData.msr_track2 = ";" + trackArray[1];
                                        cData.msr_track2Length = cData.msr_track2.Length;

                                        if (cData.msr_track2Length > 0)
                                        {
                                            string[] tArray = cData.msr_track2.Split('=');
                                            if (tArray.Length > 1)
                                            {
                                                char checkDigitCharacter = tArray[1][4];
                                                cData.iccPresent = ((checkDigitCharacter == '2') || (checkDigitCharacter == '6'));
                                            }
                                        }
                                    }
                                    cData.msr_rawData = new byte[resData.Length];
                                    Array.Copy(resData, cData.msr_rawData, resData.Length);

                                    cData.Event = EVENT_TRANSACTION_DATA_Types.EVENT_MSR_DATA_READY;
                                }
                                else
                                {
                                    // Third layout, which also covers every frame starting with
                                    // 0x03: bytes 3-4 give a big-endian length of the data after
                                    // the 5-byte header. Inside that data come length-prefixed
                                    // track 1 and track 2, an optional clearing record and then
                                    // TLV groups. Each section is read only while the cursor stays
                                    // below msrLength + 5.
                                    cData.ctlsApplication = (CTLS_APPLICATION)resData[2];
                                    cData.isCTLS = !(cData.ctlsApplication == CTLS_APPLICATION.ZIP_RF);

                                    int msrLength = resData[3] * 256 + resData[4];
                                    int pos = 5;
                                    // UNIPAY_III is always reported as contactless here, whatever
                                    // the application byte says.
                                    if (IDT_Device._deviceType == IDT_DEVICE_Types.UNIPAY_III)
                                        cData.isCTLS = true;

                                    cData.msr_rawData = Common.subBytes(resData, pos, msrLength);

                                    if (msrLength > 0)
                                    {
                                        int track1Length = resData[pos++];
                                        cData.msr_track1Length = track1Length;
                                        if (track1Length > 0)
                                        {
                                            cData.msr_track1 = Common.byteToString(resData, pos, track1Length);
                                            pos += track1Length;
                                        }

                                        if (pos < (msrLength + 5))
                                        {
                                            int track2Length = resData[pos++];
                                            cData.msr_track2Length = track2Length;
                                            if (track2Length > 0)
                                            {
                                                cData.msr_track2 = Common.byteToString(resData, pos, track2Length);

                                                string[] tArray = cData.msr_track2.Split('=');
                                                if (tArray.Length > 1)
                                                {
                                                    char checkDigitCharacter = tArray[1][4];
                                                    cData.iccPresent = ((checkDigitCharacter == '2') || (checkDigitCharacter == '6'));
                                                }
                                                pos += track2Length;
                                            }
                                        }

                                        if (pos < (msrLength + 5))
                                        {
                                            int smallFlag = resData[pos++];
                                            if (smallFlag == 0x01)
                                            {
                                                pos++; //tagsMask
                                                // The clearing-record length uses a BER-style
                                                // prefix: 0x81 means the next byte is the length,
                                                // and 0x82 means the next two bytes are a big-endian
                                                // length. Example: 0x82 0x01 0x10 gives 272.
                                                int emvLength = resData[pos++];
                                                if (emvLength == 0x81)
                                                    emvLength = resData[pos++];
                                                else if (emvLength == 0x82)
                                                {
                                                    byte hByte = resData[pos++];
                                                    byte lByte = resData[pos++];
                                                    emvLength = hByte * 256 + lByte;
                                                }

                                                Dictionary<string, Dictionary<string, string>> LTLV =
                                                    Common.processTLV(Common.subBytes(resData, pos, emvLength));

                                                Dictionary<string, string> TagList = new Dictionary<string, string>();
                                                LTLV.TryGetValue("unencrypted", out TagList);
                                                cData.emv_clearingRecord = Common.encodeTags(TagList);

                                                pos += emvLength;
                                            }
                                        }

                                        if (pos < (msrLength + 5))
                                        {
                                            // The remaining TLV data runs from the cursor to 2
                                            // bytes before the end of the frame. A DF30 value
                                            // other than "00" inside tag FFEE01 clears the
                                            // contactless flag.
                                            Dictionary<string, Dictionary<string, string>> LTLV =
                                                Common.processTLV(Common.subBytes(resData, pos, resData.Length-2-pos));

                                            Dictionary<string, string> TagList = new Dictionary<string, string>();
                                            Dictionary<string, string> List = new Dictionary<string, string>();
                                            LTLV.TryGetValue("unencrypted", out TagList);
                                            if (TagList != null)
                                            {
                                                string dValue = "";
                                                TagList.TryGetValue("FFEE01", out dValue);
                                                if (dValue != null)
                                                {
                                                    List = Common.processTLVUnencrypted(Common.getByteArray(dValue));
                                                    if (List != null)
                                                    {
                                                        List.TryGetValue("DF30", out dValue);
                                                        if (dValue != null)
                                                        {
                                                            if (!dValue.Equals("00"))
                                                            {
                                                                cData.isCTLS = false;
                                                            }
                                                        }
                                                    }
                                                } 
                                            }

                                            cData.emv_unencryptedTags = Common.encodeTags(TagList);

                                            LTLV.TryGetValue("encrypted", out TagList);
                                            cData.emv_encryptedTags = Common.encodeTags(TagList);

                                            LTLV.TryGetValue("masked", out TagList);
                                            cData.emv_maskedTags = Common.encodeTags(TagList);

                                            cData.Event = EVENT_TRANSACTION_DATA_Types.EVENT_MSR_DATA_READY;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                if ((sender == IDT_DEVICE_Types.AUGUSTA_SERIES) ||
                    (sender == IDT_DEVICE_Types.AUGUSTA_S_MINI) ||
                    (sender == IDT_DEVICE_Types.UNIPAY_III) ||
                    (sender == IDT_DEVICE_Types.SCIOSENSE_SERIES) ||
                    (sender == IDT_DEVICE_Types.UNIPAY_I)
                    )
                {
                    if (resData.Length > 10)
                    {
                        // Second family of frames from these senders: a fixed four-byte header
                        // with byte 10 = 0x02. Byte 11 is the result, bytes 12-13 are a big-endian
                        // data length, and data starts at byte 14. A non-zero result becomes rc =
                        // 0xC00 + result. Example: 0x30 gives 0xC30, and the EMV result is
                        // CANCELLED.
                        if ((resData[0] == 0x56) && (resData[1] == 0x69) && (resData[2] == 0x56) && (resData[3] == 0x4F) && (resData[10] == 0x02))
                        {
                            byte result = resData[11];
                            rc = (RETURN_CODE)(0xc00 + result);
                            if (result == 0x00)
                                rc = RETURN_CODE.RETURN_CODE_DO_SUCCESS;

                            if ((sender == IDT_DEVICE_Types.SCIOSENSE_SERIES) && (result == 0x01))
                                cData.emv_resultCode = EMV_RESULT_CODE.EMV_RESULT_CODE_TRANSACTION_OCCURRING;
                            if (result == 0x00)
                                cData.emv_resultCode = EMV_RESULT_CODE.EMV_RESULT_CODE_ARQC;
                            if (result == 0x30)
                                cData.emv_resultCode = EMV_RESULT_CODE.EMV_RESULT_CODE_CANCELLED;
                            if (result == 0x23)
                                cData.emv_resultCode = EMV_RESULT_CODE.EMV_RESULT_CODE_CLESS_STSTUS_NOT_READY;

                            int len = resData[12] * 256 + resData[13];
                            int pos = 14;
                            cData.Event = EVENT_TRANSACTION_DATA_Types.EVENT_MSR_DATA_READY;

                            if (convertToMSR)
                            {
                                cData.Event = EVENT_TRANSACTION_DATA_Types.EVENT_CHIP_DATA_READY;
                            }

						    if (IDT_Device._deviceType == IDT_DEVICE_Types.UNIPAY_III)
                            {
                                cData.isCTLS = true;
                            }


                            // The raw data is everything from byte 14 except the last 2 bytes. The
                            // decoding below runs only for results 0x00 or 0x23 with a non-zero
                            // length.
                            cData.msr_rawData = Common.subBytes(resData, 14, resData.Length - 16);
                            if ((len > 0) && ((result == 0x00) || (result == 0x23)))
                            {
                                // With FF EE 12 at bytes 15-17, byte 14 holds the contactless flag
                                // (0x01) and the AES flag (0x02). The loop then walks TLV groups
                                // until 3 bytes remain.
                                if (resData[15] == 0xff && resData[16] == 0xee && resData[17] == 0x12)
                                {

                                    cData.isCTLS = ((resData[14] & 0x01) == 0x01);
                                    cData.emv_encryptionMode = EMV_ENCRYPTION_MODE.TDES;
                                    if ((resData[14] & 0x02) == 0x02)
                                        cData.emv_encryptionMode = EMV_ENCRYPTION_MODE.AES128;

                                    int pos_iccdata = 15;
                                    int dummyLength = 0;
                                    Dictionary<string, string> dummyList = null;
                                    int tagmask = 0;
                                    byte[] bArray = null;

                                    // A group that starts with 0x01 is the clearing record. Any
                                    // other group, after skipping a single 0x00 byte, is appended
                                    // to the unencrypted, encrypted or masked list chosen by the
                                    // mask getNextTag returns. Groups with any other mask are
                                    // dropped.
                                    while (pos_iccdata < (resData.Length - 3))
                                    {
                                        if (resData[pos_iccdata] == 0x01)
                                        {
                                            tagmask = Common.getNextTag(resData, pos_iccdata, ref dummyList, ref dummyLength);
                                            cData.emv_clearingRecord = Common.encodeTags(dummyList);
                                            pos_iccdata += dummyLength;
                                        }
                                        else
                                        {
                                            if (resData[pos_iccdata] == 0x00)
                                                pos_iccdata++;
                                            tagmask = Common.getNextTag(resData, pos_iccdata, ref dummyList, ref dummyLength);
                                            bArray = Common.encodeTags(dummyList);
                                            pos_iccdata += dummyLength;
                                            switch (tagmask)
                                            {
                                                case 0x00: // unencrypted
                                                    cData.emv_unencryptedTags = Common.combineByteArrays(cData.emv_unencryptedTags, bArray);
                                                    break;
                                                case 0x01: // encrypted
                                                    cData.emv_encryptedTags = Common.combineByteArrays(cData.emv_encryptedTags, bArray);
                                                    break;
                                                case 0x02: // masked
                                                    cData.emv_maskedTags = Common.combineByteArrays(cData.emv_maskedTags, bArray);
                                                    break;
                                            }
                                        }
                                    }
                                }
                                else {
                                    // Without FF EE 12, the data follows the same track,
                                    // clearing-record and TLV order as the third layout above,
                                    // bounded by len + 14 instead of msrLength + 5.
                                    cData.ctlsApplication = (CTLS_APPLICATION)resData[10];

                                    int track1Length = resData[pos++];
                                    cData.msr_track1Length = track1Length;
                                    if (track1Length > 0)
                                    {
                                        cData.msr_track1 = Common.byteToString(resData, pos, track1Length);
                                        pos += track1Length;
                                    }

                                    if (pos < (len + 14))
                                    {
                                        int track2Length = resData[pos++];
                                        cData.msr_track2Length = track2Length;
                                        if (track2Length > 0)
                                        {
                                            cData.msr_track2 = Common.byteToString(resData, pos, track2Length);

                                            string[] tArray = cData.msr_track2.Split('=');
                                            if (tArray.Length > 1)
                                            {
                                                char checkDigitCharacter = tArray[1][4];
                                                cData.iccPresent = ((checkDigitCharacter == '2') || (checkDigitCharacter == '6'));
                                            }
                                            pos += track2Length;
                                        }
                                    }


                                    if (pos < (len + 14))
                                    {
                                        int smallFlag = resData[pos++];
                                        if (smallFlag == 0x01)
                                        {
                                            pos++; //tagsMask
                                            int emvLength = resData[pos++];
                                            if (emvLength == 0x81)
                                                emvLength = resData[pos++];
                                            else if (emvLength == 0x82)
                                            {
                                                byte hByte = resData[pos++];
                                                byte lByte = resData[pos++];
                                                emvLength = hByte * 256 + lByte;
                                            }

                                            Dictionary<string, Dictionary<string, string>> LTLV =
                                                Common.processTLV(Common.subBytes(resData, pos, emvLength));

                                            Dictionary<string, string> TagList = new Dictionary<string, string>();
                                            LTLV.TryGetValue("unencrypted", out TagList);
                                            cData.emv_clearingRecord = Common.encodeTags(TagList);

                                            pos += emvLength;
                                        }
                                    }

                                    if (pos < (len + 14))
                                    {
                                        Dictionary<string, Dictionary<string, string>> LTLV =
                                            Common.processTLV(Common.subBytes(resData, pos, resData.Length - 2 - pos));

                                        Dictionary<string, string> TagList = new Dictionary<string, string>();
                                        Dictionary<string, string> List = new Dictionary<string, string>();
                                        LTLV.TryGetValue("unencrypted", out TagList);
                                        if (TagList != null)
                                        {
                                            string dValue = "";
                                            TagList.TryGetValue("FFEE01", out dValue);
                                            if (dValue != null)
                                            {
                                                List = Common.processTLVUnencrypted(Common.getByteArray(dValue));
                                                if (List != null)
                                                {
                                                    List.TryGetValue("DF30", out dValue);
                                                    if (dValue != null)
                                                    {
                                                        if (!dValue.Equals("00"))
                                                        {
                                                            cData.isCTLS = false;
                                                        }
                                                    }
                                                }
                                            }
                                        }


                                        cData.emv_unencryptedTags = Common.encodeTags(TagList);

                                        LTLV.TryGetValue("encrypted", out TagList);
                                        cData.emv_encryptedTags = Common.encodeTags(TagList);

                                        LTLV.TryGetValue("masked", out TagList);
                                        cData.emv_maskedTags = Common.encodeTags(TagList);
                                    }
                                }
                            }
                            else
                            {
                                // Any other result, or an empty payload, is a failure: rc becomes
                                // 0xD00 + result, replacing the 0xC00 value set above. Example:
                                // 0x0A gives 0xD0A. When len exceeds 3, four bytes give the error
                                // code, SW1, SW2 and the RF state code. Any data after those four
                                // bytes is parsed as TLV.
                                result = resData[11];
                                len = resData[12] * 256 + resData[13];
                                pos = 14;

                                rc = (RETURN_CODE)(0xD00 + result);
                                if (result == 0x00)
                                    rc = RETURN_CODE.RETURN_CODE_DO_SUCCESS;

                                if (len > 3)
                                {
                                    cData.msr_errorCode = resData[pos++];
                                    cData.SW1 = resData[pos++];
                                    cData.SW2 = resData[pos++];
                                    cData.emv_rfStateCode = resData[pos++];
                                }

                                if (len > 4)
                                {
                                    Dictionary<string, Dictionary<string, string>> LTLV = Common.processTLV(Common.subBytes(resData, pos, len - 4));

                                    Dictionary<string, string> TagList = new Dictionary<string, string>();
                                    Dictionary<string, string> List = new Dictionary<string, string>();
                                    LTLV.TryGetValue("unencrypted", out TagList);
                                    if (TagList != null)
                                    {
                                        string value = "";
                                        TagList.TryGetValue("FFEE01", out value);
                                        if (value != null)
                                        {
                                            List = Common.processTLVUnencrypted(Common.getByteArray(value));
                                            if (List != null)
                                            {
                                                List.TryGetValue("DF30", out value);
                                                if (value != null) {
                                                    if (!value.Equals("00")) {
                                                        cData.isCTLS = false;
                                                    }
                                                }

                                            }

                                        }
                                    }

                                    cData.emv_unencryptedTags = Common.encodeTags(TagList);

                                    LTLV.TryGetValue("encrypted", out TagList);
                                    cData.emv_encryptedTags = Common.encodeTags(TagList);

                                    LTLV.TryGetValue("masked", out TagList);
                                    cData.emv_maskedTags = Common.encodeTags(TagList);

                                }
                            }
                        }
                    }
                }
            }
            // Every path that reaches this point sends a callback, including frames that no
            // decoder claimed, which arrive as an otherwise empty cData. Clearing both flags
            // afterwards means the next frame is read with no transaction pending.
            IDT_Device.resetSDKStatus();
            IDT_Device.sendCallback(DeviceState.NONE, null, cData, null, rc);

            IDT_Device.cardSwiped = false;
            IDT_Device.emvEvent = false;
        }
    }
}
