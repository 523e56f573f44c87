using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

// The SDK and the L100 stand-in are one per process, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace L100.Tests
{
    /// <summary>
    /// Shows a real Form1 and drives it as a user does: through its controls and its own event
    /// handlers, pumping its messages while the SDK's callbacks arrive from other threads.
    /// </summary>
    sealed class FormHost : IDisposable
    {
        private const BindingFlags Members = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;
        public readonly Form Form;

        public FormHost(Form form)
        {
            Environment.SetEnvironmentVariable("L100_KEYS", null);
            Form = form;
            Form.Show();
            Application.DoEvents();
        }

        public T Get<T>(string field)
        {
            return (T)Form.GetType().GetField(field, Members).GetValue(Form);
        }

        public string Text(string box)
        {
            return Get<TextBox>(box).Text;
        }

        public void Set(string box, string text)
        {
            Get<TextBox>(box).Text = text;
        }

        public void Click(string handler)
        {
            Form.GetType().GetMethod(handler, Members).Invoke(Form, new object[] { null, EventArgs.Empty });
        }

        /// <summary>
        /// Selects L100_Demo's tree node and runs its Execute handler.
        /// </summary>
        public void Execute(string command)
        {
            TreeView tree = Get<TreeView>("tvCommands");
            tree.SelectedNode = tree.Nodes.Cast<TreeNode>().SelectMany(group => group.Nodes.Cast<TreeNode>()).Single(node => node.Text == command);
            Click("button1_Click");
        }

        /// <summary>
        /// Pumps messages until the box holds the text, and fails after five seconds.
        /// </summary>
        public void WaitFor(string box, string text)
        {
            for (DateTime end = DateTime.Now.AddSeconds(5); DateTime.Now < end; Thread.Sleep(20))
            {
                Application.DoEvents();
                if (Text(box).Contains(text))
                    return;
            }
            Assert.Contains(text, Text(box));
        }

        /// <summary>
        /// Pumps messages for a while, for the callbacks that might still come.
        /// </summary>
        public void Pump(int milliseconds)
        {
            for (DateTime end = DateTime.Now.AddMilliseconds(milliseconds); DateTime.Now < end; Thread.Sleep(20))
                Application.DoEvents();
        }

        /// <summary>
        /// What the L100 stand-in prints of its display while the action runs.
        /// </summary>
        public static string PadConsole(Action action)
        {
            TextWriter console = Console.Out;
            StringWriter display = new StringWriter();
            Console.SetOut(display);
            try
            {
                action();
            }
            finally
            {
                Console.SetOut(console);
            }
            return display.ToString();
        }

        public void Dispose()
        {
            Form.Close();
            Form.Dispose();
            Environment.SetEnvironmentVariable("L100_KEYS", null);
        }
    }
}
