/*
 * Holds one video wall channel's timeline, layout and border settings for editing in a
 * PropertyGrid, and mirrors its size and location onto a VideoWallChannelPanel, scaled from video
 * pixels into the panel's parent. Setting Size or Location multiplies by parent size over video
 * size and pushes the result to the panel; UpdateFromSimulated divides back after the panel is
 * moved or resized. PropertyValueChanged, fed the grid's event arguments, sets the change flags
 * and reapplies layout or the description. The filtered GetProperties wraps each property in a
 * ChannelPropertyDescriptor and enables border properties by the chosen BorderType.
 */
using System;
using System.Drawing;
using System.Text;
using System.ComponentModel;
using System.Windows.Forms;
using ScriptPortal.Vegas;

namespace VegasTools
{   
    /// <summary>
    /// Only public properties reach the grid, since TypeDescriptor lists public members; the
    /// internal flags and links stay hidden from it.
    /// </summary>
    class VideoWallChannel : ICustomTypeDescriptor
    {
        /// <summary>
        /// This is the full video frame size in pixels. It divides every scale factor, so both
        /// dimensions must be nonzero.
        /// </summary>
        private Size _videoSize;
        /// <summary>
        /// These hold the panel-space size and location last pushed to the panel.
        /// UpdateFromSimulated compares the panel against them to tell which dimensions the user
        /// actually changed.
        /// </summary>
        private Size _simulatedSize;
        private Point _simulatedLocation;

        /// <summary>
        /// These are the labels whose edits set NeedUpdatePropertyIsChanged. Membership is a
        /// substring test, so labels that run together across the appended groups still match.
        /// </summary>
        private StringBuilder _needUpdateProperties;

        private bool _isChanged;
        internal bool IsChanged { get { return _isChanged; } set { _isChanged = value; } }

        private bool _needUpdatePropertyIsChanged;
        /// <summary>
        /// This is true only when the last grid edit changed a value and its label is in
        /// _needUpdateProperties.
        /// </summary>
        internal bool NeedUpdatePropertyIsChanged { get { return _needUpdatePropertyIsChanged; } set { _needUpdatePropertyIsChanged = value; } }

        private bool _selected;
        /// <summary>
        /// Setting selection also highlights the panel, so ChannelPanel must be assigned first; the
        /// constructor does this.
        /// </summary>
        internal bool Selected { get { return _selected; } set { _selected = value; this.ChannelPanel.Selected = value; } }

        private VideoWallChannelPanel _channelPanel;
        internal VideoWallChannelPanel ChannelPanel { get { return _channelPanel; } set { _channelPanel = value; } }

        /// <summary>
        /// For example, Name "Left" on track 2 reads "Left - Track 2".
        /// </summary>
        internal string DisplayName { get { return _name + " - Track " + _trackNumber.ToString(); } }

        private bool _showDescription;
        /// <summary>
        /// DisplayDescription reads this flag, so changing it shows or clears the text only on the
        /// next call.
        /// </summary>
        internal bool ShowDescription { get { return _showDescription; } set { _showDescription = value; } }

        #region Timeline Category
        /// <summary>
        /// Which Track this Channel applies to
        /// </summary>        
        [CategoryAttribute("Timeline"), DescriptionAttribute("The Track this Channel applies to")]
        public int TrackNumber
        {
            get { return this._trackNumber; }
            set { _trackNumber = value; }
        }
        private int _trackNumber;

        /// <summary>
        /// Which TrackEvent this Channel applies to
        /// </summary>
        [CategoryAttribute("Timeline"), DescriptionAttribute("The TrackEvent this Channel applies to")]
        public int TrackEventNumber
        {
            get { return this._eventNumber; }
            set { _eventNumber = value; }
        }
        private int _eventNumber;
        #endregion                

        #region General Category
        /// <summary>
        /// Name of the Channel
        /// </summary>        
        [CategoryAttribute("General"), DescriptionAttribute("Descriptive name for the Channel")]
        public string Name
        {
            get { return this._name; }
            set { _name = value; }
        }
        private string _name;
        #endregion

        #region Layout Category
        /// <summary>
        /// The size of the Channel
        /// </summary>
        [CategoryAttribute("Layout"), DescriptionAttribute("The size of the Channel")]
        public Size Size
        {
            get { return this._size; }
            set { this.SetSize(value); }
        }
        private Size _size;

        /// <summary>
        /// The location of the Channel
        /// </summary>                
        [CategoryAttribute("Layout"), DescriptionAttribute("The position of the Channel")]
        public Point Location
        {
            get { return this._location; }
            set { this.SetLocation(value); }
        }
        private Point _location;

