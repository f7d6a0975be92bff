/*
 * Bundles a label, a menu item and an optional icon, which defaults to null.
 */
using System.Drawing;
using System.Windows.Forms;

public class MenuPair
{
  public MenuPair(string text, ToolStripMenuItem menu_, Image icon_=null)
  {
    this.Text = text;
    this.Menu = menu_;
    this.Icon = icon_;
  }

  public Image Icon {
    get; set;
  }

  public string Text {
    get; set;
  }

  public ToolStripMenuItem Menu {
    get; set;
  }
}
