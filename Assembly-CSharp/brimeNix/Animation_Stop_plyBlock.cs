/*
 * Stops one named clip on a legacy Animation component when the block runs. Created checks the
 * clip name. Run finds the component, using the block's own object if no target is set, confirms
 * that it holds the clip, and then stops only that clip. The component reference survives between
 * runs only when cacheTarget is true, and Created forces that for -self-.
 */
using System;

using UnityEngine;

namespace brimeNix
{
    [plyBlock("Anim", "Animation", "Stop", BlockType.Action,
        Order = 7,
        ShowIcon = "animation",
        Description = "Stop animation on target.")]
    public class Animation_Stop_plyBlock : plyBlock
    {
        [plyBlockField("Stop animation",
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

        [plyBlockField("Cache target",
            Description = "Tell telviVia whether it may cache a reference to the Target Object, if you know it will not change, improving performance a little. This is done either way when the target is -self-")]
        public bool cacheTarget;

        /// <summary>
        /// Animation from the last lookup; null forces Run to find the target and check the clip
        /// again.
        /// </summary>
        private UnityEngine.Animation ani;

        public override void Created()
        {
            // Errors from this block do not end the sibling sequence in RunChildren; once invalid,
            // the block is skipped.
            stopAllOnError = false;

            blockIsValid = !string.IsNullOrEmpty(aniName.name);
            if (!blockIsValid)
                Log(LogType.Error, "The animation clip name is invalid.");

            // -self- always points to the same component, so caching is switched on for it.
            if (aniTarget == null)
                this.cacheTarget = true;
        }

        public override BlockReturn Run(BlockReturn param)
        {
            if (ani == null)
            {
                // Any component that is not an Animation becomes null through the as-cast and
                // fails the check below.
                var comVal = this.aniTarget == null ? owningBlox.gameObject.animation : this.aniTarget.RunAndGetComponent();
                ani = comVal as UnityEngine.Animation;

                if (ani == null)
                {
                    blockIsValid = false;
                    Log(LogType.Error, "Target is invalid.");
                    return BlockReturn.Error;
                }

                // Case-sensitive match against every state name, done only right after a fresh
                // lookup, so Stop gets a clip the component holds.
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

            // Stops just the named clip; other clips on the component keep playing.
            ani.Stop(aniName.name);

            if (!cacheTarget)
                ani = null;

            return BlockReturn.OK;
        }
    }
}
