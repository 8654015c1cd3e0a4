using UnityEngine;

namespace brimeNix
{
	[plyBlock ("Object", "Object", "Get Tag",BlockType.Variable, Order=10,
		ShowIcon="object",
		ReturnValueString="Return - String",
		ReturnValueType=typeof(String_Value),
		CustomStyle="telviVia_VarYellowDark",
		Description="Return the Tag of the object.")]
	public class GetObjectTag_plyBlock : String_Value 
	{	
		[plyBlockField ("Tag of", 
			SubName="Target - GameObject",
			EmptyValueName="-self-",
			ShowName=true,
			ShowValue=true,
			Description="The target GameObject. You can leave this -self- to use the telviVia object this block is in.")]
		public GameObject_Value target;
	
		public override void Created ()
		{
			blockIsValid=true;
		}

		public override BlockReturn Run (BlockReturn param)
		{
			// With no target set, the block reads the tag of the GameObject its own telviVia sits
			// on; a set target is run first to produce its GameObject.
			GameObject o = (target==null)?owningBlox.gameObject:target.RunAndGetGameObject();
			if(o!=null)
			{
				value=o.tag;
				return BlockReturn.OK;
			}
			else
			{
				Log(LogType.Log, "Target is invalid.");
				// A missing target marks the block invalid, so one bad lookup disables it for
				// later runs as well.
				blockIsValid=false;
				return BlockReturn.Error;
			}
		}
	}
}
