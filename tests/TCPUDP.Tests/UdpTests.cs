/*
 * Tests the UDP window against a bound loopback socket: connecting, sending one datagram, and
 * disconnecting, which disables sending.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using Xunit;

namespace TCPUDP.Tests
{
    public class UdpTests : IDisposable
    {
        Form form = Ui.Open("UDP");

        public void Dispose()
        {
            form.Close();
        }

        [Fact]
        public void ConnectsSendsAndDisconnects()
        {
            using (Socket peer = Ui.Peer("UDP"))
            {
                peer.Bind(new IPEndPoint(IPAddress.Loopback, 0));
                // The window is given the peer's own port, so its datagrams land on the peer.
                Ui.Connect(form, ((IPEndPoint)peer.LocalEndPoint).Port);
                Ui.Type(form, "txt_SendMsg", "hello");
                Ui.Click(form, "btn_Send");
                Assert.Equal("hello", Ui.Receive(peer));

                Ui.Click(form, "btn_Connect");
                Assert.Equal("连接", Ui.Text(form, "btn_Connect"));
                Assert.False(Ui.Get<Button>(form, "btn_Send").Enabled);
            }
        }
    }
}
