/*
 * Returns the colour of a Light, taken from the Target block's component or, when Target is unset,
 * from the owning GameObject's light. The resolved Light is kept in a private field between runs
 * when caching is on, which Created forces for the -self- case.
 */
using UnityEngine;

namespace brimeNix
{
	[plyBlock ("Render","Light", "Get Color", BlockType.Variable, Order=8,   
		ShowIcon="light",
		ReturnValueString="Return - Color",
		ReturnValueType=typeof(Color_Value),
		CustomStyle="telviVia_VarYellowDark",
		Description="Get the color of a light.")]
	public class Light_GetColor_plyBlock : Color_Value 
	{
		[plyBlockField ("Get Color from",
			SubName="Target - Component (Light)",
			EmptyValueName="-self-light-",
			ShowName=true,
			ShowValue=true,
			Description="The Light to use. You can leave this -self-light- for the Light of the object this block is in.")]
			public Component_Value target;
		
		[plyBlockField ("Cache target",
			Description="Tell telviVia whether it may cache a reference to the Target Object, " +
			"if you know it will not change, improving performance a little. This is done either way when the target is -self-")]
		public bool cacheTarget=false;
		
		private Light light;
		
		public override void Created ()
		{
			blockIsValid=true;
			
			if(target==null)
			{
				cacheTarget=true;
			}
		}
		
		public override BlockReturn Run (BlockReturn param)
		{
			if(light==null)
			{
				Component t = (target==null)?owningBlox.gameObject.light:target.RunAndGetComponent();
			
				// A component that is not a Light casts to null and is rejected below.
				if(t!=null)
					light=t as Light;
	
				if(light==null)
				{
					blockIsValid=false;
					Log(LogType.Log, "Target is invalid.");
					return BlockReturn.Error;
				}
			}
			
			value=light.color;
			
			// Without caching the reference is dropped, so the next run resolves the target again.
			if(!cacheTarget)
				light=null;
			
			return BlockReturn.OK;
		}
	}
}
