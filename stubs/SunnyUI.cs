// Stand-in for the Sunny.UI controls that the designers use (the library is not served here):
// only the members the designers set. UIPanel paints its FillColor as background; Style and
// TextAlignment are kept but change nothing (the designers give the panels no text).
using System.Drawing;
using System.Windows.Forms;

namespace Sunny.UI
{
    public enum UIStyle
    {
        Custom
    }

    public class UILabel : Label
    {
        public UIStyle Style { get; set; }
    }

    public class UIPanel : Panel
    {
        private Color fillColor = Color.White;

        public UIStyle Style { get; set; }

        public Color FillColor
        {
            get { return fillColor; }
            set { fillColor = value; Invalidate(); }
        }

        public ContentAlignment TextAlignment { get; set; }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            using (SolidBrush brush = new SolidBrush(fillColor))
            {
                e.Graphics.FillRectangle(brush, ClientRectangle);
            }
        }
    }
}
