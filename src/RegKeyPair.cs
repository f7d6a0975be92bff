/*
 * Holds a file extension, a file type string and an optional check box, null when omitted.
 */
using System.Windows.Forms;

internal class RegKeyPair
{
  public RegKeyPair(string ext_, string fileType_, CheckBox target_=null)
  {
    this.Ext = ext_;
    this.FileType = fileType_;
    this.Target = target_;
  }

  public string Ext {
    get; set;
  }

  public string FileType {
    get; set;
  }

  public CheckBox Target {
    get; set;
  }
}
