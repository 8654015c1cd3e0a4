/*
 * Holds a Vector2 that starts at zero; both getters call Run before reading, so a subclass such as
 * the as Vector2 block fills value first.
 */
using UnityEngine;
using plyCommon;

namespace brimeNix
{
	[plyBlock("Common", "Values", "Vector2", BlockType.Variable, Order = 5, ReturnValueType = typeof(Vector2_Value), ReturnValueString = "Return - Vector2",
		Description = "A Vector2 value. A Vector2 has X and Y Float values.")]
	public class Vector2_Value : plyValue_Block
	{
		[plyBlockField("Value", ShowValue = true)]
		public Vector2 value = Vector2.zero;

		public Vector2 RunAndGetVector2()
		{
			Run(BlockReturn.OK);
			return value;
		}

		public override object RunAndGetValue()
		{
			Run(BlockReturn.OK);
			// Returns the boxed vector whatever Run reported, including a failed run.
			return value;
		}

		public override string ToString()
		{
			return value.ToString();
		}
	}
}
