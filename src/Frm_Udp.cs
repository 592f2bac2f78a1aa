/*
 * Drives a UDP test window with two sockets: one listens on a local port, and a background thread
 * appends every received datagram to a shared byte list; the other sends typed text or hex bytes
 * to an entered address or to the broadcast address. Button Tag strings "0" and "1" record whether
 * listening and connecting are active, and each click either starts or stops based on that Tag.
 * The receive box is rebuilt from the whole byte list after each datagram and after each
 * display-mode change. Closing the form stops the thread and closes both sockets.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Collections;
using WeifenLuo.WinFormsUI.Docking;
using SolutionPlatform.Window.Forms;
using SolutionPlatform.Text;
namespace TCPUDP
{
    public partial class Frm_Udp : DockContent
    {
        int _listenPort;
        IPEndPoint _udpListenEndPoint;
        /// <summary>
        /// Receive overwrites this with each sender's address, so its initial value is only a
        /// placeholder for the ref argument.
        /// </summary>
        IPEndPoint _udpRemoteEndPoint;
        Thread _thread_Listen;
        UdpClient _udpServer;
        UdpClient _udpSend;
        Methods _m = new Methods();
        /// <summary>
        /// Holds every byte received since the last clear, boxed as objects. The listener thread
        /// appends to it, and UI handlers read or clear it.
        /// </summary>
        private ArrayList _receiveByteList = new ArrayList();

        public Frm_Udp()
        {
            InitializeComponent();
            cb_Connect_Type.SelectedIndex = 0;
        }

        private void btn_Listen_Click(object sender, EventArgs e)
        {
            // The port is parsed before the Tag check, so the stop path parses too. Its range is
            // not checked here; an out-of-range value makes the IPEndPoint constructor throw, and
            // the catch below shows the error.
            bool b = int.TryParse(txt_Listen_Port.Text,out _listenPort);
            if (!b)
            {
                MessageBox.Show("请输入正确的监听端口。","提示",MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
                txt_Listen_Port.SelectAll();
                txt_Listen_Port.Focus();
                return;
            }

            // The designer starts the Tag at "0", so the first click takes the start branch.
            if (int.Parse(btn_Listen.Tag.ToString()) == 0)
            {
                try
                {
                    _udpListenEndPoint = new IPEndPoint(IPAddress.Any, _listenPort);
                    // Binding fails if the port is already in use; the catch shows the message,
                    // and no thread is started.
                    _udpServer = new UdpClient(_udpListenEndPoint);
                    _udpRemoteEndPoint = new IPEndPoint(IPAddress.Any, _listenPort);
                    _thread_Listen = new Thread(UdpListen);
                    _thread_Listen.Start();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            else
            {
                // Closing the socket first makes the blocking Receive throw, so the loop in
                // UdpListen exits; Abort and Join then wait for the thread to end.
                _udpServer.Close();
                _thread_Listen.Abort();
                _thread_Listen.Join();
                _m.SetButtonText(btn_Listen,"监听");
                _m.SetButtonTag(btn_Listen,0);
                _m.SetControlEnabled(txt_Listen_Port,true);
            }

        }

        public void UdpListen()
        {
            _m.SetButtonText(btn_Listen, "断开");
            _m.SetButtonTag(btn_Listen, 1);
            _m.SetControlEnabled(txt_Listen_Port, false);
 
            // The loop has no exit except the break in the catch, which runs when Receive throws,
            // for example after the socket is closed.
            while (true)
            {
              
                byte[] buffer = null;
                try
                {
                    buffer = _udpServer.Receive(ref _udpRemoteEndPoint);
                }
                catch (Exception)
                {
                    break;
                }
                if (buffer != null)
                {
                    // While paused, datagrams are still read but are dropped, so they never appear
                    // after unpausing.
                    if (!cb_PauseReceive.Checked)
                    {
                        _receiveByteList.AddRange(buffer);
                        ShowReceiveText();
                    }
                }

            }
        }

        private void ShowReceiveText()
        {
            // The byte list is copied into a fresh array each time, so the cost grows with the
            // total number of bytes received since the last clear.
            byte[] _tmpReceiveByte = new byte[_receiveByteList.Count];
            for (int i = 0; i < _receiveByteList.Count;i++ )
            {
                _tmpReceiveByte[i] = (byte)_receiveByteList[i];
            }
            StringBuilder sb = new StringBuilder();
            if (cb_ReceiveHex.Checked)
            {
                // BitConverter joins bytes with dashes, for example 0x01 0xAB becomes "01-AB", and
                // the Replace turns that into "01 AB".
                sb.Append(BitConverter.ToString(_tmpReceiveByte));
                sb.Replace("-"," ");
            }
            else
            {
                // The whole list is decoded together, so a multi-byte character split across two
                // datagrams still decodes as one character.
                sb.Append(Encoding.Default.GetString(_tmpReceiveByte));
            }
           _m.SetRichTextBoxText(txt_ReceiveMsg,sb.ToString(),Color.Black);
        }

        private void btn_Connect_Click(object sender, EventArgs e)
        {
            if (btn_Connect.Tag.ToString().Equals("0"))
            {
                IPAddress ip;
                int port = 0;
                bool ipVaild = IPAddress.TryParse(txt_Connect_IP.Text, out ip);
                // Valid ports are IPEndPoint.MinPort (0) through IPEndPoint.MaxPort (65535).
                bool portVaild = int.TryParse(txt_Connect_Port.Text, out port) && port >= IPEndPoint.MinPort && port <= IPEndPoint.MaxPort;
                if (!ipVaild)
                {
                    MessageBox.Show("请输入正确的IP地址。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                if (!portVaild)
                {
                    MessageBox.Show("请输入正确的端口。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                IPEndPoint ep;
                if (cb_Connect_Type.SelectedIndex == 1)
                {
                     ep = new IPEndPoint(IPAddress.Broadcast, port);
                }
                else
                {
                     ep = new IPEndPoint(ip, port);
                }

                _udpSend = new UdpClient();
                // Connect on a UDP socket only fixes the default destination and sends no packet,
                // so success does not show that a peer exists.
                _udpSend.Connect(ep);
                _m.SetButtonText(btn_Connect,"断开");
                _m.SetButtonTag(btn_Connect,1);
                _m.SetControlEnabled(txt_Connect_IP,false);
                _m.SetControlEnabled(txt_Connect_Port,false);
                _m.SetControlEnabled(cb_Connect_Type,false);
                _m.SetButtonEnabled(btn_Send,true);
            }
            else
            {
                _udpSend.Close();
                _m.SetButtonText(btn_Connect, "连接");
                _m.SetButtonTag(btn_Connect, 0);
                _m.SetControlEnabled(txt_Connect_IP, true);
                _m.SetControlEnabled(txt_Connect_Port, true);
                _m.SetControlEnabled(cb_Connect_Type, true);
                _m.SetButtonEnabled(btn_Send, false);
            }
        }

        private void cb_Connect_Type_SelectedIndexChanged(object sender, EventArgs e)
        {
           
        }

        private void btn_ClearReceiveTxt_Click(object sender, EventArgs e)
        {
            // Both the list and the box are cleared, so the next datagram's rebuild does not bring
            // old bytes back.
            _receiveByteList.Clear();
            txt_ReceiveMsg.Clear();
        }

        private void btn_Send_Click(object sender, EventArgs e)
        {
            byte[] sendBytes;
            sendBytes = GetSendBytes();

            // When connected, the send uses the connected socket; otherwise it repeats the connect
            // validation and sends once through a temporary client.
            if (btn_Connect.Tag.ToString() == "1")
            {
                _udpSend.Send(sendBytes, sendBytes.Length);
            }
            else
            {
                UdpClient client = new UdpClient();

                IPAddress ip;
                int port = 0;
                bool ipVaild = IPAddress.TryParse(txt_Connect_IP.Text, out ip);
                bool portVaild = int.TryParse(txt_Connect_Port.Text, out port) && port >= IPEndPoint.MinPort && port <= IPEndPoint.MaxPort;
                if (!ipVaild)
                {
                    MessageBox.Show("请输入正确的IP地址。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                if (!portVaild)
                {
                    MessageBox.Show("请输入正确的端口。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                IPEndPoint ep;
                if (cb_Connect_Type.SelectedIndex == 1)
                {
                    ep = new IPEndPoint(IPAddress.Broadcast, port);
                }
                else
                {
                    ep = new IPEndPoint(ip, port);
                }
               
                client.Send(sendBytes, sendBytes.Length, ep);
                client.Close();
            }
        }

        private byte[] GetSendBytes()
        {
            byte[] bytes;
            if (!cb_SendHex.Checked)
            {
                // Plain text is encoded with the system default encoding, the same one used to
                // decode received bytes.
                bytes = Encoding.Default.GetBytes(txt_SendMsg.Text);
            }
            else
            {
                bytes = Hex.HexStringToHexByte(txt_SendMsg.Text);
            }
            return bytes;
        }
        private void btn_ClearSend_Click(object sender, EventArgs e)
        {
            txt_SendMsg.Clear();
        }

        private void cb_ReceiveHex_CheckedChanged(object sender, EventArgs e)
        {
            // Re-renders every buffered byte in the new mode, including bytes first shown in the
            // other form.
            ShowReceiveText();
        }

        private void cb_SendHex_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Converts the existing text so that it stays in the form the new mode expects.
                if (cb_SendHex.Checked)
                {
                    txt_SendMsg.Text = Hex.StringToHexString(txt_SendMsg.Text);
                }
                else
                {
                    txt_SendMsg.Text = Hex.HexStringToString(txt_SendMsg.Text);
                }
            }
            catch
            {
                MessageBox.Show("切换失败.", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Setting Checked raises CheckedChanged again, so this handler runs once more,
                // converting the unchanged text in the opposite direction.
                cb_SendHex.Checked = !cb_SendHex.Checked;
            }
        }

        private void Frm_Udp_FormClosing(object sender, FormClosingEventArgs e)
        {
            //停止监听线程
            if (_thread_Listen != null)
            {
                _thread_Listen.Abort();
                // The Join waits at most 100 ms so that closing is not held up; the sockets are
                // closed after it.
                _thread_Listen.Join(100);
            }

            if (_udpServer != null)
            {
                _udpServer.Close();
            }
            if (_udpSend != null)
            {
                _udpSend.Close();
            }
        }


     

    
       
    }
}
