// Stand-in for the host editor, which can't be had here. It does the host's part and no more:
// it reads a project description, builds the stand-in Vegas from it, loads the VegasTools module,
// invokes the commands named on the command line, shows each dock view in a window of its own,
// and on exit prints what the host's preview would show of the project.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ScriptPortal.Vegas;
using VegasTools;

namespace HostRunner
{
    static class Program
    {
        [STAThread]
        static int Main(string[] args)
        {
            if (args.Length < 1)
            {
                Console.Error.WriteLine("usage: HostRunner <project file> [VideoWall] [\"Vegas Tools\"]");
                return 2;
            }
            Vegas vegas = new Vegas();
            try
            {
                LoadProject(args[0], vegas);
            }
            catch (Exception e) when (e is IOException || e is FormatException)
            {
                Console.Error.WriteLine(e.Message);
                return 2;
            }

            VideoWallPlugIn module = new VideoWallPlugIn();
            module.InitializeModule(vegas);
            vegas.OnProjectOpened();
            foreach (string name in args.Skip(1))
            {
                CustomCommand command = module.GetCustomCommands().Cast<CustomCommand>().FirstOrDefault(c => c.Name == name);
                if (command == null)
                {
                    Console.Error.WriteLine("no command named '" + name + "'");
                    return 2;
                }
                command.Invoke();
            }

            foreach (DockableControl dock in vegas.DockViews.ToList())
            {
                Form window = new Form { Text = dock.InstanceName, ClientSize = new System.Drawing.Size(840, 480) };
                dock.Dock = DockStyle.Fill;
                window.Controls.Add(dock);
                window.FormClosed += delegate { dock.Close(); };
                window.Show();
            }
            // The message loop runs until every window is closed.
            ApplicationContext context = new ApplicationContext();
            List<Form> windows = Application.OpenForms.Cast<Form>().Where(form => form.TopLevel).ToList();
            int open = windows.Count;
            foreach (Form window in windows)
                window.FormClosed += delegate { if (--open == 0) context.ExitThread(); };
            if (open > 0)
                Application.Run(context);

            Report(vegas.Project);
            return 0;
        }

        /// <summary>
        /// One item a line, '#' starts a comment: "frame WIDTH HEIGHT [PIXELASPECT]", then
        /// "video", "audio", "event", "media" and "bus"; "effect NAME" adds an effect to the item
        /// above it. "selected" marks a track, event or media selected, "bypass" an effect bypassed.
        /// </summary>
        static void LoadProject(string path, Vegas vegas)
        {
            Project project = vegas.Project;
            Track track = null;
            Effects effects = null;
            int lineNumber = 0;
            foreach (string line in File.ReadAllLines(path))
            {
                lineNumber++;
                List<string> words = line.Split('#')[0].Split((char[])null, StringSplitOptions.RemoveEmptyEntries).ToList();
                if (words.Count == 0)
                    continue;
                string keyword = words[0];
                words.RemoveAt(0);
                bool selected = words.Remove("selected");
                bool bypass = words.Remove("bypass");
                string where = path + ":" + lineNumber + ": ";
                switch (keyword)
                {
                    case "frame":
                        project.Video.Width = int.Parse(words[0]);
                        project.Video.Height = int.Parse(words[1]);
                        if (words.Count > 2)
                            project.Preview.PixelAspectRatio = double.Parse(words[2], CultureInfo.InvariantCulture);
                        break;
                    case "video":
                    case "audio":
                        track = new Track(keyword == "video") { Selected = selected };
                        project.Tracks.Add(track);
                        effects = track.Effects;
                        break;
                    case "event":
                        if (track == null)
                            throw new FormatException(where + "an event belongs on a track");
                        TrackEvent trackEvent = track.IsVideo() ? new VideoEvent(project.Video.Width, project.Video.Height) : (TrackEvent)new AudioEvent();
                        trackEvent.Selected = selected;
                        track.Events.Add(trackEvent);
                        effects = trackEvent.Effects;
                        break;
                    case "media":
                        Media media = new Media { Selected = selected };
                        project.MediaPool.Add(media);
                        effects = media.Effects;
                        break;
                    case "bus":
                        effects = project.VideoBus.Effects;
                        break;
                    case "effect":
                        if (effects == null || words.Count == 0)
                            throw new FormatException(where + "an effect needs a name and an item above it");
                        string name = string.Join(" ", words);
                        effects.Add(new Effect(vegas.PlugIns.GetChildByName(name) ?? new PlugInNode(name, Guid.Empty)) { Bypass = bypass });
                        break;
                    default:
                        throw new FormatException(where + "unknown item '" + keyword + "'");
                }
            }
        }

        static string Number(double value)
        {
            return value.ToString("0.####", CultureInfo.InvariantCulture);
        }

        static string Vertex(VideoMotionVertex vertex)
        {
            return "(" + Number(vertex.X) + "," + Number(vertex.Y) + ")";
        }

        static void Report(Project project)
        {
            foreach (Track track in project.Tracks)
            {
                foreach (Effect effect in track.Effects)
                    Console.WriteLine("track " + (track.Index + 1) + " effect " + effect.Description + ": bypass " + effect.Bypass);
                foreach (VideoEvent videoEvent in track.Events.OfType<VideoEvent>())
                {
                    VideoMotionKeyframe key = videoEvent.VideoMotion.Keyframes[0];
                    Console.WriteLine("track " + (track.Index + 1) + " event " + (videoEvent.Index + 1) + ": bounds "
                        + Vertex(key.Bounds.TopLeft) + " " + Vertex(key.Bounds.TopRight) + " " + Vertex(key.Bounds.BottomRight) + " " + Vertex(key.Bounds.BottomLeft)
                        + ", rotation " + Number(key.Rotation) + " rad, maintain aspect ratio " + videoEvent.MaintainAspectRatio);
                    foreach (Effect effect in videoEvent.Effects)
                        Console.WriteLine("  effect " + effect.Description + ": preset " + (effect.Preset ?? "-") + ", bypass " + effect.Bypass + ", before pan/crop " + effect.ApplyBeforePanCrop);
                }
            }
            foreach (Media media in project.MediaPool)
                foreach (Effect effect in media.Effects)
                    Console.WriteLine("media " + (project.MediaPool.IndexOf(media) + 1) + " effect " + effect.Description + ": bypass " + effect.Bypass);
            foreach (Effect effect in project.VideoBus.Effects)
                Console.WriteLine("bus effect " + effect.Description + ": bypass " + effect.Bypass);
        }
    }
}
