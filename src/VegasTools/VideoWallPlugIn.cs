/*
 * Registers two commands with the host and opens a window for each one. The VideoWall command
 * loads a Settings object and embeds a VideoWallForm in a dockable control. That control routes
 * key-down and key-up messages to the form's handler, and both the form and the settings are saved
 * when the dock closes. VegasEffect records an effect with its level and its track, event and
 * effect indices. BorderDef carries border options that the VideoWallPresets builders copy into
 * every channel they add. Those builders size and place each channel from the project's video
 * width and height.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using Microsoft.Win32;
using ScriptPortal.Vegas;

namespace VegasTools
{
    /// <summary>
    /// The module the host loads. It offers two commands: "VideoWall" docks a VideoWallForm in
    /// the host and "Vegas Tools" opens a ToolForm; both keep their settings in the registry.
    /// </summary>
    public class VideoWallPlugIn : ICustomCommandModule
    {
        /// <summary>
        /// Set only in InitializeModule; both handlers dereference it, so the host must initialize
        /// the module before either command is invoked.
        /// </summary>
        private Vegas _vegas;
        /// <summary>
        /// The two command objects live as long as the module and are the same instances
        /// GetCustomCommands hands to the host.
        /// </summary>
        private CustomCommand _videoWallCommand = new CustomCommand("VideoWall");
        private CustomCommand _toolsCommand = new CustomCommand("Vegas Tools");

        public void InitializeModule(Vegas vegas)
        {
            _vegas = vegas;
            _videoWallCommand.Invoked += VideoWallInvoked;
            _toolsCommand.Invoked += ToolsInvoked;
        }

        public ICollection GetCustomCommands()
        {
            return new CustomCommand[] { _videoWallCommand, _toolsCommand };
        }

        /// <summary>
        /// An open VideoWall dock is brought forward rather than opened twice. The settings are
        /// written back when the dock closes.
        /// </summary>
        void VideoWallInvoked(object sender, EventArgs e)
        {
            // The name passed here must match the instance name given to DDockableControl below,
            // or the existing dock is not found and a second one is created.
            if (_vegas.ActivateDockView("VideoWall"))
                return;
            // The local is captured by the Closed delegate as a variable, so if the form's
            // constructor reassigns it through the ref parameter, the delegate saves the
            // reassigned object.
            Settings settings = new Settings();
            settings.LoadSettings(false);
            VideoWallForm form = new VideoWallForm(_vegas, ref settings);
            // A Form must stop being top-level before it can be added to another control's
            // Controls collection; WinForms throws otherwise.
            form.TopLevel = false;
            form.FormBorderStyle = FormBorderStyle.None;
            form.Dock = DockStyle.Fill;
            DDockableControl dock = new DDockableControl("VideoWall");
            // Without this call the dock's key preview would invoke a null delegate on the first
            // key-down or key-up message.
            dock.SetKeyHandler(form.HandleKeys);
            dock.Controls.Add(form);
            form.Show();
            dock.Closed += delegate
            {
                // The form's own save runs before the settings object is written.
                form.SaveSettings();
                settings.SaveSettings();
            };
            // The dock is handed to the host only after the form, key handler and Closed
            // subscription are in place.
            _vegas.LoadDockView(dock);
        }

        void ToolsInvoked(object sender, EventArgs e)
        {
            // A new ToolForm is created on every invocation, with no check for one that is already
            // open.
            ToolForm form = new ToolForm(_vegas);
            form.LoadSettings();
            // Subscribed before Show, so closing the window right after it opens still saves.
            form.FormClosed += delegate { form.SaveSettings(); };
            form.Show();
        }
    }

    // Derived from DockableControl to get access to the ProcessKeyPreview function
    class DDockableControl: DockableControl
    {
        /// <summary>
        /// Returns true when the key was consumed, which stops the dock from processing the message
        /// further.
        /// </summary>
        public delegate bool KeyHandler(System.Windows.Forms.KeyEventArgs e, System.Windows.Forms.Message m);
        private KeyHandler _keyHandler;

        public DDockableControl(string instanceName) : base(instanceName)
        {
        }

        public void SetKeyHandler(KeyHandler keyHandler)
        {
            _keyHandler = keyHandler;
        }


        protected override bool ProcessKeyPreview(ref System.Windows.Forms.Message m)
        {
            // Character messages go straight to the base preview and never reach the handler.
            if (!((m.Msg == Win32.WM_CHAR) || (m.Msg == Win32.WM_SYSCHAR) || (m.Msg == Win32.WM_IME_CHAR)))
            {
                // The virtual-key code in WParam is combined with the modifiers held at this
                // moment, e.g. pressing S with Ctrl down yields Keys.S | Keys.Control.
                KeyEventArgs ke = new System.Windows.Forms.KeyEventArgs(((Keys)m.WParam | Control.ModifierKeys));

                // Only key down and up messages (plain or system) reach the handler; any other
                // message leaves Handled false and falls through to the base class.
                if ((m.Msg == Win32.WM_KEYDOWN) || (m.Msg == Win32.WM_SYSKEYDOWN) || (m.Msg == Win32.WM_KEYUP) || (m.Msg == Win32.WM_SYSKEYUP))
                    ke.Handled = _keyHandler(ke, m);
                if (ke.Handled)
                {
                    return ke.Handled;
                }
            }
            return base.ProcessKeyPreview(ref m);
        }

    }
    /// <summary>
    /// Records one effect together with where it sits; index fields set to -1 mean that level does
    /// not apply.
    /// </summary>
    class VegasEffect
    {
        /// <summary>
        /// All is zero, so ContainsVegasEffect(x, All) is true for every x, since x &amp; 0 equals
        /// 0.
        /// </summary>
        [Flags]
        public enum EffectLevel : short
        {
            All = 0,
            Media = 1,
            Track = 2,
            Event = 4,
            VideoOutput = 8
        }
        /// <summary>
        /// No constructor sets this, so every instance starts disabled until Enabled is assigned.
        /// </summary>
        private bool _enabled = false;
        private EffectLevel _level;
        private string _description;
        private int _trackIndex;
        private int _eventIndex;
        private int _effectIndex;
        private Effect _videoeffect;

        public bool Enabled
        {
            get
            {
                return _enabled;
            }
            set
            {
                _enabled = value;
            }
        }
        public EffectLevel Level
        {
            get
            {
                return _level;
            }
            set
            {
                _level = value;
            }
        }
        public string Description
        {
            get
            {
                return _description;
            }
            set
            {
                _description = value;
            }
        }
        public int TrackIndex
        {
            get
            {
                return _trackIndex;
            }
            set
            {
                _trackIndex = value;
            }
        }
        public int EventIndex
        {
            get
            {
                return _eventIndex;
            }
            set
            {
                _eventIndex = value;
            }
        }
        public int EffectIndex
        {
            get
            {
                return _effectIndex;
            }
            set
            {
                _effectIndex = value;
            }
        }
        public Effect VideoEffect
        {
            get
            {
                return _videoeffect;
            }
            set
            {
                _videoeffect = value;
            }
        }

        public VegasEffect(Effect videoeffect, EffectLevel level, string description, int trackIndex, int eventIndex, int effectIndex)
        {
            _description = description;
            _level = level;
            _videoeffect = videoeffect;
            _trackIndex = trackIndex;
            _eventIndex = eventIndex;
            _effectIndex = effectIndex;
        }
        /// <summary>
        /// Used for effects not tied to a track or event: both track and event indices are -1.
        /// </summary>
        public VegasEffect(Effect videoeffect, EffectLevel level, string description, int effectIndex)
        {
            _description = description;
            _level = level;
            _videoeffect = videoeffect;
            _trackIndex = -1;
            _eventIndex = -1;
            _effectIndex = effectIndex;
        }
        /// <summary>
        /// Used for track-level effects: the event index is -1.
        /// </summary>
        public VegasEffect(Effect videoeffect, EffectLevel level, string description, int trackIndex, int effectIndex)
        {
            _description = description;
            _level = level;
            _videoeffect = videoeffect;
            _trackIndex = trackIndex;
            _eventIndex = -1;
            _effectIndex = effectIndex;
        }
        /// <summary>
        /// True when every bit of check is set in effects. With effects = Track|Event (6), check
        /// Event (4) gives 6&amp;4=4, true; check Media (1) gives 0, false.
        /// </summary>
        public static bool ContainsVegasEffect(EffectLevel effects, EffectLevel check)
        {
            return ((effects & check) == check);
        }
    }

    /// <summary>
    /// Border options copied field by field into every channel a preset builds.
    /// </summary>
    class BorderDef
    {
        public BorderType BorderType;
        public decimal BorderSize;
        public Color BorderColor;
        public int BorderAlpha;
        public decimal BorderBevelAngle;
    }

    class VideoWallPresets
    {
        /// <summary>
        /// Splits the frame into an even grid added row by row, left to right. For 1920x1080 with 2
        /// rows and 3 columns, each cell is 640x540, at (0,0), (640,0), (1280,0), then (0,540) and
        /// so on. Rounding can leave a strip: 1920/7 rounds to 274, so seven columns cover 1918
        /// pixels.
        /// </summary>
        public static void BuildRowsColumns(VideoWall videowall, int rows, int columns, BorderDef borderDef)
        {
            // Determine portion width and height

            int portionWidth = (int)Math.Round((double)videowall.Vegas.Project.Video.Width / (double)columns);
            int portionHeight = (int)Math.Round((double)videowall.Vegas.Project.Video.Height / (double)rows);

            int portionY = 0;
            for (int row = 0; row < rows; row++)
            {
                int portionX = 0;
                for (int col = 0; col < columns; col++)
                {
                    // Add a channel for the next row and column
                    videowall.AddChannel(new VideoWallChannelProperties 
                    {
                        Size = new Size(portionWidth, portionHeight), 
                        Location = new Point(portionX, portionY), 
                        BorderType = borderDef.BorderType,
                        BorderSize = borderDef.BorderSize,
                        BorderColor = borderDef.BorderColor,
                        BorderAlpha = borderDef.BorderAlpha,
                        BorderBevelAngle = borderDef.BorderBevelAngle
                    });
                    portionX += portionWidth;
                }
                portionY += portionHeight;
            }
    }

        /// <summary>
        /// Every channel is full-frame size and is stepped down by one row height, ending at Y 0.
        /// For a height of 1080 and 3 rows, edge is 360 and the Y values are -720, -360, 0, so the
        /// first channel shows only its bottom 360 pixels at the top of the frame.
        /// </summary>
        public static void BuildFullWidthRows(VideoWall videowall, int rows, BorderDef borderDef)
        {
            // Determine portion width and height

            int portionWidth = videowall.Vegas.Project.Video.Width;
            int portionHeight = videowall.Vegas.Project.Video.Height;
            int edge = (int)Math.Round((double)videowall.Vegas.Project.Video.Height / (double)rows);
            int rowDelta = edge - portionHeight;

            int portionY = rowDelta;
            for (int row = 0; row < rows; row++)
            {
                // Add a channel for the next row and column
                videowall.AddChannel(new VideoWallChannelProperties
                {
                    Size = new Size(portionWidth, portionHeight),
                    Location = new Point(0, portionY),
                    BorderType = borderDef.BorderType,
                    BorderSize = borderDef.BorderSize,
                    BorderColor = borderDef.BorderColor,
                    BorderAlpha = borderDef.BorderAlpha,
                    BorderBevelAngle = borderDef.BorderBevelAngle
                });
                portionY += edge;
            }
    }

        /// <summary>
        /// Same stepping as BuildFullWidthRows, but horizontal. For a width of 1920 and 4 columns,
        /// edge is 480 and X runs -1440, -960, -480, 0.
        /// </summary>
        public static void BuildFullHeightColumns(VideoWall videowall, int columns, BorderDef borderDef)
        {
            // Determine portion width and height

            int portionWidth = videowall.Vegas.Project.Video.Width;
            int portionHeight = videowall.Vegas.Project.Video.Height;
            int edge = (int)Math.Round((double)videowall.Vegas.Project.Video.Width / (double)columns);
            int colDelta = edge - portionWidth;

            int portionX = colDelta;
            for (int col = 0; col < columns; col++)
            {
                // Add a channel for the next row and column
                videowall.AddChannel(new VideoWallChannelProperties
                {
                    Size = new Size(portionWidth, portionHeight),
                    Location = new Point(portionX, 0),
                    BorderType = borderDef.BorderType,
                    BorderSize = borderDef.BorderSize,
                    BorderColor = borderDef.BorderColor,
                    BorderAlpha = borderDef.BorderAlpha,
                    BorderBevelAngle = borderDef.BorderBevelAngle
                });
                portionX += edge;
            }
        }


        /// <summary>
        /// The inset is a third of the frame, with margins of 2% of the width and height. For
        /// 1920x1080 it is 640x360 with margins 38 and 22, so Bottom Right lands at (1242, 698).
        /// Any other corner string leaves it at (0,0).
        /// </summary>
        public static void BuildPIP(VideoWall videowall, string pipCorner, BorderDef borderDef)
        {
            var mainwidth = videowall.Vegas.Project.Video.Width;
            var mainheight = videowall.Vegas.Project.Video.Height;

            var pipwidth = (int)Math.Round((double)videowall.Vegas.Project.Video.Width / 3f);
            var pipheight = (int)Math.Round((double)videowall.Vegas.Project.Video.Height / 3f);
            var pipleftmargin = (int)Math.Round(((double)videowall.Vegas.Project.Video.Width * 2) / 100f);
            var pipbottommargin = (int)Math.Round(((double)videowall.Vegas.Project.Video.Height * 2) / 100f);

            var pipy = 0;
            var pipx = 0;
            switch (pipCorner)
            {
                case "Bottom Right":
                    pipy = mainheight - pipheight - pipbottommargin;
                    pipx = mainwidth - pipwidth - pipleftmargin;
                    break;
                case "Bottom Left":
                    pipy = mainheight - pipheight - pipbottommargin;
                    pipx = pipleftmargin;
                    break;
                case "Top Right":
                    pipy = pipbottommargin;
                    pipx = mainwidth - pipwidth - pipleftmargin;
                    break;
                case "Top Left":
                    pipy = pipbottommargin;
                    pipx = pipleftmargin;
                    break;
            }

            var channel = new VideoWallChannelProperties
            {
                Size = new Size(pipwidth, pipheight), 
                Location = new Point(pipx, pipy), 
                BorderType = borderDef.BorderType,
                BorderSize = borderDef.BorderSize,
                BorderColor = borderDef.BorderColor,
                BorderAlpha = borderDef.BorderAlpha,
                BorderBevelAngle = borderDef.BorderBevelAngle
            };
            // The inset is added first. The same object is then reassigned and passed again as the
            // full-frame channel with no border.
            videowall.AddChannel(channel);


            channel.Size = new Size(mainwidth, mainheight);
            channel.Location = new Point(0, 0);
            channel.BorderType = BorderType.None;
            channel.BorderSize = borderDef.BorderSize;
            channel.BorderColor = borderDef.BorderColor;
            channel.BorderAlpha = borderDef.BorderAlpha;
            channel.BorderBevelAngle = borderDef.BorderBevelAngle;
            videowall.AddChannel(channel);

    }

        /// <summary>
        /// The inset is padded evenly on all sides by a percentage of each dimension. For 1920x1080
        /// at 5%, the padding is 96 by 54, giving 1728x972 at (96,54). At 50% or more, the width
        /// and height become zero or negative.
        /// </summary>
        public static void BuildLargePIP(VideoWall videowall, int paddingPercentage, BorderDef borderDef)
        {

            int width = videowall.Vegas.Project.Video.Width;
            int height = videowall.Vegas.Project.Video.Height;

            int padWidth = (int)Math.Round(((double)width * paddingPercentage / 100));
            int padHeight = (int)Math.Round(((double)height * paddingPercentage / 100));

            int pipWidth = width - 2 * padWidth;
            int pipHeight = height - 2 * padHeight;

            int x = padWidth;
            int y = padHeight;

            var channel = new VideoWallChannelProperties
            {
                Size = new Size(pipWidth, pipHeight), 
                Location = new Point(x, y), 
                BorderType = borderDef.BorderType,
                BorderSize = borderDef.BorderSize,
                BorderColor = borderDef.BorderColor,
                BorderAlpha = borderDef.BorderAlpha,
                BorderBevelAngle = borderDef.BorderBevelAngle
            };
            videowall.AddChannel(channel);


            channel.Size = new Size(width, height);
            channel.Location = new Point(0, 0);
            channel.BorderType = BorderType.None;
            channel.BorderSize = borderDef.BorderSize;
            channel.BorderColor = borderDef.BorderColor;
            channel.BorderAlpha = borderDef.BorderAlpha;
            channel.BorderBevelAngle = borderDef.BorderBevelAngle;
            videowall.AddChannel(channel);

        }

        /// <summary>
        /// Adds three channels 1/0.9 times the frame size: left tilted -5, right tilted +5, then an
        /// unrotated borderless one at the origin. For 1920x1080 each is about 2133x1200.
        /// </summary>
        public static void BuildDallas(VideoWall videowall, BorderDef borderDef)
        {
            double scalefactor = 0.9;
            int angle = 5;

            // Width and height after scaling

            double width = videowall.Vegas.Project.Video.Width / scalefactor;
            double height = videowall.Vegas.Project.Video.Height / scalefactor;

            // And the delta to the nominal width and height between the before and after scaling

            double widthdelta = width - videowall.Vegas.Project.Video.Width;

            // Visible part of each side frame: 36% of the project width

            double leftwidth = videowall.Vegas.Project.Video.Width * 0.36;
            // For 1920 wide: leftwidth is 691.2, width is 2133.33 and widthdelta is 213.33, so
            // leftx rounds to -1655 and the channel's right edge, before rotation, sits near 478.
            double leftx = leftwidth - width - widthdelta;

            // For 1920 wide this is about 1442, so the right channel starts there and runs past
            // the frame's right edge.
            double rightx = width - leftwidth;

            // This one is rotated 5 degrees CCW
            var channel = new VideoWallChannelProperties
            {
                Size = new Size((int)Math.Round(width), (int)Math.Round(height)),
                Location = new Point((int)Math.Round(leftx), 0),
                Rotation = -angle,
                BorderType = borderDef.BorderType,
                BorderSize = borderDef.BorderSize,
                BorderColor = borderDef.BorderColor,
                BorderAlpha = borderDef.BorderAlpha,
                BorderBevelAngle = borderDef.BorderBevelAngle
            };
            videowall.AddChannel(channel);

            // And another that is rotated 5 degrees CW
            channel.Size = new Size((int)Math.Round(width), (int)Math.Round(height));
            channel.Location = new Point((int)Math.Round(rightx), 0);
            channel.Rotation = angle;
            channel.BorderType = borderDef.BorderType;
            channel.BorderSize = borderDef.BorderSize;
            channel.BorderColor = borderDef.BorderColor;
            channel.BorderAlpha = borderDef.BorderAlpha;
            channel.BorderBevelAngle = borderDef.BorderBevelAngle;
            videowall.AddChannel(channel);


            channel.Size = new Size((int)Math.Round(width), (int)Math.Round(height));
            channel.Location = new Point(0, 0);
            // The reused object still holds the +5 rotation from the previous channel, so it has
            // to be reset here.
            channel.Rotation = 0;
            channel.BorderType = BorderType.None;
            channel.BorderSize = borderDef.BorderSize;
            channel.BorderColor = borderDef.BorderColor;
            channel.BorderAlpha = borderDef.BorderAlpha;
            channel.BorderBevelAngle = borderDef.BorderBevelAngle;
            videowall.AddChannel(channel);

        }

    }

    /// <summary>
    /// Marks the class so that installer tools run it when the assembly is installed; it adds no
    /// install steps of its own.
    /// </summary>
    [RunInstaller(true)]
    public class VideoWallInstaller : System.Configuration.Install.Installer
    {
        private System.ComponentModel.IContainer components;

        public VideoWallInstaller()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Only the components container is released, and only when it exists and disposing is
        /// true.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }
    }

}
