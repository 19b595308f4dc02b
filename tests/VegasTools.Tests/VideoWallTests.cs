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
    }
}
