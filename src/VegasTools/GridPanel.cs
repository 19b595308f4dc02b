using System.Drawing;
using System.Windows.Forms;

namespace VegasTools
{
    /// <summary>
    /// The wall's preview. With ShowGrid on it paints a line in GridLinesColor every HInterval
    /// pixels across and every VInterval pixels down.
    /// </summary>
    class GridPanel : Panel
    {
        private int _hInterval = 10;
        private int _vInterval = 10;
        private bool _showGrid;
        private Color _gridLinesColor = Color.Silver;

        public int HInterval { get { return _hInterval; } set { _hInterval = value; Invalidate(); } }
        public int VInterval { get { return _vInterval; } set { _vInterval = value; Invalidate(); } }
        public bool ShowGrid { get { return _showGrid; } set { _showGrid = value; Invalidate(); } }
        public Color GridLinesColor { get { return _gridLinesColor; } set { _gridLinesColor = value; Invalidate(); } }

        public GridPanel()
        {
            DoubleBuffered = true;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (!_showGrid)
                return;
            using (Pen pen = new Pen(_gridLinesColor))
            {
                if (_hInterval > 0)
                    for (int x = _hInterval; x < Width; x += _hInterval)
                        e.Graphics.DrawLine(pen, x, 0, x, Height);
                if (_vInterval > 0)
                    for (int y = _vInterval; y < Height; y += _vInterval)
                        e.Graphics.DrawLine(pen, 0, y, Width, y);
            }
        }
    }
}
