/*
 * Holds a boolean for value blocks. Run is not overridden here and the base Run does nothing, so
 * both getters return the stored field, while subclasses override Run to write value first.
 */
using System;

using UnityEngine;

namespace brimeNix
{
    [plyBlock("Common", "Values", "Boolean", BlockType.Variable, 
        Order = 5,
        ReturnValueType = typeof(Bool_Value),
        ReturnValueString = "Return - Boolean",
        Description="A Boolean value. True or False value.")] 
	public class Bool_Value : plyValue_Block
	{
		[plyBlockField( "Value", ShowValue=true )]
		public bool value;

        public bool RunAndGetBool()
        {
            this.Run(BlockReturn.OK);
            return this.value;
        }
        /// <summary>
        /// Boxes the bool for callers that accept any value type.
        /// </summary>
        public override object RunAndGetValue()
        {
            this.Run(BlockReturn.OK);
            return this.value;
        }

        public override string ToString()
        {
            return value.ToString();
        }
	}
}
