/*
 * Holds a telviVia Object: both getters call Run with OK, then return value; ToString gives empty
 * text when value is null, which Unity's == also reports for a destroyed object.
 */
using UnityEngine;

namespace brimeNix
{
	[plyBlock("Common", "Values", "telviVia Object", BlockType.Variable,
		Order = 5,
		ShowInList = false,
		ReturnValueType = typeof(telviVia_Value),
		ReturnValueString = "Return - telviVia Object",
		Description = "A telviVia Object.")]
	public class telviVia_Value : plyValue_Block
	{
		[plyBlockField("Value", ShowValue = true)]
		public telviVia value;

		public telviVia RunAndGettelviVia()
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
