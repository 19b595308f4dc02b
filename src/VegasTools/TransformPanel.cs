using System;
using System.Drawing;
using System.Windows.Forms;

namespace VegasTools
{
    /// <summary>
    /// A tile on the wall that the user moves by dragging it and, while it is active, resizes by
    /// the edges and corners of its TransformFrame. A drag is only previewed on the panel: when
    /// the button is released the tile raises its own MouseUp, also after a drag on the frame, so
    /// that its owner can commit the change.
    /// </summary>
    class TransformPanel : Panel
    {
        private readonly TransformFrame _transformFrame;
        private bool _snapToGrid;
        private int _hSnapInterval = 10;
        private int _vSnapInterval = 10;
        private bool _lockAspectRatio;
        private bool _selected;
        private string _description = "";
        private bool _dragging;
        private Point _dragStart;
        private Point _dragOrigin;

        public TransformPanel()
        {
            _transformFrame = new TransformFrame(this);
        }

        public TransformFrame TransformFrame { get { return _transformFrame; } }
        public bool SnapToGrid { get { return _snapToGrid; } set { _snapToGrid = value; } }
        public int HSnapInterval { get { return _hSnapInterval; } set { _hSnapInterval = value; } }
        public int VSnapInterval { get { return _vSnapInterval; } set { _vSnapInterval = value; } }
        public bool Selected { get { return _selected; } set { _selected = value; Invalidate(); } }
        public string Description { get { return _description; } set { _description = value; Invalidate(); } }
        internal bool AspectRatioLocked { get { return _lockAspectRatio; } }

        public void LockAspectRatio(bool doLock)
        {
            _lockAspectRatio = doLock;
        }

        /// <summary>
        /// Shows the transform frame around the tile; bringToFront also raises the tile above the
        /// others, which otherwise keep the stacking their tracks give them.
        /// </summary>
        public void Activate(bool bringToFront)
        {
            if (bringToFront)
                BringToFront();
            if (Parent == null)
                return;
            if (_transformFrame.Parent != Parent)
                Parent.Controls.Add(_transformFrame);
            AlignTransformFrame();
        }

        public void Deactivate()
        {
            if (_transformFrame.Parent != null)
                _transformFrame.Parent.Controls.Remove(_transformFrame);
        }

        /// <summary>
        /// The frame is a control of the tile's parent, not of the tile, so it goes with the tile.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
                _transformFrame.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Puts an active frame back around the tile after the tile moved or changed size.
        /// </summary>
        public void AlignTransformFrame()
        {
            if (_transformFrame.Parent == null || _transformFrame.Parent != Parent)
                return;
            Rectangle bounds = Bounds;
            bounds.Inflate(TransformFrame.HandleSize, TransformFrame.HandleSize);
            _transformFrame.Bounds = bounds;
            // Right behind the tile, so that the tile covers the frame's middle.
            int index = Parent.Controls.GetChildIndex(this);
            if (Parent.Controls.GetChildIndex(_transformFrame) < index)
                index--;
            Parent.Controls.SetChildIndex(_transformFrame, index + 1);
        }

        /// <summary>
        /// Arrow keys move the tile one pixel, or one grid step while it snaps to the grid.
        /// </summary>
        public void ProcessKey(KeyEventArgs e)
        {
            int h = _snapToGrid ? _hSnapInterval : 1;
            int v = _snapToGrid ? _vSnapInterval : 1;
            Point location = Location;
            switch (e.KeyCode)
            {
                case Keys.Left: location.X -= h; break;
                case Keys.Right: location.X += h; break;
                case Keys.Up: location.Y -= v; break;
                case Keys.Down: location.Y += v; break;
                default: return;
            }
            MoveTo(location);
        }

        /// <summary>
        /// Rounds a coordinate to the nearest grid line when snapping is on.
        /// </summary>
        internal int Snap(int value, int interval)
        {
            if (!_snapToGrid || interval <= 0)
                return value;
            return (int)Math.Round((double)value / interval) * interval;
        }

        internal void RaiseMouseUp(MouseEventArgs e)
        {
            OnMouseUp(e);
        }

        private void MoveTo(Point location)
        {
            Location = new Point(Snap(location.X, _hSnapInterval), Snap(location.Y, _vSnapInterval));
            AlignTransformFrame();
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button != MouseButtons.Left)
                return;
            _dragging = true;
            _dragStart = new Point(Left + e.X, Top + e.Y);
            _dragOrigin = Location;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (!_dragging)
                return;
            MoveTo(new Point(_dragOrigin.X + Left + e.X - _dragStart.X, _dragOrigin.Y + Top + e.Y - _dragStart.Y));
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            _dragging = false;
            base.OnMouseUp(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (_selected)
                ControlPaint.DrawBorder(e.Graphics, ClientRectangle, SystemColors.Highlight, ButtonBorderStyle.Solid);
            if (!string.IsNullOrEmpty(_description))
                TextRenderer.DrawText(e.Graphics, _description, Font, new Point(3, 3), ForeColor);
        }
    }
}
