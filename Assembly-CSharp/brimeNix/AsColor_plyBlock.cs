/*
 * Converts the output of any value block to a Color. Created only checks that a source block is
 * set. Run evaluates the block and converts the result with plyReflectionUtil.TryGetColor. A
 * failed conversion or a thrown exception both fall through to the fallback, which sets black,
 * marks the block invalid and returns Error.
 */
using UnityEngine;
using System;
using plyCommon;

namespace brimeNix
{
	[plyBlock("Common", "Conversion", "as Color", BlockType.Variable, Order = 6, ReturnValueString = "Return - Color", ReturnValueType = typeof(Color_Value),
		CustomStyle = "telviVia_VarYellowDark",
		Description = "Convert the value to a Color. Return Color.black and print an error if conversion failed.")]
	public class AsColor_plyBlock : Color_Value
	{
		[plyBlockField("Target", ShowValue = true, ShowAfterField = "as Color", SubName = "Value - Any Type", Description = "")]
		public plyValue_Block val;

		public override void Created()
		{
			blockIsValid = val != null;

			if (!blockIsValid)
			{
				Log(LogType.Error, "All fields must be set.");
			}
		}

		public override BlockReturn Run(BlockReturn param)
		{
			try
			{
				object o = val.RunAndGetValue();
				Color af;
				if (plyReflectionUtil.TryGetColor(o, out af))
				{
					value = af;
					return BlockReturn.OK;
				}
				else
				{
					// No exception was thrown here; the object simply could not be turned into a
					// Color.
					Log(LogType.Error, "Conversion failed.");
				}
			}
			catch (Exception e)
			{
				Log(LogType.Error, "Conversion failed: " + e.Message);
			}

			// Both failure paths reach this line, so a caller that reads value after an Error gets
			// black, not an earlier result.
			value = Color.black;
			blockIsValid = false;
			return BlockReturn.Error;
		}
	}
}
