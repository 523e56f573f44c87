/*
 * Drives L100_Simple_Demo's Form1 through its connection radios and command buttons and checks the
 * text it writes to its two output boxes. Usb builds a form, selects the USB radio and waits for
 * Connected before handing it to a test. The COM test walks through a failing port, an empty port
 * and a working port with a chosen baud index, while the other tests issue one command each and
 * read the immediate line and, for PIN and key entry, the later callback text.
 */
using System;
using System.Windows.Forms;
using Xunit;

namespace L100.Tests
{
    /// <summary>
    /// L100_Simple_Demo, driven through its radios and buttons.
    /// </summary>
    public class SimpleDemoTests
    {
        static FormHost Usb()
        {
            FormHost demo = new FormHost(new L100_Simple_Demo.Form1());
            demo.Get<RadioButton>("rbUSB").Checked = true;
            demo.WaitFor("tbOutput", "Connected");
            return demo;
        }

        [Fact]
        public void Com_ConnectsOnlyAtTheL100Port()
        {
            using (FormHost demo = new FormHost(new L100_Simple_Demo.Form1()))
            {
                demo.Set("tbCOMPort", "2");
                demo.Get<RadioButton>("rbCOMM").Checked = true;
                demo.WaitFor("tbOutput", "Connection Failed\r\n");
                // A failed COM connection writes both a Connection Failed line and a device-locate
                // failure, awaited one after the other.
                demo.WaitFor("tbOutput", "DefaultDeviceTypeChange\r\n\r\nFailed to locate device Pro on specified COM port");

                // Checking a WinForms radio that is already checked raises no change, so USB is
                // selected first to make the next COM selection a real change.
                demo.Get<RadioButton>("rbUSB").Checked = true;
                demo.Set("tbCOMPort", "");
                // Only output written after this point is searched, so the earlier failure message
                // cannot satisfy the check for the empty port.
                int shown = demo.Text("tbOutput").Length;
                demo.Get<RadioButton>("rbCOMM").Checked = true;
                Assert.Contains("Failed to locate device Pro on specified COM port", demo.Text("tbOutput").Substring(shown));

                demo.Get<RadioButton>("rbUSB").Checked = true;
                demo.Set("tbCOMPort", "1");
                demo.Get<ComboBox>("cbBaud").SelectedIndex = 6;
                demo.Get<RadioButton>("rbCOMM").Checked = true;
                demo.Click("btnFirmwareVersion_Click");
                demo.WaitFor("tbOutput", "Connected\r\n\r\nDefaultDeviceTypeChange\r\n\r\nFirmware Ver: L100 V1.00 (stand-in)");
            }
        }

        [Fact]
        public void Callbacks_ConnectionInTheUpperBox_TrafficInTheLower()
        {
            using (FormHost demo = Usb())
            {
                demo.Click("btnFirmwareVersion_Click");
                Assert.Contains("To connect\r\n\r\nConnected\r\n", demo.Text("tbOutput"));
                // Connection messages go to tbOutput and raw traffic in both directions to
                // logOutput; the hex is compared exactly as printed.
                Assert.Contains(" IN: 0203007846013fbf03\r\n\r\n OUT: 021600064c313030", demo.Text("logOutput"));
            }
        }

        [Fact]
        public void DisplayUnsecureMessage_ShowsOnThePadsFirstLine()
        {
            using (FormHost demo = Usb())
            {
                // PadConsole returns what the pad printed during the click, trimmed before
                // comparing with the first-line text.
                string display = FormHost.PadConsole(() => demo.Click("btnUnsecureMessage_Click"));
                Assert.Equal("L100 display line 1: SmartPIN L100 Ready", display.Trim());
                Assert.Contains("Display Message Successful", demo.Text("tbOutput"));
            }
        }

        [Fact]
        public void GetPinEntry_PrintsThePinDataFromTheCallback()
        {
            using (FormHost demo = Usb())
            {
                // Keys are set after connecting and before the click, since the PIN result only
                // arrives later through the callback.
                Environment.SetEnvironmentVariable("L100_KEYS", "1234");
                demo.Click("btnGetPIN_Click");
                Assert.Contains("Enter Pin Executed Successful", demo.Text("tbOutput"));
                // Only the fixed KSN prefix is awaited because the counter part changes from one
                // request to the next; the block is checked once the data has arrived.
                demo.WaitFor("tbOutput", "PIN Data received:\r\nKSN: FFFF0123456789");
                Assert.Contains("PINBLOCK: 041225EEEEEEEEEE\r\n", demo.Text("tbOutput"));
            }
        }

        [Fact]
        public void GetKeyInput_PrintsTheKeysFromTheCallback()
        {
            using (FormHost demo = Usb())
            {
                Environment.SetEnvironmentVariable("L100_KEYS", "98765");
                demo.Click("btnSecureMessage_Click");
                Assert.Contains("Prompt for Key Entry Command Successful", demo.Text("tbOutput"));
                demo.WaitFor("tbOutput", "Key Entry: 98765\r\n");
            }
        }
    }
}
