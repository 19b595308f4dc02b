/*
 * Drives the module the way the host would. It offers two custom commands. The first docks a
 * single VideoWallForm however often it is invoked, and closing that dock stores the grid and
 * border values so that both a fresh Settings and a reopened form read them back. The second opens
 * a ToolForm that lists the one effect placed on the project's only event.
 */
using System.Linq;
using System.Windows.Forms;
using ScriptPortal.Vegas;
using Xunit;

namespace VegasTools.Tests
{
    public class PlugInTests
    {
        [Fact]
        public void TheModuleDocksTheVideoWallSavesItsSettingsAndOpensTheToolForm()
        {
            // The registry is cleared first, so the values read back later can only come from this
            // test's save.
            Host.ClearRegistry();
            Vegas vegas = Host.Project(1);
            Host.Effect("Sharpen", vegas.Project.Tracks[0].Events[0].Effects);
            VideoWallPlugIn module = new VideoWallPlugIn();
            module.InitializeModule(vegas);
            CustomCommand[] commands = module.GetCustomCommands().Cast<CustomCommand>().ToArray();
            Assert.Equal(new[] { "VideoWall", "Vegas Tools" }, commands.Select(c => c.Name));

            commands[0].Invoke();
            // This is invoked twice to check that a command run while the dock is still open does
            // not add a second dock view.
            commands[0].Invoke();
            DockableControl dock = Assert.Single(vegas.DockViews);
            Assert.Equal("VideoWall", dock.InstanceName);
            VideoWallForm form = Assert.IsType<VideoWallForm>(dock.Controls.Cast<Control>().Single());
            form.nudVwHGridInterval.Value = 25;
            form.nudVwBorderAlpha.Value = 77;
            form.nudVwBorderBevelAngle.Value = 90;
            // Closing runs the dock's Closed handler, which drops it from DockViews; by then the
            // form's values must already be written, since the load below reads them.
            dock.Close();
            Assert.Empty(vegas.DockViews);
            Settings settings = new Settings();
            settings.LoadSettings(false);
            Assert.Equal(new object[] { 25, 77, 90m }, new object[] { settings.GridHSpacing, settings.NewChannelBorderAlpha, settings.NewChannelBorderBevelAngle });

            commands[0].Invoke();
            VideoWallForm reopened = (VideoWallForm)vegas.DockViews[0].Controls[0];
            Assert.Equal(new[] { 25m, 77m, 90m }, new[] { reopened.nudVwHGridInterval.Value, reopened.nudVwBorderAlpha.Value, reopened.nudVwBorderBevelAngle.Value });
            vegas.DockViews[0].Dispose();

            commands[1].Invoke();
            using (ToolForm tools = Application.OpenForms.OfType<ToolForm>().Single())
            {
                // DoEvents lets the newly shown form handle its pending messages before its list
                // is read.
                Application.DoEvents();
                Assert.Equal("Sharpen", Host.Get<ListView>(tools, "lvwSelectedVideoEffects").Items[0].Text);
            }
        }
    }
}
