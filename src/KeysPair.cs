/*
 * Pairs a display string with a Shortcut value; the parameterless constructor uses Shortcut.None
 * and its name for both.
 */
using System.Windows.Forms;

public class KeysPair {
  public KeysPair()
  {
    this.KeyString = Shortcut.None.ToString();
    this.KeyValue = Shortcut.None;
  }

  public KeysPair(string ks_, Shortcut k_)
  {
    this.KeyString = ks_;
    this.KeyValue  = k_;
  }

  /// <summary>
  /// アプリケーション上で、リストボックスとして表示する文字列
  /// </summary>
  public string KeyString {
    get; set;
  }

  public Shortcut KeyValue {
    get; set;
  }
}
