/*
 * Tests the effect tools on one project whose tracks, events, media pool entries and video output
 * bus each carry named effects. ToolForm lists the video effects, and its Remove, Disable and
 * Enable buttons act on the selected rows. ToolsLib returns VegasEffect records filtered by level
 * and by selection, and removes effects.
 */
using System.Linq;
using System.Windows.Forms;
using ScriptPortal.Vegas;
using Xunit;

namespace VegasTools.Tests
{
    public class ToolsTests
    {
        private static Vegas Project()
        {
            // Tracks 0 and 2 are video tracks with two events and one event. The -1 makes track 1
            // an audio track, so its event and its effect A1 never show in the video lists.
            Vegas vegas = Host.Project(2, -1, 1);
            Track first = vegas.Project.Tracks[0];
            first.Selected = true;
            Host.Effect("T1", first.Effects);
            Host.Effect("E1", first.Events[0].Effects);
            // Only track 0, its first event and the first media entry are selected; these, plus
            // the output bus, are what the selection-only query returns.
            first.Events[0].Selected = true;
            Host.Effect("E2", first.Events[1].Effects);
            vegas.Project.Tracks[1].Events.Add(new AudioEvent());
            Host.Effect("A1", vegas.Project.Tracks[1].Effects);
            Host.Effect("T2", vegas.Project.Tracks[2].Effects);
            Host.Effect("E3", vegas.Project.Tracks[2].Events[0].Effects);
            vegas.Project.MediaPool.Add(new Media { Selected = true });
            vegas.Project.MediaPool.Add(new Media());
            Host.Effect("M1", vegas.Project.MediaPool[0].Effects);
            Host.Effect("M2", vegas.Project.MediaPool[1].Effects);
            Host.Effect("Out", vegas.Project.VideoBus.Effects);
            return vegas;
        }

        private static string Items(ListView list)
        {
            // Each row becomes name:letter, the letter being the first one of the third column: E
            // before a disable, D after it.
            return string.Join(" ", list.Items.Cast<ListViewItem>().Select(i => i.Text + ":" + i.SubItems[2].Text[0]));
        }

        private static void Click(ToolForm form, ListView list, string button, string item)
        {
            // Only the row with this text is selected, so the button acts on that one effect.
            foreach (ListViewItem listItem in list.Items)
                listItem.Selected = listItem.Text == item;
            Host.Get<ToolStripButton>(form, button).PerformClick();
        }

        [Fact]
        public void TheToolFormListsRemovesDisablesAndEnablesEffects()
        {
            Host.ClearRegistry();
            Vegas vegas = Project();
            using (ToolForm form = new ToolForm(vegas))
            {
                form.LoadSettings();
                form.Show();
                Application.DoEvents();
                ListView list = Host.Get<ListView>(form, "lvwSelectedVideoEffects");
                Assert.Equal("T1:E E1:E E2:E T2:E E3:E M1:E M2:E Out:E", Items(list));

                Click(form, list, "btnRemove", "E3");
                Assert.Empty(vegas.Project.Tracks[2].Events[0].Effects);
                Click(form, list, "btnDisable", "T2");
                Assert.Equal("T1:E E1:E E2:E T2:D M1:E M2:E Out:E", Items(list));
                // Disabling sets Bypass on the effect and leaves it in place.
                Assert.True(vegas.Project.Tracks[2].Effects[0].Bypass);
                // Only the selected rows change; the others keep their state.
                Click(form, list, "btnDisable", "E2");
                Assert.Equal("T1:E E1:E E2:D T2:D M1:E M2:E Out:E", Items(list));
                Click(form, list, "btnEnable", "E2");
                Assert.Equal("T1:E E1:E E2:E T2:D M1:E M2:E Out:E", Items(list));
            }
        }

        private static string Describe(System.Collections.ArrayList effects)
        {
            return string.Join(" ", effects.Cast<VegasEffect>().Select(e => e.Description + "@" + e.TrackIndex + "/" + e.EventIndex + "/" + e.EffectIndex));
        }

        [Fact]
        public void ToolsLibListsEffectsByLevelAndSelectionAndRemovesOnlyEventEffects()
        {
            Vegas vegas = Project();
            ToolsLib tools = new ToolsLib(vegas);
            VegasEffect.EffectLevel all = VegasEffect.EffectLevel.Media | VegasEffect.EffectLevel.Track | VegasEffect.EffectLevel.Event | VegasEffect.EffectLevel.VideoOutput;

            // Track effects report event index -1. The third track reports index 2 because the
            // audio track still counts.
            Assert.Equal("T1@0/-1/0 E1@0/0/0 E2@0/1/0 T2@2/-1/0 E3@2/0/0", Describe(tools.GetVideoEffects(VegasEffect.EffectLevel.Track | VegasEffect.EffectLevel.Event, false)));
            // With the selection flag on, only selected tracks, events and media come back,
            // together with the output bus; media and output effects report -1 for both track and
            // event.
            Assert.Equal("T1@0/-1/0 E1@0/0/0 M1@-1/-1/0 Out@-1/-1/0", Describe(tools.GetVideoEffects(all, true)));
            // EffectLevel.All on its own returns an empty list here, unlike the four levels
            // combined.
            Assert.Equal("", Describe(tools.GetVideoEffects(VegasEffect.EffectLevel.All, false)));

            Effect trackEffect = vegas.Project.Tracks[0].Effects[0];
            Effect eventEffect = vegas.Project.Tracks[0].Events[1].Effects[0];
            tools.RemoveVideoEffects(all, new System.Collections.ArrayList { trackEffect, eventEffect });
            // Of the two effects passed in, only the event effect E2 goes away, while the track
            // effect T1 stays.
            Assert.Equal("T1 E1 T2 E3 M1 M2 Out", string.Join(" ", tools.GetVideoEffects(all, false).Cast<VegasEffect>().Select(e => e.Description)));
        }
    }
}
