using System;
using System.Collections;
using System.Data;

namespace VegasTools
{
    /// <summary>
    /// The typed DataSet a wall is saved in: one table, Channels, with a row per channel.
    /// </summary>
    class VideoWallData : DataSet
    {
        private ChannelsDataTable _channels;

        public VideoWallData()
        {
            DataSetName = "VideoWallData";
            _channels = new ChannelsDataTable();
            Tables.Add(_channels);
        }

        public ChannelsDataTable Channels
        {
            get { return _channels; }
        }

        public class ChannelsDataTable : DataTable, IEnumerable
        {
            public ChannelsDataTable() : base("Channels")
            {
                Columns.Add("Name", typeof(string));
                Columns.Add("TrackNumber", typeof(int));
                Columns.Add("TrackEventNumber", typeof(int));
                Columns.Add("Width", typeof(int));
                Columns.Add("Height", typeof(int));
                Columns.Add("X", typeof(int));
                Columns.Add("Y", typeof(int));
                Columns.Add("MaintainAspectRatio", typeof(byte));
                Columns.Add("Rotation", typeof(int));
                Columns.Add("BorderType", typeof(string));
                Columns.Add("BorderSize", typeof(decimal));
                Columns.Add("BorderColor", typeof(string));
                Columns.Add("BorderAlphaChannel", typeof(int));
                Columns.Add("BorderBevelAngle", typeof(decimal));
            }

            public ChannelsRow NewChannelsRow()
            {
                return (ChannelsRow)NewRow();
            }

            public void AddChannelsRow(ChannelsRow row)
            {
                Rows.Add(row);
            }

            public IEnumerator GetEnumerator()
            {
                return Rows.GetEnumerator();
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new ChannelsRow(builder);
            }

            protected override Type GetRowType()
            {
                return typeof(ChannelsRow);
            }
        }

        public class ChannelsRow : DataRow
        {
            internal ChannelsRow(DataRowBuilder builder) : base(builder)
            {
            }

            public string Name { get { return (string)this["Name"]; } set { this["Name"] = value; } }
            public int TrackNumber { get { return (int)this["TrackNumber"]; } set { this["TrackNumber"] = value; } }
            public int TrackEventNumber { get { return (int)this["TrackEventNumber"]; } set { this["TrackEventNumber"] = value; } }
            public int Width { get { return (int)this["Width"]; } set { this["Width"] = value; } }
            public int Height { get { return (int)this["Height"]; } set { this["Height"] = value; } }
            public int X { get { return (int)this["X"]; } set { this["X"] = value; } }
            public int Y { get { return (int)this["Y"]; } set { this["Y"] = value; } }
            public byte MaintainAspectRatio { get { return (byte)this["MaintainAspectRatio"]; } set { this["MaintainAspectRatio"] = value; } }
            public int Rotation { get { return (int)this["Rotation"]; } set { this["Rotation"] = value; } }
            public string BorderType { get { return (string)this["BorderType"]; } set { this["BorderType"] = value; } }
            public decimal BorderSize { get { return (decimal)this["BorderSize"]; } set { this["BorderSize"] = value; } }
            public string BorderColor { get { return (string)this["BorderColor"]; } set { this["BorderColor"] = value; } }
            public int BorderAlphaChannel { get { return (int)this["BorderAlphaChannel"]; } set { this["BorderAlphaChannel"] = value; } }
            public decimal BorderBevelAngle { get { return (decimal)this["BorderBevelAngle"]; } set { this["BorderBevelAngle"] = value; } }
        }
    }
}
