// Stand-in for the host editor's scripting API (ScriptPortal.Vegas), which can't be had here:
// the panel that the host docks in its window.
using System;
using System.Windows.Forms;

namespace ScriptPortal.Vegas
{
    public class DockableControl : UserControl
    {
        public DockableControl(string instanceName)
        {
            InstanceName = instanceName;
        }

        public string InstanceName { get; }

        public event EventHandler Closed;

        /// <summary>Called by the host when the user closes the dock view.</summary>
        public void Close()
        {
            Closed?.Invoke(this, EventArgs.Empty);
        }
    }
}