        /// <summary>
        /// The rotation of the Channel
        /// </summary>        
        [CategoryAttribute("Layout"), DescriptionAttribute("The rotation of the Channel (not simulated)")]
        public int Rotation
        {
            get { return this._rotation; }
            set
            {
                // Out-of-range values are dropped silently, so setting 400 keeps the previous
                // rotation.
                if (value >= -360 && value <= 360)
                {
                    this._rotation = value;
                }
            }
        }
        private int _rotation;

        /// <summary>
        /// Whether or not this Channel will maintain its aspect ratio or be stretched to fill its frame
        /// </summary>        
        [CategoryAttribute("Layout"), DescriptionAttribute("Maintain Aspect Ratio, when set to false the channel will be stretched to fill its frame")]
        public bool MaintainAspectRatio
        {
            get { return this._maintainAspectRatio; }
            set { this._maintainAspectRatio = value; }
        }
        private bool _maintainAspectRatio;

        /// <summary>
        /// The BorderType of the Channel
        /// </summary>        
        [CategoryAttribute("Layout"), DescriptionAttribute("The Border type of the Channel")]
        public BorderType BorderType
        {
            get { return this._borderType; }
            set { this._borderType = value; }
        }
        private BorderType _borderType;

        /// <summary>
        /// The size of the border of the Channel
        /// </summary>        
        [CategoryAttribute("Layout"), DescriptionAttribute("The Border size of the Channel")]
        public decimal BorderSize
        {
            get { return this._borderSize; }
            set
            {
                // The size is a fraction from 0 to 1; values outside that range are ignored and
                // the old size is kept.
                if (value >= 0 && value <= 1)
                {
                    this._borderSize = value;
                }
            }
        }
        private decimal _borderSize;

        /// <summary>
        /// The color of the border of the Channel
        /// </summary>
        [CategoryAttribute("Layout"), DescriptionAttribute("The Border color of the Channel")]
        public Color BorderColor
        {
            get { return this._borderColor; }
            set { this._borderColor = value; }
        }
        private Color _borderColor;

        /// <summary>
        /// The alpha channel of the border color of the Channel
        /// </summary>
        [CategoryAttribute("Layout"), DescriptionAttribute("Alpha channel")]
        public int BorderAlphaChannel
        {
            get { return this._borderAlphaChannel; }
            set {
                // The value is kept to the 0..255 byte range, which PresetManager scales down to
                // 0..1.
                if (value >= 0 && value <= 255)
                {
                    this._borderAlphaChannel = value; 
                }
            }
        }
        private int _borderAlphaChannel;

        /// <summary>
        /// Angle of the bevel border effect of the Channel
        /// </summary>
        [CategoryAttribute("Layout"), DescriptionAttribute("Angle of the bevel")]
        public decimal BorderBevelAngle
        {
            get
            {
                return _borderBevelAngle;
            }
            set
            {
                // The angle is in degrees from 0 to 360; other values are ignored.
                if (value >= 0 && value <= 360)
                {
                    this._borderBevelAngle = value;
                }
            }
        }
        private decimal _borderBevelAngle;
        #endregion

        /// <summary>
        /// The panel is created without a parent, so Size, Location and Rescale can only run once
        /// the caller has placed it. Unset fields take their type defaults: BorderType None, zero
        /// size and location, and zero border values.
        /// </summary>
        public VideoWallChannel(Size videoSize)
        {
            this._videoSize = videoSize;
            this.ChannelPanel = new VideoWallChannelPanel();
            this.ChannelPanel.VideoWallChannel = this;

            this._isChanged = false;
            this._needUpdatePropertyIsChanged = false;

            this._needUpdateProperties = new StringBuilder();
            this._needUpdateProperties.Append("Size,Height,Width,Location,X,Y,TrackNumber,TrackEventNumber,Rotation");
            this._needUpdateProperties.Append("BorderType,BorderSize,BorderColor,BorderBevelAngle,BorderAlphaChannel");
            this._needUpdateProperties.Append("MaintainAspectRatio");
        }

        public override string ToString()
        {
            // Controls that show objects by ToString, such as list boxes, display the DisplayName.
            return this.DisplayName;
        }

        public void LockAspectRatio(bool doLock)
        {
            this._channelPanel.LockAspectRatio(doLock);
        }

