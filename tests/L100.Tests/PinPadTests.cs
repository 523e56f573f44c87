/*
 * Drives L100_Demo's PIN commands over USB and checks that each prints its immediate success line,
 * then later the callback text built from the keys supplied in the L100_KEYS environment variable.
 * Usb connects through DemoTests.Usb and only then sets the variable, which is process-wide, so
 * its value carries into whatever runs afterwards. Results that arrive later are awaited with
 * WaitFor, while checks that nothing arrived use a fixed Pump before asserting absence.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace L100.Tests
{
    /// <summary>
    /// L100_Demo's PIN commands: the pad answers at once, and its result comes later, unasked,
    /// through the SDK and L100parse's IDTech_parse to the form's callback.
    /// </summary>
    public class PinPadTests
    {
        static FormHost Usb(string keys)
        {
            FormHost demo = DemoTests.Usb();
            // Passing null removes the variable, which is how the timeout test supplies no keys at
            // all.
            Environment.SetEnvironmentVariable("L100_KEYS", keys);
            return demo;
        }

        [Fact]
        public void EncryptedPin_FormatZeroBlock_AndTheKsnStepsByOne()
        {
            using (FormHost demo = Usb("1234"))
            {
                demo.Execute("Get Encrypted PIN");
                Assert.Contains("Enter Pin Executed Successful", demo.Text("tbOutput"));
                demo.WaitFor("tbOutput", "PINBLOCK: 041225EEEEEEEEEE\r\n");
                // The second request is not awaited by its text; the pump below leaves room for
                // its result so the KSN scan finds both lines.
                demo.Execute("Get Encrypted PIN");
                demo.Pump(1500);
                // The last six hex digits of each KSN are read as a counter: for example 00000A
                // and 00000B parse to 10 and 11, which passes the check that the second is the
                // first plus one.
                int[] counters = Regex.Matches(demo.Text("tbOutput"), "KSN: FFFF0123456789([0-9A-F]{6})").Cast<Match>()
                    .Select(match => Convert.ToInt32(match.Groups[1].Value, 16)).ToArray();
                Assert.Equal(2, counters.Length);
                Assert.Equal(counters[0] + 1, counters[1]);
            }
        }

        [Fact]
        public void KeyAndAmountEntry_PrintTheTypedKeys()
        {
            using (FormHost demo = Usb("4321"))
            {
                demo.Execute("Prompt Key Entry");
                Assert.Contains("Prompt for Key Entry Command Successful", demo.Text("tbOutput"));
                demo.WaitFor("tbOutput", "Key Entry: 4321\r\n");
                // Changed on the same connected host, so the amount prompt is expected to pick up
                // 1500 rather than the earlier 4321.
                Environment.SetEnvironmentVariable("L100_KEYS", "1500");
                demo.Execute("Prompt Amt Entry");
                demo.WaitFor("tbOutput", "Key Entry: 1500\r\n");
            }
        }

        [Fact]
        public void KeyEntry_FewerKeysThanTheMinimum_Fails()
        {
            using (FormHost demo = Usb("12"))
            {
                // With a minimum of three, the two supplied keys fall short, so the failure line
                // is expected and no Key Entry line may appear.
                demo.Set("tbMinLength", "3");
                demo.Execute("Prompt Key Entry");
                demo.WaitFor("tbOutput", "Transaction Failed: Entry failed: key count outside the limits\r\n");
                Assert.DoesNotContain("Key Entry:", demo.Text("tbOutput"));
            }
        }

        [Fact]
        public void KeyEntry_NoKeys_TimesOut()
        {
            using (FormHost demo = Usb(null))
            {
                // A one-unit timeout with no keys set makes the timeout arrive quickly; this
                // expected line ends in a bare newline, unlike the others.
                demo.Set("tbPinTimout", "1");
                demo.Execute("Prompt Key Entry");
                demo.WaitFor("tbOutput", "Device Timeout\n");
                Assert.DoesNotContain("Key Entry:", demo.Text("tbOutput"));
            }
        }

        [Fact]
        public void FunctionKey_PrintsTheKeyPressed()
        {
            using (FormHost demo = Usb("7"))
            {
                demo.Execute("Get Function Key");
                // The expected text has two spaces before successful and is matched exactly as
                // written.
                Assert.Contains("Get Function Key  successful", demo.Text("tbOutput"));
                demo.WaitFor("tbOutput", "Key Entry: 7\r\n");
            }
        }

        [Fact]
        public void CancelPinEntry_NoResultFollows()
        {
            using (FormHost demo = Usb("1234"))
            {
                demo.Execute("Prompt Key Entry");
                demo.Execute("Cancel PIN Entry");
                Assert.Contains("Cancel PIN Entry  successful", demo.Text("tbOutput"));
                // Absence cannot be awaited, so a fixed pump gives any late result time to appear
                // before both negative checks run.
                demo.Pump(1500);
                Assert.DoesNotContain("Key Entry:", demo.Text("tbOutput"));
                Assert.DoesNotContain("Return Code:", demo.Text("tbOutput"));
            }
        }
    }
}
