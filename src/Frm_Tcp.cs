/*
 * A dockable WinForms TCP test tool that runs either as a server on a local port or as a client to
 * a typed IP and port; the UI disables the other mode while one is active. In server mode
 * btn_Listen_Click starts a TcpListener and a thread running TcpListen, which serves one accepted
 * client at a time. In client mode btn_Connect_Click connects a TcpClient and starts TcpSendListen
 * to read its stream. Both read loops append to the shared _receiveByteList, and ShowReceiveText
 * redraws the whole list as hex or text. _workType picks the stream btn_Send_Click writes to, and
 * each button's Tag ("0"/"1") records whether its next click starts or stops.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Net.Sockets;
using System.Net;
using System.Threading;
using SolutionPlatform.Window.Forms;
using SolutionPlatform.Text;


namespace TCPUDP
{

    public class Frm_Tcp : WeifenLuo.WinFormsUI.Docking.DockContent
    {
        private IContainer components = null;
        private SplitContainer splitContainer_Tcp;
        private GroupBox groupBox3;
        private CheckBox cb_PauseReceive;
        private Button btn_ClearReceiveTxt;
        private CheckBox cb_ReceiveHex;
        private RichTextBox txt_ReceiveMsg;
        private GroupBox groupBox4;
        private Button btn_ClearSend;
        private CheckBox cb_SendHex;
        private Button btn_Send;
        private RichTextBox txt_SendMsg;
        private GroupBox groupBox2;
        private Label label5;
        private TextBox txt_Connect_Port;
        private Label label4;
        private Button btn_Connect;
        private TextBox txt_Connect_IP;
        private GroupBox groupBox1;
        private Button btn_Listen;
        private TextBox txt_Listen_Port;
        private Label label1;
        private StatusStrip statusStrip_TCP;
        private ToolStripStatusLabel tslbl_workType;
        private ToolStripStatusLabel tslbl_Local;
        private ToolStripStatusLabel tslbl_Remote;

        /// <summary>
        /// Helper used for every control update in this class, including calls made from the worker
        /// threads.
        /// </summary>
        Methods _th = new Methods();

        /// <summary>
        /// -1 means idle; btn_Send_Click treats any value other than 0 as client mode.
        /// </summary>
        int _workType = -1; //服务器0;客户端1

        int _listenPort = 0;
        IPEndPoint _tcpListenEndPoint = null;
        Thread _thread_Listen = null;//监听线程
        Thread _thread_SendListen = null;//发送监听线程

        TcpListener _tcpListenServer = null;
        /// <summary>
        /// Holds every received byte (boxed) since the last clear, so the receive view can be
        /// redrawn in either format; it only grows until btn_ClearReceiveTxt_Click empties it.
        /// </summary>
        ArrayList _receiveByteList = new ArrayList();

        /// <summary>
        /// Loop condition for TcpListen; btn_Listen_Click clears it when stopping.
        /// </summary>
        bool _t_Tcp_Listening = false;

        /// <summary>
        /// In server mode this holds the currently accepted connection; each accept replaces it,
        /// and btn_Send_Click writes to it.
        /// </summary>
        TcpClient _tcpClient = null;//客户端::connect后
        TcpClient _tcpServerClient = null;//客户端::没有autoaccept

        /// <summary>
        /// Stream of _tcpServerClient, read by TcpSendListen and written by btn_Send_Click.
        /// </summary>
        NetworkStream _stream = null;

        public Frm_Tcp()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(Frm_Tcp));
            this.splitContainer_Tcp = new SplitContainer();
            this.groupBox3 = new GroupBox();
            this.cb_PauseReceive = new CheckBox();
            this.btn_ClearReceiveTxt = new Button();
            this.cb_ReceiveHex = new CheckBox();
            this.txt_ReceiveMsg = new RichTextBox();
            this.groupBox4 = new GroupBox();
            this.btn_ClearSend = new Button();
            this.cb_SendHex = new CheckBox();
            this.btn_Send = new Button();
            this.txt_SendMsg = new RichTextBox();
            this.groupBox2 = new GroupBox();
            this.label5 = new Label();
            this.txt_Connect_Port = new TextBox();
            this.label4 = new Label();
            this.btn_Connect = new Button();
            this.txt_Connect_IP = new TextBox();
            this.groupBox1 = new GroupBox();
            this.btn_Listen = new Button();
            this.txt_Listen_Port = new TextBox();
            this.label1 = new Label();
            this.statusStrip_TCP = new StatusStrip();
            this.tslbl_workType = new ToolStripStatusLabel();
            this.tslbl_Local = new ToolStripStatusLabel();
            this.tslbl_Remote = new ToolStripStatusLabel();
            this.splitContainer_Tcp.Panel1.SuspendLayout();
            this.splitContainer_Tcp.Panel2.SuspendLayout();
            this.splitContainer_Tcp.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.statusStrip_TCP.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer_Tcp
            // 
            this.splitContainer_Tcp.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.splitContainer_Tcp.Location = new Point(227, 12);
            this.splitContainer_Tcp.Name = "splitContainer_Tcp";
            this.splitContainer_Tcp.Orientation = Orientation.Horizontal;
            this.splitContainer_Tcp.Panel1.Controls.Add(this.groupBox3);
            this.splitContainer_Tcp.Panel2.Controls.Add(this.groupBox4);
            this.splitContainer_Tcp.Size = new Size(638, 305);
            this.splitContainer_Tcp.SplitterDistance = 166;
            this.splitContainer_Tcp.TabIndex = 7;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.cb_PauseReceive);
            this.groupBox3.Controls.Add(this.btn_ClearReceiveTxt);
            this.groupBox3.Controls.Add(this.cb_ReceiveHex);
            this.groupBox3.Controls.Add(this.txt_ReceiveMsg);
            this.groupBox3.Dock = DockStyle.Fill;
            this.groupBox3.Location = new Point(0, 0);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new Size(638, 166);
            this.groupBox3.TabIndex = 0;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "接收区";
            // 
            // cb_PauseReceive
            // 
            this.cb_PauseReceive.AutoSize = true;
            this.cb_PauseReceive.Location = new Point(84, 20);
            this.cb_PauseReceive.Name = "cb_PauseReceive";
            this.cb_PauseReceive.Size = new Size(72, 16);
            this.cb_PauseReceive.TabIndex = 7;
            this.cb_PauseReceive.Text = "暂停显示";
            this.cb_PauseReceive.UseVisualStyleBackColor = true;
            // 
            // btn_ClearReceiveTxt
            // 
            this.btn_ClearReceiveTxt.Location = new Point(161, 16);
            this.btn_ClearReceiveTxt.Name = "btn_ClearReceiveTxt";
            this.btn_ClearReceiveTxt.Size = new Size(48, 23);
            this.btn_ClearReceiveTxt.TabIndex = 6;
            this.btn_ClearReceiveTxt.Text = "清空";
            this.btn_ClearReceiveTxt.UseVisualStyleBackColor = true;
            this.btn_ClearReceiveTxt.Click += new EventHandler(this.btn_ClearReceiveTxt_Click);
            // 
            // cb_ReceiveHex
            // 
            this.cb_ReceiveHex.AutoSize = true;
            this.cb_ReceiveHex.Location = new Point(6, 20);
            this.cb_ReceiveHex.Name = "cb_ReceiveHex";
            this.cb_ReceiveHex.Size = new Size(72, 16);
            this.cb_ReceiveHex.TabIndex = 5;
            this.cb_ReceiveHex.Text = "按16进制";
            this.cb_ReceiveHex.UseVisualStyleBackColor = true;
            this.cb_ReceiveHex.CheckedChanged += new EventHandler(this.cb_ReceiveHex_CheckedChanged);
            // 
            // txt_ReceiveMsg
            // 
            this.txt_ReceiveMsg.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.txt_ReceiveMsg.Location = new Point(6, 45);
            this.txt_ReceiveMsg.Name = "txt_ReceiveMsg";
            this.txt_ReceiveMsg.Size = new Size(626, 115);
            this.txt_ReceiveMsg.TabIndex = 0;
            this.txt_ReceiveMsg.Text = "";
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.btn_ClearSend);
            this.groupBox4.Controls.Add(this.cb_SendHex);
            this.groupBox4.Controls.Add(this.btn_Send);
            this.groupBox4.Controls.Add(this.txt_SendMsg);
            this.groupBox4.Dock = DockStyle.Fill;
            this.groupBox4.Location = new Point(0, 0);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new Size(638, 135);
            this.groupBox4.TabIndex = 0;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "发送区";
            // 
            // btn_ClearSend
            // 
            this.btn_ClearSend.Location = new Point(161, 20);
            this.btn_ClearSend.Name = "btn_ClearSend";
            this.btn_ClearSend.Size = new Size(48, 23);
            this.btn_ClearSend.TabIndex = 8;
            this.btn_ClearSend.Text = "清空";
            this.btn_ClearSend.UseVisualStyleBackColor = true;
            this.btn_ClearSend.Click += new EventHandler(this.btn_ClearSend_Click);
            // 
            // cb_SendHex
            // 
            this.cb_SendHex.AutoSize = true;
            this.cb_SendHex.Location = new Point(68, 24);
            this.cb_SendHex.Name = "cb_SendHex";
            this.cb_SendHex.Size = new Size(72, 16);
            this.cb_SendHex.TabIndex = 8;
            this.cb_SendHex.Text = "按16进制";
            this.cb_SendHex.UseVisualStyleBackColor = true;
            this.cb_SendHex.CheckedChanged += new EventHandler(this.cb_SendHex_CheckedChanged);
            // 
            // btn_Send
            // 
            this.btn_Send.Enabled = false;
            this.btn_Send.Location = new Point(6, 20);
            this.btn_Send.Name = "btn_Send";
            this.btn_Send.Size = new Size(56, 23);
            this.btn_Send.TabIndex = 1;
            this.btn_Send.Text = "发送";
            this.btn_Send.UseVisualStyleBackColor = true;
            this.btn_Send.Click += new EventHandler(this.btn_Send_Click);
            // 
            // txt_SendMsg
            // 
            this.txt_SendMsg.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.txt_SendMsg.Location = new Point(6, 49);
            this.txt_SendMsg.Name = "txt_SendMsg";
            this.txt_SendMsg.Size = new Size(626, 80);
            this.txt_SendMsg.TabIndex = 0;
            this.txt_SendMsg.Text = "";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.label5);
            this.groupBox2.Controls.Add(this.txt_Connect_Port);
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.Controls.Add(this.btn_Connect);
            this.groupBox2.Controls.Add(this.txt_Connect_IP);
            this.groupBox2.Location = new Point(12, 104);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new Size(200, 118);
            this.groupBox2.TabIndex = 6;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "客户端模式";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new Point(13, 53);
            this.label5.Name = "label5";
            this.label5.Size = new Size(65, 12);
            this.label5.TabIndex = 11;
            this.label5.Text = "目标端口：";
            // 
            // txt_Connect_Port
            // 
            this.txt_Connect_Port.Location = new Point(84, 50);
            this.txt_Connect_Port.Name = "txt_Connect_Port";
            this.txt_Connect_Port.Size = new Size(96, 21);
            this.txt_Connect_Port.TabIndex = 3;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new Point(13, 23);
            this.label4.Name = "label4";
            this.label4.Size = new Size(53, 12);
            this.label4.TabIndex = 6;
            this.label4.Text = "目标IP：";
            // 
            // btn_Connect
            // 
            this.btn_Connect.Location = new Point(107, 77);
            this.btn_Connect.Name = "btn_Connect";
            this.btn_Connect.Size = new Size(75, 23);
            this.btn_Connect.TabIndex = 4;
            this.btn_Connect.Tag = "0";
            this.btn_Connect.Text = "连接";
            this.btn_Connect.UseVisualStyleBackColor = true;
            this.btn_Connect.Click += new EventHandler(this.btn_Connect_Click);
            // 
            // txt_Connect_IP
            // 
            this.txt_Connect_IP.Location = new Point(84, 20);
            this.txt_Connect_IP.Name = "txt_Connect_IP";
            this.txt_Connect_IP.Size = new Size(96, 21);
            this.txt_Connect_IP.TabIndex = 2;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btn_Listen);
            this.groupBox1.Controls.Add(this.txt_Listen_Port);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Location = new Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(200, 86);
            this.groupBox1.TabIndex = 5;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "服务器模式";
            // 
            // btn_Listen
            // 
            this.btn_Listen.Location = new Point(107, 51);
            this.btn_Listen.Name = "btn_Listen";
            this.btn_Listen.Size = new Size(75, 23);
            this.btn_Listen.TabIndex = 1;
            this.btn_Listen.Tag = "0";
            this.btn_Listen.Text = "监听";
            this.btn_Listen.UseVisualStyleBackColor = true;
            this.btn_Listen.Click += new EventHandler(this.btn_Listen_Click);
            // 
            // txt_Listen_Port
            // 
            this.txt_Listen_Port.Location = new Point(86, 18);
            this.txt_Listen_Port.Name = "txt_Listen_Port";
            this.txt_Listen_Port.Size = new Size(96, 21);
            this.txt_Listen_Port.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(15, 21);
            this.label1.Name = "label1";
            this.label1.Size = new Size(65, 12);
            this.label1.TabIndex = 1;
            this.label1.Text = "本机端口：";
            // 
            // statusStrip_TCP
            // 
            this.statusStrip_TCP.Items.AddRange(new ToolStripItem[] {
                this.tslbl_workType,
                this.tslbl_Local,
                this.tslbl_Remote});
            this.statusStrip_TCP.Location = new Point(0, 462);
            this.statusStrip_TCP.Name = "statusStrip_TCP";
            this.statusStrip_TCP.Size = new Size(877, 22);
            this.statusStrip_TCP.TabIndex = 8;
            this.statusStrip_TCP.Text = "statusStrip1";
            this.statusStrip_TCP.Visible = false;
            // 
            // tslbl_workType
            // 
            this.tslbl_workType.AutoSize = false;
            this.tslbl_workType.BorderStyle = Border3DStyle.Adjust;
            this.tslbl_workType.Name = "tslbl_workType";
            this.tslbl_workType.Size = new Size(100, 17);
            // 
            // tslbl_Local
            // 
            this.tslbl_Local.Name = "tslbl_Local";
            this.tslbl_Local.Size = new Size(109, 17);
            this.tslbl_Local.Text = "toolStripStatusLabel1";
            // 
            // tslbl_Remote
            // 
            this.tslbl_Remote.Name = "tslbl_Remote";
            this.tslbl_Remote.Size = new Size(109, 17);
            this.tslbl_Remote.Text = "toolStripStatusLabel1";
            // 
            // Frm_Tcp
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(877, 329);
            this.Controls.Add(this.statusStrip_TCP);
            this.Controls.Add(this.splitContainer_Tcp);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.Name = "Frm_Tcp";
            this.Text = "TCP";
            this.FormClosing += new FormClosingEventHandler(this.Frm_Tcp_FormClosing);
            this.splitContainer_Tcp.Panel1.ResumeLayout(false);
            this.splitContainer_Tcp.Panel2.ResumeLayout(false);
            this.splitContainer_Tcp.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.statusStrip_TCP.ResumeLayout(false);
            this.statusStrip_TCP.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void btn_Listen_Click(object sender, EventArgs e)
        {
            // The port is parsed before the mode is checked, so even stopping needs numeric port
            // text; the range is not checked here, and an out-of-range value such as 70000 makes
            // the IPEndPoint constructor throw inside the try below.
            bool b = int.TryParse(txt_Listen_Port.Text, out _listenPort);
            if (!b)
            {
                MessageBox.Show("请输入正确的监听端口。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                txt_Listen_Port.SelectAll();
                txt_Listen_Port.Focus();
                return;
            }
            // Tag 0 means idle; the switch to 1 and the server-mode UI state are set by TcpListen
            // once the thread runs, not here.
            if (int.Parse(btn_Listen.Tag.ToString()) == 0)
            {
                try
                {
                    // IPAddress.Any accepts connections on all local interfaces.
                    _tcpListenEndPoint = new IPEndPoint(IPAddress.Any, _listenPort);
                    _tcpListenServer = new TcpListener(_tcpListenEndPoint);
                    _tcpListenServer.Start();
                    _thread_Listen = new Thread(new ThreadStart(TcpListen));
                    _thread_Listen.Start();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }

            else//复位监听功能
            {
                _t_Tcp_Listening = false;

                if (_tcpClient != null && _tcpClient.Connected)
                    _tcpClient.Close();

                // Stopping the listener makes a blocked AcceptTcpClient throw, which the catch in
                // TcpListen turns into a break out of its loop.
                _tcpListenServer.Stop();
                // Join waits for the thread to end before the controls are reset below.
                _thread_Listen.Abort();
                _thread_Listen.Join();

                _th.SetButtonText(btn_Listen, "监听");
                _th.SetButtonTag(btn_Listen, 0);

                _workType = -1;
                _th.SetControlEnabled(txt_Listen_Port, true);
                _th.SetControlEnabled(txt_Connect_IP, true);
                _th.SetControlEnabled(txt_Connect_Port, true);
                _th.SetControlEnabled(btn_Connect, true);
                _th.SetControlEnabled(btn_Send, false);

                _th.SetStatusStripLabelText(statusStrip_TCP, tslbl_workType, "");

                _th.SetStatusStripLabelColor(statusStrip_TCP, tslbl_workType,
                    SystemColors.Control, SystemColors.ControlText);
            }

        }

        /// <summary>
        /// Runs on _thread_Listen: sets the UI to server mode, then accepts clients one after
        /// another, reading each until it disconnects or a read fails.
        /// </summary>
        public void TcpListen()
        {
            _th.SetButtonText(btn_Listen, "断开");
            _th.SetButtonTag(btn_Listen, 1);//监听

            _workType = 0;
            _th.SetControlEnabled(txt_Listen_Port, false);
            _th.SetControlEnabled(txt_Connect_IP, false);
            _th.SetControlEnabled(txt_Connect_Port, false);
            _th.SetControlEnabled(btn_Connect, false);
            _th.SetControlEnabled(btn_Send, true);

            _th.SetStatusStripLabelText(statusStrip_TCP, tslbl_workType, "服务器工作模式");

            _th.SetStatusStripLabelColor(statusStrip_TCP, tslbl_workType,
                Color.Green, Color.White);

            // At most 256 bytes per read, so a 600-byte burst can arrive as reads of 256, 256 and
            // 88 bytes, each triggering a redraw.
            byte[] recBytes = new byte[256];//接受

            _t_Tcp_Listening = true;
            while (_t_Tcp_Listening)
            {
                try
                {
                    // Blocks until a client connects; a second client waits in the backlog until
                    // the current one is closed.
                    _tcpClient = _tcpListenServer.AcceptTcpClient();
                }
                catch (Exception)
                {
                    break;
                }
                NetworkStream stream = _tcpClient.GetStream();
                int readNum = 0;
                try
                {
                    // Read returns 0 when the peer closes gracefully, ending this client's loop;
                    // an exception ends it too.
                    while ((readNum = stream.Read(recBytes, 0, recBytes.Length)) != 0)//阻塞接收的操作
                    {
                        // While paused, received bytes are dropped rather than kept for later
                        // display.
                        if (!cb_PauseReceive.Checked)
                        {
                            // Copies only readNum bytes because recBytes is reused and may hold
                            // stale data past that point.
                            byte[] receiveByte = new byte[readNum];
                            for (int i = 0; i < readNum; i++)
                            {
                                receiveByte[i] = recBytes[i];
                            }
                            _receiveByteList.AddRange(receiveByte);

                            ShowReceiveText();

                        }

                    }
                }
                catch (Exception)
                {
                }
                // After closing, the outer loop returns to AcceptTcpClient for the next client
                // unless the flag was cleared.
                _tcpClient.Close();
            }

        }

        /// <summary>
        /// Runs on _thread_SendListen in client mode, reading _stream until the server closes or a
        /// read fails, then resetting the UI.
        /// </summary>
        public void TcpSendListen()
        {
            byte[] recBytes = new byte[256];//接受

            int readNum = 0;
            try
            {
                // Same 256-byte chunking and pause handling as the server loop in TcpListen.
                while ((readNum = _stream.Read(recBytes, 0, recBytes.Length)) != 0)//阻塞接收的操作
                {
                    if (!cb_PauseReceive.Checked)
                    {
                        byte[] receiveByte = new byte[readNum];
                        for (int i = 0; i < readNum; i++)
                        {
                            receiveByte[i] = recBytes[i];
                        }

                        _receiveByteList.AddRange(receiveByte);

                        ShowReceiveText();

                    }
                }
            }
            catch (Exception)
            {
            }

            if (_tcpServerClient != null)
                _tcpServerClient.Close();

            // Queued onto the UI thread; Tag "1" means the user has not disconnected, so a remote
            // close goes through the same disconnect branch as a button click.
            this.BeginInvoke(new MethodInvoker(delegate
            {
                if (btn_Connect.Tag.ToString().Equals("1"))//对方断开
                    btn_Connect_Click(btn_Connect, EventArgs.Empty);
            }));
        }

        /// <summary>
        /// Rebuilds the full display from all buffered bytes each time, so the format can change
        /// after the fact.
        /// </summary>
        private void ShowReceiveText()
        {
            byte[] receiveByte = new byte[_receiveByteList.Count];
            for (int i = 0; i < _receiveByteList.Count; i++)
            {
                receiveByte[i] = (byte)_receiveByteList[i];
            }

            StringBuilder sb = new StringBuilder();

            if (cb_ReceiveHex.Checked)
            {
                // BitConverter yields pairs joined by dashes, e.g. "48-65-6C", which the replace
                // turns into "48 65 6C".
                sb.Append(BitConverter.ToString(receiveByte));
                sb = sb.Replace("-", " ");
            }
            else
            {
                // Decodes with the system default encoding, the same one GetSendBytes uses for
                // text.
                sb.Append(Encoding.Default.GetString(receiveByte));
            }

            _th.SetRichTextBoxText(txt_ReceiveMsg, sb.ToString(), Color.Black);
        }

        private void btn_ClearReceiveTxt_Click(object sender, EventArgs e)
        {
            // Both are cleared so the next redraw does not bring back old bytes.
            _receiveByteList.Clear();
            txt_ReceiveMsg.Clear();
        }

        private void cb_ReceiveHex_CheckedChanged(object sender, EventArgs e)
        {
            // Bytes are stored raw, so switching the checkbox only changes how the same data is
            // rendered.
            ShowReceiveText();
        }

        private void btn_Connect_Click(object sender, EventArgs e)
        {
            // Tag "0" means connect, anything else means disconnect.
            if (btn_Connect.Tag.ToString().Equals("0"))
            {
                IPAddress connectIP;
                int connectPort = 0;

                bool bI = IPAddress.TryParse(txt_Connect_IP.Text, out connectIP);
                // Unlike the listen port, this port is range-checked against 0–65535 before use.
                bool bN = int.TryParse(txt_Connect_Port.Text, out connectPort) && connectPort >= IPEndPoint.MinPort && connectPort <= IPEndPoint.MaxPort;

                if (!bI)
                {
                    MessageBox.Show("请输入正确的IP地址。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                if (!bN)
                {
                    MessageBox.Show("请输入正确的端口。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                IPEndPoint remoteEndPoint = new IPEndPoint(connectIP, connectPort);
                _tcpServerClient = new TcpClient();
                try
                {
                    this.Cursor = Cursors.WaitCursor;
                    // Connect blocks the UI thread until it succeeds or throws; the wait cursor
                    // marks that period.
                    _tcpServerClient.Connect(remoteEndPoint);
                }
                catch (Exception ex)
                {
                    this.Cursor = Cursors.Default;

                    MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                this.Cursor = Cursors.Default;

                _stream = _tcpServerClient.GetStream();

                _th.SetButtonText(btn_Connect, "断开");

                _th.SetControlEnabled(txt_Connect_IP, false);
                _th.SetControlEnabled(txt_Connect_Port, false);
                _th.SetControlEnabled(txt_Listen_Port, false);
                _th.SetControlEnabled(btn_Listen, false);
                _th.SetControlEnabled(btn_Send, true);

                // Tag 1 makes the next click disconnect and lets TcpSendListen detect a remote
                // close.
                _th.SetButtonTag(btn_Connect, 1);

                _workType = 1;
                // Started only after _stream is assigned, since TcpSendListen reads from it
                // immediately.
                _thread_SendListen = new Thread(new ThreadStart(TcpSendListen));
                _thread_SendListen.Start();

                _th.SetStatusStripLabelText(statusStrip_TCP, tslbl_workType, "客户端工作模式");

                _th.SetStatusStripLabelColor(statusStrip_TCP, tslbl_workType,
                    Color.Blue, Color.White);
            }
            else
            {
                if (_tcpServerClient != null && _tcpServerClient.Connected)
                    _tcpServerClient.Close();

                // The reader thread is stopped and joined before the UI is switched back to idle.
                _thread_SendListen.Abort();
                _thread_SendListen.Join();
                _tcpServerClient.Close();

                _th.SetButtonText(btn_Connect, "连接");
                _th.SetButtonTag(btn_Connect, 0);

                _workType = -1;

                _th.SetControlEnabled(txt_Connect_IP, true);
                _th.SetControlEnabled(txt_Connect_Port, true);
                _th.SetControlEnabled(btn_Send, false);

                _th.SetControlEnabled(txt_Listen_Port, true);
                _th.SetControlEnabled(btn_Listen, true);

                _th.SetStatusStripLabelText(statusStrip_TCP, tslbl_workType, "");

                _th.SetStatusStripLabelColor(statusStrip_TCP, tslbl_workType,
                    SystemColors.Control, SystemColors.ControlText);
            }
        }

        private void btn_Send_Click(object sender, EventArgs e)
        {
            // Encoding happens outside the try, so only the write errors are reported in the
            // message box.
            byte[] b = GetSendBytes();

            try
            {
                // Server mode writes to the last accepted client; with none accepted yet,
                // _tcpClient is null and the exception lands in the catch.
                if (_workType == 0)//服务器模式
                {
                    NetworkStream stream = _tcpClient.GetStream();
                    stream.Write(b, 0, b.Length);
                }
                else//客户端模式
                {
                    _stream.Write(b, 0, b.Length);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }

        private byte[] GetSendBytes()
        {
            byte[] result;
            // Plain text uses the system default encoding; hex mode parses the box text as hex
            // digits.
            if (!cb_SendHex.Checked)
            {
                result = Encoding.Default.GetBytes(txt_SendMsg.Text);
            }
            else
            {
                result = Hex.HexStringToHexByte(txt_SendMsg.Text);
            }

            return result;
        }

        private void btn_ClearSend_Click(object sender, EventArgs e)
        {
            txt_SendMsg.Clear();
        }

        /// <summary>
        /// Converts the send box text in place between plain and hex form; if conversion throws,
        /// flipping the checkbox back re-enters this handler with the opposite state.
        /// </summary>
        private void cb_SendHex_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (cb_SendHex.Checked)//按16进制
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
                cb_SendHex.Checked = !cb_SendHex.Checked;
            }
        }

        /// <summary>
        /// Each thread gets at most 100 ms to finish so closing is not held up, then the listener
        /// and both sockets are closed.
        /// </summary>
        private void Frm_Tcp_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (_thread_Listen != null)
            {
                _thread_Listen.Abort();
                _thread_Listen.Join(100);
            }
            if (_thread_SendListen != null)
            {
                _thread_SendListen.Abort();
                _thread_SendListen.Join(100);
            }

            if (_tcpListenServer != null)
                _tcpListenServer.Stop();

            if (_tcpClient != null)
                _tcpClient.Close();

            if (_tcpServerClient != null)
                _tcpServerClient.Close();

        }
    }
}
