/*
 * Inserts a fixed GUILayout space of size pixels on each Run. It runs along the direction of the
 * enclosing group: vertical in a vertical group, horizontal in a horizontal one.
 */
using UnityEngine;

namespace brimeNix
{
	[plyBlockAttribute("GUI", "OnGUI", "Space", BlockType.Action, ShowName = "GUI Space",
		Description = "Insert a space element. Can only be used in the OnGUI Event.",
		Order = 100)]
	public class OnGUI_Space_plyBlock : plyBlock
	{
		[plyBlockField("Size", SubName = "Size - Integer",
			Description = "Pixel size of the space.")]
		public int size = 10;
		
		public override void Created()
		{
			blockIsValid = true;
		}
		
		public override BlockReturn Run(BlockReturn param)
		{
			GUILayout.Space(size);
			
			return BlockReturn.OK;
		}
	}
}
