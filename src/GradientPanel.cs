/*
 * Panel that fills its background with a vertical gradient from PageStartColor to PageEndColor
 * when both colours are set, and paints as a plain Panel otherwise.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace MyUserControl
{
    public class GradientPanel : Panel
    {
        public Color PageStartColor { get; set; }

        public Color PageEndColor { get; set; }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            if (PageStartColor.IsEmpty || PageEndColor.IsEmpty)
            {
                base.OnPaintBackground(e);
                return;
            }
            using (LinearGradientBrush brush = new LinearGradientBrush(ClientRectangle, PageStartColor, PageEndColor, LinearGradientMode.Vertical))
            {
                e.Graphics.FillRectangle(brush, ClientRectangle);
            }
        }
    }
}
