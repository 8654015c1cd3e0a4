/*
 * Turns whatever a value block returns into a Vector2. Run evaluates the source block and hands
 * the object to plyReflectionUtil.TryGetVector2. On success it stores the result and returns OK. A
 * refused conversion or an exception instead logs the reason, stores Vector2.zero, clears
 * blockIsValid and returns Error.
 */
using UnityEngine;
using System;
using plyCommon;

namespace brimeNix
{
	[plyBlock("Common", "Conversion", "as Vector2", BlockType.Variable, Order = 6, ReturnValueString = "Return - Vector2", ReturnValueType = typeof(Vector2_Value),
		CustomStyle = "telviVia_VarYellowDark",
		Description = "Convert the value to a Vector2. Return Vector.zero and print an error if conversion failed.")]
	public class AsVector2_plyBlock : Vector2_Value
	{
		[plyBlockField("Target", ShowValue = true, ShowAfterField = "as Vector2", SubName = "Value - Any Type", Description = "")]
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
				Vector2 af;
				if (plyReflectionUtil.TryGetVector2(o, out af))
				{
					value = af;
					return BlockReturn.OK;
				}
				else
				{
					// This branch covers a conversion the helper refused, as opposed to an
					// exception raised while evaluating or converting.
					Log(LogType.Error, "Conversion failed.");
				}
			}
			catch (Exception e)
			{
				Log(LogType.Error, "Conversion failed: " + e.Message);
			}

			// Shared fallback for both failure branches, so value is zero rather than left over
			// from an earlier successful run.
			value = Vector2.zero;
			blockIsValid = false;
			return BlockReturn.Error;
		}
	}
}
