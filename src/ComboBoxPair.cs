/*
 * Holds a combo box together with a menu item as two settable references.
 */
using System.Windows.Forms;

public class ComboBoxPair
{
  public ComboBoxPair(ComboBox cmb_, ToolStripMenuItem menu_)
  {
    Cmb  = cmb_;
    Menu = menu_;
  }

  public ComboBox Cmb {
    get; set;
  }

  public ToolStripMenuItem Menu {
    get; set;
  }
}
