/*
 * Builds an MDI container form, shows the TCP and UDP windows inside it, and runs the message loop
 * on it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace TCPUDP
{
    static class Program
    {
        /// <summary>
        /// 应用程序的主入口点：主窗口中打开TCP、UDP两个窗口。
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Form main = new Form();
            main.Text = "TCPUDP";
            main.IsMdiContainer = true;
            main.Size = new Size(1024, 768);

            Form tcp = new Frm_Tcp();
            // Setting MdiParent before Show opens the window inside the container from the start.
            tcp.MdiParent = main;
            tcp.Show();

            Form udp = new Frm_Udp();
            udp.MdiParent = main;
            udp.Show();

            Application.Run(main);
        }
    }
}
