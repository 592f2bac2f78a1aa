/*
 * Tests of the TCP window in its server role, where it listens and a test client connects, and in
 * its client role, where it connects to a test listener. xUnit builds a new instance for each
 * test, so every test gets its own window, and Dispose closes it.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using Xunit;

namespace TCPUDP.Tests
{
    public class TcpTests : IDisposable
    {
        Form form = Ui.Open("TCP");

        public void Dispose()
        {
            form.Close();
        }

        Socket ConnectTo(int port)
        {
            Socket client = Ui.Peer("TCP");
            client.Connect(IPAddress.Loopback, port);
            return client;
        }

        [Fact]
        public void ServerRefusesAPortItCannotListenOn()
        {
            // A port with a non-digit is refused with a message before any socket is opened.
            Ui.Type(form, "txt_Listen_Port", "80a");
            Assert.Equal("请输入正确的监听端口。", Ui.MessageOf(() => Ui.Click(form, "btn_Listen")));

            TcpListener other = new TcpListener(IPAddress.Any, 0);
            other.Start();
            try
            {
                // The port is already held by another listener, so the window's listen fails. The
                // test only requires that some message appears and that the caption stays idle.
                Ui.Type(form, "txt_Listen_Port", ((IPEndPoint)other.LocalEndpoint).Port);
                Assert.NotNull(Ui.MessageOf(() => Ui.Click(form, "btn_Listen")));
                Assert.Equal("监听", Ui.Text(form, "btn_Listen"));
            }
            finally
            {
                other.Stop();
            }
        }

        [Fact]
        public void ServerSendsToTheConnectedClient()
        {
            int port = Ui.Listen(form);
            // The send button becomes enabled once listening starts, but sending with no client
            // connected still brings up a message.
            Ui.WaitFor(() => Ui.Get<Button>(form, "btn_Send").Enabled);
            Assert.NotNull(Ui.MessageOf(() => Ui.Click(form, "btn_Send")));
            using (Socket client = ConnectTo(port))
            {
                // The client speaks first, so the window has a connected client to reply to.
                Ui.Send(client, "hi");
                Ui.WaitFor(() => Ui.Text(form, "txt_ReceiveMsg") == "hi");
                Ui.Type(form, "txt_SendMsg", "reply");
                Ui.Click(form, "btn_Send");
                Assert.Equal("reply", Ui.Receive(client));
            }
        }

        [Fact]
        public void ClientSendsReceivesAndDisconnects()
        {
            TcpListener server = new TcpListener(IPAddress.Loopback, 0);
            server.Start();
            try
            {
                Ui.Connect(form, ((IPEndPoint)server.LocalEndpoint).Port);
                using (Socket accepted = server.AcceptSocket())
                {
                    Ui.Type(form, "txt_SendMsg", "ping");
                    Ui.Click(form, "btn_Send");
                    Assert.Equal("ping", Ui.Receive(accepted));
                    Ui.Send(accepted, "pong");
                    Ui.WaitFor(() => Ui.Text(form, "txt_ReceiveMsg") == "pong");

                    // Clicking the connect button while connected disconnects. The peer then reads
                    // zero bytes, which Ui.Receive turns into an empty string.
                    Ui.Click(form, "btn_Connect");
                    Assert.Equal("连接", Ui.Text(form, "btn_Connect"));
                    Assert.Equal("", Ui.Receive(accepted));
                }

                Ui.Click(form, "btn_Connect");
                // The server accepts the second connection and closes it at once, so the window
                // must notice the remote close on its own and return to the idle caption with
                // sending disabled.
                server.AcceptSocket().Close();
                Ui.WaitFor(() => Ui.Text(form, "btn_Connect") == "连接");
                Assert.False(Ui.Get<Button>(form, "btn_Send").Enabled);
            }
            finally
            {
                server.Stop();
            }
        }
    }
}
