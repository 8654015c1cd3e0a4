/*
 * Holds an integer for value blocks. The base Run does nothing, so the getters return the stored
 * field; subclasses override Run to fill value before it is read.
 */
using UnityEngine;

namespace brimeNix
{
	[plyBlockAttribute("Common", "Values", "Integer", BlockType.Variable,
        Order=5,
        ReturnValueType = typeof(Int_Value), 
        ReturnValueString="Return - Integer",
        Description="An Integer Number/ Numeric value.")]
	public class Int_Value : plyValue_Block
	{
		[plyBlockField( "Value", ShowValue=true )]
		public int value;

        public int RunAndGetInt()
        {
            this.Run(BlockReturn.OK);
            return this.value;
        }
        /// <summary>
        /// Boxes the int for callers that accept any value type.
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
