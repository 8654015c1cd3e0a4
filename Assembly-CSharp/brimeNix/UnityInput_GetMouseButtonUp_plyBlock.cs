/*
 * Condition block that sets its Boolean value from Input.GetMouseButtonUp for the chosen button.
 * The value is true only during the frame that button is released. It must be evaluated every
 * frame to catch the release.
 */
using UnityEngine;

namespace brimeNix
{
	[plyBlockAttribute("Input", "Input", "Mouse Button go Up", BlockType.Condition, Order = 5,
		ReturnValueType = typeof(Bool_Value), ReturnValueString = "Return - Boolean",
		Description = "Returns true during the frame the user releases the given mouse button. You need to call this int the Update or similar Block, since the state gets reset each frame. It will not return true until the user has released the mouse button and pressed it again. Button values are 0 for left button, 1 for right button, 2 for the middle button.")]
	public class UnityInput_GetMouseButtonUp_plyBlock : Bool_Value
	{
		[plyBlockField("Mouse Button", ShowName = true, ShowValue = true,
			ShowAfterField = "go Up",
			CustomValueStyle = "telviVia_BoldLabel")]
		public int mb;
		
		public override void Created()
		{
			blockIsValid = true;
		}
		
		public override BlockReturn Run(BlockReturn param)
		{
			value = Input.GetMouseButtonUp(mb);
			
			return BlockReturn.OK;
		}
	}
}
