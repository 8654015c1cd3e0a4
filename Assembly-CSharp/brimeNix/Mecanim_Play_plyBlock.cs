/*
 * Makes an Animator enter a named state when the block runs, without a transition. Created
 * requires the state name and forces target caching for -self-. Initialise can hash the name once.
 * Run finds the Animator, evaluates the layer and normalizedTime value blocks, and calls Play with
 * either the hash or the name.
 */
using System;

using UnityEngine;

namespace brimeNix
{
    [plyBlock("Anim", "Mecanim", "Play", BlockType.Action,
        Order = 8,
        ShowIcon = "animator",
        Description = "Plays a state.")]
    public class Mecanim_Play_plyBlock : plyBlock
    {
        [plyBlockField("Play",
            ShowName = true,
            ShowValue = true,
            DefaultObject = typeof(String_Value),
            EmptyValueName = "-invalid-",
            SubName = "Value - String",
            Description = "The name of the state.")]
        public String_Value stateName;

        [plyBlockField("in",
            ShowName = true,
            ShowValue = true,
            EmptyValueName = "-self-",
            SubName = "Target - GameObject",
            Description = "The GameObject that has an Animator component on it.")]
        public GameObject_Value target;

        [plyBlockField("on layer",
            ShowName = true,
            ShowValue = true,
            EmptyValueName = "-1",
            SubName = "Layer - Integer",
            Description = "The layer where the state is.")]
        public Int_Value layer;

        [plyBlockField("with normalizedTime",
            ShowName = true,
            ShowValue = true,
            EmptyValueName = "NegativeInfinity",
            SubName = "normalizedTime - Float",
            Description = "The normalized time at which the state will play.")]
        public Float_Value normalizedTime;

        [plyBlockField("Cache Target",
            Description = "Tell telviVia whether it may cache a reference to the Target Object, if you know it will not change, improving performance a little. This is done either way when the target is -self-")]
        public bool cacheTarget;

        [plyBlockField("Cache State",
            Description = "Tell telviVia whether it may cache the State name, improving performance a little. Set this is you know the state name will not be changed.")]
        public bool cacheState;

        /// <summary>
        /// Animator from the last lookup; null makes Run look it up again.
        /// </summary>
        private Animator ani;

        /// <summary>
        /// Hash from Initialise, used only when cacheState is true.
        /// </summary>
        private int stateId;

        public override void Created()
        {
            // An Error from this block lets RunChildren carry on with the next block.
            stopAllOnError = false;

            if (target == null)
                this.cacheTarget = true;

            // Layer and time are optional because Run supplies values for them; the state name has
            // no fallback.
            blockIsValid = !(this.stateName == null);
            if (!blockIsValid)
                Log(LogType.Error, "The state name must be set.");
        }

        public override void Initialise()
        {
            // Evaluates the name once, so later changes to the name value do not reach the hash;
            // with cacheState false the name is read on every run.
            if (cacheState)
                stateId = Animator.StringToHash(stateName.RunAndGetString());
        }

        public override BlockReturn Run(BlockReturn param)
        {
            if (ani == null)
            {
                // With no target this is the block's own telviVia object; a null GameObject skips
                // GetComponent and reaches the error.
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

            // Layer and time value blocks run on every call, and unset ones become -1 and
            // float.NegativeInfinity, the Animator method's own defaults. For example, with only
            // the name set, Play receives the name, -1 and NegativeInfinity.
            if (cacheState)
                ani.Play(stateId, layer != null ? layer.RunAndGetInt() : -1, normalizedTime != null ? normalizedTime.RunAndGetFloat() : float.NegativeInfinity);
            else
                ani.Play(stateName.RunAndGetString(), layer != null ? layer.RunAndGetInt() : -1, normalizedTime != null ? normalizedTime.RunAndGetFloat() : float.NegativeInfinity);

            // Clearing the reference makes the next run find the Animator again.
            if (!cacheTarget)
                ani = null;

            return BlockReturn.OK;
        }
    }
}
