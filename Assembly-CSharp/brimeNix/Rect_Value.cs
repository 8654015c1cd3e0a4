/*
 * Holds a Rect, starting as new Rect() with all four fields zero, and returns it typed or boxed
 * after calling Run.
 */
using UnityEngine;
using plyCommon;

namespace brimeNix
{
	[plyBlock("Common", "Values", "Rect", BlockType.Variable, Order = 5, ReturnValueType = typeof(Rect_Value), ReturnValueString = "Return - Rect",
		Description = "A Rectangle value. A Rect has X, Y, Width and Height Float values.")]
	public class Rect_Value : plyValue_Block
	{
		[plyBlockField("Value", ShowValue = true)]
		public Rect value = new Rect();

		public Rect RunAndGetRect()
		{
			Run(BlockReturn.OK);
			return value;
		}

		public override object RunAndGetValue()
		{
			Run(BlockReturn.OK);
			// Boxes the Rect struct so it can pass through the untyped value interface.
			return value;
		}

		public override string ToString()
		{
			return value.ToString();
		}
	}
}
