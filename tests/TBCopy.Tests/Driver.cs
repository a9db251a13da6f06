/*
 * Its static constructor starts StubServer once on a free loopback port and makes it the default
 * web proxy, so every WebClient request from the form and the stubs reaches the stub. The other
 * members reach Form1's non-public fields and methods by reflection and answer dialogs from a
 * polling thread. Because the proxy, GlobalConfig.User and the results folder are process-wide,
 * the assembly attribute runs tests one at a time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TBCopy.Tests
{
    /// <summary>Reaches Form1's own members, answers its dialogs and routes its requests to StubServer.</summary>
    static class Driver
    {
        static Driver()
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            // Port 0 lets the system choose a free port, and the probe is stopped at once so
            // StubServer can bind it.
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            StubServer.Program.Start(port);
            WebRequest.DefaultWebProxy = new WebProxy("127.0.0.1", port);
        }

        public static Form1 NewForm()
        {
            // GlobalConfig.User is static and some tests set aid to 1, so each new form starts as
            // a free user.
            ZzSDK.GlobalConfig.User.aid = 0;
            return new Form1();
        }

        public static T Get<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        }

        public static object Call(object o, string name, params object[] args)
        {
            try
            {
                return o.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).Invoke(o, args);
            }
            catch (TargetInvocationException e)
            {
                throw e.InnerException;
            }
        }

        public static void Click(object o, string handler)
        {
            Call(o, handler, null, EventArgs.Empty);
        }

        /// <summary>
        /// Runs action on this thread and answers each dialog that opens meanwhile, on any thread:
        /// its text box gets input and its accept button is pressed. Gives "caption|message" for each.
        /// </summary>
        public static List<string> Answer(Action action, string input = null)
        {
            List<string> seen = new List<string>();
            HashSet<Form> answered = new HashSet<Form>();
            bool done = false;
            Thread closer = new Thread(() =>
            {
                while (!done)
                {
                    Thread.Sleep(50);
                    foreach (Form dialog in Application.OpenForms.Cast<Form>().ToList())
                    {
                        // Skips the main form, dialogs not yet shown or without a handle, and any
                        // already handled, which HashSet.Add reports by returning false.
                        if (dialog is Form1 || !dialog.Visible || !dialog.IsHandleCreated || !answered.Add(dialog))
                        {
                            continue;
                        }
                        // The message is read from a private msgbox_text field when the dialog
                        // type has one; other dialogs report only their caption.
                        FieldInfo text = dialog.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                        lock (seen)
                        {
                            seen.Add(dialog.Text + "|" + (text == null ? "" : text.GetValue(dialog)));
                        }
                        // BeginInvoke runs the answer on the dialog's own UI thread, which may be
                        // the form's worker rather than the test thread.
                        dialog.BeginInvoke(new MethodInvoker(() =>
                        {
                            TextBox box = dialog.Controls.OfType<TextBox>().FirstOrDefault();
                            if (box != null && input != null)
                            {
                                box.Text = input;
                            }
                            if (dialog.AcceptButton != null)
                            {
                                dialog.AcceptButton.PerformClick();
                            }
                            else
                            {
                                dialog.Close();
                            }
                        }));
                    }
                }
            });
            closer.Start();
            try
            {
                action();
                // Leaves dialogs raised at the end of the action time for a few more 50 ms polls
                // before the closer stops.
                Thread.Sleep(300);
            }
            finally
            {
                done = true;
                closer.Join();
            }
            return seen;
        }

        public static void WaitFor(Func<bool> condition)
        {
            // Runs up to 60000 polls with a 1 ms sleep, so the wait is at least a minute and often
            // longer, since a short sleep can last a timer tick; the final assertion fails if the
            // condition never held.
            for (int i = 0; i < 60000 && !condition(); i++)
            {
                Thread.Sleep(1);
            }
            Assert.True(condition());
        }
    }
}
