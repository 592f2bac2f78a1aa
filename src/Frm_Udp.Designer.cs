namespace TCPUDP
{
    partial class Frm_Udp
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Frm_Udp));
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txt_Connect_Port = new System.Windows.Forms.TextBox();
            this.cb_Connect_Type = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.btn_Connect = new System.Windows.Forms.Button();
            this.txt_Connect_IP = new System.Windows.Forms.TextBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btn_Listen = new System.Windows.Forms.Button();
            this.txt_Listen_Port = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.splitContainer_Udp = new System.Windows.Forms.SplitContainer();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.cb_PauseReceive = new System.Windows.Forms.CheckBox();
            this.btn_ClearReceiveTxt = new System.Windows.Forms.Button();
            this.cb_ReceiveHex = new System.Windows.Forms.CheckBox();
            this.txt_ReceiveMsg = new System.Windows.Forms.RichTextBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.btn_ClearSend = new System.Windows.Forms.Button();
            this.cb_SendHex = new System.Windows.Forms.CheckBox();
            this.btn_Send = new System.Windows.Forms.Button();
            this.txt_SendMsg = new System.Windows.Forms.RichTextBox();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.splitContainer_Udp.Panel1.SuspendLayout();
            this.splitContainer_Udp.Panel2.SuspendLayout();
            this.splitContainer_Udp.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.label5);
            this.groupBox2.Controls.Add(this.txt_Connect_Port);
            this.groupBox2.Controls.Add(this.cb_Connect_Type);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.Controls.Add(this.btn_Connect);
            this.groupBox2.Controls.Add(this.txt_Connect_IP);
            this.groupBox2.Location = new System.Drawing.Point(12, 104);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(200, 143);
            this.groupBox2.TabIndex = 3;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "连接设置";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(13, 83);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(65, 12);
            this.label5.TabIndex = 11;
            this.label5.Text = "目标端口：";
            // 
            // txt_Connect_Port
            // 
            this.txt_Connect_Port.Location = new System.Drawing.Point(84, 80);
            this.txt_Connect_Port.Name = "txt_Connect_Port";
            this.txt_Connect_Port.Size = new System.Drawing.Size(96, 21);
            this.txt_Connect_Port.TabIndex = 4;
            // 
            // cb_Connect_Type
            // 
            this.cb_Connect_Type.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_Connect_Type.FormattingEnabled = true;
            this.cb_Connect_Type.Items.AddRange(new object[] {
            "UDP",
            "UDP（组播）"});
            this.cb_Connect_Type.Location = new System.Drawing.Point(84, 20);
            this.cb_Connect_Type.Name = "cb_Connect_Type";
            this.cb_Connect_Type.Size = new System.Drawing.Size(96, 20);
            this.cb_Connect_Type.TabIndex = 2;
            this.cb_Connect_Type.SelectedIndexChanged += new System.EventHandler(this.cb_Connect_Type_SelectedIndexChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(13, 23);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(65, 12);
            this.label3.TabIndex = 9;
            this.label3.Text = "连接类型：";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(13, 53);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(53, 12);
            this.label4.TabIndex = 6;
            this.label4.Text = "目标IP：";
            // 
            // btn_Connect
            // 
            this.btn_Connect.Location = new System.Drawing.Point(105, 107);
            this.btn_Connect.Name = "btn_Connect";
            this.btn_Connect.Size = new System.Drawing.Size(75, 23);
            this.btn_Connect.TabIndex = 5;
            this.btn_Connect.Tag = "0";
            this.btn_Connect.Text = "连接";
            this.btn_Connect.UseVisualStyleBackColor = true;
            this.btn_Connect.Click += new System.EventHandler(this.btn_Connect_Click);
            // 
            // txt_Connect_IP
            // 
            this.txt_Connect_IP.Location = new System.Drawing.Point(84, 50);
            this.txt_Connect_IP.Name = "txt_Connect_IP";
            this.txt_Connect_IP.Size = new System.Drawing.Size(96, 21);
            this.txt_Connect_IP.TabIndex = 3;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btn_Listen);
            this.groupBox1.Controls.Add(this.txt_Listen_Port);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(200, 86);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "监听设置";
            // 
            // btn_Listen
            // 
            this.btn_Listen.Location = new System.Drawing.Point(107, 51);
            this.btn_Listen.Name = "btn_Listen";
            this.btn_Listen.Size = new System.Drawing.Size(75, 23);
            this.btn_Listen.TabIndex = 1;
            this.btn_Listen.Tag = "0";
            this.btn_Listen.Text = "监听";
            this.btn_Listen.UseVisualStyleBackColor = true;
            this.btn_Listen.Click += new System.EventHandler(this.btn_Listen_Click);
            // 
            // txt_Listen_Port
            // 
            this.txt_Listen_Port.Location = new System.Drawing.Point(86, 24);
            this.txt_Listen_Port.Name = "txt_Listen_Port";
            this.txt_Listen_Port.Size = new System.Drawing.Size(96, 21);
            this.txt_Listen_Port.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(15, 27);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 12);
            this.label1.TabIndex = 1;
            this.label1.Text = "本机端口：";
            // 
            // splitContainer_Udp
            // 
            this.splitContainer_Udp.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.splitContainer_Udp.Location = new System.Drawing.Point(227, 12);
            this.splitContainer_Udp.Name = "splitContainer_Udp";
            this.splitContainer_Udp.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer_Udp.Panel1
            // 
            this.splitContainer_Udp.Panel1.Controls.Add(this.groupBox3);
            // 
            // splitContainer_Udp.Panel2
            // 
            this.splitContainer_Udp.Panel2.Controls.Add(this.groupBox4);
            this.splitContainer_Udp.Size = new System.Drawing.Size(453, 505);
            this.splitContainer_Udp.SplitterDistance = 277;
            this.splitContainer_Udp.TabIndex = 4;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.cb_PauseReceive);
            this.groupBox3.Controls.Add(this.btn_ClearReceiveTxt);
            this.groupBox3.Controls.Add(this.cb_ReceiveHex);
            this.groupBox3.Controls.Add(this.txt_ReceiveMsg);
            this.groupBox3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox3.Location = new System.Drawing.Point(0, 0);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(453, 277);
            this.groupBox3.TabIndex = 0;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "接收区";
            // 
            // cb_PauseReceive
            // 
            this.cb_PauseReceive.AutoSize = true;
            this.cb_PauseReceive.Location = new System.Drawing.Point(84, 20);
            this.cb_PauseReceive.Name = "cb_PauseReceive";
            this.cb_PauseReceive.Size = new System.Drawing.Size(72, 16);
            this.cb_PauseReceive.TabIndex = 1;
            this.cb_PauseReceive.Text = "暂停显示";
            this.cb_PauseReceive.UseVisualStyleBackColor = true;
            // 
            // btn_ClearReceiveTxt
            // 
            this.btn_ClearReceiveTxt.Location = new System.Drawing.Point(161, 16);
            this.btn_ClearReceiveTxt.Name = "btn_ClearReceiveTxt";
            this.btn_ClearReceiveTxt.Size = new System.Drawing.Size(48, 23);
            this.btn_ClearReceiveTxt.TabIndex = 8;
            this.btn_ClearReceiveTxt.Text = "清空";
            this.btn_ClearReceiveTxt.UseVisualStyleBackColor = true;
            this.btn_ClearReceiveTxt.Click += new System.EventHandler(this.btn_ClearReceiveTxt_Click);
            // 
            // cb_ReceiveHex
            // 
            this.cb_ReceiveHex.AutoSize = true;
            this.cb_ReceiveHex.Location = new System.Drawing.Point(6, 20);
            this.cb_ReceiveHex.Name = "cb_ReceiveHex";
            this.cb_ReceiveHex.Size = new System.Drawing.Size(72, 16);
            this.cb_ReceiveHex.TabIndex = 6;
            this.cb_ReceiveHex.Text = "按16进制";
            this.cb_ReceiveHex.UseVisualStyleBackColor = true;
            this.cb_ReceiveHex.CheckedChanged += new System.EventHandler(this.cb_ReceiveHex_CheckedChanged);
            // 
            // txt_ReceiveMsg
            // 
            this.txt_ReceiveMsg.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txt_ReceiveMsg.Location = new System.Drawing.Point(6, 45);
            this.txt_ReceiveMsg.Name = "txt_ReceiveMsg";
            this.txt_ReceiveMsg.Size = new System.Drawing.Size(441, 226);
            this.txt_ReceiveMsg.TabIndex = 0;
            this.txt_ReceiveMsg.Text = "";
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.btn_ClearSend);
            this.groupBox4.Controls.Add(this.cb_SendHex);
            this.groupBox4.Controls.Add(this.btn_Send);
            this.groupBox4.Controls.Add(this.txt_SendMsg);
            this.groupBox4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox4.Location = new System.Drawing.Point(0, 0);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(453, 224);
            this.groupBox4.TabIndex = 0;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "发送区";
            // 
            // btn_ClearSend
            // 
            this.btn_ClearSend.Location = new System.Drawing.Point(161, 20);
            this.btn_ClearSend.Name = "btn_ClearSend";
            this.btn_ClearSend.Size = new System.Drawing.Size(48, 23);
            this.btn_ClearSend.TabIndex = 8;
            this.btn_ClearSend.Text = "清空";
            this.btn_ClearSend.UseVisualStyleBackColor = true;
            this.btn_ClearSend.Click += new System.EventHandler(this.btn_ClearSend_Click);
            // 
            // cb_SendHex
            // 
            this.cb_SendHex.AutoSize = true;
            this.cb_SendHex.Location = new System.Drawing.Point(68, 24);
            this.cb_SendHex.Name = "cb_SendHex";
            this.cb_SendHex.Size = new System.Drawing.Size(72, 16);
            this.cb_SendHex.TabIndex = 6;
            this.cb_SendHex.Text = "按16进制";
            this.cb_SendHex.UseVisualStyleBackColor = true;
            this.cb_SendHex.CheckedChanged += new System.EventHandler(this.cb_SendHex_CheckedChanged);
            // 
            // btn_Send
            // 
            this.btn_Send.Enabled = false;
            this.btn_Send.Location = new System.Drawing.Point(6, 20);
            this.btn_Send.Name = "btn_Send";
            this.btn_Send.Size = new System.Drawing.Size(56, 23);
            this.btn_Send.TabIndex = 1;
            this.btn_Send.Text = "发送";
            this.btn_Send.UseVisualStyleBackColor = true;
            this.btn_Send.Click += new System.EventHandler(this.btn_Send_Click);
            // 
            // txt_SendMsg
            // 
            this.txt_SendMsg.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txt_SendMsg.Location = new System.Drawing.Point(6, 49);
            this.txt_SendMsg.Name = "txt_SendMsg";
            this.txt_SendMsg.Size = new System.Drawing.Size(441, 169);
            this.txt_SendMsg.TabIndex = 0;
            this.txt_SendMsg.Text = "";
            // 
            // Frm_Udp
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(692, 529);
            this.Controls.Add(this.splitContainer_Udp);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "Frm_Udp";
            this.Text = "UDP";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Frm_Udp_FormClosing);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.splitContainer_Udp.Panel1.ResumeLayout(false);
            this.splitContainer_Udp.Panel2.ResumeLayout(false);
            this.splitContainer_Udp.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txt_Connect_Port;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Button btn_Connect;
        private System.Windows.Forms.TextBox txt_Connect_IP;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button btn_Listen;
        private System.Windows.Forms.TextBox txt_Listen_Port;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.SplitContainer splitContainer_Udp;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.RichTextBox txt_ReceiveMsg;
        private System.Windows.Forms.CheckBox cb_ReceiveHex;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.Button btn_ClearReceiveTxt;
        private System.Windows.Forms.CheckBox cb_PauseReceive;
        private System.Windows.Forms.Button btn_Send;
        private System.Windows.Forms.RichTextBox txt_SendMsg;
        private System.Windows.Forms.CheckBox cb_SendHex;
        private System.Windows.Forms.Button btn_ClearSend;
        private System.Windows.Forms.ComboBox cb_Connect_Type;
        private System.Windows.Forms.Label label3;
    }
}
