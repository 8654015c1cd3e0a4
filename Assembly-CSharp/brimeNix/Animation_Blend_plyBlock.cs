/*
 * Fades one named clip on a legacy Animation component toward a target weight when the block runs.
 * Created checks the clip name once. Run first finds the component, using the block's own object
 * when no target is set, and confirms that it holds the clip. It then writes speed, direction,
 * wrap mode, blend mode and layer into that clip's state and starts the blend. The component is
 * kept between runs only when cacheTarget is true, and Created forces that for the -self- case.
 */
using System;

using UnityEngine;

namespace brimeNix
{
    [plyBlock("Anim", "Animation", "Blend", BlockType.Action,
        Order = 7,
        ShowIcon = "animation",
        Description = "Blends the animation towards targetWeight over a number of seconds. Playback of other animations will not be affected.")]
    public class Animation_Blend_plyBlock : plyBlock
    {
        [plyBlockField("Blend animation",
            ShowName = true,
            ShowValue = true,
            CustomValueStyle = "telviVia_BoldLabel")]
        public AniClipNameData aniName = new AniClipNameData();

        [plyBlockField("on",
            SubName = "Target - Component (Animation)",
            EmptyValueName = "-self-Animation-",
            ShowName = true,
            ShowValue = true,
            Description = "The Animation component. You can leave this to -self- for the Animation of the object this block is in.")]
        public Component_Value aniTarget;

        /// <summary>
        /// Stored as given; Run negates it when reverse is set, so a speed of 1 becomes -1 for
        /// reversed playback.
        /// </summary>
        [plyBlockField("Speed",
            SubName = "Speed - Boolean",
            Description = "Playback speed. 1 is default speed that the animation was imported at.")]
        public float speed = 1f;

        [plyBlockField("Layer",
            SubName = "Layer - Integer",
            Description = "Animations in higher layers will have their weight distributed first, before lower layers.")]
        public int layer = 1;

        [plyBlockField("Reverse",
            SubName = "Reverse - Boolean",
            Description = "Should the animation be played in reverse?")]
        public bool reverse;

        [plyBlockField("WrapMode",
            SubName = "WrapMode",
            Description = "What should happen when the animation reaches it end.")]
        public WrapMode wrapMode;

        [plyBlockField("BlendMode")]
        public AnimationBlendMode blendMode;

        [plyBlockField("Target Weight",
            SubName = "Target Weight - Float",
            Description = "Weight to reach over time.")]
        public float targetWeight = 1.0f;

        [plyBlockField("Fade Length",
            SubName = "Fade Length - Float",
            Description = "Fade occur over a period of time in seconds.")]
        public float fadeLength = 0.3f;

        [plyBlockField("Cache target",
            Description = "Tell telviVia whether it may cache a reference to the Target Object, if you know it will not change, improving performance a little. This is done either way when the target is -self-")]
        public bool cacheTarget;

        /// <summary>
        /// Component from the last lookup; null means Run must find the target and check the clip
        /// again before using it.
        /// </summary>
        private UnityEngine.Animation ani;

        public override void Created()
        {
            // With this false, an Error from Run lets RunChildren go on to the next sibling, and
            // once the block is invalid it is skipped rather than ending the sequence.
            stopAllOnError = false;

            // Log with an error also clears blockIsValid, so an empty clip name leaves the block
            // skipped by RunChildren.
            blockIsValid = !string.IsNullOrEmpty(aniName.name);
            if (!blockIsValid)
                Log(LogType.Error, "The animation clip name is invalid.");

            // -self- points to the same component on every run, so keeping the reference is always
            // allowed then.
            if (aniTarget == null)
                this.cacheTarget = true;
        }

        public override BlockReturn Run(BlockReturn param)
        {
            if (ani == null)
            {
                // With no target this is the Animation on the block's own telviVia object;
                // otherwise the target value block runs, and the as-cast turns any other component
                // type into null.
                var comVal = this.aniTarget == null ? owningBlox.gameObject.animation : this.aniTarget.RunAndGetComponent();
                ani = comVal as UnityEngine.Animation;

                if (ani == null)
                {
                    blockIsValid = false;
                    Log(LogType.Error, "Target is invalid.");
                    return BlockReturn.Error;
                }

                // Case-sensitive scan of the component's states, so the indexer lookups below only
                // run for a clip it holds; the scan happens only right after a fresh lookup.
                bool found = false;
                foreach (AnimationState state in ani)
                {
                    if (state.name.Equals(aniName.name))
                    {
                        found = true;
                        break;
                    }
                }
                if (!found)
                {
                    blockIsValid = false;
                    Log(LogType.Error, "The named animation was not found.");
                    return BlockReturn.Error;
                }
            }

            // Starting at the clip's end lets the negative speed play it back to the start, e.g. a
            // 2 s clip with speed 1 gets time 2 and speed -1. The position is reset on every run.
            if (reverse)
                ani[aniName.name].time = ani[aniName.name].length;

            ani[aniName.name].speed = reverse ? -speed : speed;
            ani[aniName.name].wrapMode = wrapMode;
            ani[aniName.name].blendMode = blendMode;
            ani[aniName.name].layer = layer;

            // Only this clip's weight moves toward targetWeight over fadeLength seconds; other
            // playing states are not touched.
            ani.Blend(aniName.name, targetWeight, fadeLength);

            // Dropping the reference makes the next run find the target anew and repeat the clip
            // check.
            if (!cacheTarget)
                ani = null;

            return BlockReturn.OK;
        }
    }
}
