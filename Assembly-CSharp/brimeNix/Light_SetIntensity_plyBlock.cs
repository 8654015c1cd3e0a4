/*
 * Sets the intensity of a Light to the result of a Float value block. The Light comes from the
 * Target component or, when Target is unset, from the owning GameObject's light. The reference is
 * cached across runs when cacheTarget is true, which Created forces for the -self- case.
 */
using UnityEngine;

namespace brimeNix
{
	[plyBlock ("Render","Light", "Set Intensity", BlockType.Action, Order=8,   
		ShowIcon="light",
		Description="Set the Intensity value of a light.")]
	public class Light_SetIntensity_plyBlock : plyBlock 
	{
		[plyBlockField ("Set Intensity of", 
			SubName="Target - Component (Light)",
			EmptyValueName="-self-light-",
			ShowName=true,
			ShowValue=true,
			Description="The Light to use. You can leave this -self-light- for the Light of the object this block is in.")]
			public Component_Value target;
	
		[plyBlockField ("to",
			ShowName=true,
			ShowValue=true,
			DefaultObject=typeof(Float_Value),
			SubName="Value - Float",
			Description="")]
		public Float_Value value;
	
		[plyBlockField ("Cache target",
			Description="Tell telviVia whether it may cache a reference to the Target Object, " +
			"if you know it will not change, improving performance a little. This is done either way when the target is -self-")]
		public bool cacheTarget=false;
		
		private Light light;
		
		public override void Created ()
		{
			stopAllOnError = false; //this should be false so anything after this action block will always be run.
			
			// The intensity block is required; an unset Target is allowed and selects the -self-
			// light.
			blockIsValid=(value!=null);
					
			if(!blockIsValid)
			{
				Log(LogType.Log,"Intensity value should be set.");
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
				// A Target that yields no component or a non-Light component makes this run fail
				// and marks the block invalid.
				Component t = (target==null)?owningBlox.gameObject.light:target.RunAndGetComponent();
			
				if(t!=null)
					light=t as Light;
	
				if(light==null)
				{
					blockIsValid=false;
					Log(LogType.Log, "Target is invalid.");
					return BlockReturn.Error;
				}
			}
			
			// A fresh float is read from the value block on each run.
			light.intensity=value.RunAndGetFloat();
			
			if(!cacheTarget)
				light=null;
			
			return BlockReturn.OK;
		}
	}
}
