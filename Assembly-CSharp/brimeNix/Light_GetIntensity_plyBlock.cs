/*
 * Returns the intensity of a Light, taken from the Target block's component or from the owning
 * GameObject's light when Target is unset. A resolved Light is held in a private field and reused
 * while cacheTarget is true, which Created sets whenever Target is unset.
 */
using UnityEngine;

namespace brimeNix
{
	[plyBlock ("Render","Light", "Get Intensity", BlockType.Variable, Order=8,   
		ShowIcon="light",
		ReturnValueString="Return - Float",
		ReturnValueType=typeof(Float_Value),
		CustomStyle="telviVia_VarYellowDark",
		Description="Get the Intensity value of a light.")]
	public class Light_GetIntensity_plyBlock : Float_Value 
	{
		[plyBlockField ("Get Intensity from",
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
			// Resolution happens only when no Light is held; under Unity's equality a destroyed
			// cached Light also compares null, so it is looked up again.
			if(light==null)
			{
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
			
			value=light.intensity;
			
			// Clearing the field here means an uncached target is resolved fresh on the next run.
			if(!cacheTarget)
				light=null;
			
			return BlockReturn.OK;
		}
	}
}
