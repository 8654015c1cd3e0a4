/*
 * Sets the colour of a Light to the result of a Color value block. The Light comes from the Target
 * component or, when Target is unset, from the owning GameObject's light. It is cached between
 * runs when cacheTarget is set or when Created forces caching for the -self- case.
 */
using UnityEngine;

namespace brimeNix
{
	[plyBlock ("Render","Light", "Set Color", BlockType.Action, Order=8,   
		ShowIcon="light",
		Description="Set the color of a light.")]
	public class Light_SetColor_plyBlock : plyBlock 
	{
		[plyBlockField ("Set Color of", 
			SubName="Target - Component (Light)",
			EmptyValueName="-self-light-",
			ShowName=true,
			ShowValue=true,
			Description="The Light to use. You can leave this -self-light- for the Light of the object this block is in.")]
			public Component_Value target;
	
		[plyBlockField ("to",
			ShowName=true,
			ShowValue=true,
			DefaultObject=typeof(Color_Value),
			SubName="Value - Float",
			Description="")]
		public Color_Value value;
	
		[plyBlockField ("Cache target",
			Description="Tell telviVia whether it may cache a reference to the Target Object, " +
			"if you know it will not change, improving performance a little. This is done either way when the target is -self-")]
		public bool cacheTarget=false;
		
		private Light light;
		
		public override void Created ()
		{
			stopAllOnError = false; //this should be false so anything after this action block will always be run.
			
			// Only the colour field is required; the Target may stay unset.
			blockIsValid=(value!=null);
					
			if(!blockIsValid)
			{
				Log(LogType.Log,"Color field should be set.");
			}
			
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
			
				if(t!=null)
					light=t as Light;
	
				// A Target that yields no component or a non-Light component fails here and marks
				// the block invalid.
				if(light==null)
				{
					blockIsValid=false;
					Log(LogType.Log, "Target is invalid.");
					return BlockReturn.Error;
				}
			}
			
			// The colour block runs on every execution and only after the Light is resolved, so a
			// bad target returns Error without evaluating it.
			light.color=value.RunAndGetColor();
			
			if(!cacheTarget)
				light=null;
			
			return BlockReturn.OK;
		}
	}
}
