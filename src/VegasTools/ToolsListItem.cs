/*
 * Pairs a display name with the panel it reveals in the tool list. ToString returns DisplayName,
 * which the ListBox shows and which saved settings are matched against.
 */
using System.Windows.Forms;


namespace VegasTools
{
    public class ToolsListItem
    {
        #region Private Members
        private Control _toolPanel;
        private string _displayName;      
        /// <summary>
        /// The constructor does not set this, so it stays null unless assigned.
        /// </summary>
        private string _panelName;
        #endregion

        #region Public Properties
        public Control ToolPanel
        {
            get { return _toolPanel; }
            set { _toolPanel = value; }
        }

        public string DisplayName
        {
            get { return _displayName; }
            set { _displayName = value; }
        }

        public string PanelName
        {
            get { return _panelName; }
            set { _panelName = value; }
        }
        #endregion

        #region Constructors
        public ToolsListItem(string displayName, Control toolPanel)
        {
            DisplayName = displayName;
            ToolPanel = toolPanel;
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// The ListBox shows this text, and SaveSettings and LoadSettings use it as the key for the
        /// chosen tool. Renaming an item therefore stops a saved choice from matching.
        /// </summary>
        public override string ToString()
        {
            return DisplayName;
        }
        #endregion
    }
    
}
