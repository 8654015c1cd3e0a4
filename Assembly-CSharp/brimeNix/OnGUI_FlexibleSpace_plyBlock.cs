/*
 * Inserts a GUILayout flexible space on each Run, which takes up leftover room in the current
 * layout group. The block has no settings.
 */
using UnityEngine;

namespace brimeNix
{
	[plyBlockAttribute("GUI", "OnGUI", "Flexible Space", BlockType.Action, ShowName = "GUI Flexible Space",
		Description = "Insert a flexible space element. Flexible spaces use up any leftover space in a layout. Can only be used in the OnGUI Event.",
		Order = 100)]
	public class OnGUI_FlexibleSpace_plyBlock : plyBlock
	{
		public override void Created()
		{
			blockIsValid = true;
		}
		
		public override BlockReturn Run(BlockReturn param)
		{
			GUILayout.FlexibleSpace();
			
			return BlockReturn.OK;
		}
	}
}
