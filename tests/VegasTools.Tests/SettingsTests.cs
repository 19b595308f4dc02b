/*
 * Checks that Settings round-trips through the registry. With nothing stored, LoadSettings(false)
 * yields the defaults. After SaveSettings, a second instance reads back each changed value, and
 * any value left untouched keeps its default. LoadSettings(true) then returns the defaults even
 * though the saved values are still in the registry.
 */
using System;
using System.Drawing;
using Microsoft.Win32;
using Xunit;

namespace VegasTools.Tests
{
    public class SettingsTests
    {
        [Fact]
        public void SavedSettingsLoadAgainAndDefaultsFillWhatIsNotStored()
        {
            Host.ClearRegistry();
            Settings settings = new Settings();
            settings.LoadSettings(false);
            Assert.Equal(new object[] { 100, false, 10, 10, ColorTranslator.FromHtml("#C0C0C0"), BorderType.None, 325m, 255, true, true, "Bottom Right", ColorTranslator.FromHtml("#FFE4B5") },
                new object[] { settings.PgLabelWidth, settings.SnapToGrid, settings.GridHSpacing, settings.GridVSpacing, settings.GridLinesColor, settings.NewChannelBorderType, settings.NewChannelBorderBevelAngle, settings.NewChannelBorderAlpha, settings.LockAspectRatio, settings.DoLiveUpdate, settings.PresetPIPPosition, settings.VideoWallBackColor });

            settings.PgLabelWidth = 150;
            settings.SnapToGrid = true;
            settings.GridHSpacing = 25;
            settings.GridLinesColor = Color.Red;
            settings.NewChannelBorderType = BorderType.Beveled;
            settings.NewChannelBorderSize = 0.5m;
            settings.NewChannelBorderAlpha = 77;
            settings.DoLiveUpdate = false;
            settings.VideoWallBackColor = Color.Navy;
            settings.PresetPIPPosition = "Top Left";
            settings.SaveFolder = "/tmp/walls";
            settings.SaveSettings();

            using (RegistryKey key = Registry.CurrentUser.OpenSubKey("Software\\GarteRo\\VideoWall"))
            {
                // LiveUpdate is written as a string rather than a number, so false reads back as
                // "0"; the key's unnamed default value holds the empty Guid as text.
                Assert.Equal("0", key.GetValue("LiveUpdate"));
                Assert.Equal(Guid.Empty.ToString(), key.GetValue(""));
            }
            Settings loaded = new Settings();
            loaded.LoadSettings(false);
            // GridVSpacing was never changed, so it comes back as the default 10 next to the saved
            // GridHSpacing of 25.
            Assert.Equal(new object[] { 150, true, 25, 10, Color.Red, BorderType.Beveled, 0.5m, 77, false, "Top Left", "/tmp/walls" },
                new object[] { loaded.PgLabelWidth, loaded.SnapToGrid, loaded.GridHSpacing, loaded.GridVSpacing, loaded.GridLinesColor, loaded.NewChannelBorderType, loaded.NewChannelBorderSize, loaded.NewChannelBorderAlpha, loaded.DoLiveUpdate, loaded.PresetPIPPosition, loaded.SaveFolder });
            // The colors are compared as ARGB, so only the color value counts and not whether the
            // loaded Color carries a name.
            Assert.Equal(Color.Navy.ToArgb(), loaded.VideoWallBackColor.ToArgb());

            // Passing true returns the defaults although the registry still holds the saved
            // values: PgLabelWidth goes from 150 back to 100, and DoLiveUpdate back to true.
            loaded.LoadSettings(true);
            Assert.Equal(new object[] { 100, false, 10, BorderType.None, true }, new object[] { loaded.PgLabelWidth, loaded.SnapToGrid, loaded.GridHSpacing, loaded.NewChannelBorderType, loaded.DoLiveUpdate });
        }
    }
}
