// Stand-in for the host editor's scripting API (ScriptPortal.Vegas), which can't be had here:
// tracks, events, effects and pan/crop keyframes as plain data.
using System.Collections.Generic;

namespace ScriptPortal.Vegas
{
    public class Tracks : List<Track>
    {
        public new void Add(Track track)
        {
            track.Index = Count;
            base.Add(track);
        }
    }

    public class Track
    {
        private readonly bool _isVideo;

        public Track(bool isVideo)
        {
            _isVideo = isVideo;
        }

        public int Index { get; internal set; }
        public bool Selected { get; set; }
        public Effects Effects { get; } = new Effects();
        public TrackEvents Events { get; } = new TrackEvents();

        public bool IsVideo()
        {
            return _isVideo;
        }
    }

    public class TrackEvents : List<TrackEvent>
    {
        public new void Add(TrackEvent trackEvent)
        {
            trackEvent.Index = Count;
            base.Add(trackEvent);
        }
    }

    /// <summary>An event on a track: a VideoEvent on a video track, an AudioEvent on an audio track.</summary>
    public class TrackEvent
    {
        public int Index { get; internal set; }
        public bool Selected { get; set; }
        public Effects Effects { get; } = new Effects();
    }

    public class AudioEvent : TrackEvent
    {
    }

    public class VideoEvent : TrackEvent
    {
        /// <summary>The event's pan/crop starts with one keyframe framing the whole picture.</summary>
        public VideoEvent(int width, int height)
        {
            VideoMotion.Keyframes.Add(new VideoMotionKeyframe
            {
                Bounds = new VideoMotionBounds(new VideoMotionVertex(0, 0), new VideoMotionVertex(width, 0),
                    new VideoMotionVertex(width, height), new VideoMotionVertex(0, height))
            });
        }

        public bool MaintainAspectRatio { get; set; } = true;
        public VideoMotion VideoMotion { get; } = new VideoMotion();
    }

    public class VideoMotion
    {
        public List<VideoMotionKeyframe> Keyframes { get; } = new List<VideoMotionKeyframe>();
    }

    public class VideoMotionKeyframe
    {
        public VideoMotionBounds Bounds { get; set; }
        /// <summary>In radians.</summary>
        public double Rotation { get; set; }
    }

    public class VideoMotionVertex
    {
        public VideoMotionVertex(float x, float y)
        {
            X = x;
            Y = y;
        }

        public float X { get; }
        public float Y { get; }
    }

    public class VideoMotionBounds
    {
        public VideoMotionBounds(VideoMotionVertex topLeft, VideoMotionVertex topRight, VideoMotionVertex bottomRight, VideoMotionVertex bottomLeft)
        {
            TopLeft = topLeft;
            TopRight = topRight;
            BottomRight = bottomRight;
            BottomLeft = bottomLeft;
        }

        public VideoMotionVertex TopLeft { get; }
        public VideoMotionVertex TopRight { get; }
        public VideoMotionVertex BottomRight { get; }
        public VideoMotionVertex BottomLeft { get; }
    }

    public class Effects : List<Effect>
    {
        public new void Add(Effect effect)
        {
            effect.Collection = this;
            base.Add(effect);
        }
    }

    public class Effect
    {
        public Effect(PlugInNode plugIn)
        {
            PlugIn = plugIn;
            Description = plugIn.Name;
        }

        internal Effects Collection { get; set; }

        public PlugInNode PlugIn { get; }
        public string Description { get; set; }
        /// <summary>Its place in its collection, -1 once removed.</summary>
        public int Index { get { return Collection == null ? -1 : Collection.IndexOf(this); } }
        public bool Bypass { get; set; }
        public string Preset { get; set; }
        public bool ApplyBeforePanCrop { get; set; }
    }
}
