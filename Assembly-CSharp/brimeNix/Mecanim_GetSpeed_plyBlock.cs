/*
 * Reads the Animator's playback speed into the inherited float value, so RunAndGetFloat returns
 * it. Run finds the Animator on every call, or once when cacheTarget is true, which Created forces
 * for -self-. On failure value keeps its previous content.
 */
using System;

using UnityEngine;

namespace brimeNix
{
    [plyBlock("Anim", "Mecanim", "Get Speed", BlockType.Variable,
        Order = 8,
        ShowIcon = "animator",
        ShowName = "Get Speed",
        CustomStyle = "telviVia_VarYellowDark",
        ReturnValueString = "Return - Float",
        ReturnValueType = typeof(Float_Value),
        Description = "Gets the Speed of the Animator.")]
    public class Mecanim_GetSpeed_plyBlock : Float_Value
    {
        [plyBlockField("from",
            ShowName = true,
            ShowValue = true,
            EmptyValueName = "-self-",
            SubName = "Target - GameObject",
            Description = "The GameObject that has an Animator component on it.")]
        public GameObject_Value target;

        [plyBlockField("Cache Target",
            Description = "Tell telviVia whether it may cache a reference to the Target Object, if you know it will not change, improving performance a little. This is done either way when the target is -self-")]
        public bool cacheTarget;

        private Animator ani;

        public override void Created()
        {
            // A failed lookup makes RunChildren stop the sequence with Error.
            stopAllOnError = true;

            if (target == null)
                this.cacheTarget = true;

            // No field is required, since an unset target means the block's own object.
            blockIsValid = true;
        }

        public override BlockReturn Run(BlockReturn param)
        {
            if (ani == null)
            {
                var comVal = this.target == null ? owningBlox.gameObject : this.target.RunAndGetGameObject();

                if (comVal != null)
                    ani = comVal.GetComponent<Animator>();

                if (ani == null)
                {
                    blockIsValid = false;
                    Log(LogType.Error, "The target is invalid.");
                    return BlockReturn.Error;
                }
            }

            // Copied on each run, so a later change to the speed shows up on the next read.
            value = ani.speed;

            if (!cacheTarget)
                ani = null;

            return BlockReturn.OK;
        }
    }
}
