/*
 * Dialog with two date-hour pickers that callers read directly after it closes.
 */
using System.IO.Ports;
using System.Windows.Forms;

namespace TTR01U25
{
  public partial class RngeForm : Form
  {
    // ==================================================================
    public RngeForm()
    {
      InitializeComponent();
    }
  }
}