        /// <summary>
        /// Converts a video-pixel size to panel pixels. With a 480x270 parent and 1920x1080 video,
        /// both scales are 0.25, so 640x360 becomes 160x90. The video-space value is stored after
        /// the panel is updated.
        /// </summary>
        private void SetSize(Size size)
        {
            float panelWidthScale = (float)this.ChannelPanel.Parent.Width / (float)this._videoSize.Width;
            float panelHeightScale = (float)this.ChannelPanel.Parent.Height / (float)this._videoSize.Height;

            int scaledHeight = (int)Math.Round((double)size.Height * (double)panelHeightScale);
            int scaledWidth = (int)Math.Round((double)size.Width * (double)panelWidthScale);

            this._simulatedSize = new Size(scaledWidth, scaledHeight);
            this.ChannelPanel.Size = new Size(scaledWidth, scaledHeight);
            this.ChannelPanel.AlignTransformFrame();
            this._size = size;
        }

        private void SetLocation(Point location)
        {
            // This applies the same scaling as SetSize to the position, so (960,540) becomes
            // (240,135) with the same parent.
            float panelWidthScale = (float)this.ChannelPanel.Parent.Width / (float)this._videoSize.Width;
            float panelHeightScale = (float)this.ChannelPanel.Parent.Height / (float)this._videoSize.Height;

            int scaledX = (int)Math.Round((double)location.X * (double)panelWidthScale, 0);
            int scaledY = (int)Math.Round((double)location.Y * (double)panelHeightScale, 0);

            this._simulatedLocation = new Point(scaledX, scaledY);
            this.ChannelPanel.Location = new Point(scaledX, scaledY);
            this.ChannelPanel.AlignTransformFrame();
            this._location = location;
        }

        /// <summary>
        /// Recomputes the panel from the stored video-space values, for use after the parent has
        /// been resized.
        /// </summary>
        internal void Rescale()
        {
            this.SetLocation(this._location);
            this.SetSize(this._size);
        }

        /// <summary>
        /// The caller must forward the grid's event arguments here. Expanded Height, Width, X and Y
        /// edits arrive under their own labels and are handled with their parent property.
        /// </summary>
        public void PropertyValueChanged(PropertyValueChangedEventArgs e)
        {
            // Mono's grid passes the new value as OldValue, and raises the event only for a change.
            this._isChanged = !(e.ChangedItem.Value.Equals(e.OldValue)) || Type.GetType("Mono.Runtime") != null;
            // Only a real change to a listed property is flagged, so Rotation counts but Name does
            // not.
            this._needUpdatePropertyIsChanged = this._isChanged && this._needUpdateProperties.ToString().Contains(e.ChangedItem.Label);

            // On .NET, an unchanged value stops here, so no layout or description work runs.
            if (!this._isChanged) return;

            switch (e.ChangedItem.Label)
            {
                case "Size":
                case "Height":
                case "Width":
                    // Reapplying the stored size rescales the panel from the value the grid just
                    // set.
                    this.SetSize(this._size);
                    break;

                case "Location":
                case "X":
                case "Y":
                    this.SetLocation(this._location);
                    break;

                // These values feed the description text, which only shows when ShowDescription is
                // true.
                case "Name":
                case "TrackNumber":
                case "TrackEventNumber":
                    this.DisplayDescription();
                    break;
            }
        }


        /// <summary>
        /// Update Channel Size and Location to current locations after resize or move
        /// </summary>
        internal void UpdateFromSimulated()
        {
            // Panel pixels are divided by the scale to get video pixels. A dimension whose panel
            // value still equals the simulated one keeps its exact video value, which avoids
            // rounding drift. With video width 1000 in a 300-wide parent (scale 0.3), width 1001
            // shows as 300; an untouched panel keeps 1001, while a panel resized to 300 would give
            // 1000.
            float panelWidthScale = (float)this.ChannelPanel.Parent.Width / (float)_videoSize.Width;
            float panelHeightScale = (float)this.ChannelPanel.Parent.Height / (float)this._videoSize.Height;
            int width = (this._channelPanel.Size.Width == this._simulatedSize.Width) ? Size.Width : (int)Math.Round((double)this._channelPanel.Width / (double)panelWidthScale);
            int height = (this._channelPanel.Size.Height == this._simulatedSize.Height) ? Size.Height : (int)Math.Round((double)this._channelPanel.Height / (double)panelHeightScale);
            int x = (this._channelPanel.Location.X == this._simulatedLocation.X) ? Location.X : (int)Math.Round((double)this._channelPanel.Location.X / (double)panelWidthScale);
            int y = (this._channelPanel.Location.Y == this._simulatedLocation.Y) ? Location.Y : (int)Math.Round((double)this._channelPanel.Location.Y / (double)panelHeightScale);
            
            // Writing back through SetSize and SetLocation refreshes the simulated values for the
            // next comparison.
            this.SetSize(new Size(width, height));
            this.SetLocation(new Point(x, y));
        }

