/*
 * Drives an L100 PIN pad through the IDTechSDK from a WinForms window. The user opens a USB or
 * serial connection with the radio buttons, picks a command in the tree, fills in the panel that
 * selection reveals, and runs it with the Execute button or a double-click. Tree selection stores
 * the node text in the command field, and button1_Click matches that text against the literals
 * used in buildL100Tree to call one handler. Each handler calls the SDK on the UI thread and
 * writes its result to tbOutput. MessageCallBack receives device events and routes them through
 * the Set* helpers, which marshal onto the UI thread; raw traffic from the callback goes to
 * logOutput with a timestamp.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using IDTechSDK;

using System.Diagnostics;


namespace L100_Demo
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// The order of steps matters here: the controls only exist after InitializeComponent, so
        /// cbBaud and tvCommands can be touched only after that call.
        /// </summary>
        public Form1()
        {
            InitializeComponent();
            // Optional: Callback function my be set Universally for all Devices here or during while connecting to a device.
            IDT_L100.setCallback(MessageCallBack);

            // Index 0 is "Default". rbL100Serial_CheckedChanged treats index 0 as a request for
            // the one-argument useSerialPort overload, because the text "Default" would not parse
            // as a number.
            cbBaud.SelectedIndex = 0;
            // Fills tvCommands with the four command groups. Each leaf's text becomes the key that
            // tvCommands_AfterSelect and button1_Click compare against.
            buildL100Tree();
        }

        #region "Delegate functions for cross-thread calls"

        /// <summary>
        /// A shared delegate shape for the single-string UI setters below. Each setter wraps itself
        /// in this delegate and passes it to Invoke, so the same method runs again on the UI
        /// thread.
        /// </summary>
        private delegate void SetTextCallback(string text);

        // Called from multiple threads. 
        private void SetOutputText(string text)
        {
            // InvokeRequired required compares the thread ID of the 
            // calling thread to the thread ID of the creating thread. 
            // If these threads are different, it returns true. 
            if (this.tbOutput.InvokeRequired)
            {
                // The delegate points back at this same method. When Invoke runs it on the UI
                // thread, InvokeRequired is false there, so the else branch does the append.
                SetTextCallback d = SetOutputText;
                // Invoke is synchronous, so the calling thread, such as the one running
                // MessageCallBack, waits until the text has been appended.
                Invoke(d, new object[] { text });
            }
            else
            {

                // Any exception from AppendText is discarded here without being logged.
                try
                {
                    // No need to to locate/move cursor just append text. Set to append text at the end of textbox.  
                    tbOutput.AppendText(text + "\r\n");
                }
                catch (Exception)
                {

                }
            }
        }

        private delegate void SetTextCallbackWithTextAlign(string text, bool withAlign = false);

        /// <summary>
        /// Sets the window caption. It checks the form's own InvokeRequired because the caption
        /// belongs to the form rather than to a child control.
        /// </summary>
        private void SetTitleText(string text)
        {
            if (InvokeRequired)
            {
                SetTextCallback d = SetTitleText;
                Invoke(d, new object[] { text });
            }
            else
            {
                Text = text;
            }
        }

        /// <summary>
        /// Follows the same marshalling pattern as SetOutputText but targets logOutput, the raw
        /// traffic log. Unlike SetOutputText, it writes append failures to the debug output.
        /// </summary>
        private void SetOutputTextLog(string text)
        {
            if (logOutput.InvokeRequired)
            {
                SetTextCallback d = SetOutputTextLog;
                Invoke(d, new object[] { text });
            }
            else
            {

                try
                {
                    // No need to to locate/move cursor just append text. Set to append text at the end of textbox.  
                    logOutput.AppendText(text + "\r\n");
                }
                catch (Exception EX)
                {
                    System.Diagnostics.Debug.WriteLine("Exception: " + EX);
                }
            }
        }

        /// <summary>
        /// Writes lblConnectionStatus. In this form it is reached only from MessageCallBack's
        /// default branch.
        /// </summary>
        private void SetConnectionText(string text)
        {
            if (lblConnectionStatus.InvokeRequired)
            {
                SetTextCallback d = SetConnectionText;
                Invoke(d, new object[] { text });
            }
            else
            {
                lblConnectionStatus.Text = text;
            }
        }

        /// <summary>
        /// Returns local clock time in 24-hour form with milliseconds, so 2:05:09.123 in the
        /// afternoon formats as "14:05:09.123". It prefixes each line in the traffic log.
        /// </summary>
        public static string GetTimestamp()
        {
            return DateTime.Now.ToString("HH:mm:ss.fff");
        }

        #endregion

        // Optional: Callback function provide this instead during setDeviceType if you want to handle 
        // responses and state within your own application.
        void MessageCallBack(IDT_DEVICE_Types type, DeviceState state, byte[] data, IDTTransactionData cardData,
                            EMV_Callback emvCallback, RETURN_CODE transactionResultCode)
        {
            // Receives every device event for the callback registered in the constructor. That may
            // happen off the UI thread, which is why this method writes only through the Set*
            // helpers and Debug, never straight to controls. The emvCallback check only traces the
            // LCD message bytes as hex.
            if (emvCallback != null)
                System.Diagnostics.Debug.WriteLine("MessageCallBack: LCD Display =" + Common.getHexStringFromBytes(emvCallback.lcd_messages));

            // Finds the connection this device type uses by probing interfaces in a fixed order:
            // audio, serial, USB external accessory, then Bluetooth HID. Each later probe runs
            // only while comm is still null, so the first comm found wins.
            IDTechComm comm = Profile.getComm(type, DEVICE_INTERFACE_Types.IDTECH_DEVICE_AUDIO_CONNECTION, "");
            if (comm == null)
                comm = Profile.getComm(type, DEVICE_INTERFACE_Types.IDTECH_DEVICE_SERIAL_CONNECTION, "");
            if (comm == null)
                comm = Profile.getComm(type, DEVICE_INTERFACE_Types.IDTECH_DEVICE_USB_EXTERNAL_APPLE_ACCESSORY_CONNECTION, "");

            if (comm == null)
                comm = Profile.getComm(type, DEVICE_INTERFACE_Types.IDTECH_DEVICE_BLUETOOTH_HID_CONNECTION, "");

            // These stay NOTSET when no comm object is found, and that NOTSET is what
            // IDT_DEVICE_String receives below.
            DEVICE_INTERFACE_Types connection = DEVICE_INTERFACE_Types.NOTSET;
            DEVICE_PROTOCOL_Types protocol = DEVICE_PROTOCOL_Types.NOT_SET;

            // With a comm found, the connection type feeds the device descriptions printed for the
            // CONNECTED_AND_READY, CONNECTED and DISCONNECTED states.
            if (comm != null)
            {
                connection = comm.getDeviceConnection();
                protocol = comm.getDeviceProtocol();
            }

            // Each state maps to one message. Most go to tbOutput; SEND_DATA and RECEIVED_DATA
            // bytes go to logOutput; PINPAD_CANCELLED goes only to the debug output; any state not
            // listed sets the connection label to "Unknown".
            switch (state)
            {
                case DeviceState.CONNECTING:
                    SetOutputText("To connect\n");
                    break;

                case DeviceState.CONNECTED_AND_READY:
                    {

                        //SDK Default Device option
                        SetOutputText("\nSDK Default Device =  " + Profile.IDT_DEVICE_String(type, connection, ""));
                        // Also retitles the window, replacing the "L100 Demo" caption set by the
                        // designer.
                        SetTitleText("Universal SDK Demo:  " + Profile.IDT_DEVICE_String(type, connection, ""));
                        break;
                    }
                case DeviceState.CONNECTED:
                    {
                        SetOutputText("\nConnected " + Profile.IDT_DEVICE_String(type, connection, ""));
                        break;                       
                    }

                case DeviceState.DISCONNECTED:
                    SetOutputText("\nDisconnected " + Profile.IDT_DEVICE_String(type, connection, ""));
                    
                    break;

                case DeviceState.CONNECTION_FAILED:
                    SetOutputText("\nConnection Failed\n");
                    break;

                case DeviceState.STATUS_NOTIFICATION:
                    SetOutputText("\nNotification\n");
                    break;

                case DeviceState.TRANSACTION_RESULT:
                    {
                        // Without card data nothing is printed for this state, not even the return
                        // code.
                        if (cardData == null)
                            return;

                        SetOutputText("Return Code: " + transactionResultCode.ToString() + "\r\n");

                        // Only the encrypted-PIN event prints its KSN, PIN block and key-entry
                        // fields. Other transaction events show just the return code.
                        if (cardData.Event == EVENT_TRANSACTION_DATA_Types.EVENT_TRANSACTION_DATA_Types_ENCRYPTED_PIN)
                        {
                            SetOutputText("PIN Data received:\r\nKSN: " + cardData.pin_KSN + "\r\n"
                                + "PINBLOCK: " + cardData.pin_pinblock + "\r\n" +
                                "Key Entry: " + cardData.pin_KeyEntry + "\r\n");
                        }
                        break;
                    }

                case DeviceState.SEND_DATA:
                    // Raw bytes are written as a timestamped hex string to logOutput, which keeps
                    // the traffic apart from the result messages in tbOutput.
                    SetOutputTextLog(GetTimestamp() + " IN: " + (Common.getHexStringFromBytes(data)));

                    break;

                case DeviceState.RECEIVED_DATA:
                    SetOutputTextLog(GetTimestamp() + " OUT: " + (Common.getHexStringFromBytes(data)));

                    break;

                case DeviceState.COMMAND_TIMEOUT:
                    SetOutputText("Command Timeout\n");
                    break;

                case DeviceState.DECODING_ERROR:
                    SetOutputText("MSR Decode Error\n");
                    break;

                case DeviceState.SWIPE_TIMEOUT:
                    SetOutputText("Swipe Timeout\n");
                    break;

                case DeviceState.PINPAD_CANCELLED:
                    Debug.WriteLine("TransactionCancelled.");
                    break;

                case DeviceState.IDLE_TIMEOUT:
                    SetOutputText("Device Timeout\n");
                    break;

                case DeviceState.TRANSACTION_FAILED:
                    // errorCode.getErrorString turns the result code into readable text. The
                    // command handlers use the same lookup for their failure lines.
                    SetOutputText("Transaction Failed: " + errorCode.getErrorString(transactionResultCode) + "\r\n");
                    break;

                case DeviceState.FINISHED_PROCESSING:
                    SetOutputText("EMV Callback\n");
                    break;

                case DeviceState.PINPAD_KEY_PRESSED:
                    SetOutputText("PINPad Key was pressed\n");
                    break;

                default:
                    SetConnectionText("Unknown");
                    break;
            }

        }

        /// <summary>
        /// Closes both transports on exit, whichever one was opened, so neither port is left held
        /// by the SDK after the window closes.
        /// </summary>
        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            IDT_L100.closeSerialPort();
            IDT_L100.closeUSB();
        }

        /// <summary>
        /// closeSerialPort's result drives the radio button, and a true result unchecks it. If the
        /// button was unchecked and the close returns false, setting Checked to true raises
        /// CheckedChanged and runs the serial open path again.
        /// </summary>
        private void btnCloseSerial_Click(object sender, EventArgs e)
        {
            rbL100Serial.Checked = !IDT_L100.closeSerialPort();
        }

        /// <summary>
        /// Runs on both checking and unchecking, but only the checked case does any work. Setting
        /// Checked to false inside this handler therefore re-enters it harmlessly.
        /// </summary>
        private void rbL100Serial_CheckedChanged(object sender, EventArgs e)
        {
            if (true == rbL100Serial.Checked)
            {
                bool status = false;

                if (cbBaud.SelectedIndex == 0)
                {
                    // The port box holds a COM port number and defaults to "1". Non-numeric text
                    // makes Convert.ToInt32 throw before any SDK call is made.
                    status = IDT_L100.useSerialPort(Convert.ToInt32(serialPort.Text));
                }
                else
                {
                    // SelectedItem is a string such as "9600", which Convert.ToInt32 parses to
                    // 9600 for the two-argument overload.
                    status = IDT_L100.useSerialPort(Convert.ToInt32(serialPort.Text), Convert.ToInt32(cbBaud.SelectedItem));
                }



                // On failure the SDK's device type is reset to unknown, with no interface or
                // protocol. Unchecking the button re-raises this handler, which then does nothing.
                if (false == status) // True means port set.
                {
                    rbL100Serial.Checked = false;
                    IDT_Device.setDeviceType(IDT_DEVICE_Types.IDT_DEVICE_UNKNOWN, DEVICE_INTERFACE_Types.NOTSET, DEVICE_PROTOCOL_Types.NOT_SET, "");

                    tbOutput.AppendText("Failed to locate device on specified COM port");
                }
                else
                {
                    // On success the SDK is told that an L100 is on a serial connection using the
                    // secure protocol setting.
                    IDT_Device.setDeviceType(IDT_DEVICE_Types.IDT_DEVICE_L100, DEVICE_INTERFACE_Types.IDTECH_DEVICE_SERIAL_CONNECTION, DEVICE_PROTOCOL_Types.IDT_PROTO_SECURE, "");
                }

            }
        }

        /// <summary>
        /// useUSB's result decides whether the button stays checked. A false result unchecks it,
        /// which re-raises CheckedChanged, but the guard skips that call. Unlike the serial path,
        /// no setDeviceType call is made here.
        /// </summary>
        private void rbL100_CheckedChanged(object sender, EventArgs e)
        {
            if (true == rbL100.Checked)
            {
                rbL100.Checked = IDT_L100.useUSB();
            }
        }

        /// <summary>
        /// Prints the SDK version and then each DLL version string to tbOutput. These calls do not
        /// need an open device connection.
        /// </summary>
        private void btnSDKVersion_Click(object sender, EventArgs e)
        {
            string version = IDT_Device.SDK_Version();
            tbOutput.AppendText("SDK Version: " + version + "\r\n");
            System.Diagnostics.Debug.WriteLine("SDK Version: " + version);

            string[] dllVersion = IDT_Device.getDLLVersions();

            tbOutput.AppendText("DLL Versions:\r\n");
            foreach (string element in dllVersion)
            {
                tbOutput.AppendText(element);
            }
        }

        /// <summary>
        /// Will build the tree of L100 commands that can now be selected and executed.
        /// </summary>
        private void buildL100Tree()
        {
            // Build Device node

            // Create Send Data Command node
            TreeNode sendDataCommand = new TreeNode("Send Data Command");

            // Create firmware node
            TreeNode firmware = new TreeNode("Firmware Version");

            // Create Reboot node
            TreeNode reboot = new TreeNode("Reboot Device");


            // Create statusKey node
            TreeNode statusKey = new TreeNode("Get Key Status");

            // Create setDateTime node
            TreeNode setDateTime = new TreeNode("Set Date/Time");

            // Create getDateTime node
            TreeNode getDateTime = new TreeNode("Get Date/Time");

            // Create enterStopMode node
            TreeNode enterStopMode = new TreeNode("Enter Stop Mode");
            
            // Create setSleepMode node
            TreeNode setSleepMode = new TreeNode("Set Sleep Mode");
            


            // Add Device node to array
            TreeNode[] arrDevice = new TreeNode[] { sendDataCommand, firmware, reboot, statusKey, setDateTime, getDateTime, enterStopMode, setSleepMode};

            // Each group node takes its children in array order, not in the order they were
            // created. In the Pin group, for example, Get Function Key is listed before Cancel PIN
            // Entry. Every child's text is also the exact key matched in button1_Click and
            // tvCommands_AfterSelect, so renaming a node means changing those comparisons too.
            TreeNode trDevice = new TreeNode("Device", arrDevice);

            // Add devices node to tv
            tvCommands.Nodes.Add(trDevice);


            // Build PIN node

            // Create pin node
            TreeNode pinEncryption = new TreeNode("Get Encrypted PIN");

            // Create pin node
            TreeNode pinPromtForKeyInput = new TreeNode("Prompt Key Entry");

            // Create pin node
            TreeNode pinForAmountInput = new TreeNode("Prompt Amt Entry");

            // Create pin node
            TreeNode cancelPINentry = new TreeNode("Cancel PIN Entry");

            // Create pin node
            TreeNode getFunctionKey = new TreeNode("Get Function Key");

            // Create pin node
            TreeNode beepSend = new TreeNode("Send Beep");
            

            // Add pin node to array
            TreeNode[] arrPin = new TreeNode[] { pinEncryption, pinPromtForKeyInput, pinForAmountInput, getFunctionKey, cancelPINentry, beepSend };

            TreeNode trPIN = new TreeNode("Pin", arrPin);

            // Add pin node to tv
            tvCommands.Nodes.Add(trPIN);


            // Build Configuration node

            // Create serial number node
            TreeNode serialNumber = new TreeNode("Get Serial Number");

            // Create model number node
            TreeNode modelNumber = new TreeNode("Get Model Number");


            // Create set baud node
            TreeNode setBaud = new TreeNode("Set Baud");
            
            // Create get baud node
            TreeNode getBaud = new TreeNode("Get Baud");

            // Add configuration node to array
            TreeNode[] arrConfig = new TreeNode[] { serialNumber, modelNumber, setBaud, getBaud };

            // Group texts such as "Config" match no branch in button1_Click, so executing while a
            // group node is selected runs no command.
            TreeNode trConfiguration = new TreeNode("Config", arrConfig);

            // Add configuration node to tv
            tvCommands.Nodes.Add(trConfiguration);


            // Build LCD node

            // Create clear display node
            TreeNode clearDisplay = new TreeNode("Clear Display");

            // Create clear line node
            TreeNode clearDisplayLine = new TreeNode("Clear Line #");

            // Create save prompt node
            TreeNode savePrompt = new TreeNode("Save Prompt");

            // Create lcdDispayPrompt node
            TreeNode lcdDispayPrompt = new TreeNode("Display Prompt");

            // Create lcdDispayMessage node
            TreeNode lcdDispayMessage = new TreeNode("Display Message");

            // Create backlight node
            TreeNode enableBacklight = new TreeNode("Enable Backlight");

            // Create backlight node
            TreeNode disableBacklight = new TreeNode("Disable Backlight");

            // Create backlight node
            TreeNode backlightState = new TreeNode("Backlight Status");

            // Add LCD node to array
            TreeNode[] arrLCD = new TreeNode[] { clearDisplay, clearDisplayLine,
                                            savePrompt, lcdDispayPrompt, lcdDispayMessage, enableBacklight,
                                            disableBacklight, backlightState };

            // Added last, so LCD appears as the fourth top-level group.
            TreeNode trLCD = new TreeNode("LCD", arrLCD);

            // Add LCD node to tv
            tvCommands.Nodes.Add(trLCD);

        }

        /// <summary>
        /// Dispatches the stored command text to its handler, passing a null sender and null args;
        /// none of the handlers read either one. The designer also wires this method to the tree's
        /// DoubleClick. The tests are separate ifs rather than else-if, but the texts are distinct,
        /// so at most one handler runs. An empty command or a group name runs none.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            if (command.Equals("Reboot Device"))
                btnReboot_Click(null, null);
            if (command.Equals("Send Data Command"))
                btnSendDataCommand_Click(null, null);
            if (command.Equals("Firmware Version"))
                btnFirmware_Click(null, null);
            if (command.Equals("Get Encrypted PIN"))
                btnEncryptedPIN_Click(null, null);
            if (command.Equals("Get Serial Number"))
                btnGetSerialNumber_Click(null, null);
            if (command.Equals("Get Model Number"))
                btnModelNumber_Click(null, null);
            if (command.Equals("Get Key Status"))
                btnGetKeyStatus_Click(null, null);
            if (command.Equals("Set Date/Time"))
                btnsetDateTime_Click(null, null);
            if (command.Equals("Get Date/Time"))
                btngetDateTime_Click(null, null);
            if (command.Equals("Enter Stop Mode"))
                btnenterStopMode_Click(null, null);
            if (command.Equals("Set Sleep Mode"))
                btnsetSleepMode_Click(null, null);
            if (command.Equals("Prompt Key Entry"))
                btnpinKeyEntry_Click(null, null);
            if (command.Equals("Prompt Amt Entry"))
                btnpinAmountEntry_Click(null, null);
            if (command.Equals("Cancel PIN Entry"))
                btnCancelPIN_Click(null, null);
            if (command.Equals("Get Function Key"))
                btngetFunctionKey_Click(null, null);
            if (command.Equals("Send Beep"))
                btnbeep_Click(null, null);
            if (command.Equals("Clear Line #"))
                btnclearLineNumber_Click(null, null);
            if (command.Equals("Save Prompt"))
                btnsavePrompt_Click(null, null);
            if (command.Equals("Display Prompt"))
                btndisplayPrompt_Click(null, null);
            if (command.Equals("Display Message"))
                btndisplayMessage_Click(null, null);
            if (command.Equals("Enable Backlight"))
                btnenableBacklight_Click(null, null);
            if (command.Equals("Disable Backlight"))
                btndisableBacklight_Click(null, null);
            if (command.Equals("Backlight Status"))
                btnbacklightStatus_Click(null, null);
            if (command.Equals("Set Baud"))
                btnSetBaud_Click(null, null);
            if (command.Equals("Get Baud"))
                btnGetBaud_Click(null, null);
            if (command.Equals("Clear Display"))
                btnclearDisplay_Click(null, null);
        }

        /// <summary>
        /// Holds the text of the last selected tree node. It starts empty, so Execute before any
        /// selection does nothing. A local variable of the same name in btnSendDataCommand_Click
        /// hides this field inside that method.
        /// </summary>
        string command = "";

        /// <summary>
        /// Hides every parameter panel. All six sit in the same area of commandPanel, so the one
        /// left visible is the one whose inputs the next command reads.
        /// </summary>
        private void clearPanels()
        {
            panelSleepMode.Visible = false;
            panelPINEntry.Visible = false;
            panelBeep.Visible = false;
            panelLCD.Visible = false;
            panelBaud.Visible = false;
            ngaPanel.Visible = false;
        }

        /// <summary>
        /// Records the selection before swapping panels. Several commands share a panel: both
        /// prompt commands use panelPINEntry, and the four LCD line, prompt and message commands
        /// use panelLCD, each reading only some of its fields. Commands that take no inputs leave
        /// every panel hidden.
        /// </summary>
        private void tvCommands_AfterSelect(object sender, TreeViewEventArgs e)
        {
            command = e.Node.Text;
            clearPanels();

            if (command.Equals("Send Data Command"))
                ngaPanel.Visible = true;
            if (command.Equals("Set Sleep Mode"))
                panelSleepMode.Visible = true;
            if (command.Equals("Prompt Key Entry"))
                panelPINEntry.Visible = true;
            if (command.Equals("Prompt Amt Entry"))
                panelPINEntry.Visible = true;
            if (command.Equals("Send Beep"))
                panelBeep.Visible = true;
            if (command.Equals("Clear Line #"))
                panelLCD.Visible = true;
            if (command.Equals("Save Prompt"))
                panelLCD.Visible = true;
            if (command.Equals("Display Prompt"))
                panelLCD.Visible = true;
            if (command.Equals("Display Message"))
                panelLCD.Visible = true;
            if (command.Equals("Set Baud"))
                panelBaud.Visible = true;           
        }

        /// <summary>
        /// Get Baud Rate
        /// </summary>
        private void btnGetBaud_Click(object sender, EventArgs e)
        {
            // Receives a device code rather than a rate. The switch maps 2, 3, 4, 6, 7 and 9 to
            // rates; any other code prints nothing even when the call succeeds.
            int baudRate = 0;

            RETURN_CODE rt = IDT_L100.SharedController.config_getBaudRate(ref baudRate);

            if (rt == RETURN_CODE.RETURN_CODE_DO_SUCCESS)
            {
                switch (baudRate)
                {
                    case 2: tbOutput.AppendText("Baud Rate 2400\r\n"); break;
                    case 3: tbOutput.AppendText("Baud Rate 4800\r\n"); break;
                    case 4: tbOutput.AppendText("Baud Rate 9600\r\n"); break;
                    case 6: tbOutput.AppendText("Baud Rate 19200\r\n"); break;
                    case 7: tbOutput.AppendText("Baud Rate 38400\r\n"); break;
                    case 9: tbOutput.AppendText("Baud Rate 115200\r\n"); break;                    
                }
            }
            else
            {
                // The failure line shows the code in uppercase hex without padding, so a
                // RETURN_CODE whose value is 10 prints as "0xA", followed by the SDK's
                // description.
                tbOutput.AppendText("Get Baud failed Error Code: 0x" + ((ushort)rt).ToString("X") + ": " + errorCode.getErrorString(rt) + "\r\n");
                Debug.WriteLine("Get Baud failed Error Code: 0x" + ((ushort)rt).ToString("X"));
            }
        }


        /// <summary>
        /// Clear ALL lines displayed on PIN numeric/alpha keypad
        /// </summary>
        private void btnclearDisplay_Click(object sender, EventArgs e)
        {
            // This call goes through IDT_Device.SharedController, while the other LCD handlers use
            // IDT_L100.SharedController.
            RETURN_CODE rt = IDT_Device.SharedController.lcd_clearAllLines();

            if (rt == RETURN_CODE.RETURN_CODE_DO_SUCCESS)
            {
                tbOutput.AppendText("Clear Display Successful\r\n");
                Debug.WriteLine("Clear Display Successful");
            }
            else
            {
                tbOutput.AppendText("Clear Line Number failed Error Code: 0x" + ((ushort)rt).ToString("X") + ": " + errorCode.getErrorString(rt) + "\r\n");
                Debug.WriteLine("Clear Line Number failed Error Code: 0x" + ((ushort)rt).ToString("X"));
            }
        }

        /// <summary>
        /// The list's index, not its text, is what gets sent. index + 1 gives 2 for "2400", 3 for
        /// "4800", 4 for "9600", 6 for "19200", 7 for "38400" and 9 for "115200", the same codes
        /// btnGetBaud_Click decodes. The blank entries at indexes 4 and 7 keep that offset lined
        /// up.
        /// </summary>
        private void btnSetBaud_Click(object sender, EventArgs e)
        {
            int index = cbsetBaud.SelectedIndex;

            // Rejects no selection (-1), the blank first entry (0) and the two blank spacer
            // entries (4 and 7) without contacting the device.
            if (0 == index || index == -1 || index == 4 || index == 7)
            {
                tbOutput.AppendText("Invalid Baud Rate Selected\r\n");              
            }
            else
            {
                RETURN_CODE rt = IDT_L100.SharedController.config_setBaudRate(index + 1);

                if (rt == RETURN_CODE.RETURN_CODE_DO_SUCCESS)
                {
                    tbOutput.AppendText("Set Baud Successful\r\n");
                    Debug.WriteLine("Set Baud Successful");
                }
                else
                {
                    tbOutput.AppendText("Set Baud failed Error Code: 0x" + ((ushort)rt).ToString("X") + ": " + errorCode.getErrorString(rt) + "\r\n");
                    Debug.WriteLine("Set Baud failed Error Code: 0x" + ((ushort)rt).ToString("X"));
                }
            }
        }

        /// <summary>
        /// Implements LCD BacklightStatus
        /// </summary>
        private void btnbacklightStatus_Click(object sender, EventArgs e)
        {
            bool status = false;
            // status is filled only through the ref argument. A true value prints ENABLED and
            // false prints DISABLED.
            RETURN_CODE rt = IDT_L100.SharedController.lcd_getBacklightStatus(ref status);


            if (rt == RETURN_CODE.RETURN_CODE_DO_SUCCESS)
            {
                tbOutput.AppendText("Backlight status: " + (status ? "ENABLED" : "DISABLED") + "\r\n");
                Debug.WriteLine("Backlight status: " + (status ? "ENABLED" : "DISABLED"));
            }
            else
            {
                tbOutput.AppendText("Get backlight status failed Error Code: 0x" + ((ushort)rt).ToString("X") + ": " + errorCode.getErrorString(rt) + "\r\n");
                Debug.WriteLine("Get backlight status failed Error Code: 0x" + ((ushort)rt).ToString("X"));
            }


        }

        /// <summary>
        /// Disable LCD backlight
        /// </summary>
        private void btndisableBacklight_Click(object sender, EventArgs e)
        {
            // Uses the same SDK call as enabling the backlight, with false as the argument.
            RETURN_CODE rt = IDT_L100.SharedController.lcd_enableBacklight(false);


            if (rt == RETURN_CODE.RETURN_CODE_DO_SUCCESS)
            {
                tbOutput.AppendText("Backlight Disabled Successful\r\n");
                Debug.WriteLine("Backlight Disabled Successful");
            }
            else
            {
                tbOutput.AppendText("Backlight Disabled failed Error Code: 0x" + ((ushort)rt).ToString("X") + ": " + errorCode.getErrorString(rt) + "\r\n");
                Debug.WriteLine("Backlight Disabled failed Error Code: 0x" + ((ushort)rt).ToString("X"));
            }
        }

        /// <summary>
        /// Enable LCD backlight
        /// </summary>
        private void btnenableBacklight_Click(object sender, EventArgs e)
        {
            RETURN_CODE rt = IDT_L100.SharedController.lcd_enableBacklight(true);

            if (rt == RETURN_CODE.RETURN_CODE_DO_SUCCESS)
            {
                tbOutput.AppendText("Backlight Enabled Successful\r\n");
                Debug.WriteLine("Backlight Enabled Successful");
            }
            else
            {
                tbOutput.AppendText("Backlight Enabled failed Error Code: 0x" + ((ushort)rt).ToString("X") + ": " + errorCode.getErrorString(rt) + "\r\n");
                Debug.WriteLine("Backlight Enabled failed Error Code: 0x" + ((ushort)rt).ToString("X"));
            }
        }

        /// <summary>
        /// Display message on LCD
        /// </summary>
        private void btndisplayMessage_Click(object sender, EventArgs e)
        {
            // Only the line number is required. An empty message text is passed on as it is.
            if ((0 == tblcdLine.Text.Length))
            {
                tbOutput.AppendText("Missing Required Parameters\r\n");
            }
            else
            {
                // The line text must be numeric. The message comes from the shared Prompt /
                // Message box on panelLCD.
                RETURN_CODE rt = IDT_L100.SharedController.lcd_displayMessage(Convert.ToInt32(tblcdLine.Text), tbLCDMessage.Text);

                if (rt == RETURN_CODE.RETURN_CODE_DO_SUCCESS)
                {
                    tbOutput.AppendText("Display Message Successful\r\n");
                    Debug.WriteLine("Display Message Successful");
                }
                else
                {
                    tbOutput.AppendText("Display Message failed Error Code: 0x" + ((ushort)rt).ToString("X") + ": " + errorCode.getErrorString(rt) + "\r\n");
                    Debug.WriteLine("Display Message failed Error Code: 0x" + ((ushort)rt).ToString("X"));
                }
            }
        }

        /// <summary>
        /// Display prompt on LCD
        /// </summary>
        private void btndisplayPrompt_Click(object sender, EventArgs e)
        {
            // Needs both the prompt number and the line number. The Prompt / Message box is not
            // read by this command.
            if ((0 == (tbLCDPrompt.Text.Length)) || (0 == tblcdLine.Text.Length))
            {
                tbOutput.AppendText("Missing Required Parameters\r\n");
            }
            else
            {
                // The argument order is the prompt number first, then the line number.
                RETURN_CODE rt = IDT_L100.SharedController.lcd_displayPrompt(Convert.ToInt32(tbLCDPrompt.Text), Convert.ToInt32(tblcdLine.Text));

                if (rt == RETURN_CODE.RETURN_CODE_DO_SUCCESS)
                {
                    tbOutput.AppendText("Save Prompt Successful\r\n");
                    Debug.WriteLine("Save Prompt Successful");
                }
                else
                {
                    tbOutput.AppendText("Save Prompt failed Error Code: 0x" + ((ushort)rt).ToString("X") + ": " + errorCode.getErrorString(rt) + "\r\n");
                    Debug.WriteLine("Save Prompt failed Error Code: 0x" + ((ushort)rt).ToString("X"));
                }
            }
        }

        /// <summary>
        /// Save a LCD prompt to display on device
        /// </summary>
        private void btnsavePrompt_Click(object sender, EventArgs e)
        {
            // Saves the text in the Prompt / Message box under the given prompt number. The line
            // number box is not read here.
            if ((0 == (tbLCDPrompt.Text.Length)))
            {
                tbOutput.AppendText("Missing Required Parameters\r\n");
            }
            else
            {
                RETURN_CODE rt = IDT_L100.SharedController.lcd_savePrompt(Convert.ToInt32(tbLCDPrompt.Text), tbLCDMessage.Text);

                if (rt == RETURN_CODE.RETURN_CODE_DO_SUCCESS)
                {
                    tbOutput.AppendText("Save Prompt Successful\r\n");
                    Debug.WriteLine("Save Prompt Successful");
                }

                else
                {
                    tbOutput.AppendText("Save Prompt failed Error Code: 0x" + ((ushort)rt).ToString("X") + ": " + errorCode.getErrorString(rt) + "\r\n");
                    Debug.WriteLine("Save Prompt failed Error Code: 0x" + ((ushort)rt).ToString("X"));
                }
            }
        }

        /// <summary>
        /// Clear a line on LCD
        /// </summary>
        private void btnclearLineNumber_Click(object sender, EventArgs e)
        {
            if ((0 == tblcdLine.Text.Length))
            {
                tbOutput.AppendText("Missing Required Parameters\r\n");
            }
            else
            {
                // Clears a single line by passing its number to lcd_clearDisplay. Clearing every
                // line is the separate Clear Display command.
                RETURN_CODE rt = IDT_L100.SharedController.lcd_clearDisplay(Convert.ToInt32(tblcdLine.Text));

                if (rt == RETURN_CODE.RETURN_CODE_DO_SUCCESS)
                {
                    tbOutput.AppendText("Clear Line Number Successful\r\n");
                    Debug.WriteLine("Clear Line Number Successful");
                }
                else
                {
                    tbOutput.AppendText("Clear Line Number failed Error Code: 0x" + ((ushort)rt).ToString("X") + ": " + errorCode.getErrorString(rt) + "\r\n");
                    Debug.WriteLine("Clear Line Number failed Error Code: 0x" + ((ushort)rt).ToString("X"));
                }
            }
        }

        /// <summary>
        /// Send Beep
        /// </summary>
        private void btnbeep_Click(object sender, EventArgs e)
        {
            // Both fields start filled from the designer with 2000 and 200. Each must be non-empty
            // and numeric.
            if ((0 == tbFrequency.Text.Length) || (0 == tbDuration.Text.Length))
            {
                tbOutput.AppendText("Missing Required Parameters\r\n");
            }
            else
            {
                RETURN_CODE rt = IDT_L100.SharedController.pin_sendBeep(Convert.ToInt32(tbFrequency.Text), Convert.ToInt32(tbDuration.Text));

                if (rt == RETURN_CODE.RETURN_CODE_DO_SUCCESS)
                {
                    tbOutput.AppendText("Beep  successful\r\n");
                    Debug.WriteLine("Beep  successful");
                }
                else
                {
                    tbOutput.AppendText("Beep failed Error Code: 0x" + ((ushort)rt).ToString("X") + ": " + errorCode.getErrorString(rt) + "\r\n");
                    Debug.WriteLine("Beep failed Error Code: 0x" + ((ushort)rt).ToString("X"));
                }
            }
        }

        /// <summary>
        /// Get Function key
        /// </summary>
        private void btngetFunctionKey_Click(object sender, EventArgs e)
        {         
                // Passes the fixed value 30, which nothing on the form can change. A success line
                // here reports only that the SDK call returned success.
                RETURN_CODE rt = IDT_L100.SharedController.pin_getFunctionKey(30);

                if (rt == RETURN_CODE.RETURN_CODE_DO_SUCCESS)
                {
                    tbOutput.AppendText("Get Function Key  successful\r\n");
                    Debug.WriteLine("Get Function Key  successful");
                }
                else
                {
                    tbOutput.AppendText("Get Function Key failed Error Code: 0x" + ((ushort)rt).ToString("X") + ": " + errorCode.getErrorString(rt) + "\r\n");
                    Debug.WriteLine("Get Function Key failed Error Code: 0x" + ((ushort)rt).ToString("X"));
                }
        }

        /// <summary>
        /// Cancel PIN entry
        /// </summary>
        private void btnCancelPIN_Click(object sender, EventArgs e)
        {
                // Takes no inputs. The output only says whether the cancel call returned success.
                RETURN_CODE rt = IDT_L100.SharedController.pin_cancelPINEntry();

                if (rt == RETURN_CODE.RETURN_CODE_DO_SUCCESS)
                {
                    tbOutput.AppendText("Cancel PIN Entry  successful\r\n");
                    Debug.WriteLine("Cancel PIN Entry  successful");
                }
                else
                {
                    tbOutput.AppendText("Cancel PIN Entry failed Error Code: 0x" + ((ushort)rt).ToString("X") + ": " + errorCode.getErrorString(rt) + "\r\n");
                    Debug.WriteLine("Cancel PIN Entry failed Error Code: 0x" + ((ushort)rt).ToString("X"));
                }
        }

        /// <summary>
        /// Get Key Input - Allow device to decide the input type
        /// </summary>
        private void btnpinAmountEntry_Click(object sender, EventArgs e)
        {
            // Reads five numeric fields from panelPINEntry without an empty check, so an empty or
            // non-numeric box makes Convert.ToInt32 throw before the call. The Mask Input checkbox
            // on the same panel is not used by this command. The designer defaults are message 1,
            // language 0, length 1 to 12 and timeout 10.
            RETURN_CODE rt = IDT_L100.SharedController.pin_promptForAmountInput(Convert.ToInt32(tbMessageID.Text), Convert.ToInt32(tbLanguageID.Text),
                                                                                      Convert.ToInt32(tbMinLength.Text), Convert.ToInt32(tbMaxLength.Text), Convert.ToInt32(tbPinTimout.Text));

            if (rt == RETURN_CODE.RETURN_CODE_DO_SUCCESS)
            {
                // Reports with the same wording as Prompt Key Entry, so the output alone does not
                // show which prompt ran.
                tbOutput.AppendText("Prompt for Key Entry Command Successful\r\n");                
            }
            else
            {
                tbOutput.AppendText("Prompt for Key Entry Command Error Code: 0x" + ((ushort)rt).ToString("X") + ": " + errorCode.getErrorString(rt) + "\r\n");
            }
        }


        /// <summary>
        /// Get Key Input - Specify input type, returns a key entry.
        /// </summary>
        private void btnpinKeyEntry_Click(object sender, EventArgs e)
        {
            // Uses the same five fields as the amount prompt, plus the Mask Input checkbox as the
            // third argument.
            RETURN_CODE rt = IDT_L100.SharedController.pin_promptForKeyInput(Convert.ToInt32(tbMessageID.Text), Convert.ToInt32(tbLanguageID.Text), cbMaskInput.Checked,
                                                                                      Convert.ToInt32(tbMinLength.Text), Convert.ToInt32(tbMaxLength.Text), Convert.ToInt32(tbPinTimout.Text));

            if (rt == RETURN_CODE.RETURN_CODE_DO_SUCCESS)
            {
                tbOutput.AppendText("Prompt for Key Entry Command Successful\r\n");
            }
            else
            {
                tbOutput.AppendText("Prompt for Key Entry Command Error Code: 0x" + ((ushort)rt).ToString("X") + ": " + errorCode.getErrorString(rt) + "\r\n");
            }
        }

        /// <summary>
        /// Set device to go to sleep mode if no operation in specified amount of time.
        /// </summary>
        private void btnsetSleepMode_Click(object sender, EventArgs e)
        {
            // The sleep-time box starts empty, so a number must be typed first or Convert.ToInt32
            // throws.
            RETURN_CODE rt = IDT_L100.SharedController.device_setSleepModeTime(Convert.ToInt32(tbSleepMode.Text));

            if (rt == RETURN_CODE.RETURN_CODE_DO_SUCCESS)
            {
                tbOutput.AppendText("Set Sleep Mode  successful\r\n");
                Debug.WriteLine("Set Sleep Mode  successful");
            }
            else
            {
                tbOutput.AppendText("Set Sleep Mode failed Error Code: 0x" + ((ushort)rt).ToString("X") + ": " + errorCode.getErrorString(rt) + "\r\n");
                Debug.WriteLine("Set Sleep Mode failed Error Code: 0x" + ((ushort)rt).ToString("X"));
            }
        }

        /// <summary>
        /// Request device immediatly go to sleep without delay.
        /// </summary>
        private void btnenterStopMode_Click(object sender, EventArgs e)
        {
            // Takes no parameters from the form.
            RETURN_CODE rt = IDT_L100.SharedController.device_enterStopMode();

            if (rt == RETURN_CODE.RETURN_CODE_DO_SUCCESS)
            {
                tbOutput.AppendText("Enter Stop Mode  successful\r\n");
                Debug.WriteLine("Enter Stop Mode  successful");
            }
            else
            {
                tbOutput.AppendText("Enter Stop Mode failed Error Code: 0x" + ((ushort)rt).ToString("X") + ": " + errorCode.getErrorString(rt) + "\r\n");
                Debug.WriteLine("Enter Stop Mode failed Error Code: 0x" + ((ushort)rt).ToString("X"));
            }
        }


        /// <summary>
        /// Sets Device Date Time To System's Date Time
        /// </summary>

        private void btnsetDateTime_Click(object sender, EventArgs e)
        {
            // Takes no arguments from the form.
            RETURN_CODE rt = IDT_L100.SharedController.device_setDateTime();

            if (rt == RETURN_CODE.RETURN_CODE_DO_SUCCESS)
            {
                tbOutput.AppendText("Set Date Time Successful\r\n");
                Debug.WriteLine("Set Date Time Successful");               
            }
            else
            {
                tbOutput.AppendText("Set Date Time Unsuccessful0x" + ((ushort)rt).ToString("X") + ": " + errorCode.getErrorString(rt) + "\r\n");
                Debug.WriteLine("Set Date Time Fail Error Code: 0x" + ((ushort)rt).ToString("X"));
            }
        }

        /// <summary>
        /// Gets Device Date Time
        /// </summary>
        private void btngetDateTime_Click(object sender, EventArgs e)
        {
            // Starts null, so a success code that leaves the array unfilled still takes the
            // failure branch below.
            byte[] dateTimeResponse = null;
            RETURN_CODE rt = IDT_L100.SharedController.device_getDateTime(ref dateTimeResponse);

            if (rt == RETURN_CODE.RETURN_CODE_DO_SUCCESS && dateTimeResponse != null)
            {
                // The bytes are shown as hex and are not decoded into a date.
                tbOutput.AppendText("Get Date Time Successful " + Common.getHexStringFromBytes(dateTimeResponse) + "\r\n");
                Debug.WriteLine("Get Date Time Successful");
            }
            else
            {
                tbOutput.AppendText("Get Date Time Unsuccessful0x" + ((ushort)rt).ToString("X") + ": " + errorCode.getErrorString(rt) + "\r\n");
                Debug.WriteLine("Get Date Time Fail Error Code: 0x" + ((ushort)rt).ToString("X"));
            }
        }

        /// <summary>
        /// Gets Device key status
        /// </summary>
        private void btnGetKeyStatus_Click(object sender, EventArgs e)
        {
            byte[] keyStatusResponse = null;
            // The response is read by position, using bytes 0 through 5.
            RETURN_CODE rt = IDT_L100.SharedController.device_getKeyStatus(ref keyStatusResponse);

            if (rt == RETURN_CODE.RETURN_CODE_DO_SUCCESS && keyStatusResponse != null)
            {
                tbOutput.AppendText("Get Key Status Error successful\r\n");

                // Bytes 0, 3, 4 and 5 have three states: 0x01 means loaded, 0xFF means stop and
                // anything else means not loaded. Bytes 1 and 2 only tell 0x01 apart from every
                // other value.
                if (keyStatusResponse[0] == 0x01)
                    tbOutput.AppendText("PIN DUKPT Key Loaded\r\n");
                else if (keyStatusResponse[0] == 0xff)
                    tbOutput.AppendText("PIN DUKPT Key STOP\r\n");
                else
                    tbOutput.AppendText("PIN DUKPT Key NOT Loaded\r\n");

                if (keyStatusResponse[1] == 0x01)
                    tbOutput.AppendText("PIN Master Key Loaded\r\n");
                else               
                    tbOutput.AppendText("PIN Master Key NOT Loaded\r\n");

                if (keyStatusResponse[2] == 0x01)
                    tbOutput.AppendText("PIN Session Key Loaded\r\n");
                else
                    tbOutput.AppendText("PIN Session Key NOT Loaded\r\n");

                if (keyStatusResponse[3] == 0x01)
                    tbOutput.AppendText("MSR DUKPT Key Loaded\r\n");
                else if (keyStatusResponse[3] == 0xff)
                    tbOutput.AppendText("MSR DUKPT Key STOP\r\n");
                else
                    tbOutput.AppendText("MSR DUKPT Key NOT Loaded\r\n");

                if (keyStatusResponse[4] == 0x01)
                    tbOutput.AppendText("ICC DUKPT Key Loaded\r\n");
                else if (keyStatusResponse[4] == 0xff)
                    tbOutput.AppendText("ICC DUKPT Key STOP\r\n");
                else
                    tbOutput.AppendText("ICC DUKPT Key NOT Loaded\r\n");

                if (keyStatusResponse[5] == 0x01)
                    tbOutput.AppendText("Admin Key Loaded\r\n");
                else if (keyStatusResponse[5] == 0xff)
                    tbOutput.AppendText("Admin Key STOP\r\n");
                else
                    tbOutput.AppendText("Admin Key NOT Loaded\r\n");

                Debug.WriteLine("USB Reboot successfully");
            }
            else
            {
                tbOutput.AppendText("Get Key Status Error Code: 0x" + ((ushort)rt).ToString("X") + ": " + errorCode.getErrorString(rt) + "\r\n");
                Debug.WriteLine("Get Key Status Error failed Error Code: 0x" + ((ushort)rt).ToString("X"));
            }
        }


        /// <summary>
        /// Gets Device Model Number from Device
        /// </summary>
        private void btnModelNumber_Click(object sender, EventArgs e)
        {
            string modelNumber = "";

            // On success the model number is printed exactly as the SDK returned it.
            RETURN_CODE rt = IDT_L100.SharedController.config_getModelNumber(ref modelNumber);

            if (rt == RETURN_CODE.RETURN_CODE_DO_SUCCESS)
            {
                tbOutput.AppendText("Model Number: " + modelNumber + "\r\n");
                Debug.WriteLine("Model Number: " + modelNumber);
            }
            else
            {
                tbOutput.AppendText("Get Model Number Fail Error Code: 0x" + ((ushort)rt).ToString("X") + ": " + errorCode.getErrorString(rt) + "\r\n");
                Debug.WriteLine("Get Model Number Fail Error Code: 0x" + ((ushort)rt).ToString("X"));
            }
        }

        /// <summary>
        /// Gets Device Serial Number from Device
        /// </summary>
        private void btnGetSerialNumber_Click(object sender, EventArgs e)
        {
            string serialNumber = "";

            // On success the serial number is printed exactly as the SDK returned it.
            RETURN_CODE rt = IDT_L100.SharedController.config_getSerialNumber(ref serialNumber);

            if (rt == RETURN_CODE.RETURN_CODE_DO_SUCCESS)
            {
                tbOutput.AppendText("Serial Number: " + serialNumber + "\r\n");
                Debug.WriteLine("Serial Number: " + serialNumber);
            }
            else
            {
                tbOutput.AppendText("Get Serial Number Fail Error Code: 0x" + ((ushort)rt).ToString("X") + ": " + errorCode.getErrorString(rt) + "\r\n");
                Debug.WriteLine("Get Serial Number Fail Error Code: 0x" + ((ushort)rt).ToString("X"));
            }
        }
        /// <summary>
        /// Execute PIN entry transaction.
        /// </summary>
        private void btnEncryptedPIN_Click(object sender, EventArgs e)
        {
            // Every argument is a fixed literal and none comes from the form. MessageCallBack's
            // TRANSACTION_RESULT branch is where an encrypted-PIN event's KSN and PIN block get
            // printed; this method only reports whether the call returned success.
            RETURN_CODE rt = IDT_L100.SharedController.pin_getEncryptedPIN(1, "4111111111111111", "ENTER PIN", 45);
            if (rt == RETURN_CODE.RETURN_CODE_DO_SUCCESS)
            {
                tbOutput.AppendText( "Enter Pin Executed Successful\r\n");
                Debug.WriteLine("Enter Pin Executed Successful");
            }
            else
            {
                tbOutput.AppendText("Enter Pin Executed failed Error Code: 0x" + ((ushort)rt).ToString("X") + ": " + errorCode.getErrorString(rt) + "\r\n");
                Debug.WriteLine("Enter Pin Executed failed Error Code: 0x" + ((ushort)rt).ToString("X"));
            }
        }

        /// <summary>
        /// Reboot Device
        /// </summary>
        private void btnReboot_Click(object sender, EventArgs e)
        {
            // Takes no parameters. The result is reported with the same line format as the other
            // handlers.
            RETURN_CODE rt = IDT_L100.SharedController.device_rebootDevice();

            if (rt == RETURN_CODE.RETURN_CODE_DO_SUCCESS)
            {
                tbOutput.AppendText("USB Reboot successfully\r\n");
                Debug.WriteLine("USB Reboot successfully");
            }
            else
            {
                tbOutput.AppendText("USB Reboot failed Error Code: 0x" + ((ushort)rt).ToString("X") + ": " + errorCode.getErrorString(rt) + "\r\n");                
                Debug.WriteLine("USB Reboot failed Error Code: 0x" + ((ushort)rt).ToString("X"));
            }
        }

        /// <summary>
        /// Sends free-form text from tbCommand. Empty text returns without any output.
        /// </summary>
        private void btnSendDataCommand_Click(object sender, EventArgs e)
        {
            if (0 == tbCommand.Text.Length)
                return;


            // This local hides the command field that holds the tree selection, so that field is
            // left unchanged. Spaces are then stripped, so "78 46 02" becomes "784602".
            string command = tbCommand.Text;

            //Remove spaces
            command = command.Replace(" ", "");         
                        
            // If the SDK leaves this unchanged, its Length is 0 and both output lines print
            // nothing after their labels.
            byte[] response = new byte[0];

            // cbLRC, labelled "Wrap as NGA" and checked by default, is passed as the SDK's wrap
            // flag.
            RETURN_CODE rt = IDT_L100.SharedController.device_sendDataCommand(command, cbLRC.Checked, ref response);

            if (rt == RETURN_CODE.RETURN_CODE_DO_SUCCESS)
            {
                tbOutput.AppendText("Send Command Response HEX: " + (Common.getHexStringFromBytes(response)) + "\r\n");

                // Replaces, in place, every byte below 0x20 or above 0x7D with 0x3F ('?'), so the
                // response 41 0D 7E prints as "A??". The hex line has already been written by
                // then, but the debug line below prints the altered bytes.
                for (int i = 0; i < response.Length; i++)
                {
                    if (response[i] < 0x20 || response[i] > 0x7D)
                        response[i] = 0x3F;
                }

                tbOutput.AppendText("Send Command Response ASCII: " + Encoding.UTF8.GetString(response) + "\r\n");
                System.Diagnostics.Debug.WriteLine("Send Command Response: " + (Common.getHexStringFromBytes(response)));
            }
            else
            {
                tbOutput.AppendText("Send Command Fail Error Code: 0x" + ((ushort)rt).ToString("X") + ": " + errorCode.getErrorString(rt) + "\r\n");
                System.Diagnostics.Debug.WriteLine("Send Command Fail Error Code: 0x" + ((ushort)rt).ToString("X"));
            }
        }


        /// <summary>
        /// Gets Device Firmware Version from Device
        /// </summary>
        private void btnFirmware_Click(object sender, EventArgs e)
        {
            string fwVer = "";

            // On success the firmware string is printed as returned, both to tbOutput and to the
            // debug output.
            RETURN_CODE rt = IDT_L100.SharedController.device_getFirmwareVersion(ref fwVer);

            if (rt == RETURN_CODE.RETURN_CODE_DO_SUCCESS)
            {
                tbOutput.AppendText("Firmware Ver: " + fwVer + "\r\n");
                System.Diagnostics.Debug.WriteLine("Firmware Ver: " + fwVer);
            }
            else
            {
                tbOutput.AppendText("Get Firmware Fail Error Code: 0x" + ((ushort)rt).ToString("X") + ": " + errorCode.getErrorString(rt) + "\r\n");
                System.Diagnostics.Debug.WriteLine("Get Firmware Fail Error Code: 0x" + ((ushort)rt).ToString("X"));
            }
        }

        /// <summary>
        /// Empties both the result box and the traffic log.
        /// </summary>
        private void btnClearLogs_Click(object sender, EventArgs e)
        {
            logOutput.Text = "";
            tbOutput.Text = "";
        }
    }
}
