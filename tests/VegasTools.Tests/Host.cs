using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Win32;
using ScriptPortal.Vegas;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace VegasTools.Tests
{
    /// <summary>
    /// Builds stand-in host projects and reaches the forms' private parts for the tests.
    /// </summary>
    static class Host
    {
        /// <summary>
        /// A 1920x1080 project; each number is a track: its count of video events, or -1 for an
        /// audio track without events.
        /// </summary>
        public static Vegas Project(params int[] tracks)
        {
            Vegas vegas = new Vegas();
            foreach (int events in tracks)
            {
                Track track = new Track(events >= 0);
                for (int i = 0; i < events; i++)
                    track.Events.Add(new VideoEvent(1920, 1080));
                vegas.Project.Tracks.Add(track);
            }
            return vegas;
        }

        /// <summary>Removes what the program keeps in the registry, so each test starts clean.</summary>
        public static void ClearRegistry()
        {
            Registry.CurrentUser.DeleteSubKeyTree("Software\\GarteRo", false);
            Registry.CurrentUser.DeleteSubKeyTree("Software\\VegasTools", false);
        }

        /// <summary>A VideoWallForm on the project, with the settings a first start loads.</summary>
        public static VideoWallForm Form(Vegas vegas)
        {
            ClearRegistry();
            Settings settings = new Settings();
            settings.LoadSettings(false);
            return new VideoWallForm(vegas, ref settings);
        }

        public static VideoWall Wall(VideoWallForm form)
        {
            return Get<VideoWall>(form, "_videowall");
        }

        public static VideoWallChannel[] Channels(VideoWallForm form)
        {
            return Get<System.Collections.ArrayList>(Wall(form), "_channelList").Cast<VideoWallChannel>().ToArray();
        }

        public static T Get<T>(object owner, string field)
        {
            return (T)owner.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        public static object Call(object owner, string method, params object[] args)
        {
            return owner.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(owner, args);
        }

        /// <summary>
        /// Runs a call and answers each modal dialog it opens as a user would under Mono: a file
        /// dialog gets the path typed in and its Open or Save button clicked, a message box is closed.
        /// </summary>
        public static void AnswerDialogs(string path, Action call)
        {
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToArray())
                {
                    FileDialog fileDialog = dialog.GetType().GetField("owner", BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(dialog) as FileDialog;
                    if (fileDialog == null)
                    {
                        dialog.Close();
                        continue;
                    }
                    ((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(fileDialog)).Text = path;
                    ((Button)typeof(FileDialog).GetField("openSaveButton", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(fileDialog)).PerformClick();
                }
            };
            timer.Start();
            try
            {
                call();
            }
            finally
            {
                timer.Dispose();
            }
        }

        public static Effect Effect(string name, Effects effects)
        {
            Effect effect = new Effect(new PlugInNode(name, Guid.NewGuid()));
            effects.Add(effect);
            return effect;
        }
    }
}