        /// <summary>
        /// Display the Channel TrackNumber, TrackEventNumber, and Name together in the channel
        /// </summary>
        public void DisplayDescription()
        {
            // Shows the name over "track/event", such as "Left" over "2/1". When the description
            // is hidden, an empty string clears any earlier text, and Refresh repaints the panel.
            String description = "";
            if (this._showDescription) description = this.Name + Environment.NewLine + this.TrackNumber + "/" + this.TrackEventNumber;
            this._channelPanel.Description = description;
            this._channelPanel.Refresh();
        }

        #region ICustomTypeDescriptor implementation
        /// <summary>
        /// Descriptors come from the type, not this instance, so this method is not re-entered.
        /// BorderColor is enabled for Beveled and Solid, BorderSize for all but None,
        /// BorderBevelAngle only for Beveled and BorderAlphaChannel only for Solid. Other
        /// properties are wrapped unchanged and in order.
        /// </summary>
        PropertyDescriptorCollection System.ComponentModel.ICustomTypeDescriptor.GetProperties(Attribute[] filter)
        {
            PropertyDescriptorCollection origProperties = TypeDescriptor.GetProperties(this.GetType(), filter);
            PropertyDescriptor[] propArray = new PropertyDescriptor[origProperties.Count];

            // The checks compare enum member names as text, so renaming a BorderType member
            // changes which properties are enabled.
            string bType = origProperties["BorderType"].GetValue(this).ToString();

            for (int i = 0; i < origProperties.Count; i++)
            {
                if (origProperties[i].Name == "BorderColor") propArray[i] = new ChannelPropertyDescriptor(origProperties[i], filter) { Enabled = bType != "None" && bType != "Blurred" };
                else if (origProperties[i].Name == "BorderSize") propArray[i] = new ChannelPropertyDescriptor(origProperties[i], filter) { Enabled = bType != "None" };
                else if (origProperties[i].Name == "BorderBevelAngle") propArray[i] = new ChannelPropertyDescriptor(origProperties[i], filter) { Enabled = bType == "Beveled" };
                else if (origProperties[i].Name == "BorderAlphaChannel") propArray[i] = new ChannelPropertyDescriptor(origProperties[i], filter) { Enabled = bType == "Solid" };
                else propArray[i] = new ChannelPropertyDescriptor(origProperties[i], filter);
            }
            return new PropertyDescriptorCollection(propArray);
        }

        /// <summary>
        /// The members below delegate to TypeDescriptor with noCustomTypeDesc set, which skips this
        /// class's own descriptor and avoids infinite recursion.
        /// </summary>
        AttributeCollection System.ComponentModel.ICustomTypeDescriptor.GetAttributes()
        {
            return TypeDescriptor.GetAttributes(this, true);
        }

        String System.ComponentModel.ICustomTypeDescriptor.GetClassName()
        {
            return TypeDescriptor.GetClassName(this, true);
        }

        String System.ComponentModel.ICustomTypeDescriptor.GetComponentName()
        {
            return TypeDescriptor.GetComponentName(this, true);
        }

        TypeConverter System.ComponentModel.ICustomTypeDescriptor.GetConverter()
        {
            return TypeDescriptor.GetConverter(this, true);
        }

        EventDescriptor System.ComponentModel.ICustomTypeDescriptor.GetDefaultEvent()
        {
            return TypeDescriptor.GetDefaultEvent(this, true);
        }

        EventDescriptorCollection System.ComponentModel.ICustomTypeDescriptor.GetEvents(Attribute[] attributes)
        {
            return TypeDescriptor.GetEvents(this, attributes, true);
        }

        EventDescriptorCollection System.ComponentModel.ICustomTypeDescriptor.GetEvents()
        {
            return TypeDescriptor.GetEvents(this, true);
        }

        PropertyDescriptor System.ComponentModel.ICustomTypeDescriptor.GetDefaultProperty()
        {
            return TypeDescriptor.GetDefaultProperty(this, true);
        }

        /// <summary>
        /// Unlike the filtered overload, this returns plain descriptors with no border enabling
        /// rules.
        /// </summary>
        PropertyDescriptorCollection System.ComponentModel.ICustomTypeDescriptor.GetProperties()
        {
            return TypeDescriptor.GetProperties(this, true);
        }

        object System.ComponentModel.ICustomTypeDescriptor.GetEditor(Type editorBaseType)
        {
            return TypeDescriptor.GetEditor(this, editorBaseType, true);
        }

        object System.ComponentModel.ICustomTypeDescriptor.GetPropertyOwner(PropertyDescriptor pd)
        {
            // Every descriptor reads and writes this channel instance.
            return this;
        }
        #endregion
    }
}
