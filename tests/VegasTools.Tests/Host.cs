using System;
using System.Linq;
using System.Reflection;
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

        public static Effect Effect(string name, Effects effects)
        {
            Effect effect = new Effect(new PlugInNode(name, Guid.NewGuid()));
            effects.Add(effect);
            return effect;
        }
    }
}
