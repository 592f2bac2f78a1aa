/*
 * Helpers that let tests drive a window on the test thread: they find controls by name, set their
 * text, click and tick them, and pump the message loop so work posted from socket threads gets
 * handled. They also open loopback peer sockets and move text over them with the default encoding.
 * Tests are not run in parallel, because every window and message box shares this one thread.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TCPUDP.Tests
{
    /// <summary>
    /// Drives a window as a user does: finds its controls by name, and pumps its messages while waiting.
    /// </summary>
    static class Ui
    {
        public static Form Open(string kind)
        {
            // Showing the window and pumping once lets its handle and load work finish before the
            // test touches its controls.
            Form form = kind == "TCP" ? (Form)new Frm_Tcp() : new Frm_Udp();
            form.Show();
            Application.DoEvents();
            return form;
        }

        public static T Get<T>(Form form, string name) where T : Control
        {
            // The search includes nested containers. A name that matches nothing throws on the [0]
            // index.
            return (T)form.Controls.Find(name, true)[0];
        }

        public static string Text(Form form, string name)
        {
            return Get<Control>(form, name).Text;
        }

        /// <summary>
        /// Taking an object lets callers pass port numbers directly.
        /// </summary>
        public static void Type(Form form, string name, object text)
        {
            Get<Control>(form, name).Text = text.ToString();
        }

        public static void Click(Form form, string name)
        {
            // The click handler runs synchronously, and DoEvents then handles any messages it
            // posted.
            Get<Button>(form, name).PerformClick();
            Application.DoEvents();
        }

        public static void Check(Form form, string name, bool check)
        {
            // Setting Checked raises the change handler at once, so any re-rendering of the text
            // is done when this returns.
            Get<CheckBox>(form, name).Checked = check;
        }

        /// <summary>
        /// Sleeping 10 ms between DoEvents calls keeps the loop from spinning while still running
        /// calls marshalled to the UI thread.
        /// </summary>
        public static void Pump(int milliseconds)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (watch.ElapsedMilliseconds < milliseconds)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        public static void WaitFor(Func<bool> done)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!done() && watch.ElapsedMilliseconds < 5000)
            {
                Pump(10);
            }
            // Checking once more after the 5-second limit turns a timeout into a failed assertion.
            Assert.True(done());
        }

        /// <summary>Does what opens a message box, closes the box, and returns what it said.</summary>
        public static string MessageOf(Action action)
        {
            string said = null;
            // A message box is modal, so action() does not return until the box closes. A WinForms
            // timer still ticks inside the modal loop and can close it.
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
            timer.Interval = 50;
            timer.Tick += delegate
            {
                // The list is copied because closing a form changes Application.OpenForms during
                // the loop.
                foreach (Form open in new ArrayList(Application.OpenForms))
                {
                    // A window is recognised as the message box by a private instance field named
                    // msgbox_text, whose value is taken as the text it shows.
                    FieldInfo text = open.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                    if (text != null)
                    {
                        said = (string)text.GetValue(open);
                        open.Close();
                    }
                }
            };
            timer.Start();
            action();
            timer.Stop();
            timer.Dispose();
            // The result is null if no such box opened while the action ran.
            return said;
        }

        public static int FreePort()
        {
            // Binding port 0 makes the system choose a free port. Stopping releases it, so the
            // window can bind it next.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        /// <summary>Lets the window listen on a free port, and returns it once it listens.</summary>
        public static int Listen(Form form)
        {
            int port = FreePort();
            Type(form, "txt_Listen_Port", port);
            Click(form, "btn_Listen");
            // Listening counts as started once the button shows the caption it has while active.
            WaitFor(() => Text(form, "btn_Listen") == "断开");
            return port;
        }

        /// <summary>Lets the window connect to the peer's port on 127.0.0.1.</summary>
        public static void Connect(Form form, int port)
        {
            Type(form, "txt_Connect_IP", "127.0.0.1");
            Type(form, "txt_Connect_Port", port);
            Click(form, "btn_Connect");
            // The assertion comes right after the click, so the connect must finish inside the
            // click handler.
            Assert.Equal("断开", Text(form, "btn_Connect"));
        }

        /// <summary>A peer on 127.0.0.1 of the window's kind: TCP or UDP.</summary>
        public static Socket Peer(string kind)
        {
            return kind == "TCP"
                ? new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp)
                : new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
        }

        public static void Send(Socket peer, string text)
        {
            peer.Send(Encoding.Default.GetBytes(text));
        }

        public static string Receive(Socket peer)
        {
            // A single Receive returns at most 256 bytes. It throws a SocketException if nothing
            // arrives within 5 seconds, and returns an empty string when the peer has closed.
            byte[] buffer = new byte[256];
            peer.ReceiveTimeout = 5000;
            return Encoding.Default.GetString(buffer, 0, peer.Receive(buffer));
        }
    }
}
