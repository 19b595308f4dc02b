/*
 * Wraps a VegasEffect in a ListViewItem labelled with the effect's description, keeping the effect
 * reachable from the list.
 */
using System.Windows.Forms;
using ScriptPortal.Vegas;

namespace VegasTools
{
	class EffectListViewItem : ListViewItem
	{
        private VegasEffect _effect;
        public VegasEffect Effect { get{ return _effect; }  set { _effect = value; } }
        public EffectListViewItem(VegasEffect effect)
        {
            _effect = effect;
            Text = effect.Description;
        }
    }
}
