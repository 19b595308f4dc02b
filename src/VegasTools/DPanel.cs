using System.Drawing;
using System.Windows.Forms;

namespace VegasTools
{
    /// <summary>
    /// A panel that paints its border in BorderColor, BorderWidth pixels wide.
    /// </summary>
    class DPanel : Panel
    {
        private Color _borderColor = SystemColors.ActiveBorder;
        private int _borderWidth = 1;

        public Color BorderColor
        {
            get { return _borderColor; }
            set { _borderColor = value; Invalidate(); }
        }

        public int BorderWidth
        {
            get { return _borderWidth; }
            set { _borderWidth = value; Invalidate(); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (_borderWidth > 0)
                ControlPaint.DrawBorder(e.Graphics, ClientRectangle,
                    _borderColor, _borderWidth, ButtonBorderStyle.Solid, _borderColor, _borderWidth, ButtonBorderStyle.Solid,
                    _borderColor, _borderWidth, ButtonBorderStyle.Solid, _borderColor, _borderWidth, ButtonBorderStyle.Solid);
        }
    }
}
