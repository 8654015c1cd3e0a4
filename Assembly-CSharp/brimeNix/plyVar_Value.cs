/*
 * Refers to a plyVar: both getters call Run with OK and return the variable itself, not its value;
 * ToString shows the variable's current value, or empty text.
 */
using UnityEngine;

namespace brimeNix
{
	[plyBlock("Common", "Values", "Variable", BlockType.Variable,
		Order = 5,
		ShowInList = false,
		ReturnValueType = typeof(plyVar_Value),
		ReturnValueString = "Return - plyVar",
		Description = "A reference to a variable.")]
	public class plyVar_Value : plyValue_Block
	{
		public plyVar value;

		public plyVar RunAndGetVariable()
		{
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
			return value == null ? "" : value.ToString();
		}
	}
}
