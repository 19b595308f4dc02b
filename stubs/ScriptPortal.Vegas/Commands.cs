// Stand-in for the host editor's scripting API (ScriptPortal.Vegas), which can't be had here:
// the module the host loads and the menu commands it offers.
using System;
using System.Collections;

namespace ScriptPortal.Vegas
{
    public interface ICustomCommandModule
    {
        void InitializeModule(Vegas vegas);
        ICollection GetCustomCommands();
    }

    public class CustomCommand
    {
        public CustomCommand(string name)
        {
            Name = name;
        }

        public string Name { get; }

        public event EventHandler Invoked;

        /// <summary>Called by the host when the user picks the command from its menu.</summary>
        public void Invoke()
        {
            Invoked?.Invoke(this, EventArgs.Empty);
        }
    }
}
