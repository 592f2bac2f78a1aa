/*
 * Integration tests, each run for both the TCP and the UDP window, that drive the shared listen,
 * connect, receive and send controls through Ui and exchange real bytes with a loopback peer
 * socket. Receive checks wait for the text box while pumping messages, because data arrives
 * asynchronously. Send checks read the bytes back from the peer socket.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using Xunit;

namespace TCPUDP.Tests
{
    /// <summary>Listening, and the receive and send areas, which both windows have.</summary>
    public class AreaTests
    {
        [Theory, InlineData("TCP"), InlineData("UDP")]
        public void ShowsWhatArrivesWhileListeningAndStops(string kind)
        {
            Form form = Ui.Open(kind);
            try
            {
                int port = Ui.Listen(form);
                using (Socket peer = Ui.Peer(kind))
                {
                    peer.Connect(IPAddress.Loopback, port);
                    Ui.Send(peer, "one ");
                    // Waiting after each send keeps the two chunks apart, so the test shows that
                    // the second one is appended to the text rather than replacing it.
                    Ui.WaitFor(() => Ui.Text(form, "txt_ReceiveMsg") == "one ");
                    Ui.Send(peer, "two");
                    Ui.WaitFor(() => Ui.Text(form, "txt_ReceiveMsg") == "one two");
                }

                // The handler only counts, so stopping the listener while a peer has just been
                // served must not raise an unhandled exception on any thread while the click is
                // handled.
                int uncaught = 0;
                UnhandledExceptionEventHandler count = delegate { uncaught++; };
                AppDomain.CurrentDomain.UnhandledException += count;
                Ui.Click(form, "btn_Listen");
                AppDomain.CurrentDomain.UnhandledException -= count;
                Assert.Equal(0, uncaught);
                // Clicking again stops listening: the caption goes back to its idle text and the
                // port box is editable again.
                Assert.Equal("监听", Ui.Text(form, "btn_Listen"));
                Assert.True(Ui.Get<TextBox>(form, "txt_Listen_Port").Enabled);
                // Only TCP can prove that nothing listens any more, because a refused connect
                // throws; UDP has no handshake that could fail.
                if (kind == "TCP")
                {
                    Assert.Throws<SocketException>(() => Ui.Peer(kind).Connect(IPAddress.Loopback, port));
                }
            }
            finally
            {
                form.Close();
            }
        }

        [Theory, InlineData("TCP"), InlineData("UDP")]
        public void ReceiveAreaShowsHexPausesAndClears(string kind)
        {
            Form form = Ui.Open(kind);
            try
            {
                int port = Ui.Listen(form);
                using (Socket peer = Ui.Peer(kind))
                {
                    peer.Connect(IPAddress.Loopback, port);
                    Ui.Send(peer, "hello");
                    Ui.WaitFor(() => Ui.Text(form, "txt_ReceiveMsg") == "hello");
                    Ui.Check(form, "cb_ReceiveHex", true);
                    // Ticking the hex box re-renders what is already shown, one upper-case byte
                    // pair per character with single spaces: "hello" becomes 68 65 6C 6C 6F.
                    Assert.Equal("68 65 6C 6C 6F", Ui.Text(form, "txt_ReceiveMsg"));
                    Ui.Check(form, "cb_ReceiveHex", false);
                    Assert.Equal("hello", Ui.Text(form, "txt_ReceiveMsg"));

                    // Data that arrives while paused is dropped rather than queued, so after
                    // unpausing only "!" is appended to "hello".
                    Ui.Check(form, "cb_PauseReceive", true);
                    Ui.Send(peer, "lost");
                    // Pumping gives the window time to handle "lost", so the test can show that it
                    // was discarded.
                    Ui.Pump(300);
                    Ui.Check(form, "cb_PauseReceive", false);
                    Ui.Send(peer, "!");
                    Ui.WaitFor(() => Ui.Text(form, "txt_ReceiveMsg") == "hello!");

                    // Clearing must also reset what later data is appended to, so "new" stands
                    // alone afterwards.
                    Ui.Click(form, "btn_ClearReceiveTxt");
                    Assert.Equal("", Ui.Text(form, "txt_ReceiveMsg"));
                    Ui.Send(peer, "new");
                    Ui.WaitFor(() => Ui.Text(form, "txt_ReceiveMsg") == "new");
                }
            }
            finally
            {
                form.Close();
            }
        }

        [Theory, InlineData("TCP"), InlineData("UDP")]
        public void SendAreaTurnsTextIntoHexAndSendsThoseBytes(string kind)
        {
            Form form = Ui.Open(kind);
            Socket peer = Ui.Peer(kind);
            try
            {
                // Port 0 lets the system pick a free port, which the window then connects to.
                peer.Bind(new IPEndPoint(IPAddress.Loopback, 0));
                if (kind == "TCP")
                {
                    peer.Listen(1);
                }
                Ui.Connect(form, ((IPEndPoint)peer.LocalEndPoint).Port);
                // For TCP the window's bytes arrive on the accepted socket. For UDP the bound
                // socket itself receives the datagrams.
                Socket received = kind == "TCP" ? peer.Accept() : peer;

                Ui.Type(form, "txt_SendMsg", "hi");
                Ui.Check(form, "cb_SendHex", true);
                Assert.Equal("68 69", Ui.Text(form, "txt_SendMsg"));
                Ui.Check(form, "cb_SendHex", false);
                Assert.Equal("hi", Ui.Text(form, "txt_SendMsg"));

                Ui.Check(form, "cb_SendHex", true);
                // Hex input is accepted in either case and parsed into bytes: 4f 4B 21 sends
                // "OK!".
                Ui.Type(form, "txt_SendMsg", "4f 4B 21");
                Ui.Click(form, "btn_Send");
                Assert.Equal("OK!", Ui.Receive(received));

                Ui.Type(form, "txt_SendMsg", "zz");
                // "zz" is not hex, so switching back to text shows a failure message and leaves
                // the box ticked.
                Assert.Equal("切换失败.", Ui.MessageOf(() => Ui.Check(form, "cb_SendHex", false)));
                Assert.True(Ui.Get<CheckBox>(form, "cb_SendHex").Checked);
            }
            finally
            {
                form.Close();
                peer.Close();
            }
        }

        [Theory, InlineData("TCP"), InlineData("UDP")]
        public void ConnectRefusesABadAddressOrPort(string kind)
        {
            Form form = Ui.Open(kind);
            // 256 is out of range for an IPv4 octet, so the address is rejected before the port is
            // looked at.
            Ui.Type(form, "txt_Connect_IP", "127.0.0.256");
            Ui.Type(form, "txt_Connect_Port", "9");
            Assert.Equal("请输入正确的IP地址。", Ui.MessageOf(() => Ui.Click(form, "btn_Connect")));
            Ui.Type(form, "txt_Connect_IP", "127.0.0.1");
            // 70000 is above the highest port, 65535. After both refusals the button still shows
            // its idle caption.
            Ui.Type(form, "txt_Connect_Port", "70000");
            Assert.Equal("请输入正确的端口。", Ui.MessageOf(() => Ui.Click(form, "btn_Connect")));
            Assert.Equal("连接", Ui.Text(form, "btn_Connect"));
            form.Close();
        }

        [Theory, InlineData("TCP"), InlineData("UDP")]
        public void ClearEmptiesTheSendArea(string kind)
        {
            Form form = Ui.Open(kind);
            Ui.Type(form, "txt_SendMsg", "hello");
            Ui.Click(form, "btn_ClearSend");
            Assert.Equal("", Ui.Text(form, "txt_SendMsg"));
            form.Close();
        }
    }
}
