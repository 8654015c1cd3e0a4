/*
 * Reads an integer Animator parameter into the inherited value, so RunAndGetInt and RunAndGetValue
 * return it. Created requires a parameter name and forces target caching for -self-. Initialise
 * can hash the name once, and each Run finds the Animator and reads the parameter by hash or by
 * name. If Run fails, value is not written and the getters return the earlier value.
 */
using System;

using UnityEngine;

namespace brimeNix
{
    [plyBlock("Anim", "Mecanim", "Get Int Param", BlockType.Variable,
        Order = 8,
        ShowIcon = "animator",
        CustomStyle = "telviVia_VarYellowDark",
        ReturnValueString = "Return - Integer",
        ReturnValueType = typeof(Int_Value),
        Description = "Gets the Value of a Parameter in the Animator.")]
    public class Mecanim_GetIntParam_plyBlock : Int_Value
    {
        [plyBlockField("Get Parameter",
            ShowName = true,
            ShowValue = true,
            DefaultObject = typeof(String_Value),
            EmptyValueName = "-invalid-",
            SubName = "Parameter Name - String",
            Description = "Name of the parameter to Get.")]
        public String_Value paramName;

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

        [plyBlockField("Cache Param",
            Description = "Tell telviVia whether it may cache the parameter name. Get this if you know the name will not change as it will improve performance a little.")]
        public bool cacheParam;

        private Animator ani;

        /// <summary>
        /// Hash from Initialise; read only when cacheParam is true.
        /// </summary>
        private int paramId;

        public override void Created()
        {
            // An Error from this block ends the sibling sequence in RunChildren.
            stopAllOnError = true;

            if (target == null)
                this.cacheTarget = true;

            // The target may stay null for -self-; the parameter name may not.
            blockIsValid = !(this.paramName == null);
            if (!blockIsValid)
                Log(LogType.Error, "The parameter name must be set.");
        }

        public override void Initialise()
        {
            // Evaluates the name once, so a later change to the name value is not picked up.
            if (cacheParam)
                paramId = Animator.StringToHash(paramName.RunAndGetString());
        }

        public override BlockReturn Run(BlockReturn param)
        {
            if (ani == null)
            {
                // -self- is the telviVia object; a null result skips GetComponent and reaches the
                // error below.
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

            // Fills the inherited field that RunAndGetInt returns after running the block.
            if (cacheParam)
                value = ani.GetInteger(paramId);
            else
                value = ani.GetInteger(paramName.RunAndGetString());

            // Without caching, the next run looks up the Animator again.
            if (!cacheTarget)
                ani = null;

            return BlockReturn.OK;
        }
    }
}
