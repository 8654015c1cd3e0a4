/*
 * Re-parents a GameObject: the Target block's object, or the owning telviVia's object when Target
 * is unset, is moved under the Parent block's object.
 */
using UnityEngine;

namespace brimeNix
{
	[plyBlock ("Object","Object", "Set Parent", BlockType.Action, Order=10,
		ShowIcon="object",
		Description="Sets the parent object of an object.")]
	public class SetObjectParent_plyBlock : plyBlock 
	{
		[plyBlockField ("Set parent of",
			SubName="Target - GameObject",
			EmptyValueName="-self-",
			ShowName=true,
			ShowValue=true)]
		public GameObject_Value target;
	
		[plyBlockField ("to",
			SubName="Parent - GameObject",
			EmptyValueName="-null-",
			ShowName=true,
			ShowValue=true,
			Description="Leaving this -null- will cause the target object to be removed from its current parent and place directly under the scene hierarchy.")]
		public GameObject_Value parent;

		public override void Created ()
		{
			blockIsValid=true;
		}

		public override BlockReturn Run (BlockReturn param)
		{
			// An unset target falls back to the GameObject this telviVia is on.
			GameObject obj = (target==null)?owningBlox.gameObject:target.RunAndGetGameObject();
			if(obj!=null)
			{
				// An unset Parent, or one whose block yields null, removes the object from its
				// parent and puts it at the scene root.
				GameObject par = (parent==null)?null:parent.RunAndGetGameObject();
				// Assigning Transform.parent keeps the object's world position, rotation and
				// scale.
				obj.transform.parent=(par==null)?null:par.transform;
				return BlockReturn.OK;
			}
			else
			{
				Log(LogType.Log, "The Target is invalid.");
				return BlockReturn.Error;
			}
		}
	}
}
