/*
 * Holds a float for value blocks. Run is not overridden here and does nothing, so the getters
 * return the stored field; subclasses override Run to fill value before it is read.
 */
using System;

using UnityEngine;

namespace brimeNix
{
    [plyBlock("Common", "Values", "Float", BlockType.Variable,
        Order = 5,
        ReturnValueType = typeof(Float_Value),
        ReturnValueString = "Return - Float",
        Description = "A Float/ Decimal number value.")]
    public class Float_Value : plyValue_Block
    {
        [plyBlockField("Value", ShowValue = true)]
        public float value;

        public float RunAndGetFloat()
        {
            Run(BlockReturn.OK);
            return value;
        }

        /// <summary>
        /// Boxes the float for callers that accept any value type.
        /// </summary>
        public override object RunAndGetValue()
        {
            Run(BlockReturn.OK);
            return value;
        }

        public override string ToString()
        {
            return value.ToString();
        }
    }
}
