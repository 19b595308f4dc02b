using System.Drawing;

namespace VegasTools
{
    /// <summary>
    /// The values a wall channel is made from, as given to VideoWall.AddChannel and
    /// AddSavedChannel. Size and Location are in project pixels, Rotation in degrees.
    /// </summary>
    class VideoWallChannelProperties
    {
        public string Name { get; set; }
        public int TrackNumber { get; set; }
        public int TrackEventNumber { get; set; }
        public Size Size { get; set; }
        public Point Location { get; set; }
        public int Rotation { get; set; }
        public bool MaintainAspectRatio { get; set; }
        public BorderType BorderType { get; set; }
        public decimal BorderSize { get; set; }
        public Color BorderColor { get; set; }
        public int BorderAlpha { get; set; }
        public decimal BorderBevelAngle { get; set; }
    }
}
