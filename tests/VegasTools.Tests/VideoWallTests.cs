using System;
using System.Drawing;
using System.IO;
using System.Linq;
using Microsoft.Win32;
using ScriptPortal.Vegas;
using Xunit;

namespace VegasTools.Tests
{
    public class VideoWallTests
    {
        [Fact]
        public void ThePropertyGridEnablesBorderFieldsByBorderType()
        {
            VideoWallChannel channel = new VideoWallChannel(new Size(1920, 1080));
            string[] fields = { "BorderColor", "BorderSize", "BorderBevelAngle", "BorderAlphaChannel" };
            string Enabled(BorderType type)
            {
                channel.BorderType = type;
                var properties = System.ComponentModel.TypeDescriptor.GetProperties(channel, new Attribute[] { System.ComponentModel.BrowsableAttribute.Yes });
                return string.Join(" ", fields.Where(f => !properties[f].IsReadOnly));
            }
            Assert.Equal("", Enabled(BorderType.None));
            Assert.Equal("BorderSize", Enabled(BorderType.Blurred));
            Assert.Equal("BorderColor BorderSize BorderBevelAngle", Enabled(BorderType.Beveled));
            Assert.Equal("BorderColor BorderSize BorderAlphaChannel", Enabled(BorderType.Solid));
        }
        [Fact]
        public void ChannelSelectionKeepsTheLabelWidthAndSaveSettingsStoresIt()
        {
            Host.ClearRegistry();
            Settings settings = new Settings();
            settings.LoadSettings(false);
            using (VideoWallForm form = new VideoWallForm(Host.Project(1, 1), ref settings))
            {
                VideoWall wall = Host.Wall(form);
                wall.AddNewChannel();
                Assert.Equal(100, wall.PgGetLabelWidth(form.pgVwChannelProperties));
                wall.AddNewChannel();
                Host.Call(wall, "PgSetLabelWidth", form.pgVwChannelProperties, 130);
                Host.Call(wall, "SelectChannel", Host.Channels(form)[0], false);
                Host.Call(wall, "SelectChannel", Host.Channels(form)[1], false);
                Assert.Equal(130, wall.PgGetLabelWidth(form.pgVwChannelProperties));
                form.SaveSettings();
                Assert.Equal(130, settings.PgLabelWidth);
            }
        }
    }
}
