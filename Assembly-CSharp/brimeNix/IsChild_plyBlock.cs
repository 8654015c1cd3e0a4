/*
 * Condition that tests whether one GameObject sits under another in the transform hierarchy. It
 * checks the Target block's GameObject, or the owning telviVia's GameObject when Target is unset.
 */
using UnityEngine;

namespace brimeNix
{
	[plyBlock ("Object", "Object", "Is Child of",BlockType.Condition, Order=10,
		ShowIcon="object",
		ReturnValueType=typeof(Bool_Value),
		ReturnValueString="Return - Boolean",
		Description="Return True if the object is a child of specified object.")]
	public class IsChild_plyBlock:Bool_Value
	{
		[plyBlockField ("target",
			EmptyValueName="-self-",
			ShowValue=true,
			SubName="Target - GameObject",
			Description="Object to check.")]
		public GameObject_Value target;
		
		[plyBlockField ("is Child of",
			EmptyValueName="-invalid-",
			ShowName=true,
			ShowValue=true,
			SubName="Parent - GameObject",
			Description="Check if child of this object.")]
		public GameObject_Value parent;
		
		public override void Created ()
		{
			blockIsValid=(parent!=null);
			if(!blockIsValid)
			{
				Log(LogType.Log,"The Parent to check must be specified.");
			}
		}
		
		public override BlockReturn Run (BlockReturn param)
		{
			// The parent is evaluated first; if it yields null, the target block is never run.
			GameObject p = parent.RunAndGetGameObject();
			if(p!=null)
			{
				GameObject o = (target==null)?owningBlox.gameObject:target.RunAndGetGameObject();
				if(o!=null)
				{
					// Transform.IsChildOf is also true at any depth and when the object is the
					// parent itself, so a Target equal to Parent gives true.
					value=o.transform.IsChildOf(p.transform);
					return BlockReturn.OK;
				}
				else
				{
					Log(LogType.Log, "The Target to check is invalid.");
				}
			}
			else
			{
				Log(LogType.Log, "The Parent to check is invalid.");
			}
			
			// A failed run marks the block invalid and leaves value as it was.
			blockIsValid=false;
			return BlockReturn.Error;
		}
	}
}
