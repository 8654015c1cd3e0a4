/*
 * Stores a Color and returns it typed or boxed; both getters call Run first, so subclasses that
 * override Run compute value before it is read.
 */
using UnityEngine;
using plyCommon;

namespace brimeNix
{
	[plyBlock("Common", "Values", "Color", BlockType.Variable, Order = 5, ReturnValueType = typeof(Color_Value), ReturnValueString = "Return - Color",
		Description = "A Color value. A Color has Red, Green, Blue and Alpha Float values.")]
	public class Color_Value : plyValue_Block
	{
		[plyBlockField("Value", ShowValue = true)]
		public Color value = Color.white;

		public Color RunAndGetColor()
		{
			// Run's return code is discarded, so after a failed conversion the caller still
			// receives the fallback value.
			Run(BlockReturn.OK);
			return value;
		}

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
