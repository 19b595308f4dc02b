/*
 * A TransformPanel that also holds a VideoWallChannel reference, which stays null until the
 * property is set.
 */
using System.Windows.Forms;
using ScriptPortal.Vegas;
using VegasTools;

namespace VegasTools
{
    class VideoWallChannelPanel:TransformPanel
    {
        private VideoWallChannel _videoWallChannel = null;

        public VideoWallChannel VideoWallChannel
        {
            get { return _videoWallChannel; }
            set { _videoWallChannel = value; }
        }
    }
}
