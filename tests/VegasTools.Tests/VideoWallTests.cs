/*
 * Exercises the video wall editor through VideoWallForm on small projects. Channels bind to free
 * video tracks or events. Apply writes pan-crop bounds, rotation, and a border effect with its
 * registry preset onto bound events, and resets unused events. Presets lay out channels, a wall
 * round-trips through an XML file, tiles move and resize on their preview panel, and the property
 * grid both gates the border fields by type and pushes edits to the bound event. Most checks reach
 * private state through Host, because the wall keeps its channels in a private list.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;
using ScriptPortal.Vegas;
using Xunit;

namespace VegasTools.Tests
{
    public class VideoWallTests
    {
        private static string Bindings(VideoWallForm form)
        {
            // Lists each channel as track/event; 0/0 marks a channel that found nothing to bind.
            return string.Join(" ", Host.Channels(form).Select(c => c.TrackNumber + "/" + c.TrackEventNumber));
        }

        [Fact]
        public void AddingChannelsBindsTheFirstFreeVideoTrackOrEvent()
        {
            // Track 0 is audio, so binding starts at the two-event track. Channel track numbers
            // are one-based, so that track shows as 2, while the project's Tracks list counts from
            // 0.
            Vegas vegas = Host.Project(-1, 2, 1);
            using (VideoWallForm form = Host.Form(vegas))
            {
                // Per track, the event number stays 0, and the audio track is skipped, giving
                // tracks 2 and 3.
                form.cbChannelPerEvent.Checked = false;
                for (int i = 0; i < 3; i++)
                    Host.Wall(form).AddNewChannel();
                // A third channel finds no free track and stays unbound.
                Assert.Equal("2/0 3/0 0/0", Bindings(form));
            }
            using (VideoWallForm form = Host.Form(vegas))
            {
                form.cbChannelPerEvent.Checked = true;
                for (int i = 0; i < 3; i++)
                    Host.Wall(form).AddNewChannel();
                // Per event, both events of track 2 are taken in order before the single event of
                // track 3, and event numbers are one-based.
                Assert.Equal("2/1 2/2 3/1", Bindings(form));
                Assert.Equal(new[] { "Channel 1", "Channel 2", "Channel 3" }, Host.Channels(form).Select(c => c.Name));
            }
        }

        private static float[] Corners(VideoEvent videoEvent)
        {
            // Reads the first keyframe's bounds as eight floats, clockwise from the top left
            // corner.
            VideoMotionBounds b = videoEvent.VideoMotion.Keyframes[0].Bounds;
            return new[] { b.TopLeft.X, b.TopLeft.Y, b.TopRight.X, b.TopRight.Y, b.BottomRight.X, b.BottomRight.Y, b.BottomLeft.X, b.BottomLeft.Y };
        }

        [Fact]
        public void ApplyFramesBoundEventsAddsBordersAndClearsUnusedEvents()
        {
            Vegas vegas = Host.Project(1, 1);
            VideoEvent bound = (VideoEvent)vegas.Project.Tracks[0].Events[0];
            VideoEvent unused = (VideoEvent)vegas.Project.Tracks[1].Events[0];
            // The unused event starts rotated, moved and carrying a border, so the test can see
            // Apply reset all three.
            unused.VideoMotion.Keyframes[0].Rotation = 1;
            unused.VideoMotion.Keyframes[0].Bounds = new VideoMotionBounds(new VideoMotionVertex(5, 5), new VideoMotionVertex(9, 5), new VideoMotionVertex(9, 9), new VideoMotionVertex(5, 9));
            unused.Effects.Add(new Effect(vegas.PlugIns.GetChildByName("Sony Border")));
            Host.Effect("Sharpen", bound.Effects);
            // The border plug-in has no preset key yet; writing the preset creates it.
            Guid classID = vegas.PlugIns.GetChildByName("Sony Border").ClassID;
            Registry.CurrentUser.DeleteSubKeyTree("Software\\DXTransform\\Presets\\{" + classID + "}", false);
            using (VideoWallForm form = Host.Form(vegas))
            {
                // Live update is switched off both on the button and on the wall, so the events
                // change through the explicit Apply calls below.
                form.btnLiveUpdate.Checked = false;
                Host.Wall(form).ToggleLiveUpdate(false);
                form.cbChannelPerEvent.Checked = true;
                form.cbClearUnusedEvents.Checked = true;
                form.cbbVwBorderType.SelectedItem = "Solid";
                form.nudVwBorderSize.Value = 0.1m;
                form.pnlVwBorderColor.BackColor = Color.Red;
                form.nudVwBorderAlpha.Value = 128;
                form.nudVwBorderBevelAngle.Value = 45;
                // In per-event mode with two one-event tracks, the single channel binds the first
                // track's event, which leaves the second track's event unused.
                Host.Wall(form).AddNewChannel();
                // Rotation is set in degrees; the keyframe receives radians, so 30 becomes π/6.
                Host.Channels(form)[0].Rotation = 30;
                Host.Wall(form).Apply();
                // Apply runs twice to show that a repeat adds no second border: the event ends
                // with Sharpen plus one border. The default 960x540 tile at 480,270 scales by
                // 1920/960 = 2, so the frame is 3840x2160 with its top left at -480*2 = -960 and
                // -270*2 = -540.
                Host.Wall(form).Apply();
            }

            // A 960x540 tile at 480,270 in a 1920x1080 frame needs a frame twice the size.
            Assert.Equal(new float[] { -960, -540, 2880, -540, 2880, 1620, -960, 1620 }, Corners(bound));
            Assert.Equal(Math.PI / 6, bound.VideoMotion.Keyframes[0].Rotation, 6);
            Effect border = bound.Effects.Single(e => e.PlugIn.Name == "Sony Border");
            // The border is attached by preset name and set to apply before pan-crop.
            Assert.Equal("GarteRo Border", border.Preset);
            Assert.True(border.ApplyBeforePanCrop);
            Assert.Equal(2, bound.Effects.Count);

            byte[] preset = (byte[])Registry.CurrentUser.OpenSubKey("Software\\DXTransform\\Presets\\{" + classID + "}").GetValue("GarteRo Border");
            // The expected preset is four leading bytes followed by six floats in the machine's
            // byte order. Among those floats are the size 0.1, the angle 45 and the alpha 128
            // expressed as 128/255.
            byte[] expected = new byte[] { 2, 0, 0, 0 }
                .Concat(new[] { 0.1f, 45f, 0f, 0f, 1f, 128 / 255f }.SelectMany(BitConverter.GetBytes)).ToArray();
            Assert.Equal(expected, preset);

            // The unused event is reset to the full 1920x1080 frame with no rotation, and its
            // border effect is removed.
            Assert.Equal(new float[] { 0, 0, 1920, 0, 1920, 1080, 0, 1080 }, Corners(unused));
            Assert.Equal(0, unused.VideoMotion.Keyframes[0].Rotation);
            Assert.Empty(unused.Effects);
        }

        private static string Layout(VideoWallForm form)
        {
            // Writes each tile as x,y:WxH@rotation, with a trailing b when its border type is not
            // None.
            return string.Join(" ", Host.Channels(form).Select(c => c.Location.X + "," + c.Location.Y + ":" + c.Size.Width + "x" + c.Size.Height + "@" + c.Rotation + (c.BorderType == BorderType.None ? "" : "b")));
        }

        [Fact]
        public void EachPresetBuildsItsChannels()
        {
            using (VideoWallForm form = Host.Form(Host.Project(1, 1, 1, 1)))
            {
                form.cbVwConfirmBuildingPreset.Checked = false;
                VideoWall wall = Host.Wall(form);
                // The one border definition lands on every tile except the full-frame background
                // of pip, largepip and dallas, as the missing b shows.
                BorderDef border = new BorderDef { BorderType = BorderType.Solid, BorderSize = 0.01m, BorderColor = Color.Black, BorderAlpha = 255, BorderBevelAngle = 325 };

                wall.BuildPreset("rowscolumns", new object[] { 2, 3, true, null }, border);
                // Six tiles of 640x540, that is 1920/3 by 1080/2, laid out row by row.
                Assert.Equal("0,0:640x540@0b 640,0:640x540@0b 1280,0:640x540@0b 0,540:640x540@0b 640,540:640x540@0b 1280,540:640x540@0b", Layout(form));
                // Each preset replaces the previous channels. Here each full-frame tile is shifted
                // up in steps of 1080/3 = 360, so its visible part is one 360-high band.
                wall.BuildPreset("fullwidthrows", new object[] { 3, 0, false, null }, border);
                Assert.Equal("0,-720:1920x1080@0b 0,-360:1920x1080@0b 0,0:1920x1080@0b", Layout(form));
                // The same scheme for columns: shifts in steps of 1920/4 = 480 to the left.
                wall.BuildPreset("fullheightcolumns", new object[] { 4, 0, false, null }, border);
                Assert.Equal("-1440,0:1920x1080@0b -960,0:1920x1080@0b -480,0:1920x1080@0b 0,0:1920x1080@0b", Layout(form));
                // The picture-in-picture tile is 640x360 and placed at 1242,698 for Bottom Right;
                // the second channel is the full-frame background.
                wall.BuildPreset("pip", new object[] { 0, 0, false, "Bottom Right" }, border);
                Assert.Equal("1242,698:640x360@0b 0,0:1920x1080@0", Layout(form));
                // With 10, the tile is inset by 192,108, a tenth of each side, and is 1536x864.
                wall.BuildPreset("largepip", new object[] { 10, 0, false, null }, border);
                Assert.Equal("192,108:1536x864@0b 0,0:1920x1080@0", Layout(form));
                wall.BuildPreset("dallas", new object[] { 0, 0, false, null }, border);
                // Two enlarged tiles tilted by -5 and 5 degrees sit over an unbordered full-frame
                // background.
                Assert.Equal("-1655,0:2133x1200@-5b 1442,0:2133x1200@5b 0,0:2133x1200@0", Layout(form));
            }
        }

        [Fact]
        public void ASavedWallLoadsBackEqual()
        {
            // Saving forces the .xml extension.
            string path = Path.Combine(Path.GetTempPath(), "wall" + Guid.NewGuid().ToString("N"));
            using (VideoWallForm form = Host.Form(Host.Project(1, 1)))
            {
                VideoWall wall = Host.Wall(form);
                // The first channel gets a non-default value for every saved property, so each one
                // is checked after loading.
                wall.AddChannel(new VideoWallChannelProperties { Size = new Size(700, 400), Location = new Point(-20, 35), Rotation = -12, BorderType = BorderType.Beveled, BorderSize = 0.25m, BorderColor = Color.FromArgb(18, 52, 86), BorderAlpha = 77, BorderBevelAngle = 12.5m });
                Host.Channels(form)[0].MaintainAspectRatio = false;
                Host.Channels(form)[0].Name = "Left";
                // The second channel keeps its defaults, so its name and aspect flag come back as
                // Channel 2 and true.
                wall.AddChannel(new VideoWallChannelProperties { Size = new Size(960, 540), Location = new Point(960, 0) });

                // The save opens a file dialog; AnswerDialogs types the path into it and clicks
                // Save.
                Host.AnswerDialogs(path, wall.SaveVideoWall);
            }
            Assert.True(File.Exists(path + ".xml"));
            using (VideoWallForm form = Host.Form(Host.Project(1, 1)))
            {
                Host.AnswerDialogs(path + ".xml", Host.Wall(form).LoadVideoWall);
                Assert.Equal(2, Host.Channels(form).Length);
                VideoWallChannel first = Host.Channels(form)[0];
                // The loaded channels are bound again, to one-based tracks 1 and 2, each at event
                // 1; the color is compared as ARGB.
                Assert.Equal(new object[] { "Left", 1, 1, new Size(700, 400), new Point(-20, 35), false, -12, BorderType.Beveled, 0.25m, Color.FromArgb(18, 52, 86).ToArgb(), 77, 12.5m },
                    new object[] { first.Name, first.TrackNumber, first.TrackEventNumber, first.Size, first.Location, first.MaintainAspectRatio, first.Rotation, first.BorderType, first.BorderSize, first.BorderColor.ToArgb(), first.BorderAlphaChannel, first.BorderBevelAngle });
                VideoWallChannel second = Host.Channels(form)[1];
                Assert.Equal(new object[] { "Channel 2", 2, 1, new Size(960, 540), new Point(960, 0), true },
                    new object[] { second.Name, second.TrackNumber, second.TrackEventNumber, second.Size, second.Location, second.MaintainAspectRatio });
            }
            File.Delete(path + ".xml");
        }

        private static void Mouse(Control control, string method, int x, int y)
        {
            typeof(Control).GetMethod(method, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .Invoke(control, new object[] { new MouseEventArgs(MouseButtons.Left, 1, x, y, 0) });
        }

        [Fact]
        public void TilesMoveAndResizeByMouseAndKeysAndCommitOnRelease()
        {
            using (VideoWallForm form = Host.Form(Host.Project(1)))
            {
                Host.Wall(form).AddNewChannel();
                VideoWallChannel channel = Host.Channels(form)[0];
                TransformPanel tile = channel.ChannelPanel;
                // The scale is the width of the preview panel over the 1920-pixel project width.
                double scale = tile.Parent.Width / 1920.0;
                Point start = tile.Location;

                Mouse(tile, "OnMouseDown", 5, 5);
                Mouse(tile, "OnMouseMove", 15, 10);
                // During the drag, the channel's project location is still the default 480,270; it
                // changes only on release.
                Assert.Equal(new Point(480, 270), channel.Location);
                Mouse(tile, "OnMouseUp", 15, 10);
                Assert.Equal(new Point(start.X + 10, start.Y + 5), tile.Location);
                // On release, the panel position is divided by the scale and rounded back to
                // project pixels.
                Assert.Equal(new Point((int)Math.Round((start.X + 10) / scale), (int)Math.Round((start.Y + 5) / scale)), channel.Location);

                // The bottom right corner of the frame, dragged 30 pixels right with the ratio locked.
                tile.LockAspectRatio(true);
                Size size = tile.Size;
                TransformFrame frame = tile.TransformFrame;
                // The transform frame wraps the tile with HandleSize on every side. It sits right
                // after the tile in the parent's child order, which in Windows Forms places it
                // just behind the tile.
                Assert.Equal(Rectangle.Inflate(tile.Bounds, TransformFrame.HandleSize, TransformFrame.HandleSize), frame.Bounds);
                Assert.Equal(tile.Parent.Controls.GetChildIndex(tile) + 1, tile.Parent.Controls.GetChildIndex(frame));
                // Pressing 2 pixels inside the frame's bottom right corner grabs that handle; the
                // move is 30 pixels to the right, with no vertical change.
                Mouse(frame, "OnMouseDown", frame.Width - 2, frame.Height - 2);
                Mouse(frame, "OnMouseMove", frame.Width + 28, frame.Height - 2);
                Mouse(frame, "OnMouseUp", frame.Width - 2, frame.Height - 2);
                // With the ratio locked, the height follows the new width. For a 480x270 tile, for
                // example, 510 wide gives 510*270/480 = 286.875, rounded to 287.
                Assert.Equal(new Size(size.Width + 30, (int)Math.Round((size.Width + 30) * (double)size.Height / size.Width)), tile.Size);
                Assert.Equal((int)Math.Round(tile.Width / scale), channel.Size.Width);
                // After the resize, the frame is laid out around the tile again.
                Assert.Equal(Rectangle.Inflate(tile.Bounds, TransformFrame.HandleSize, TransformFrame.HandleSize), frame.Bounds);

                tile.SnapToGrid = true;
                tile.HSnapInterval = 10;
                tile.VSnapInterval = 10;
                Mouse(tile, "OnMouseDown", 5, 5);
                // A 7,4 drag with snapping on leaves the tile on a multiple of 10 on both axes.
                Mouse(tile, "OnMouseMove", 12, 9);
                Mouse(tile, "OnMouseUp", 12, 9);
                Assert.Equal(0, tile.Left % 10);
                Assert.Equal(0, tile.Top % 10);
                int left = tile.Left;
                // With snapping on, an arrow key moves the tile by the snap interval.
                tile.ProcessKey(new KeyEventArgs(Keys.Left));
                Assert.Equal(left - 10, tile.Left);
                tile.SnapToGrid = false;
                // Without snapping, Down moves the tile by one pixel, so the top, a multiple of 10
                // until now, leaves 1.
                tile.ProcessKey(new KeyEventArgs(Keys.Down));
                Assert.Equal(left - 10, tile.Left);
                Assert.Equal(1, tile.Top % 10);
            }
        }

        [Fact]
        public void ThePropertyGridEnablesBorderFieldsByBorderType()
        {
            VideoWallChannel channel = new VideoWallChannel(new Size(1920, 1080));
            string[] fields = { "BorderColor", "BorderSize", "BorderBevelAngle", "BorderAlphaChannel" };
            string Enabled(BorderType type)
            {
                channel.BorderType = type;
                // The descriptors are read as the grid reads them, browsable ones only, so
                // IsReadOnly here is what the grid shows as disabled.
                var properties = System.ComponentModel.TypeDescriptor.GetProperties(channel, new Attribute[] { System.ComponentModel.BrowsableAttribute.Yes });
                return string.Join(" ", fields.Where(f => !properties[f].IsReadOnly));
            }
            Assert.Equal("", Enabled(BorderType.None));
            // Blurred enables only the size, Beveled adds color and bevel angle, and Solid adds
            // color and alpha.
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
                // A new channel shows the stored label width, the default 100.
                Assert.Equal(100, wall.PgGetLabelWidth(form.pgVwChannelProperties));
                wall.AddNewChannel();
                // The width is set on the grid directly; selecting each channel after that must
                // keep it at 130.
                Host.Call(wall, "PgSetLabelWidth", form.pgVwChannelProperties, 130);
                Host.Call(wall, "SelectChannel", Host.Channels(form)[0], false);
                Host.Call(wall, "SelectChannel", Host.Channels(form)[1], false);
                Assert.Equal(130, wall.PgGetLabelWidth(form.pgVwChannelProperties));
                // SaveSettings copies the grid's current label width into the Settings object the
                // form got by ref.
                form.SaveSettings();
                Assert.Equal(130, settings.PgLabelWidth);
            }
        }

        /// <summary>Sets a grid row the way Mono's grid does when the user types a value and presses Enter.</summary>
        private static void GridEdit(PropertyGrid grid, string label, string text)
        {
            // Walks up to the grid's root item, then searches two levels below it for the row with
            // this label.
            GridItem root = grid.SelectedGridItem;
            while (root.Parent != null)
                root = root.Parent;
            GridItem item = root.GridItems.Cast<GridItem>().SelectMany(c => c.GridItems.Cast<GridItem>()).Single(i => i.Label == label);
            // The text box holds what the user typed; Enter hands its text to TrySetEntry.
            Control view = grid.Controls[0].Controls[0];
            grid.SelectedGridItem = item;
            Host.Get<TextBox>(Host.Get<Control>(view, "grid_textbox"), "textbox").Text = text;
            // The text box and TrySetEntry both get the text, so the grid sees what a user would
            // have typed.
            Host.Call(view, "TrySetEntry", item, text);
        }

        [Fact]
        public void AGridEditOfTheSelectedChannelRenamesItAndUpdatesItsEvent()
        {
            Vegas vegas = Host.Project(2);
            using (VideoWallForm form = Host.Form(vegas))
            {
                form.cbChannelPerEvent.Checked = true;
                VideoWall wall = Host.Wall(form);
                wall.AddNewChannel();
                wall.AddNewChannel();
                VideoWallChannel first = Host.Channels(form)[0];
                Host.Call(wall, "SelectChannel", first, false);
                // Renaming the selected channel also updates its combo box entry, which joins the
                // name with the track.
                GridEdit(form.pgVwChannelProperties, "Name", "Left");
                // The rotation edit reaches the bound event; its 30 degrees is checked as π/6
                // radians after the form is disposed.
                GridEdit(form.pgVwChannelProperties, "Rotation", "30");
                Assert.Equal("Left - Track 1", form.cbbChannels.Text);
                Assert.StartsWith("Left", first.ChannelPanel.Description);
            }
            Assert.Equal(Math.PI / 6, ((VideoEvent)vegas.Project.Tracks[0].Events[0]).VideoMotion.Keyframes[0].Rotation, 6);
        }
    }
}
