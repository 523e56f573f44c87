/*
 * Windows Forms front end that drives an L100 through the IDTechSDK. The constructor registers
 * MessageCallBack with IDT_L100, the two radio buttons pick USB or a serial port, and each command
 * button sends one call on IDT_L100.SharedController and appends its return code to tbOutput.
 * Device events arrive through MessageCallBack, which may run off the UI thread, so it writes only
 * through SetOutputText and SetOutputTextLog, which marshal to the form's thread. Raw byte traffic
 * goes to logOutput, while status lines and PIN data go to tbOutput.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;
using IDTechSDK;

namespace L100_Simple_Demo
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Signature shared by SetOutputText and SetOutputTextLog, so each can pass itself to
        /// Invoke and run again on the UI thread.
        /// </summary>
        private delegate void SetTextCallback(string text);

        public Form1()
        {
            InitializeComponent();
            // Registered after InitializeComponent, so tbOutput and logOutput already exist by the
            // time the callback writes to them.
            IDT_L100.setCallback(MessageCallBack);
            // Index 0 is "Default", which rbUSB_CheckedChanged maps to the serial overload that
            // takes no baud rate.
            cbBaud.SelectedIndex = 0;               
        }

        /// <summary>
        /// Chooses its output by state alone: data is read only for SendData and ReceiveData,
        /// cardData only for DataResponse, and transactionResultCode only for DataResponse and
        /// TransactionFailed.
        /// </summary>
        private void MessageCallBack(IDT_DEVICE_Types type, DeviceState state, byte[] data, IDTTransactionData cardData, EMV_Callback emvCallback, RETURN_CODE transactionResultCode)
        {
            switch (state)
            {
                case DeviceState.Connecting:
                    {
                        SetOutputText("To connect\r\n");
                        break;
                    }

                case DeviceState.DefaultDeviceTypeChange:
                    {
                        SetOutputText("DefaultDeviceTypeChange\r\n");
                        break;
                    }

                case DeviceState.Connected:
                    {
                        SetOutputText("Connected\r\n");
                        break;
                    }

                case DeviceState.Disconnected:
                    {
                        SetOutputText("Disconnected\r\n");
                        break;
                    }

                case DeviceState.ConnectionFailed:
                    {
                        SetOutputText("Connection Failed\r\n");
                        break;
                    }

                case DeviceState.Notification:
                    {
                        SetOutputText("Notification\r\n");
                        break;
                    }

                case DeviceState.DataResponse:
                    {
                        // A DataResponse without card data prints nothing, not even its return
                        // code.
                        if (cardData == null) { break; }

                        SetOutputText("Return Code: " + transactionResultCode + "\r\n");
                        // Only PIN-read events print the KSN, PIN block and key entry fields; any
                        // other event shows just the return code.
                        if (cardData.Event == EVENT_TRANSACTION_DATA_Types.EMV_PIN_READ)
                        {
                            SetOutputText("PIN Data received:\r\n"+
                                "KSN: " + cardData.pin_KSN +"\r\n"+
                                "PINBLOCK: " + cardData.pin_pinblock + "\r\n"+
                                "Key Entry: " + cardData.pin_KeyEntry + "\r\n");
                        }
                        break;
                    }

                case DeviceState.SendData:
                    {
                        // Both traffic directions are hex-dumped to logOutput, not to tbOutput, so
                        // raw bytes stay apart from status lines.
                        SetOutputTextLog(" IN: " + Common.getHexStringFromBytes(data) + "\r\n");
                        break;
                    }

                case DeviceState.ReceiveData:
                    {
                        SetOutputTextLog(" OUT: " + Common.getHexStringFromBytes(data) + "\r\n");
                        break;
                    }

                case DeviceState.Command_Timeout:
                    {
                        SetOutputText("Command Timeout\r\n");
                        break;
                    }

                case DeviceState.Swipe:
                    {
                        SetOutputText("To Swipe\r\n");
                        break;
                    }

                case DeviceState.MSRDataError:
                    {
                        SetOutputText("MSR Decode Error\r\n");
                        break;
                    }

                case DeviceState.Tap:
                    {
                        SetOutputText("To Tap\r\n");
                        break;
                    }

                case DeviceState.Swipe_Timeout:
                    {
                        SetOutputText("Swipe Timeout\r\n");
                        break;
                    }

                case DeviceState.TransactionCancelled:
                    {
                        // This state reaches only the debug output, never the form.
                        Debug.WriteLine("TransactionCancelled\r\n");
                        break;
                    }

                case DeviceState.Device_Timeout:
                    {
                        SetOutputText("Device Timeout\r\n");
                        break;
                    }

                case DeviceState.TransactionFailed:
                    {
                        SetOutputText("Transaction Failed: " + errorCode.getErrorString(transactionResultCode) + "\r\n");
                        break;
                    }

                case DeviceState.EMV_Callback:
                    {
                        SetOutputText("EMV Callback\r\n");
                        break;
                    }
                    // handle PINPad key presses
                case DeviceState.NotificationPINPad:
                    {
                        SetOutputText("PINPad Key was pressed\r\n");
                        break;
                    }
                // Every state not listed above is dropped without output.
                default:
                    {
                        break;
                    }
            }
        }

        private void SetOutputText(String text)
        {
            // From a worker thread, Invoke blocks the caller until the UI thread runs this same
            // method with the same text, which then takes the else branch.
            if (tbOutput.InvokeRequired)
            {
                SetTextCallback d = new SetTextCallback(SetOutputText);
                this.Invoke(d, new object[] { text });
            }
            else
            {
                try
                {
                    // A newline is added on top of the caller's, so a message ending in "\r\n" is
                    // followed by a blank line. Any exception from AppendText is swallowed.
                    tbOutput.AppendText(text + "\r\n");
                }
                catch (Exception) { }
            }
        }

        private void SetOutputTextLog(String text)
        {
            // Same marshalling as SetOutputText, but for logOutput, and an exception here is
            // written to the debug output instead of being dropped.
            if (logOutput.InvokeRequired)
            {
                SetTextCallback d = new SetTextCallback(SetOutputTextLog);
                this.Invoke(d, new object[] { text });
            }
            else
            {
                try
                {
                    logOutput.AppendText(text + "\r\n");
                }
                catch (Exception e)
                {
                    Debug.WriteLine("Exception: " + e);
                }
            }
        }

        /// <summary>
        /// Both radio buttons raise this handler. It reads Checked rather than sender, so it acts
        /// on the current selection whichever button fired, and it does nothing while neither is
        /// checked.
        /// </summary>
        private void rbUSB_CheckedChanged(object sender, EventArgs e)
        {

            if (rbUSB.Checked)
            {
                IDT_L100.useUSB();
            }
            else if (rbCOMM.Checked)
            {
                bool serialSetup = false;
                int comPort;
                // When parsing fails, comPort is 0, but validPort short-circuits the && below so
                // useSerialPort is never called.
                bool validPort = int.TryParse(tbCOMPort.Text, out comPort);
                // With "Default", the overload without a baud rate is used. Any other entry is the
                // item text converted to a number, so "9600" becomes 9600.
                if (cbBaud.SelectedIndex == 0)
                {
                    // The port box must hold a whole number such as "1". Other text, including an
                    // empty box, opens no port and is reported as a failure below.
                    serialSetup = validPort && IDT_Device.useSerialPort(IDT_DEVICE_Types.IDT_DEVICE_L100, DEVICE_PROTOCOL_Types.CMD_TEXT, comPort, false);
                }
                else
                {
                    serialSetup = validPort && IDT_Device.useSerialPort(IDT_DEVICE_Types.IDT_DEVICE_L100, DEVICE_PROTOCOL_Types.CMD_TEXT, comPort, Convert.ToInt32(cbBaud.SelectedItem), false);
                }
                // On failure, the SDK's device type is reset to unknown over USB with raw
                // protocol. On success, it is set to L100 over UART with text commands, matching
                // the useSerialPort call.
                if (!serialSetup)
                {
                    IDT_Device.setDeviceType(IDT_DEVICE_Types.IDT_DEVICE_UNKNOWN, DEVICE_INTERFACE_Types.INTERFACE_USB, DEVICE_PROTOCOL_Types.CMD_RAW);
                    tbOutput.AppendText("Failed to locate device Pro on specified COM port");
                }
                else
                    IDT_Device.setDeviceType(IDT_DEVICE_Types.IDT_DEVICE_L100, DEVICE_INTERFACE_Types.INTERFACE_UART, DEVICE_PROTOCOL_Types.CMD_TEXT);
            }
        }

        private void btnFirmwareVersion_Click(object sender, EventArgs e)
        {
            String FirmwareVersion = "";
            // The version string is filled through the ref argument and is read only when the call
            // returns NEO_SUCCESS.
            RETURN_CODE rt = IDT_L100.SharedController.device_getFirmwareVersion(ref FirmwareVersion);
            if (rt == RETURN_CODE.NEO_SUCCESS)
            {
                tbOutput.AppendText("Firmware Ver: " + FirmwareVersion + "\r\n");
                Debug.WriteLine("Firmware Ver: " + FirmwareVersion);
            }
            else
            {
                // The return code is cast to UInt16 and printed as hex next to the SDK's text for
                // it, so a value of 300 shows as "0x12C".
                tbOutput.AppendText("Get Firmware Fail Error Code: 0x" + string.Format("{0:X}", (UInt16)rt) + ": " + errorCode.getErrorString(rt) + "\r\n");
                Debug.WriteLine("Get Firmware Fail Error Code: 0x" + string.Format("{0:X}", (UInt16)rt));
            }            
        }
        private void btnGetPIN_Click(object sender, EventArgs e)
        {
            // Every argument is a literal, including the card number and the prompt text, so
            // changing them means editing this call. Only the command's return code is reported
            // here.
            RETURN_CODE rt = IDT_L100.SharedController.pin_getEncryptedPIN(1, "4111111111111111", "ENTER PIN", 45);
            if (rt == RETURN_CODE.NEO_SUCCESS)
            {
                tbOutput.AppendText("Enter Pin Executed Successful\r\n");
                Debug.WriteLine("Enter Pin Executed Successful");
            }
            else
            {
                tbOutput.AppendText("Enter Pin Executed failed Error Code: 0x" + string.Format("{0:X}", (UInt16)rt) + ": " + errorCode.getErrorString(rt) + "\r\n");
                Debug.WriteLine("Enter Pin Executed failed Error Code: 0x" + string.Format("{0:X}", (UInt16)rt));
            }            
        }
        private void btnSecureMessage_Click(object sender, EventArgs e)
        {
            // Follows the same report-the-return-code pattern as the other buttons, but writes
            // nothing to the debug output.
            RETURN_CODE rt = IDT_L100.SharedController.pin_promptForKeyInput(1, 0, false, 4, 12, 30);
            if (rt == RETURN_CODE.NEO_SUCCESS)
            {
                tbOutput.AppendText("Prompt for Key Entry Command Successful\r\n");
            }
            else
            {
                tbOutput.AppendText("Prompt for Key Entry Command Error Code: 0x" + string.Format("{0:X}", (UInt16)rt) + ": " + errorCode.getErrorString(rt) + "\r\n");
            }
        }

        private void btnUnsecureMessage_Click(object sender, EventArgs e)
        {
            // Shows fixed text on the device display, and on failure prints the hex return code
            // and its error string like the other handlers.
            RETURN_CODE rt = IDT_L100.SharedController.lcd_displayMessage(1, "SmartPIN L100 Ready");
            if (rt == RETURN_CODE.NEO_SUCCESS)
            {
                tbOutput.AppendText("Display Message Successful\r\n");
                Debug.WriteLine("Display Message Successful");
            }
            else
            {
                tbOutput.AppendText("Display Message failed Error Code: 0x" + string.Format("{0:X}", (UInt16)rt) + ": " + errorCode.getErrorString(rt) + "\r\n");
                Debug.WriteLine("Display Message failed Error Code: 0x" + string.Format("{0:X}", (UInt16)rt));
            }
        }
    }
}
