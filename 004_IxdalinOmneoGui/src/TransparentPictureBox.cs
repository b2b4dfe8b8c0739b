/*
 * Control that draws one image centred over whatever lies behind it. The window gets the
 * transparent extended style, and background painting is skipped, so underlying content shows
 * through around the image.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Ixdalin.Omneo.Gui
{
  public class TransparentPictureBox : Control
  {
    const int WS_EX_TRANSPARENT = 0x20;

    public TransparentPictureBox()
    {
      ForeColor = Color.Transparent;
    }

    public Image Image
    {
      get { return m_image; }
      set 
      {
        m_image = value;
        // A null image keeps the current size; otherwise the control shrinks or grows to exactly
        // the image size.
        if (m_image != null)
        {
          Size = m_image.Size;
        }
        UpdateStyles();
      }
    }

    protected override CreateParams CreateParams
    {
      get
      {
        CreateParams cp = base.CreateParams;
        cp.ExStyle |= WS_EX_TRANSPARENT;
        return cp;
      }
    }

    protected override void OnMove(System.EventArgs e)
    {
      base.OnMove(e);
      UpdateStyles();
    }

    protected override void OnSizeChanged(System.EventArgs e)
    {
      UpdateStyles();
    }

    protected override void OnPaint(PaintEventArgs e)
    {
      if(e != null && m_image != null)
      {
        // Centring example: a 100x60 control with a 40x20 image draws it at (30, 20).
        e.Graphics.DrawImage(m_image, this.Width/2 - m_image.Width/2, this.Height/2 - m_image.Height/2);
      }
    }

    protected override void OnPaintBackground(PaintEventArgs pevent)
    {
    }

    private System.Drawing.Image m_image;
  }
}
