// Stand-in for the host editor's scripting API (ScriptPortal.Vegas), which can't be had here:
// plain data holders with only the members that VegasTools calls.
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ScriptPortal.Vegas
{
    public class Vegas
    {
        public Project Project { get; set; } = new Project();
        public PlugIns PlugIns { get; } = new PlugIns();
        /// <summary>The dock views handed to the host and not closed yet.</summary>
        public List<DockableControl> DockViews { get; } = new List<DockableControl>();

        public event EventHandler ProjectOpened;
        public event EventHandler TrackEventStateChanged;
        public event EventHandler TrackStateChanged;
        public event EventHandler MediaPoolChanged;
        public event EventHandler TrackEventCountChanged;
        public event EventHandler TrackCountChanged;

        public void LoadDockView(DockableControl dock)
        {
            DockViews.Add(dock);
            dock.Closed += delegate { DockViews.Remove(dock); };
        }

        /// <summary>Brings an open dock view forward; false when none has that name.</summary>
        public bool ActivateDockView(string instanceName)
        {
            DockableControl dock = DockViews.Find(view => view.InstanceName == instanceName);
            if (dock == null)
                return false;
            Form window = dock.FindForm();
            if (window != null)
                window.Activate();
            return true;
        }

        /// <summary>Raised by the host once a project is open.</summary>
        public void OnProjectOpened()
        {
            ProjectOpened?.Invoke(this, EventArgs.Empty);
        }
    }

    public class Project
    {
        public Tracks Tracks { get; } = new Tracks();
        public MediaPool MediaPool { get; } = new MediaPool();
        public VideoBus VideoBus { get; } = new VideoBus();
        public ProjectVideo Video { get; } = new ProjectVideo();
        public ProjectPreview Preview { get; } = new ProjectPreview();
    }

    public class ProjectVideo
    {
        public int Width { get; set; } = 1920;
        public int Height { get; set; } = 1080;
    }

    public class ProjectPreview
    {
        public double PixelAspectRatio { get; set; } = 1.0;
    }

    public class VideoBus
    {
        public Effects Effects { get; } = new Effects();
    }

    public class Media
    {
        public Effects Effects { get; } = new Effects();
        /// <summary>Selected in the host's media pool window.</summary>
        public bool Selected { get; set; }
    }

    public class MediaPool : List<Media>
    {
        public Media[] GetSelectedMedia()
        {
            return FindAll(media => media.Selected).ToArray();
        }
    }

    public class PlugInNode
    {
        public PlugInNode(string name, Guid classID)
        {
            Name = name;
            ClassID = classID;
        }

        public string Name { get; }
        public Guid ClassID { get; }
    }

    /// <summary>
    /// The installed video plug-ins, among them a border plug-in.
    /// </summary>
    public class PlugIns : List<PlugInNode>
    {
        public PlugIns()
        {
            Add(new PlugInNode("Sony Border", new Guid("2003ffdf-25c8-46a8-ae35-3081d73755a9")));
        }

        public PlugInNode GetChildByName(string name)
        {
            return Find(node => node.Name == name);
        }
    }

    public class UndoBlock : IDisposable
    {
        public UndoBlock(string name)
        {
        }

        public void Dispose()
        {
        }
    }
}
