// Stand-in for DockPanelSuite (WeifenLuo.WinFormsUI.Docking), which the NuGet registry here does not serve.
// It holds only what TCPUDP uses: DockContent, the base class of its windows, as a plain Form.
using System.Windows.Forms;

namespace WeifenLuo.WinFormsUI.Docking
{
    public class DockContent : Form
    {
    }
}
