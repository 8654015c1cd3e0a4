/*
 * Holds a Vector3, zero by default; both getters run the block first, so subclasses such as the
 * velocity and as Vector3 blocks recompute value before returning it.
 */
using UnityEngine;
using plyCommon;

namespace brimeNix
{
	[plyBlock("Common", "Values", "Vector3", BlockType.Variable, Order = 5, ReturnValueType = typeof(Vector3_Value), ReturnValueString = "Return - Vector3",
		Description = "A Vector3 value. A Vector3 has X, Y and Z Float values.")]
	public class Vector3_Value : plyValue_Block
	{
		[plyBlockField("Value", ShowValue = true)]
		public Vector3 value = Vector3.zero;


		public Vector3 RunAndGetVector3()
		{
			// Run's result is ignored; on an error the caller receives whatever value holds.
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
