/*
 * Implements a slider on a PictureBox. It paints a bar, a filled part proportional to the value,
 * and a thumb, laid out horizontally or vertically, and it takes its value from left-button clicks
 * and drags. The Value, Maximum and Minimum setters clamp their input so that minimum ≤ value ≤
 * maximum holds. Each setter repaints at once by calling OnPaint on a CreateGraphics surface, and
 * ValueChanged fires only when the stored value changes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace FormsApplication;

public class FakeTrackBar : PictureBox {

  private int value                = 0;
  private int minimum              = 0;
  private int maximum              = 10;
  /// <summary>
  /// Pixels left free at each end of the bar; the track length Width (or Height) - 2 * margin is
  /// shared by drawing and PointToValue.
  /// </summary>
  private int margin               = 12;
  private Size thumbSize           = new Size(19, 19);
  private Color barColorUnselected = Color.DimGray;
  private Color barColorSelected   = Color.FromArgb(0, 96, 160);

  public event EventHandler ValueChanged;

  public FakeTrackBar() {
    this.SetStyle(ControlStyles.UserPaint, true);
  }

  public enum Directions {
    Horizontal,
    Vertical
  }

  /// <summary>
  /// バーの現在値
  /// </summary>
  [Category("値")]
  [Description("バーの現在値")]
  [DefaultValue(0)]
  public int Value {
    get { return this.value; }
    set { SetValue(value); }
  }

  /// <summary>
  /// バーの最大値
  /// </summary>
  [Description("バーの最大値")]
  [DefaultValue(10)]
  public int Maximum {
    get { return maximum; }
    set { SetMax(value); }
  }

  /// <summary>
  /// バーの最小値
  /// </summary>
  [Description("バーの最小値")]
  [DefaultValue(0)]
  public int Minimum {
    get { return minimum; }
    set { SetMin(value); }
  }

  /// <summary>
  /// ツマミの画像イメージ
  /// </summary>
  [Category("表示")]
  [Description("ツマミの画像イメージ")]
  [DefaultValue(null)]
  public Image Thumb {
    get; set;
  }

  /// <summary>
  /// ツマミのサイズ
  /// </summary>
  [Description("ツマミのサイズ")]
  public Size ThumbSize {
    get { return thumbSize; }
    set { thumbSize = value; }
  }

  /// <summary>
  /// 背景イメージ
  /// </summary>
  [Description("背景イメージ")]
  public override Image BackgroundImage {
    // OnPaint stretches this image over the client area, or fills with BackColor when it is null.
    get; set;
  }

  /// <summary>
  /// バーの太さ
  /// </summary>
  [Description("バーの太さ")]
  [DefaultValue(6)]
  public int Thick {
    get; set;
  } = 6;

  /// <summary>
  /// バーの向き(水平/垂直)
  /// </summary>
  [Description("バーの向き(水平/垂直)")]
  [DefaultValue(Directions.Horizontal)]
  public Directions Direction {
    // Any value but Horizontal is drawn and hit-tested as vertical.
    get; set;
  }

  /// <summary>
  /// 選択(ツマミより左または下)部分
  /// </summary>
  [Description("選択(ツマミより左または下)部分")]
  public Color BarColorSelected {
    get { return barColorSelected; }
    set { barColorSelected = value; }
  }

  /// <summary>
  /// 非選択(ツマミより右または上)部分
  /// </summary>
  [Description("非選択(ツマミより右または上)部分")]
  public Color BarColorUnselected {
    get { return barColorUnselected; }
    set { barColorUnselected = value; }
  }

  [Browsable(false)]
  public override ImageLayout BackgroundImageLayout {
    get {
      return base.BackgroundImageLayout;
    }
    set {
      base.BackgroundImageLayout = value;
    }
  }

  protected virtual void OnValueChange(System.EventArgs e) {
    if (ValueChanged != null)
      ValueChanged(this, e);
  }

  protected override void OnPaint(PaintEventArgs pe) {
    // Draws offscreen and copies once; a zero width or height becomes 1 because a Bitmap cannot
    // have a zero dimension.
    using (Image img = new Bitmap(this.Width == 0 ? 1 : this.Width, this.Height == 0 ? 1 : this.Height)) {
      using (Graphics gfx = Graphics.FromImage(img)) {
        if (this.BackgroundImage == null)
          using (var back = new SolidBrush(this.BackColor))
            gfx.FillRectangle(back, this.ClientRectangle);
        else
          gfx.DrawImage(this.BackgroundImage, this.ClientRectangle);

        if (Direction == Directions.Horizontal) {
          // まず非選択色でバーを描く
          Point loc = new Point(margin, (this.Height - Thick) / 2);
          Size siz  = new Size(this.Width - 2 * margin, Thick);
          using (var unselected = new SolidBrush(barColorUnselected))
            gfx.FillRectangle(unselected, new Rectangle(loc.X + 2, loc.Y, siz.Width, siz.Height));

          // 次に選択色でバーを描く
          Size siz2 = (maximum == minimum) ?
                      new Size(0, 0) :
                      new Size((this.Width - 2 * margin) * (value - minimum) / (maximum - minimum), Thick);
          // The selected length multiplies before the integer division and is zero for an empty
          // range: Width 124, margin 12, range 0..10 and value 4 give 100 * 4 / 10 = 40 pixels.
          using (var brush = new SolidBrush(barColorSelected)) {
            gfx.FillRectangle(brush, new Rectangle(loc.X + 2, loc.Y, siz2.Width, siz2.Height));
          }

          // ツマミを描く
          Rectangle thumb = new Rectangle(loc.X + siz2.Width - thumbSize.Width / 2, (this.Height - thumbSize.Height) / 2,
                                          thumbSize.Width, thumbSize.Height);
          // The thumb centres on the end of the selected part, so in the example above its left
          // edge is 12 + 40 - 9 = 43; it is a yellow square when Thumb is null.
          if (this.Thumb != null)
            gfx.DrawImage(this.Thumb, thumb);
          else
            gfx.FillRectangle(Brushes.Yellow, thumb);
        }
        else { // 垂直
          // まず非選択色でバーを描く
          Point loc = new Point((this.Width - Thick) / 2, margin);
          Size siz  = new Size(Thick, this.Height - 2 * margin);
          using (var unselected = new SolidBrush(barColorUnselected))
            gfx.FillRectangle(unselected, new Rectangle(loc.X, loc.Y, siz.Width, siz.Height - 2));

          // 次に選択色でバーを描く
          Size siz2 = (maximum == minimum) ?
                      new Size(0, 0) :
                      new Size(Thick, (this.Height - 2 * margin) * (value - minimum) / (maximum - minimum));
          using (var brush = new SolidBrush(barColorSelected)) {
            // The selected part grows up from the bottom: Height 124 with value 4 of 0..10 gives
            // 40 pixels starting at 12 + 100 - 40 = 72.
            gfx.FillRectangle(brush, new Rectangle(loc.X, loc.Y + siz.Height - siz2.Height, siz2.Width, siz2.Height));
          }

          // ツマミを描く
          Rectangle thumb = new Rectangle((this.Width - thumbSize.Width) / 2, loc.Y + siz.Height - siz2.Height - thumbSize.Height / 2,
                                          thumbSize.Width, thumbSize.Height);
          if (this.Thumb != null)
            gfx.DrawImage(this.Thumb, thumb);
          else
            gfx.FillRectangle(Brushes.Yellow, thumb);
        }

        pe.Graphics.DrawImage(img, 0, 0);
      }
    }
    // Runs after the custom drawing, so anything the base draws lands on top.
    base.OnPaint(pe);
  }

  protected override void OnMouseMove(MouseEventArgs e) {
    if (e.Button != MouseButtons.Left) {
      base.OnMouseMove(e);
      return;
    }

    // PointToValue gives an offset from minimum, so minimum is added before clamping.
    int val = PointToValue(e.Location) + minimum;
    this.Value = Math.Min(Math.Max(minimum, val), maximum);
    // Repaints even if the value is unchanged, the case where SetValue returns without drawing.
    using (var g = this.CreateGraphics())
      OnPaint(new PaintEventArgs(g, this.ClientRectangle));

    base.OnMouseMove(e);
  }

  protected override void OnMouseDown(MouseEventArgs e) {
    if (e.Button != MouseButtons.Left) {
      base.OnMouseDown(e);
      return;
    }

    int val = PointToValue(e.Location) + minimum;
    this.Value = Math.Min(Math.Max(minimum, val), maximum);
    using (var g = this.CreateGraphics())
      OnPaint(new PaintEventArgs(g, this.ClientRectangle));

    base.OnMouseDown(e);
  }

  /// <summary>
  /// Splits the track into (maximum - minimum + 1) equal bands, counting from the left or the
  /// bottom: Width 124, margin 12, range 0..10 and X = 60 give 48 / 100 * 11 = 5.28, truncated to
  /// 5. Results outside the range are left for callers to clamp.
  /// </summary>
  private int PointToValue(Point location) {
    if (Direction != Directions.Horizontal) {
      return (int)((this.Height - margin - (double)location.Y) / (this.Height - 2 * margin ) * (maximum - minimum + 1));
    }
    else {
      return (int)(((double)location.X - margin) / (this.Width - 2 * margin) * (maximum - minimum + 1));
    }
  }

  /// <summary>
  /// Clamps to maximum, then to minimum, so 15 in 0..10 becomes 10; an unchanged value returns
  /// without repainting or raising ValueChanged.
  /// </summary>
  private void SetValue(int value_) {
    if(maximum < value_) {
      value_ = maximum;
    }
    if(minimum > value_) {
      value_ = minimum;
    }

    if(value_ == this.value) {
      return;
    }

    this.value = value_;
    using (var g = this.CreateGraphics())
      OnPaint(new PaintEventArgs(g, this.ClientRectangle));
    OnValueChange(new EventArgs());
  }

  /// <summary>
  /// The bounds clamp against each other, so order matters: in 0..10, setting Minimum = 20 first
  /// stores 10. A maximum below the current value pulls Value down through SetValue, raising
  /// ValueChanged.
  /// </summary>
  private void SetMax(int value_) {
    if (value_ < minimum)
      value_ = minimum;
    maximum = value_;
    if (this.value > maximum)
      Value = maximum;

    using (var g = this.CreateGraphics())
      OnPaint(new PaintEventArgs(g, this.ClientRectangle));
  }

  /// <summary>
  /// Mirror of SetMax: with value 2, a minimum of 4 pushes Value up to 4 and raises ValueChanged.
  /// </summary>
  private void SetMin(int value_) {
    if (value_ > maximum)
      value_ = maximum;
    minimum = value_;
    if (this.value < minimum)
      Value = minimum;

    using (var g = this.CreateGraphics())
      OnPaint(new PaintEventArgs(g, this.ClientRectangle));
  }
}
