/*
 * Dialog that shows serial link settings and hands back the user's choices. The constructor fills
 * every list and turns the caller's stored values into selections. After the dialog closes, the
 * Get_ methods turn those selections back into the same numbers, so the value-to-index mapping
 * must match in both directions. The port list is rebuilt from the system's current serial ports
 * at construction and on each click. IsComExist checks a name against that same system list and
 * needs no form instance.
 */
using System;
using System.Windows.Forms;

namespace TTR01U25
{
    public partial class MdbsForm : System.Windows.Forms.Form
    {
        // ==================================================================
                                                   
        public static string[] Bodes = new string[] {
                                                      "115200",
	                                                  "19200",
                                                      "9600",
                                                      "2400"
                                                    };
        /// <summary>
        /// Order matters: a mode value is its index here, 0 for RTU and 1 for ASCII, both in the
        /// constructor and in Get_Mode.
        /// </summary>
        public static string[] Modes = new string[] {
                                                      "RTU",
	                                                  "ASCII"
                                                    };
        /// <summary>
        /// A stop value is its index here, so 0 is the first entry and 1 the second.
        /// </summary>
        public static string[] Stops = new string[] {
                                                      "Один",
	                                                  "Два"
                                                    };
        // ==================================================================
        public MdbsForm(
                           string port,
                           int bode,
                           int mode,
                           int stop,
                           int addr,
                           int tout
                       )
        {
          InitializeComponent();

          // Fills the port list first, so the stored port is selected only if it exists now;
          // otherwise nothing is selected and Get_Port returns null.
          cmbPort_Click(this, new EventArgs());
          if ((port != null) && (port.Length > 3) && 
              (cmbPort.Items.Contains(port))) 
          {
            cmbPort.SelectedItem = port;
          }  
 
          cmbBode.Items.AddRange(Bodes);
          // The speed is matched as text and must equal an entry of Bodes, e.g. 9600 matches
          // "9600".
          cmbBode.SelectedItem = bode.ToString();
          cmbMode.Items.AddRange(Modes);
          // Masking keeps only the low bit, so any value maps to index 0 or 1; e.g. 3 selects
          // ASCII.
          cmbMode.SelectedIndex = mode & 0x1;
          cmbStop.Items.AddRange(Stops);
          cmbStop.SelectedIndex = stop & 0x1;
          
          for(int i = 1; i < 248; i++) cmbAddr.Items.Add(i.ToString("D3"));
          // Addresses 1 to 247 map to indices 0 to 246; anything above 247, e.g. 250, selects 247.
          cmbAddr.SelectedIndex = ((addr > 247) ? 246 : addr - 1);

          // Caps the timeout to match the 31 entries added below, so 40 selects index 30.
          if(tout > 31) tout = 31;
          for(int i = 1; i < 32; i++) cmbTout.Items.Add(i.ToString());
          cmbTout.SelectedIndex = tout - 1;
        }
        // ------------------------------------------------------------------
        private void cmbPort_Click(object sender, EventArgs e)
        {
          // Clearing drops the current selection, and ports added since the last click now appear.
          cmbPort.Items.Clear();
          string[] ports = System.IO.Ports.SerialPort.GetPortNames();
          // Sorting is by string, so COM10 comes before COM2.
          Array.Sort(ports);
          cmbPort.Items.AddRange(ports);
        }
        // ------------------------------------------------------------------
        internal static bool IsComExist(string port)
        {
          bool b = false;
          
          string[] ps = System.IO.Ports.SerialPort.GetPortNames();
          foreach(string p in ps) 
          {
            // Case-sensitive, so "com3" does not match "COM3".
            if(string.Compare(p, port) == 0) 
            {
              b = true;
              break;
            }
          }
          return b;
        }
        // ==================================================================
        public string Get_Port()
        {
          if(cmbPort.SelectedItem != null) 
          {
	        return cmbPort.SelectedItem.ToString(); 
	      }
	      return null;
        }
        // ------------------------------------------------------------------
        public bool Get_Open()
        {
          return cbOpen.Checked;
        }
        // ------------------------------------------------------------------
        public int Get_Bode()
        {
          // When no speed is selected, SelectedItem is null and Convert.ToInt32 gives 0.
          return Convert.ToInt32(cmbBode.SelectedItem);
        }
        // ------------------------------------------------------------------
        public int Get_Tout()
        {
          // Reverses the constructor's mapping: index 0 means 1 second.
          return cmbTout.SelectedIndex + 1;
        }
        // ------------------------------------------------------------------
        public int Get_Addr()
        {
          return cmbAddr.SelectedIndex + 1;
        }
        // ------------------------------------------------------------------
        public int Get_Mode()
        {
          return cmbMode.SelectedIndex;
        }
        // ------------------------------------------------------------------
        public int Get_Stop()
        {
          return cmbStop.SelectedIndex;
        }
    }
}
