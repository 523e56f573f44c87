/*
 * Drives the real demo form through an xUnit FormHost, which selects a command in the tvCommands
 * tree, clicks the form's own handlers and reads the tbOutput and logOutput boxes. Most tests open
 * a USB link first with Usb() and end it by disposing the host. The replies come from the L100
 * reached through the SDK. The assembly runs tests one at a time, so a connection and the
 * L100_COM_PORT and L100_KEYS variables never overlap between tests. FormHost clears L100_KEYS on
 * creation and on disposal, so each test starts with the same key state.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using IDTechSDK;
using Xunit;

namespace L100.Tests
{
    /// <summary>
    /// L100_Demo, driven through its tree of commands and its Execute handler.
    /// </summary>
    public class DemoTests
    {
        /// <summary>
        /// Checks the rbL100 radio button and pumps messages until the output shows "Connected
        /// L100". If that text has not appeared after five seconds, the test fails there. The
        /// caller owns the returned host and must dispose it.
        /// </summary>
        internal static FormHost Usb()
        {
            FormHost demo = new FormHost(new L100_Demo.Form1());
            demo.Get<RadioButton>("rbL100").Checked = true;
            demo.WaitFor("tbOutput", "Connected L100");
            return demo;
        }

        /// <summary>
        /// Checks the tree before any connection: four groups in this order, holding 8, 6, 4 and 8
        /// commands, which makes 26 names that Execute can look up.
        /// </summary>
        [Fact]
        public void Start_ShowsTheFourCommandGroups()
        {
            using (FormHost demo = new FormHost(new L100_Demo.Form1()))
            {
                TreeView tree = demo.Get<TreeView>("tvCommands");
                Assert.Equal(new[] { "Device", "Pin", "Config", "LCD" }, tree.Nodes.Cast<TreeNode>().Select(node => node.Text));
                Assert.Equal(new[] { 8, 6, 4, 8 }, tree.Nodes.Cast<TreeNode>().Select(node => node.Nodes.Count));
            }
        }

        [Fact]
        public void Usb_PrintsConnected()
        {
            using (FormHost demo = Usb())
                Assert.Contains("To connect", demo.Text("tbOutput"));
        }

        /// <summary>
        /// The environment variable sets which COM port holds the L100. It must be set before the
        /// form exists, and the finally block clears it again.
        /// </summary>
        [Fact]
        public void Serial_ConnectsOnlyAtTheL100Port_AndReportsTheDefaultDevice()
        {
            Environment.SetEnvironmentVariable("L100_COM_PORT", "4");
            try
            {
                using (FormHost demo = new FormHost(new L100_Demo.Form1()))
                {
                    // Port 3 is not the L100 port, so the link fails. The form then unchecks the
                    // serial radio button again and reports the SDK default device as UNKNOWN.
                    demo.Set("serialPort", "3");
                    demo.Get<RadioButton>("rbL100Serial").Checked = true;
                    demo.WaitFor("tbOutput", "Failed to locate device on specified COM port");
                    Assert.Contains("SDK Default Device =  UNKNOWN", demo.Text("tbOutput"));
                    Assert.False(demo.Get<RadioButton>("rbL100Serial").Checked);

                    demo.Set("serialPort", "4");
                    // A second attempt on port 4 connects. The form's title and the default device
                    // line then both read "L100 Serial".
                    demo.Get<ComboBox>("cbBaud").SelectedIndex = 3;
                    demo.Get<RadioButton>("rbL100Serial").Checked = true;
                    demo.WaitFor("tbOutput", "Connected L100 Serial");
                    demo.WaitFor("tbOutput", "SDK Default Device =  L100 Serial");
                    Assert.Equal("Universal SDK Demo:  L100 Serial", demo.Form.Text);

                    // The close handler is invoked directly. The test then waits for the
                    // disconnect text, since that text comes in a callback from another thread.
                    demo.Click("btnCloseSerial_Click");
                    demo.WaitFor("tbOutput", "Disconnected L100");
                    Assert.False(demo.Get<RadioButton>("rbL100Serial").Checked);
                }
            }
            finally
            {
                Environment.SetEnvironmentVariable("L100_COM_PORT", null);
            }
        }

        /// <summary>
        /// Needs no connection: the version text lists the SDK and each of its two DLLs on lines of
        /// their own.
        /// </summary>
        [Fact]
        public void SdkVersion_ListsTheSdkAndTheParserDll()
        {
            using (FormHost demo = new FormHost(new L100_Demo.Form1()))
            {
                demo.Click("btnSDKVersion_Click");
                Assert.Contains("SDK Version: 1.0.0.0\r\nDLL Versions:\r\nIDTechSDK, Version 1.0.0.0\r\nL100parse, Version 1.0.0.0\r\n", demo.Text("tbOutput"));
            }
        }

        /// <summary>
        /// The firmware command fills both boxes first, so the test shows that the clear handler
        /// empties the traffic log as well as the output.
        /// </summary>
        [Fact]
        public void ClearLogs_EmptiesBothBoxes()
        {
            using (FormHost demo = Usb())
            {
                demo.Execute("Firmware Version");
                demo.Click("btnClearLogs_Click");
                Assert.Equal("", demo.Text("tbOutput"));
                Assert.Equal("", demo.Text("logOutput"));
            }
        }

        /// <summary>
        /// Each frame sent or received is logged on its own line in logOutput, marked OUT or IN.
        /// The reply frame is compared in full, and the request only by its leading bytes.
        /// </summary>
        [Fact]
        public void Traffic_LogsEachFrameOutAndIn()
        {
            using (FormHost demo = Usb())
            {
                demo.Execute("Get Serial Number");
                Assert.Contains(" IN: 0203007846023cc003\r\n", demo.Text("logOutput"));
                Assert.Contains(" OUT: 020b0006", demo.Text("logOutput"));
            }
        }

        /// <summary>
        /// With cbLRC checked, the command box's text is framed before sending. The reply is
        /// printed once as hex and once as ASCII.
        /// </summary>
        [Fact]
        public void SendDataCommand_WrapsOrSendsAsTyped_AndShowsTheReply()
        {
            using (FormHost demo = Usb())
            {
                demo.Execute("Send Data Command");
                Assert.Contains("Send Command Response HEX: 4c313030303030303031\r\nSend Command Response ASCII: L100000001\r\n", demo.Text("tbOutput"));

                // With cbLRC unchecked, the text is sent as typed. A complete frame gets the
                // "L100" reply, while the bare "784602" fails the frame check (0x101).
                demo.Get<CheckBox>("cbLRC").Checked = false;
                demo.Set("tbCommand", "02 03 00 78 46 03 3d c1 03");
                demo.Execute("Send Data Command");
                Assert.Contains("Send Command Response ASCII: L100\r\n", demo.Text("tbOutput"));

                demo.Set("tbCommand", "784602");
                demo.Execute("Send Data Command");
                Assert.Contains("Send Command Fail Error Code: 0x101: Frame check failed", demo.Text("tbOutput"));

                // With framing back on, an unknown command byte gets the device's 0x102 code.
                // Failure codes are printed in hex with their text from errorCode.
                demo.Get<CheckBox>("cbLRC").Checked = true;
                demo.Set("tbCommand", "7899");
                demo.Execute("Send Data Command");
                Assert.Contains("Send Command Fail Error Code: 0x102: Unknown command", demo.Text("tbOutput"));
            }
        }

        /// <summary>
        /// The three replies are appended in the order the commands ran, one line each.
        /// </summary>
        [Fact]
        public void Identity_FirmwareSerialAndModel()
        {
            using (FormHost demo = Usb())
            {
                demo.Execute("Firmware Version");
                demo.Execute("Get Serial Number");
                demo.Execute("Get Model Number");
                Assert.Contains("Firmware Ver: L100 V1.00 (stand-in)\r\nSerial Number: L100000001\r\nModel Number: L100\r\n", demo.Text("tbOutput"));
            }
        }

        [Fact]
        public void Reboot_Succeeds()
        {
            using (FormHost demo = Usb())
            {
                demo.Execute("Reboot Device");
                Assert.Contains("USB Reboot successfully", demo.Text("tbOutput"));
            }
        }

        /// <summary>
        /// The six key lines always come in the same order. With L100_KEYS cleared by FormHost,
        /// only the PIN DUKPT key and the Admin key read as loaded.
        /// </summary>
        [Fact]
        public void KeyStatus_PrintsSixKeyLines()
        {
            using (FormHost demo = Usb())
            {
                demo.Execute("Get Key Status");
                Assert.Contains("PIN DUKPT Key Loaded\r\nPIN Master Key NOT Loaded\r\nPIN Session Key NOT Loaded\r\n" +
                    "MSR DUKPT Key NOT Loaded\r\nICC DUKPT Key NOT Loaded\r\nAdmin Key Loaded\r\n", demo.Text("tbOutput"));
            }
        }

        /// <summary>
        /// The date is set from the computer's clock and read back. Only the yyyyMMdd date is
        /// compared, so the time part of the reply does not matter.
        /// </summary>
        [Fact]
        public void DateTime_SetFromTheComputer_ReadsBackAsBcd()
        {
            using (FormHost demo = Usb())
            {
                demo.Execute("Set Date/Time");
                demo.Execute("Get Date/Time");
                Assert.Contains("Set Date Time Successful\r\nGet Date Time Successful " + DateTime.Now.ToString("yyyyMMdd"), demo.Text("tbOutput"));
            }
        }

        [Fact]
        public void StopAndSleepMode_Succeed()
        {
            using (FormHost demo = Usb())
            {
                demo.Execute("Enter Stop Mode");
                demo.Set("tbSleepMode", "30");
                demo.Execute("Set Sleep Mode");
                Assert.Contains("Enter Stop Mode  successful\r\nSet Sleep Mode  successful\r\n", demo.Text("tbOutput"));
            }
        }

        /// <summary>
        /// The first beep uses the form's default fields. After tbDuration is emptied, the demo
        /// refuses with "Missing Required Parameters" instead of sending.
        /// </summary>
        [Fact]
        public void Beep_NeedsBothFields()
        {
            using (FormHost demo = Usb())
            {
                demo.Execute("Send Beep");
                demo.Set("tbDuration", "");
                demo.Execute("Send Beep");
                Assert.Contains("Beep  successful\r\nMissing Required Parameters\r\n", demo.Text("tbOutput"));
            }
        }

        /// <summary>
        /// Index 5 is set and then read back as 19200. Index 4 is then refused with "Invalid Baud
        /// Rate Selected", and no success line follows it.
        /// </summary>
        [Fact]
        public void Baud_SetThenGet_AndABlankEntryIsRefused()
        {
            using (FormHost demo = Usb())
            {
                ComboBox baud = demo.Get<ComboBox>("cbsetBaud");
                baud.SelectedIndex = 5;
                demo.Execute("Set Baud");
                demo.Execute("Get Baud");
                baud.SelectedIndex = 4;
                demo.Execute("Set Baud");
                Assert.Contains("Set Baud Successful\r\nBaud Rate 19200\r\nInvalid Baud Rate Selected\r\n", demo.Text("tbOutput"));
            }
        }

        [Fact]
        public void Lcd_ShowsMessagesAndSavedPrompts_OnThePadsLines()
        {
            using (FormHost demo = Usb())
            {
                string display = FormHost.PadConsole(() =>
                {
                    demo.Set("tbLCDPrompt", "2");
                    demo.Set("tbLCDMessage", "THANK YOU");
                    demo.Execute("Save Prompt");
                    demo.Set("tblcdLine", "3");
                    demo.Execute("Display Prompt");
                    demo.Set("tbLCDMessage", "SmartPIN L100 Ready");
                    demo.Execute("Display Message");
                    demo.Execute("Clear Line #");
                    demo.Execute("Clear Display");
                });
                Assert.Equal("L100 display line 3: THANK YOU\nL100 display line 3: SmartPIN L100 Ready\nL100 display line 3: \nL100 display cleared\n", display.Replace("\r", ""));
                // Display Prompt reports with the Save Prompt wording, which is why "Save Prompt
                // Successful" appears twice.
                Assert.Contains("Save Prompt Successful\r\nSave Prompt Successful\r\nDisplay Message Successful\r\n" +
                    "Clear Line Number Successful\r\nClear Display Successful\r\n", demo.Text("tbOutput"));
            }
        }

        [Fact]
        public void Backlight_StatusReadsBackWhatWasSet()
        {
            using (FormHost demo = Usb())
            {
                demo.Execute("Disable Backlight");
                demo.Execute("Backlight Status");
                demo.Execute("Enable Backlight");
                demo.Execute("Backlight Status");
                Assert.Contains("Backlight Disabled Successful\r\nBacklight status: DISABLED\r\n" +
                    "Backlight Enabled Successful\r\nBacklight status: ENABLED\r\n", demo.Text("tbOutput"));
            }
        }

        /// <summary>
        /// There is no using block, because disposal is the step under test. The host's Dispose
        /// closes the form, and afterwards a direct SDK call finds no link and returns
        /// ERR_DISCONNECT.
        /// </summary>
        [Fact]
        public void Closing_ClosesTheLink()
        {
            FormHost demo = Usb();
            demo.Dispose();
            string version = "";
            Assert.Equal(RETURN_CODE.RETURN_CODE_ERR_DISCONNECT, IDT_L100.SharedController.device_getFirmwareVersion(ref version));
        }

        /// <summary>
        /// Without a connection, the command fails with 0xFF01 and the traffic log stays empty, so
        /// no frame was sent.
        /// </summary>
        [Fact]
        public void Errors_NoConnection_AndRejectedParameters()
        {
            using (FormHost demo = new FormHost(new L100_Demo.Form1()))
            {
                demo.Execute("Firmware Version");
                Assert.Contains("Get Firmware Fail Error Code: 0xFF01: No device connected\r\n", demo.Text("tbOutput"));
                Assert.Equal("", demo.Text("logOutput"));

                demo.Get<RadioButton>("rbL100").Checked = true;
                // Prompt 9 was never saved, so the device returns 0x104, reported with the Save
                // Prompt wording.
                demo.Set("tbLCDPrompt", "9");
                demo.Execute("Display Prompt");
                Assert.Contains("Save Prompt failed Error Code: 0x104: Prompt not saved\r\n", demo.Text("tbOutput"));
                demo.Set("tblcdLine", "5");
                demo.Execute("Display Message");
                Assert.Contains("Display Message failed Error Code: 0x103: Invalid or out of range parameter\r\n", demo.Text("tbOutput"));
                Assert.Equal(RETURN_CODE.RETURN_CODE_INVALID_PARAMETER, IDT_Device.SharedController.config_setBaudRate(5));
            }
        }
    }
}
