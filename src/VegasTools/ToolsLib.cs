/*
 * Reads and edits the video effects of the Vegas project reached through the instance passed to
 * the constructor. GetVideoEffects walks the video tracks and their events, then the media pool,
 * then the video output bus. It wraps each matching effect in a VegasEffect that records the
 * effect's level and the indices that locate it. The selected flag limits tracks, events and media
 * to the ones selected in Vegas, but it does not affect video output effects. RemoveVideoEffects
 * deletes given effects from video events inside a single undo block.
 */
using System;
using System.Drawing.Imaging;
using System.Drawing.Design;
using System.Windows.Forms;
using System.ComponentModel;
using System.Collections.Generic;
using System.Collections;


using ScriptPortal.Vegas;

namespace VegasTools
{
    class ToolsLib
    {
        /// <summary>
        /// Host application instance; all project access in this class goes through it.
        /// </summary>
        Vegas _vegas;

        /// <summary>
        /// ToolsLib constructor
        /// </summary>
        public ToolsLib(Vegas vegas)
        {
            _vegas = vegas;
        }

        /// <summary>
        /// List of possible effects locations
        /// </summary>
        public enum EffectsLocation : int
        {
            /// <summary>
            /// Numbering starts at 1, so SelectedEvents is 2 and SelectedTracks is 3. No method in
            /// this class reads this enum.
            /// </summary>
            All = 1,
            SelectedEvents,
            SelectedTracks
        }

        /// <summary>
        /// Returns an ArrayList of VegasEffect objects, which is empty when nothing qualifies. The
        /// order is track and event effects first, then media effects, then video output effects.
        /// </summary>
        public ArrayList GetVideoEffects(VegasEffect.EffectLevel effectsLevel, bool selected)
        {
            ArrayList vegasEffectList = new ArrayList();

            // Track and event effects share one pass over the video tracks, so track effects and
            // event effects end up interleaved per track in the result.
            foreach (Track vgTrack in _vegas.Project.Tracks)
            {
                if (!vgTrack.IsVideo())
                    continue;
                if (VegasEffect.ContainsVegasEffect(effectsLevel, VegasEffect.EffectLevel.Track))
                {
                    foreach (Effect vgEffect in vgTrack.Effects)
                    {
                        // Add effect
                        if ((selected && vgTrack.Selected) || (!selected))
                        {
                            // The condition admits every effect when selected is false, and only
                            // effects of selected tracks when it is true. The track and effect
                            // indices are stored with each effect.
                            VegasEffect ve = new VegasEffect(vgEffect, VegasEffect.EffectLevel.Track, vgEffect.Description, vgTrack.Index, vgEffect.Index);
                            vegasEffectList.Add(ve);
                        }
                    }
                }

                if (VegasEffect.ContainsVegasEffect(effectsLevel, VegasEffect.EffectLevel.Event))
                {
                    foreach (VideoEvent vgEvent in vgTrack.Events)
                    {
                        foreach (Effect vgEffect in vgEvent.Effects)
                        {
                            // Add effect
                            if ((selected && vgEvent.Selected) || (!selected))
                            {
                                // Event effects record three indices (track, event and effect),
                                // one more than track effects. The same selected rule applies,
                                // tested against the event instead of the track.
                                VegasEffect ve = new VegasEffect(vgEffect, VegasEffect.EffectLevel.Event, vgEffect.Description, vgTrack.Index, vgEvent.Index, vgEffect.Index);
                                vegasEffectList.Add(ve);
                            }
                        }
                    }
                }
            }

            if (VegasEffect.ContainsVegasEffect(effectsLevel, VegasEffect.EffectLevel.Media))
            {
                // When selected is set, only media selected in the media pool contribute;
                // otherwise every media item in the pool is scanned. Media effects record only the
                // effect index.
                if (selected)
                {
                    foreach (Media vgMedia in _vegas.Project.MediaPool.GetSelectedMedia())
                    {
                        foreach (Effect vgEffect in vgMedia.Effects)
                        {
                            // Add effect
                            VegasEffect ve = new VegasEffect(vgEffect, VegasEffect.EffectLevel.Media, vgEffect.Description, vgEffect.Index);
                            vegasEffectList.Add(ve);
                        }
                    }
                }
                else
                {
                    foreach (Media vgMedia in _vegas.Project.MediaPool)
                    {
                        foreach (Effect vgEffect in vgMedia.Effects)
                        {
                            // Add effect
                            VegasEffect ve = new VegasEffect(vgEffect, VegasEffect.EffectLevel.Media, vgEffect.Description, vgEffect.Index);
                            vegasEffectList.Add(ve);
                        }
                    }
                }
            }

            // Video output effects come from the project's video bus and are added whatever the
            // selected flag is.
            if (VegasEffect.ContainsVegasEffect(effectsLevel, VegasEffect.EffectLevel.VideoOutput))
            {
                foreach (Effect vgEffect in _vegas.Project.VideoBus.Effects)
                {
                    // Add effect
                    VegasEffect ve = new VegasEffect(vgEffect, VegasEffect.EffectLevel.VideoOutput, vgEffect.Description, vgEffect.Index);
                    vegasEffectList.Add(ve);
                }
            }

            return vegasEffectList;
        }
        /// <summary>
        /// Searches every event on every video track and removes any listed effect that the event
        /// holds. Effects on tracks, media or the output bus are left in place. The foreach casts
        /// each list element to Effect, so the list must hold Vegas Effect objects, not VegasEffect
        /// wrappers.
        /// </summary>
        public void RemoveVideoEffects(VegasEffect.EffectLevel effectLevel, ArrayList removeEffectList)
        {
            // Disposing the UndoBlock at the end of the using closes it, so all the removals undo
            // as one step with this label.
            using (UndoBlock undo = new UndoBlock("Remove selected Video Effects"))
            {
                foreach (Track vgTrack in _vegas.Project.Tracks)
                {
                    if (!vgTrack.IsVideo())
                        continue;
                    foreach (VideoEvent vgEvent in vgTrack.Events)
                    {
                        foreach (Effect vgEffect in removeEffectList)
                        {
                            // The Contains check limits each removal to the event that actually
                            // holds the effect.
                            if (vgEvent.Effects.Contains(vgEffect))
                            {
                                // Remove effect from event
                                vgEvent.Effects.Remove(vgEffect);
                            }
                        }
                    }
                }
            }
        }
    }
}
