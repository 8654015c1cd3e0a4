/*
 * Starts an Animator cross-fade from the current state to a named state when the block runs.
 * Created requires the state name and transition duration and forces target caching for -self-.
 * Initialise can hash the state name once. Run finds the Animator, evaluates the duration, layer
 * and time value blocks, and calls CrossFade with either the hash or the name.
 */
using System;

using UnityEngine;

namespace brimeNix
{
    [plyBlock("Anim", "Mecanim", "Crossfade", BlockType.Action,
        Order = 8,
        ShowIcon = "animator",
        Description = "Create a dynamic transition between the current state and the destination state. Both state as to be on the same layer. You cannot change the current state on a synchronized layer, you need to change it on the referenced layer.")]
    public class Mecanim_Crossfade_plyBlock : plyBlock
    {
        [plyBlockField("Crossfade to",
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

        [plyBlockField("with transitionDuration",
            ShowName = true,
            ShowValue = true,
            DefaultObject = typeof(Float_Value),
            EmptyValueName = "-invalid-",
            SubName = "transitionDuration - Float",
            Description = "The duration of the transition. Value is in source state normalized time.")]
        public Float_Value transitionDuration;

        [plyBlockField("and normalizedTime",
            ShowName = true,
            ShowValue = true,
            EmptyValueName = "NegativeInfinity",
            SubName = "normalizedTime - Float",
            Description = "Start time of the current destination state. Value is in source state normalized time, should be between 0 and 1.")]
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
        /// Hash of the state name taken in Initialise and used only when cacheState is true, so a
        /// later change to the name value is not seen.
        /// </summary>
        private int stateId;

        public override void Created()
        {
            // An Error from this block lets RunChildren go on to the following block.
            stopAllOnError = false;

            if (target == null)
                this.cacheTarget = true;

            // Layer and normalizedTime may stay null because Run supplies values for them, but the
            // name and duration have no fallback.
            blockIsValid = stateName != null && transitionDuration != null;
            if (!blockIsValid)
                Log(LogType.Error, "The state name and transition duration must be set.");
        }

        public override void Initialise()
        {
            // Runs the name value block once; with cacheState false the name is evaluated again on
            // every run.
            if (cacheState)
                stateId = Animator.StringToHash(stateName.RunAndGetString());
        }

        public override BlockReturn Run(BlockReturn param)
        {
            if (ani == null)
            {
                // With no target this is the block's own telviVia object; otherwise the GameObject
                // value block runs, and a null result skips GetComponent and reaches the error
                // below.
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

            // Value blocks run on each call in argument order: duration, then layer, then time. An
            // unset layer or time is passed as -1 or float.NegativeInfinity, the same values the
            // Animator method takes by default. For example, duration 0.25 with nothing else set
            // cross-fades over a quarter of the source state's normalized time, with layer -1.
            if (cacheState)
                ani.CrossFade(stateId, transitionDuration.RunAndGetFloat(), layer != null ? layer.RunAndGetInt() : -1, normalizedTime != null ? normalizedTime.RunAndGetFloat() : float.NegativeInfinity);
            else
                ani.CrossFade(stateName.RunAndGetString(), transitionDuration.RunAndGetFloat(), layer != null ? layer.RunAndGetInt() : -1, normalizedTime != null ? normalizedTime.RunAndGetFloat() : float.NegativeInfinity);

            // Clearing the reference makes the next run find the Animator again.
            if (!cacheTarget)
                ani = null;

            return BlockReturn.OK;
        }
    }
}
