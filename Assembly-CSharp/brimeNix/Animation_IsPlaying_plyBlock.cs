/*
 * Reports whether an Animation component is playing, for use as a boolean condition. Created
 * decides whether the resolved component may be kept between runs. Run resolves the component when
 * none is held, copies isPlaying into the inherited value, and then drops the reference unless
 * caching is on.
 */
using UnityEngine;
using plyCommon;

namespace brimeNix
{
	[plyBlock("Anim", "Animation", "Is Playing", BlockType.Condition, Order = 7, ShowIcon = "animation",
		ReturnValueString = "Return - Boolean", ReturnValueType = typeof (Bool_Value), Description = "Return True if an Animation is Playing on target, else False.")]
	public class Animation_IsPlaying_plyBlock : Bool_Value
	{
		[plyBlockField("Animation Component", ShowAfterField = "is Playing", SubName = "Target - Component (Animation)", EmptyValueName = "-self-Animation-", ShowValue = true,
			Description = "The Animation component. You can leave this to -self- for the Animation of the object this block is in.")]
		public Component_Value aniTarget;

		[plyBlockField("Cache target",
			Description =
			 "Tell telviVia whether it may cache a reference to the Target Object, if you know it will not change, improving performance a little. This is done either way when the target is -self-")]
		public bool cacheTarget;


		/// <summary>
		/// Resolved Animation component; null means the next Run looks the target up again.
		/// </summary>
		Animation ani;
		public override void Created()
		{
			stopAllOnError = true;

			blockIsValid = true;

			// the target is -self- so cache the target
			if (aniTarget == null)
			{
				// An empty target always resolves to the owning object's Animation, so keeping the
				// reference is forced on.
				cacheTarget = true;
			}
		}

		public override BlockReturn Run(BlockReturn param)
		{
			// get target
			if (ani == null)
			{
				Component targ = aniTarget == null ? owningBlox.gameObject.animation : aniTarget.RunAndGetComponent();
				// The as cast turns a component of any other type into null, so a wrong component
				// fails the same way as a missing one.
				ani = targ as Animation;
				if (ani == null)
				{
					// The field stays null on this path, so the next Run retries the lookup.
					blockIsValid = false;
					Log(LogType.Error, "Target is invalid.");
					return BlockReturn.Error;
				}
			}

			value = ani.isPlaying;

			// cleanup if caching is disabled
			if (!cacheTarget)
			{
				// Clearing makes the next run resolve the target field again, which picks up a
				// target that yields a different component each time.
				ani = null;
			}
			return BlockReturn.OK;
		}
	}
}
