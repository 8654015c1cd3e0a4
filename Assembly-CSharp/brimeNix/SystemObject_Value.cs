/*
 * A value block for any object, hidden from the list: both getters call Run with OK and then
 * return value, and ToString turns a null value into empty text.
 */
using UnityEngine;

namespace brimeNix
{
	[plyBlock("Common", "Values", "System.Object", BlockType.Variable,
		Order = 5,
		ShowInList = false,
		ReturnValueType = typeof(SystemObject_Value),
		ReturnValueString = "Return - System.Object",
		Description = "Any value or object.")]
	public class SystemObject_Value : plyValue_Block
	{
		[plyBlockField("Value", ShowValue = true)]
		public object value;

		public object RunAndGetSystemObject()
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
