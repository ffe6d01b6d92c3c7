// Stand-in for the Sunny.UI controls that the designers use (the library is not served here):
// only the members the designers set. UIPanel paints its FillColor as background and its Text
// at TextAlignment; Style is kept but changes nothing.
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
        private ContentAlignment textAlignment = ContentAlignment.MiddleCenter;

        public UIStyle Style { get; set; }

        public Color FillColor
        {
            get { return fillColor; }
            set { fillColor = value; Invalidate(); }
        }

        public ContentAlignment TextAlignment
        {
            get { return textAlignment; }
            set { textAlignment = value; Invalidate(); }
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            using (SolidBrush brush = new SolidBrush(fillColor))
            {
                e.Graphics.FillRectangle(brush, ClientRectangle);
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (string.IsNullOrEmpty(Text)) return;
            TextFormatFlags flags = TextFormatFlags.SingleLine;
            string name = textAlignment.ToString();
            if (name.StartsWith("Top")) flags |= TextFormatFlags.Top;
            else if (name.StartsWith("Bottom")) flags |= TextFormatFlags.Bottom;
            else flags |= TextFormatFlags.VerticalCenter;
            if (name.EndsWith("Center")) flags |= TextFormatFlags.HorizontalCenter;
            else if (name.EndsWith("Right")) flags |= TextFormatFlags.Right;
            TextRenderer.DrawText(e.Graphics, Text, Font, ClientRectangle, ForeColor, flags);
        }
    }
}
