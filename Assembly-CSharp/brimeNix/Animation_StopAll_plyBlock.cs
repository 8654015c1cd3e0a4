/*
 * Stops all animations on an Animation component, either the owning object's own or one resolved
 * from aniTarget. Created marks the block valid and forces caching when no target is set. Run
 * resolves the component when none is held, stops it, and drops the reference unless caching is
 * on.
 */
using System;

using UnityEngine;

namespace brimeNix
{
    [plyBlock("Anim", "Animation", "Stop All", BlockType.Action,
        Order = 7,
        ShowIcon = "animation",
        Description = "Stop playing animations on target.")]
    public class Animation_StopAll_plyBlock : plyBlock
    {
        [plyBlockField("Stop animations on",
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
        /// Held between runs only when cacheTarget is set; otherwise it is cleared after each stop
        /// so the next run resolves the target again.
        /// </summary>
        private UnityEngine.Animation ani;

        /// <summary>
        /// Nothing to validate here since Stop() takes no clip name; the block always starts valid.
        /// </summary>
        public override void Created()
        {
            stopAllOnError = false;

            blockIsValid = true;

            // With no target the block uses its own object's Animation, so that reference is
            // always cached.
            if (aniTarget == null)
                this.cacheTarget = true;
        }

        public override BlockReturn Run(BlockReturn param)
        {
            if (ani == null)
            {
                var comVal = this.aniTarget == null ? owningBlox.gameObject.animation : this.aniTarget.RunAndGetComponent();
                // A component that is not an Animation casts to null and takes the error path
                // below.
                ani = comVal as UnityEngine.Animation;

                if (ani == null)
                {
                    blockIsValid = false;
                    Log(LogType.Error, "Target is invalid.");
                    return BlockReturn.Error;
                }
            }

            ani.Stop();

            if (!cacheTarget)
                ani = null;

            return BlockReturn.OK;
        }
    }
}
