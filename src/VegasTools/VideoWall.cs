/*
 * Lets the user lay out rectangular channels on a scaled picture of the project frame, then writes
 * each channel's position, size, rotation and border onto Vegas video events as a pan/crop
 * keyframe and a border effect. Channels live in _channelList. Each one is tied to a one-based
 * track number and, optionally, an event number, and is shown three ways: as a panel on a
 * GridPanel, as an item in a combo box, and in a property grid. Edits from the mouse, the keyboard
 * or the grid update the channel and then reach LiveUpdate, which calls Apply only while live
 * update is on. Layouts can be saved to XML and loaded back through a typed DataSet.
 */
namespace VegasTools
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Collections;
    using System.Windows.Forms;
    using System.Drawing;
    using System.Security.Permissions;


    /// <summary>
    /// Holds the channel list and keeps the wall panel, combo box, property grid and project in
    /// step with it. Most entry points end in SelectChannel, LinkPropertyGrid or LiveUpdate.
    /// </summary>
    internal class VideoWall
    {
        /// <summary>
        /// Mirrors the wall panel's pixel size and is set by ResizeVideoWall.
        /// </summary>
        private Size _size;
        private ScriptPortal.Vegas.Vegas _vegas;
        private VideoWallForm _videoWallForm;
        private SplitContainer _container;
        /// <summary>
        /// Holds VideoWallChannel objects in the order they were added or loaded. It is also the
        /// combo box's data source, so this is the order the user sees, and RemoveChannel picks the
        /// next selection by index into it.
        /// </summary>
        private ArrayList _channelList;
        /// <summary>
        /// The drawn wall on which channel panels are placed. Its grid spacing doubles as the
        /// panels' snap interval.
        /// </summary>
        private GridPanel _videoWall;
        private PropertyGrid _pgChannelProperties;
        /// <summary>
        /// Read for grid, color, live update and label width defaults. SaveFolder is written back
        /// whenever the user picks a file to load or save.
        /// </summary>
        private Settings _settings;
        /// <summary>
        /// The channel that keyboard input goes to. It is null when nothing is selected, and then
        /// ProcessKey only reacts to the Add key.
        /// </summary>
        private VideoWallChannel _selectedChannel;

        public Size Size
        {
            get { return _size; }
            set { _size = value; }
        }

        public ScriptPortal.Vegas.Vegas Vegas
        {
            get
            {
                return _vegas;
            }
        }

        /// <summary>
        /// Wires the form together: the combo box commit event, and a GridPanel built from the
        /// saved spacing, grid visibility and color and placed in the first split panel.
        /// ResizeVideoWall sizes the wall from the panel's size at this point; later size changes
        /// come through _container_Resize.
        /// </summary>
        public VideoWall(ScriptPortal.Vegas.Vegas vegas, VideoWallForm videoWallForm, ref Settings settings)
        {
            _settings = settings;
            _vegas = vegas;
            _videoWallForm = videoWallForm;
            _container = videoWallForm.mainPanel;
            _pgChannelProperties = videoWallForm.pgVwChannelProperties;
            _channelList = new ArrayList();

            _videoWallForm.cbbChannels.SelectionChangeCommitted += new EventHandler(cbbChannels_SelectionChangeCommitted);

            _videoWall = new GridPanel();
            _videoWall.HInterval = _settings.GridHSpacing;
            _videoWall.VInterval = _settings.GridVSpacing;
            _videoWall.ShowGrid = _settings.ShowGrid;
            _videoWall.Anchor = AnchorStyles.Left | AnchorStyles.Top;
            _videoWall.Location = new System.Drawing.Point(25, 25);
            _videoWall.BackColor = _settings.VideoWallBackColor;
            _videoWall.BorderStyle = System.Windows.Forms.BorderStyle.None;
            ResizeVideoWall();
            _container.Panel1.Controls.Add(_videoWall);
            _videoWall.BringToFront();
            // A click on empty wall area moves focus to the hidden button, and ProcessKey only
            // acts while that button has focus.
            _videoWall.MouseDown += _videoWall_MouseDown;

            _container.Panel1.Resize += _container_Resize;
            _doLiveUpdate = _settings.DoLiveUpdate;
        }

        void _videoWall_MouseDown(object sender, MouseEventArgs e)
        {
            _videoWallForm.btnFocusStealer.Focus();
        }

        /// <summary>
        /// Handed to each panel's transform frame through SetPropagateMouseDown, so a press on the
        /// frame also moves focus to the hidden button.
        /// </summary>
        void TransformFrameMouseDown()
        {
            _videoWallForm.btnFocusStealer.Focus();
        }

        /// <summary>
        /// Fires only on a choice the user makes in the combo box. The chosen channel becomes the
        /// only selection.
        /// </summary>
        void cbbChannels_SelectionChangeCommitted(object sender, EventArgs e)
        {
            SelectChannel((VideoWallChannel)_videoWallForm.cbbChannels.SelectedItem, false);
        }

        void _container_Resize(object sender, EventArgs e)
        {
            // All panels are deactivated first, then the wall and every channel are rescaled to
            // the new space.
            foreach (VideoWallChannel channel in _channelList)
                channel.ChannelPanel.Deactivate();

            ResizeVideoWall();
        }

        /// <summary>
        /// Fits the wall into Panel1 at the project's display aspect ratio. It leaves a 30 px strip
        /// at the top for the tool strip and a 15 px margin. Example with a ratio of 1.778 and a
        /// container of 800 x (530-30): the width is 785 and the height is 785/1.778 = 442, which
        /// fits within 485. Left = (800-785)/2 = 7 and Top = (500-442)/2 + 30 = 59.
        /// </summary>
        public void ResizeVideoWall()
        {
            // The wall takes the project's display shape, so non-square pixels make it wider or
            // narrower than the stored frame size.
            float previewDisplayRatio = GetPreviewDisplayRatio();

            int toolStripHeight = 30;
            // Size rather than Width and Height: Mono's splitter panel reports those as 0 until it is
            // shown.
            int containerHeight = _container.Panel1.Size.Height - toolStripHeight;
            int containerWidth = _container.Panel1.Size.Width;
            int margin = 15;
            float panelWidth = containerWidth - margin;
            float panelHeight = panelWidth / previewDisplayRatio;
            // The wall is fitted by width first, then by height if too tall. Example: ratio 1.778
            // and a Panel1 of 1000 x 430, which leaves 400 below the strip. A width of 985 gives a
            // height of 554, more than 385, so the height becomes 385 and the width 385*1.778,
            // which rounds to 685.
            if (panelHeight > (containerHeight - margin))
            {
                panelHeight = (containerHeight - margin);
                panelWidth = panelHeight * previewDisplayRatio;
            }
            float width = (int)Math.Round(panelWidth);
            float height = (int)Math.Round(panelHeight);
            _videoWall.Size = new Size((int)width, (int)height);
            Size = _videoWall.Size;
            // Centering uses the rounded size. Integer division drops a half pixel when the
            // leftover space is odd.
            _videoWall.Left = ((int)(containerWidth - width)) / 2;
            _videoWall.Top = ((int)(containerHeight - height)) / 2;
            _videoWall.Top += toolStripHeight;

            // Channels rescale only after the wall has its new size and position.
            foreach (VideoWallChannel channel in _channelList)
                channel.Rescale();
        }

        /// <summary>
        /// Display aspect is the frame width times the preview pixel aspect, divided by the frame
        /// height. Example: 720 x 480 with a pixel aspect of 0.9091 gives 720*0.9091/480 = 1.364.
        /// </summary>
        public float GetPreviewDisplayRatio()
        {
            return _vegas.Project.Video.Width * (float)_vegas.Project.Preview.PixelAspectRatio / _vegas.Project.Video.Height;
        }

        void channel_MouseDown(object sender, MouseEventArgs e)
        {
            // Shift is read from Control.ModifierKeys at the moment of the press. Other selected
            // channels are kept only when it is down and _multiSelectChannel is set.
            bool shiftKeyDown = false;
            if ((Control.ModifierKeys & Keys.Shift) == Keys.Shift)
                shiftKeyDown = true;

            SelectChannel(((VideoWallChannelPanel)sender).VideoWallChannel, shiftKeyDown);
            _videoWallForm.btnFocusStealer.Focus();
        }

        /// <summary>
        /// Runs when a drag or resize on a panel ends. UpdateFromSimulated brings the channel in
        /// line with its panel, and the grid is relinked so it shows the new values. With live
        /// update on, the project is rewritten at once.
        /// </summary>
        void channel_MouseUp(object sender, MouseEventArgs e)
        {
            VideoWallChannel channel = ((VideoWallChannelPanel)sender).VideoWallChannel;
            channel.UpdateFromSimulated();
            LinkPropertyGrid(channel);
            if (!_doLiveUpdate)
                return;
            Apply();
        }

        /// <summary>
        /// Selects selectedChannel, makes it the key target, shows it in the grid, activates its
        /// panel and syncs the combo box. The other channels are deselected and deactivated unless
        /// ShiftKey and _multiSelectChannel are both true. A channel that is not in the list is
        /// never marked, but the others are still cleared.
        /// </summary>
        private void SelectChannel(VideoWallChannel selectedChannel, bool ShiftKey)
        {
            foreach (VideoWallChannel channel in _channelList)
            {
                if (channel == selectedChannel)
                {
                    channel.Selected = true;
                    _selectedChannel = channel;
                    LinkPropertyGrid(channel);
                    channel.ChannelPanel.Activate(false);
                    if (_videoWallForm.cbbChannels.SelectedItem != selectedChannel)
                        _videoWallForm.cbbChannels.SelectedItem = selectedChannel;
                }
                else if (!ShiftKey || !_multiSelectChannel)
                {
                    channel.Selected = false;
                    channel.ChannelPanel.Deactivate();
                }
            }

         }

        /// <summary>
        /// Carries the grid's label column width across a change of SelectedObject: the width is
        /// read before the switch and written back after it. Until the first write (_pgInitialized
        /// false), the saved setting is used in place of reading the grid.
        /// </summary>
        private void LinkPropertyGrid(VideoWallChannel channel)
        {
            int s;
            if (_pgInitialized)
                s = PgGetLabelWidth(_videoWallForm.pgVwChannelProperties);
            else
                s = _settings.PgLabelWidth;

            // Removing the handler before adding it keeps exactly one subscription, however often
            // the grid is relinked.
            _videoWallForm.pgVwChannelProperties.PropertyValueChanged -= _pgChannelProperties_PropertyValueChanged;
            _videoWallForm.pgVwChannelProperties.PropertyValueChanged += _pgChannelProperties_PropertyValueChanged;
            _videoWallForm.pgVwChannelProperties.SelectedObject = channel;

            PgSetLabelWidth(_videoWallForm.pgVwChannelProperties, s);

        }

        /// <summary>
        /// Handles edits made in the grid to the channel it shows. A TrackNumber edit also restacks
        /// the panels through SetZOrder.
        /// </summary>
        void _pgChannelProperties_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
        {
            VideoWallChannel channel = (VideoWallChannel)_videoWallForm.pgVwChannelProperties.SelectedObject;
            if (e.ChangedItem.Label == "TrackNumber" && e.OldValue != e.ChangedItem.Value)
                SetZOrder();

            channel.PropertyValueChanged(e);
            _videoWallForm.pgVwChannelProperties.Refresh();
            // The combo box displays DisplayName, so edits to the name or track rebind it to
            // refresh the text and keep this channel selected.
            if (e.ChangedItem.Label == "Name" || e.ChangedItem.Label == "TrackNumber")
                BindChannelComboBox(channel);

            // The project is rewritten only when the channel reports both flags. Both are then
            // cleared so the next edit is judged on its own.
            if (channel.NeedUpdatePropertyIsChanged && channel.IsChanged)
            {
                LiveUpdate();
                channel.NeedUpdatePropertyIsChanged = false;
                channel.IsChanged = false;
            }
        }

        private void SwapChannelTracks(VideoWallChannel changedChannel, int oldValue, int newValue)
        {
            foreach (VideoWallChannel channel in _channelList)
            {
                if (channel != changedChannel && channel.TrackNumber == newValue)
                {
                    channel.TrackNumber = oldValue;
                    break;
                }
            }

        }

        /// <summary>
        /// Restacks channel panels in track order, then event order. Each matched panel is sent to
        /// the back as it is met, so channels of later tracks end up behind earlier ones. Example:
        /// A is on track 1 and B on track 2. A goes to the back first, then B goes behind it. A
        /// whole-track channel is sent back once for each event on its track.
        /// </summary>
        private void SetZOrder()
        {
            foreach (ScriptPortal.Vegas.Track track in _vegas.Project.Tracks)
            {
                if (track.IsVideo())
                {
                    foreach (ScriptPortal.Vegas.VideoEvent videoEvent in track.Events)
                    {
                        // Vegas indexes are zero-based, while channels store one-based numbers. An
                        // event number of 0 means the channel covers its whole track.
                        VideoWallChannel channel = GetChannelFromNumber(track.Index + 1, videoEvent.Index + 1);
                        if (channel != null)
                            channel.ChannelPanel.SendToBack();
                    }
                }
            }
        }

        /// <summary>
        /// Builds a channel from the form's current defaults, with rotation 0, and passes it to
        /// AddChannel. The border type text from the combo box is parsed as a BorderType name, so
        /// the combo items must match the enum names or Enum.Parse throws.
        /// </summary>
        internal void AddNewChannel()
        {
            VideoWallChannelProperties channelProperties = new VideoWallChannelProperties();
            channelProperties.Size = new Size((int)_videoWallForm.nudVwHorPx.Value, (int)_videoWallForm.nudVwVerPx.Value);
            channelProperties.Rotation = 0;
            channelProperties.Location = new Point((int)_videoWallForm.nudVwLocationLeft.Value, (int)_videoWallForm.nudVwLocationTop.Value);
            channelProperties.BorderType = (BorderType)Enum.Parse(typeof(BorderType), _videoWallForm.cbbVwBorderType.SelectedItem.ToString());
            channelProperties.BorderColor = _videoWallForm.pnlVwBorderColor.BackColor;
            channelProperties.BorderSize = _videoWallForm.nudVwBorderSize.Value;
            channelProperties.BorderBevelAngle = _videoWallForm.nudVwBorderBevelAngle.Value;
            channelProperties.BorderAlpha = (int)_videoWallForm.nudVwBorderAlpha.Value;
            AddChannel(channelProperties);
        }

        internal void AddChannel(VideoWallChannelProperties channelProperties)
        {
            Size projectSize = new Size(_vegas.Project.Video.Width, _vegas.Project.Video.Height);
            Size size = channelProperties.Size;


            // The channel is created with the project's frame size.
            VideoWallChannel channel = new VideoWallChannel(projectSize);
            channel.ChannelPanel.Size = new Size(0, 0);
            channel.ChannelPanel.Location = new Point(0, 0);
            channel.MaintainAspectRatio = true;
            channel.ChannelPanel.BackColor = _videoWallForm.pnlNewChannelColor.BackColor;
            channel.ChannelPanel.BorderStyle = BorderStyle.FixedSingle;
            channel.ChannelPanel.SnapToGrid = _videoWallForm.btnVwSnapToGrid.Checked;
            channel.ChannelPanel.VSnapInterval = _videoWall.VInterval;
            channel.ChannelPanel.HSnapInterval = _videoWall.HInterval;
            channel.ShowDescription = _videoWallForm.cbVwShowChannelInfo.Checked;

            // Track choice when the per-event option is on: the first video event, in track order
            // then event order, that no channel covers yet, where an event-0 channel counts as
            // covering its whole track. Otherwise: the first video track with no channel at all,
            // with event 0. If nothing is free, the numbers stay as the new channel had them.
            bool trackFound = false;
            foreach (ScriptPortal.Vegas.Track track in _vegas.Project.Tracks)
            {
                if (track.IsVideo())
                {
                    if (_videoWallForm.cbChannelPerEvent.Checked)
                    {
                        foreach (ScriptPortal.Vegas.VideoEvent videoEvent in track.Events)
                        {
                            if (!EventInVideoWall(track.Index + 1, videoEvent.Index + 1))
                            {
                                channel.TrackNumber = track.Index + 1;
                                channel.TrackEventNumber = videoEvent.Index + 1;
                                trackFound = true;
                                break;
                            }
                        }
                    }
                    else
                    {
                        if (!TrackInVideoWall(track.Index + 1))
                        {
                            channel.TrackNumber = track.Index + 1;
                            channel.TrackEventNumber = 0;
                            // This break leaves the track loop directly. trackFound is needed only
                            // to get out of the nested event loop above.
                            break;
                        }
                    }
                }
                if (trackFound)
                    break;
            }
            // The channel is added before naming so the count includes it. With two channels
            // already present, the new one is named "Channel 3".
            _channelList.Add(channel);
            channel.Name = "Channel " + _channelList.Count.ToString();
            channel.ShowDescription = _videoWallForm.cbVwShowChannelInfo.Checked;
            channel.DisplayDescription();
            BindChannelComboBox(channel);
            // The panel stays hidden while it is placed on the wall and given its geometry and
            // border. It is then sent behind the existing panels, wired for the mouse and
            // selected, and only after that made visible.
            channel.ChannelPanel.Visible = false;
            _videoWall.Controls.Add(channel.ChannelPanel);
            channel.Size = size;
            channel.Location = channelProperties.Location;
            channel.Rotation = channelProperties.Rotation;
            channel.BorderType = channelProperties.BorderType;
            channel.BorderSize = channelProperties.BorderSize;
            channel.BorderColor = channelProperties.BorderColor;
            channel.BorderAlphaChannel = channelProperties.BorderAlpha;
            channel.BorderBevelAngle = channelProperties.BorderBevelAngle;
            channel.ChannelPanel.SendToBack();
            channel.ChannelPanel.MouseDown += channel_MouseDown;
            channel.ChannelPanel.MouseUp += channel_MouseUp;
            channel.ChannelPanel.TransformFrame.SetPropagateMouseDown(TransformFrameMouseDown);
            SelectChannel(channel, false);
            channel.LockAspectRatio(_videoWallForm.btnLockAspectRatio.Checked);
            channel.ChannelPanel.Visible = true;
            // With live update on, the new channel is written to the project right away.
            LiveUpdate();
        }

        /// <summary>
        /// Rebuilds one channel from saved data. Unlike AddChannel, it keeps the stored name, track
        /// and event numbers and aspect flag, and calls Rescale itself. It neither selects nor
        /// applies; LoadVideoWall does both once, after all rows are added.
        /// </summary>
        internal void AddSavedChannel(VideoWallChannelProperties channelProperties)
        {
            VideoWallChannel channel = new VideoWallChannel(new Size(_vegas.Project.Video.Width, _vegas.Project.Video.Height));
            channel.ChannelPanel.Size = new Size(0, 0);
            channel.ChannelPanel.Location = new Point(0, 0);
            channel.ChannelPanel.BackColor = _videoWallForm.pnlNewChannelColor.BackColor;
            channel.ChannelPanel.BorderStyle = BorderStyle.FixedSingle;
            channel.ChannelPanel.SnapToGrid = _videoWallForm.btnVwSnapToGrid.Checked;
            channel.ChannelPanel.VSnapInterval = _videoWall.VInterval;
            channel.ChannelPanel.HSnapInterval = _videoWall.HInterval;
            channel.ShowDescription = _videoWallForm.cbVwShowChannelInfo.Checked;

            _channelList.Add(channel);
            channel.ChannelPanel.Visible = false;
            _videoWall.Controls.Add(channel.ChannelPanel);
            channel.Name = channelProperties.Name;
            channel.TrackNumber = channelProperties.TrackNumber;
            channel.TrackEventNumber = channelProperties.TrackEventNumber;
            channel.Size = channelProperties.Size;
            channel.Location = channelProperties.Location;
            channel.Rotation = channelProperties.Rotation;
            channel.MaintainAspectRatio = channelProperties.MaintainAspectRatio;
            channel.BorderType = channelProperties.BorderType;
            channel.BorderSize = channelProperties.BorderSize;
            channel.BorderColor = channelProperties.BorderColor;
            channel.BorderAlphaChannel = channelProperties.BorderAlpha;
            channel.BorderBevelAngle = channelProperties.BorderBevelAngle;
            channel.ShowDescription = _videoWallForm.cbVwShowChannelInfo.Checked;
            channel.DisplayDescription();
            BindChannelComboBox(channel);
            channel.Rescale();
            channel.LockAspectRatio(_videoWallForm.btnLockAspectRatio.Checked);
            channel.ChannelPanel.Visible = true;
            channel.ChannelPanel.MouseDown += channel_MouseDown;
            channel.ChannelPanel.MouseUp += channel_MouseUp;
            channel.ChannelPanel.TransformFrame.SetPropagateMouseDown(TransformFrameMouseDown);
        }

        /// <summary>
        /// Removes the selected channels, or all of them when removeAll is set. Targets are
        /// gathered into a separate list first, because _channelList cannot change while it is
        /// being enumerated.
        /// </summary>
        internal void RemoveChannel(bool removeAll)
        {
            int i = 0;
            ArrayList tempArrayList = new ArrayList();
            foreach (VideoWallChannel channel in _channelList)
            {
                if (channel.Selected | removeAll)
                    tempArrayList.Add(channel);
            }

            foreach (VideoWallChannel channel in tempArrayList)
            {
                // The grid, the combo box and the key handling are detached from a removed channel,
                // so they do not keep editing it.
                if (_videoWallForm.pgVwChannelProperties.SelectedObject == channel)
                    _videoWallForm.pgVwChannelProperties.SelectedObject = null;
                if (_selectedChannel == channel)
                    _selectedChannel = null;
                // i is the removed channel's index before removal, which is the index of the
                // channel that followed it. Example: with [A,B,C] and B removed, i is 1 and the
                // list becomes [A,C], so C is selected. Removing C instead gives i = 2, past the
                // end, so B, now the last, is selected. When several channels go, the last one
                // removed sets i.
                i = _channelList.IndexOf(channel);
                _channelList.Remove(channel);
                if (_videoWallForm.cbbChannels.SelectedItem == channel)
                    BindChannelComboBox(null);
                channel.ChannelPanel.Deactivate();
                _videoWall.Controls.Remove(channel.ChannelPanel);
                // The panel is disposed only after it has been taken off the wall.
                channel.ChannelPanel.Dispose();
            }

            if (i <= _channelList.Count - 1)
                SelectChannel((VideoWallChannel)_channelList[i], false);
            else if (_channelList.Count > 0)
                SelectChannel((VideoWallChannel)_channelList[_channelList.Count - 1], false);

            // With live update on, Apply then rewrites the remaining channels into the project.
            LiveUpdate();
        }

        /// <summary>
        /// Writes every channel into the project inside one undo block, so a single undo reverts
        /// the whole pass, including any clearing of unused events. Each channel is matched to
        /// video tracks by one-based number. Event number 0 applies the channel to every event on
        /// that track; otherwise only the matching event gets it.
        /// </summary>
        internal void Apply()
        {
            if (Registration.func == 1)
                return;

            using (new ScriptPortal.Vegas.UndoBlock("Apply VideoWall"))
            {
                foreach (VideoWallChannel channel in _channelList)
                {
                    foreach (ScriptPortal.Vegas.Track track in _vegas.Project.Tracks)
                    {
                        if (track.Index + 1 == channel.TrackNumber && track.IsVideo())
                        {
                            foreach (ScriptPortal.Vegas.VideoEvent videoEvent in track.Events)
                            {
                                if (videoEvent.Index + 1 == channel.TrackEventNumber || channel.TrackEventNumber == 0)
                                    CreatePanCrop(videoEvent, channel);
                            }
                        }
                    }
                }
                // Passing false keeps the clearing inside this undo block instead of opening a
                // second one.
                if(_videoWallForm.cbClearUnusedEvents.Checked)
                    ClearUnusedEvents(false);
            }
        }

        /// <summary>
        /// Resets every video event that no channel covers. With ownUndoBlock set, the work goes
        /// into its own undo block; Apply passes false because it already has one open.
        /// </summary>
        private void ClearUnusedEvents(bool ownUndoBlock)
        {
            ScriptPortal.Vegas.UndoBlock undoBlock = null;
            if (ownUndoBlock)
                undoBlock = new ScriptPortal.Vegas.UndoBlock("Clear unused Events");

            foreach (ScriptPortal.Vegas.Track track in _vegas.Project.Tracks)
            {
                if (track.IsVideo())
                {
                    foreach (ScriptPortal.Vegas.VideoEvent videoEvent in track.Events)
                    {
                        if (!EventInVideoWall(track.Index + 1, videoEvent.Index + 1))
                            ClearPanCrop(videoEvent);
                    }
                }
            }

            if (ownUndoBlock)
                undoBlock.Dispose();
        }

        /// <summary>
        /// Reverses CreatePanCrop for one event. The first keyframe gets the full project frame and
        /// no rotation, and border effects are removed. Later keyframes are left as they are.
        /// </summary>
        private void ClearPanCrop(ScriptPortal.Vegas.VideoEvent videoevent)
        {

            ScriptPortal.Vegas.VideoMotionKeyframe start = videoevent.VideoMotion.Keyframes[0];

            ScriptPortal.Vegas.VideoMotionVertex topleft = new ScriptPortal.Vegas.VideoMotionVertex(0, 0);
            ScriptPortal.Vegas.VideoMotionVertex topright = new ScriptPortal.Vegas.VideoMotionVertex(_vegas.Project.Video.Width, 0);
            ScriptPortal.Vegas.VideoMotionVertex bottomright = new ScriptPortal.Vegas.VideoMotionVertex(_vegas.Project.Video.Width, _vegas.Project.Video.Height);
            ScriptPortal.Vegas.VideoMotionVertex bottomleft = new ScriptPortal.Vegas.VideoMotionVertex(0, _vegas.Project.Video.Height);

            start.Bounds = new ScriptPortal.Vegas.VideoMotionBounds(topleft, topright, bottomright, bottomleft);

            start.Rotation = 0;

            // Matching effects are gathered first and removed in a second loop, because the effect
            // collection is being enumerated.
            ArrayList tempArrayList = new ArrayList();
            foreach (ScriptPortal.Vegas.Effect effect in videoevent.Effects)
            {
                if (effect.PlugIn.Name == "Sony Border")
                    tempArrayList.Add(effect);
            }
            foreach (ScriptPortal.Vegas.Effect effect in tempArrayList)
                videoevent.Effects.Remove(effect);
        }

        /// <summary>
        /// Maps the channel rectangle onto the event's first pan/crop keyframe. The pan/crop frame
        /// is the part of the source that fills the output. To shrink the picture to the channel
        /// size, the frame is enlarged by the inverse scale and shifted against the channel's
        /// offset. Any exception is caught and ignored, so Apply moves on to the next event.
        /// </summary>
        private void CreatePanCrop(ScriptPortal.Vegas.VideoEvent videoevent, VideoWallChannel channel)
        {
            try
            {
                ScriptPortal.Vegas.VideoMotionKeyframe start = videoevent.VideoMotion.Keyframes[0];

                float scaleX = ((float)(channel.Size.Width)) / _vegas.Project.Video.Width;
                float scaleY = ((float)(channel.Size.Height)) / _vegas.Project.Video.Height;

                // Example with a 1920 x 1080 project and a 960 x 540 channel at (960,0). Both
                // scales are 0.5, so w = 3840 and h = 2160. Then l = -3840*960/1920 = -1920 and t
                // = 0, so the frame spans -1920..1920 by 0..2160 and the picture fills the top
                // right quarter.
                float w = _vegas.Project.Video.Width / scaleX;
                float h = _vegas.Project.Video.Height / scaleY;

                float l = -w * channel.Location.X / _vegas.Project.Video.Width;
                float t = -h * channel.Location.Y / _vegas.Project.Video.Height;

                float r = l + w;
                float b = t + h;

                ScriptPortal.Vegas.VideoMotionVertex topleft = new ScriptPortal.Vegas.VideoMotionVertex(l, t);
                ScriptPortal.Vegas.VideoMotionVertex topright = new ScriptPortal.Vegas.VideoMotionVertex(r, t);
                ScriptPortal.Vegas.VideoMotionVertex bottomright = new ScriptPortal.Vegas.VideoMotionVertex(r, b);
                ScriptPortal.Vegas.VideoMotionVertex bottomleft = new ScriptPortal.Vegas.VideoMotionVertex(l, b);

                start.Bounds = new ScriptPortal.Vegas.VideoMotionBounds(topleft, topright, bottomright, bottomleft);

                // Channel rotation is in degrees and the keyframe takes radians, so 90 becomes
                // π/2.
                start.Rotation = (Math.PI / 180) * channel.Rotation;

                videoevent.MaintainAspectRatio = channel.MaintainAspectRatio;

                // Existing border effects are removed first so repeated applies do not stack
                // borders. A channel with BorderType None ends up with no border.
                ArrayList tempArrayList = new ArrayList();
                foreach (ScriptPortal.Vegas.Effect effect in videoevent.Effects)
                {
                    if (effect.PlugIn.Name == "Sony Border")
                        tempArrayList.Add(effect);
                }
                foreach (ScriptPortal.Vegas.Effect effect in tempArrayList)
                    videoevent.Effects.Remove(effect);

                if (channel.BorderType == BorderType.None)
                    return;

                // The channel's border settings are written into a named preset through
                // PresetManager. A new border effect is added to the event, set to that preset,
                // and applied before pan/crop, so the border sits on the source frame and is
                // scaled and moved with it.
                PresetManager pm = new PresetManager(_vegas);
                pm.MakeBorderPreset(channel.BorderType, channel.BorderSize, channel.BorderColor, channel.BorderAlphaChannel, channel.BorderBevelAngle);

                ScriptPortal.Vegas.Effect borderEffect = new ScriptPortal.Vegas.Effect(_vegas.PlugIns.GetChildByName("Sony Border"));
                videoevent.Effects.Add(borderEffect);
                borderEffect.Preset = "GarteRo Border";
                borderEffect.ApplyBeforePanCrop = true;
            }
            catch
            {
            }
        }

        /// <summary>
        /// True when any channel uses the track, whatever its event number.
        /// </summary>
        private bool TrackInVideoWall(int trackNumber)
        {
            bool isInVideoWall = false;
            foreach (VideoWallChannel channel in _channelList)
            {
                if (channel.TrackNumber == trackNumber)
                {
                    isInVideoWall = true;
                    break;
                }
            }
            return isInVideoWall;
        }

        /// <summary>
        /// True when a channel covers the event, either by its exact number or as a whole-track
        /// channel with event 0.
        /// </summary>
        private bool EventInVideoWall(int trackNumber, int eventNumber)
        {
            bool isInVideoWall = false;
            foreach (VideoWallChannel channel in _channelList)
            {
                if (channel.TrackNumber == trackNumber && (channel.TrackEventNumber == eventNumber || channel.TrackEventNumber == 0))
                {
                    isInVideoWall = true;
                    break;
                }
            }
            return isInVideoWall;
        }

        /// <summary>
        /// Returns the first channel in list order that covers the event, by the same rule as
        /// EventInVideoWall, or null when there is none.
        /// </summary>
        private VideoWallChannel GetChannelFromNumber(int trackNumber, int eventNumber)
        {
            VideoWallChannel foundChannel = null;
            foreach (VideoWallChannel channel in _channelList)
            {
                if (channel.TrackNumber == trackNumber && (channel.TrackEventNumber == eventNumber || channel.TrackEventNumber == 0))
                {
                    foundChannel = channel;
                    break;
                }
            }
            return foundChannel;
        }

        internal void ToggleSnapToGrid(bool snap)
        {
            foreach (VideoWallChannel channel in _channelList)
                channel.ChannelPanel.SnapToGrid = snap;
        }

        internal void ToggleShowGrid(bool show)
        {
            _videoWall.ShowGrid = show;
            _videoWall.Refresh();
        }

        /// <summary>
        /// The new spacing is set both on the drawn grid and on each panel's snapping, so channels
        /// snap to the lines that are shown.
        /// </summary>
        internal void ResizeGrid(int HInterval, int VInterval)
        {
            _videoWall.HInterval = HInterval;
            _videoWall.VInterval = VInterval;

            foreach (VideoWallChannel channel in _channelList)
            {
                channel.ChannelPanel.VSnapInterval = VInterval;
                channel.ChannelPanel.HSnapInterval = HInterval;
            }
            _videoWall.Refresh();
        }

        /// <summary>
        /// Stays false until the label width is first written. Until then, LinkPropertyGrid takes
        /// the width from the settings.
        /// </summary>
        bool _pgInitialized = false;

        /// <summary>
        /// The label column width is a private field of the grid's third child control, or under
        /// Mono a fraction of the view's width. Reflection is the only way to reach it here.
        /// </summary>
        private void PgSetLabelWidth(PropertyGrid propertyGrid, int labelWidth)
        {
            Control view = MonoPropertyGridView(propertyGrid);
            if (view != null)
            {
                // Mono stores the label column as a fraction of the view width. Example: 150 px on
                // a 300 px view is stored as 0.5.
                MonoSplitterPercent(view).SetValue(view, (double)labelWidth / view.Width);
                view.Invalidate();
                _pgInitialized = true;
                return;
            }
            // On .NET the width is the private labelWidth field of the grid's third child control.
            Control control = propertyGrid.Controls[2];

            control.GetType().GetField("labelWidth", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .SetValue(control, labelWidth);
            _pgInitialized = true;
        }

        /// <summary>
        /// Reads the label column width back as pixels. Under Mono it is the stored fraction times
        /// the view width, rounded, for example 0.5*300 = 150. Elsewhere the labelWidth field is
        /// read directly.
        /// </summary>
        public int PgGetLabelWidth(PropertyGrid propertyGrid)
        {
            Control view = MonoPropertyGridView(propertyGrid);
            if (view != null)
                return (int)Math.Round((double)MonoSplitterPercent(view).GetValue(view) * view.Width);
            Control control = propertyGrid.Controls[2];
            return (int)control.GetType().GetField("labelWidth", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(control);
        }

        /// <summary>
        /// Under Mono the grid's view is the first child of its first control; null elsewhere.
        /// </summary>
        private static Control MonoPropertyGridView(PropertyGrid propertyGrid)
        {
            // Mono is detected by whether the Mono.Runtime type can be loaded.
            return Type.GetType("Mono.Runtime") == null ? null : propertyGrid.Controls[0].Controls[0];
        }

        private static System.Reflection.FieldInfo MonoSplitterPercent(Control view)
        {
            return view.GetType().GetField("splitter_percent", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
        }

        /// <summary>
        /// Rebinds the combo box to _channelList so it lists the current channels and names, then
        /// selects videoWallChannel. With null, the list is refreshed and no item is chosen.
        /// </summary>
        private void BindChannelComboBox(VideoWallChannel videoWallChannel)
        {
            _videoWallForm.cbbChannels.DataSource = null;
            // Mono keeps the list's CurrencyManager, and its position, from the last binding; a
            // position past the shortened list throws unless it is refreshed.
            ((CurrencyManager)_videoWallForm.cbbChannels.BindingContext[_channelList]).Refresh();
            _videoWallForm.cbbChannels.DataSource = _channelList;
            _videoWallForm.cbbChannels.DisplayMember = "DisplayName";

            if (videoWallChannel == null)
                return;

            _videoWallForm.cbbChannels.SelectedItem = videoWallChannel;
        }

        /// <summary>
        /// Turning live update on applies the wall first, so the project already matches before
        /// later edits start being applied automatically.
        /// </summary>
        internal void ToggleLiveUpdate(bool liveUpdate)
        {
            if (liveUpdate)
            {
                Apply();
                _doLiveUpdate = true;
            }
            else
                _doLiveUpdate = false;
        }

        /// <summary>
        /// Called after channels are added, removed, loaded or edited. It does nothing unless live
        /// update is on.
        /// </summary>
        private void LiveUpdate()
        {
            if (!_doLiveUpdate)
                return;
            Apply();
        }

        /// <summary>
        /// Replaces the wall with a generated layout. Confirmation is asked only when channels
        /// exist and the option is checked. If the dialog's box is ticked and OK is pressed, the
        /// option is switched off. Any other answer leaves the wall unchanged.
        /// </summary>
        internal void BuildPreset(string currentPreset, object[] presetSettings, BorderDef borderDef)
        {
            DialogResult buttonPressed = DialogResult.OK;
            if (_channelList.Count > 0 && _videoWallForm.cbVwConfirmBuildingPreset.Checked)
            {
                ConfirmBuildPreset confirmBuildPreset = new ConfirmBuildPreset();
                buttonPressed = confirmBuildPreset.ShowDialog();
                if (buttonPressed == DialogResult.OK)
                    _videoWallForm.cbVwConfirmBuildingPreset.Checked = !confirmBuildPreset.cbVwConfirmBuildPreset.Checked;
                confirmBuildPreset.Dispose();
            }
            if (buttonPressed == DialogResult.OK)
            {
                // All channels are removed before the builder runs, so an unknown preset name
                // leaves the wall empty.
                RemoveChannel(true);

                switch (currentPreset)
                {
                    // presetSettings is read differently for each preset. rowscolumns reads items
                    // 0 and 1 as ints; fullwidthrows, fullheightcolumns and largepip read item 0;
                    // pip reads item 3 as a string.
                    case "rowscolumns":
                        VideoWallPresets.BuildRowsColumns(this, (int)presetSettings[0], (int)presetSettings[1], borderDef);
                        break;
                    case "fullwidthrows":
                        VideoWallPresets.BuildFullWidthRows(this, (int)presetSettings[0], borderDef);
                        break;
                    case "fullheightcolumns":
                        VideoWallPresets.BuildFullHeightColumns(this, (int)presetSettings[0], borderDef);
                        break;
                    case "pip":
                        VideoWallPresets.BuildPIP(this, (string)presetSettings[3], borderDef);
                        break;
                    case "largepip":
                        VideoWallPresets.BuildLargePIP(this, (int)presetSettings[0], borderDef);
                        break;
                    case "dallas":
                        VideoWallPresets.BuildDallas(this, borderDef);
                        break;
                    default:
                        break;
                }
            }
        }

        internal void SetGridLinesColor(Color color)
        {
            _videoWall.GridLinesColor = color;
            _videoWall.Refresh();
        }

        internal void SetBackgroundColor(Color color)
        {
            _videoWall.BackColor = color;
            _videoWall.Refresh();
        }

        /// <summary>
        /// Reads an XML file into VideoWallData with an inferred schema. A file with no channel
        /// rows returns before anything changes. Existing channels are cleared only after the user
        /// confirms. Any exception while reading or rebuilding shows one failure message, and
        /// channels added before it stay.
        /// </summary>
        public void LoadVideoWall()
        {
            VideoWallData videoWallData = new VideoWallData();

            string saveFolder = _settings.SaveFolder;

            OpenFileDialog openChannelDialog = new OpenFileDialog();
            openChannelDialog.InitialDirectory = saveFolder;
            openChannelDialog.Filter = "Video Wall files (*.xml)|*.xml";
            if (openChannelDialog.ShowDialog() != DialogResult.OK)
                return;

            // The folder is remembered as soon as a file is chosen, even if loading it then fails.
            _settings.SaveFolder = System.IO.Path.GetDirectoryName(openChannelDialog.FileName);

            try
            {
                using (System.IO.StreamReader sr = new System.IO.StreamReader(openChannelDialog.FileName))
                {
                    videoWallData.ReadXml(sr, System.Data.XmlReadMode.InferSchema);
                    if (videoWallData.Channels.Rows.Count <= 0)
                        return;
                    bool continueLoad = true;
                    if(_channelList.Count > 0)
                        continueLoad = MessageBox.Show("This will clear your current Video Wall. Are you sure you want to load this saved Video Wall?", "Confirm Load Video Wall", MessageBoxButtons.YesNo) == DialogResult.Yes;
                    if (!continueLoad)
                           return;
                    RemoveChannel(true);
                    foreach (VideoWallData.ChannelsRow channelRow in videoWallData.Channels)
                    {
                        VideoWallChannelProperties channelProperties = new VideoWallChannelProperties();
                        channelProperties.Name = channelRow.Name;
                        channelProperties.TrackEventNumber = channelRow.TrackEventNumber;
                        channelProperties.TrackNumber = channelRow.TrackNumber;
                        channelProperties.Size = new Size(channelRow.Width, channelRow.Height);
                        channelProperties.Location = new Point(channelRow.X, channelRow.Y);
                        // SaveVideoWall stores the flag as a byte, 0 or 1, which is converted back
                        // to a bool here.
                        channelProperties.MaintainAspectRatio = Convert.ToBoolean(channelRow.MaintainAspectRatio);
                        channelProperties.Rotation = channelRow.Rotation;
                        channelProperties.BorderType = (BorderType)Enum.Parse(typeof(BorderType), channelRow.BorderType);
                        channelProperties.BorderSize = channelRow.BorderSize;
                        // Colors are round-tripped as HTML color strings through ColorTranslator.
                        channelProperties.BorderColor = System.Drawing.ColorTranslator.FromHtml(channelRow.BorderColor);
                        channelProperties.BorderAlpha = channelRow.BorderAlphaChannel;
                        channelProperties.BorderBevelAngle = channelRow.BorderBevelAngle;

                        AddSavedChannel(channelProperties);
                    }
                    // At least one row was read, so index 0 exists unless a row failed, which
                    // already jumped to the catch.
                    SelectChannel((VideoWallChannel)_channelList[0], false);
                    LiveUpdate();
                }
            }
            catch
            {
                MessageBox.Show("Failed loading the Video Wall.", "Load Video Wall");
            }
        }

        /// <summary>
        /// Copies every channel into a row before asking for a file name. The schema is not
        /// written, since LoadVideoWall infers it.
        /// </summary>
        public void SaveVideoWall()
        {

            VideoWallData videoWallData = new VideoWallData();

            foreach (VideoWallChannel channel in _channelList)
            {
                VideoWallData.ChannelsRow channelRow = videoWallData.Channels.NewChannelsRow();
                channelRow.Name = channel.Name;
                channelRow.TrackEventNumber = channel.TrackEventNumber;
                channelRow.TrackNumber = channel.TrackNumber;
                channelRow.Height = channel.Size.Height;
                channelRow.Width = channel.Size.Width;
                channelRow.X = channel.Location.X;
                channelRow.Y = channel.Location.Y;
                channelRow.MaintainAspectRatio = Convert.ToByte(channel.MaintainAspectRatio);
                channelRow.Rotation = channel.Rotation;
                channelRow.BorderType = channel.BorderType.ToString();
                channelRow.BorderSize = channel.BorderSize;
                channelRow.BorderColor = System.Drawing.ColorTranslator.ToHtml(channel.BorderColor);
                channelRow.BorderAlphaChannel = channel.BorderAlphaChannel;
                channelRow.BorderBevelAngle = channel.BorderBevelAngle;
                
                videoWallData.Channels.AddChannelsRow(channelRow);
            }

            string saveFolder = _settings.SaveFolder;

            if (!System.IO.Directory.Exists(saveFolder))
            {
                // Only the default folder under the user's documents is created when missing.
                // Errors are ignored and the dialog still opens.
                if (saveFolder == System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "GarteRo\\VideoWall"))
                {
                    try
                    {
                    System.IO.Directory.CreateDirectory(saveFolder);
                    }
                    catch
                    {
                    }
                }
            }

            SaveFileDialog saveChannelDialog = new SaveFileDialog();
            saveChannelDialog.InitialDirectory = saveFolder;
            saveChannelDialog.Filter = "Video Wall files (*.xml)|*.xml";
            if (saveChannelDialog.ShowDialog() != DialogResult.OK)
                return;

            _settings.SaveFolder = System.IO.Path.GetDirectoryName(saveChannelDialog.FileName);

            String filename = System.IO.Path.GetFileNameWithoutExtension(saveChannelDialog.FileName);
            // The extension is always .xml: choosing "wall.txt" writes "wall.xml" in the same
            // folder.
            string filePath = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(saveChannelDialog.FileName), filename) + ".xml";
            try
            {
                using (System.IO.StreamWriter sw = new System.IO.StreamWriter(filePath))
                {
                    videoWallData.WriteXml(sw, System.Data.XmlWriteMode.IgnoreSchema);
                }
                MessageBox.Show("The Video Wall has been successfully saved!", "Save Video Wall");
            }
            catch
            {
                MessageBox.Show("Failed saving the Video Wall. Your Video Wall has not been saved!", "Save Video Wall");
            }
        }

        internal void LockAspectRatio(bool doLock)
        {
            foreach (VideoWallChannel channel in _channelList)
                channel.LockAspectRatio(doLock);
        }

        internal void ClearAll()
        {
            if (MessageBox.Show("Are you sure you want to do clear this Video Wall?", "Confirm Clear Video Wall", MessageBoxButtons.YesNo) == DialogResult.Yes)
                RemoveChannel(true);
        }

        internal void ShowChannelInfo(bool show)
        {
            foreach (VideoWallChannel channel in _channelList)
            {
                channel.ShowDescription = show;
                channel.DisplayDescription();
            }
        }

        /// <summary>
        /// Keys are handled only while the hidden focus button has focus. This keeps Delete and +
        /// from being taken away from the property grid or the combo box.
        /// </summary>
        internal void ProcessKey(KeyEventArgs e, Message m)
        {
            if (!_videoWallForm.btnFocusStealer.Focused)
                return;

            if (_selectedChannel != null)
            {
                // On key-down, Delete removes the selected channels and Add creates a channel from
                // the form defaults. Other keys go to the selected panel.
                if (m.Msg == Win32.WM_KEYDOWN | m.Msg == Win32.WM_SYSKEYDOWN)
                {
                    switch (e.KeyCode)
                    {
                        case Keys.Delete:
                            RemoveChannel(false);
                            break;
                        case Keys.Add:
                            AddNewChannel();
                            break;
                        default:
                            _selectedChannel.ChannelPanel.ProcessKey(e);
                            break;
                    }
                }
                else if (m.Msg == Win32.WM_KEYUP | m.Msg == Win32.WM_SYSKEYUP)
                {
                    if (e.KeyCode == Keys.Delete)
                        return;
                    _selectedChannel.UpdateFromSimulated();
                    LinkPropertyGrid(_selectedChannel);
                    LiveUpdate();
                }
            }
            else if (e.KeyCode == Keys.Add)
            {
                AddNewChannel();
            }
        }

        bool _multiSelectChannel;
        /// <summary>
        /// Starts from the saved setting and is changed by ToggleLiveUpdate. LiveUpdate and
        /// channel_MouseUp both check it before calling Apply.
        /// </summary>
        bool _doLiveUpdate;
    }
}
