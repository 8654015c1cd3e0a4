/*
 * A String value block: RunAndGetString and RunAndGetValue each call Run with OK, then return
 * value, typed or as object; ToString gives value as it is.
 */
using UnityEngine;

namespace brimeNix
{
	[plyBlock("Common", "Values", "String", BlockType.Variable,
		Order = 5,
		ReturnValueType = typeof(String_Value),
		ReturnValueString = "Return - String",
		Description = "A String value. Text.")]
	public class String_Value : plyValue_Block
	{
		[plyBlockField("Value", ShowValue = true)]
		public string value = "";

		public string RunAndGetString()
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
			return value;
		}
	}
}
