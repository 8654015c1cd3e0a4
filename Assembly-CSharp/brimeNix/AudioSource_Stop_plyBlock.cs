/*
 * Stops an AudioSource, either the given one or the owning object's. Created forces caching for an
 * empty target. Run resolves the source when none is held, calls Stop, and then drops the
 * reference unless caching is on.
 */
using UnityEngine;
using plyCommon;

namespace brimeNix
{
	[plyBlock("Audio", "Audio", "Stop", BlockType.Action, Order = 7, ShowIcon = "audio", Description = "Stop playing the clip.")]
	public class AudioSource_Stop_plyBlock : plyBlock
	{
		[plyBlockField("Stop", SubName = "Target - Component (AudioSource)", EmptyValueName = "-self-AudioSource-", ShowName = true, ShowValue = true,
			Description = "The AudioSource to use. You can leave this -self-AudioSource- for the AudioSource of the object this block is in.")]
		public Component_Value target;

		[plyBlockField("Cache target",
			Description =
			 "Tell telviVia whether it may cache a reference to the Target Object, if you know it will not change, improving performance a little. This is done either way when the target is -self-")]
		public bool cacheTarget;


		/// <summary>
		/// Resolved AudioSource; null means the next Run performs the lookup.
		/// </summary>
		AudioSource aud;
		public override void Created()
		{
			stopAllOnError = false;

			blockIsValid = true;

			// the target is -self- so cache the target
			if (target == null)
			{
				// -self- always refers to the same component, so it is cached regardless of the
				// checkbox.
				cacheTarget = true;
			}
		}

		public override BlockReturn Run(BlockReturn param)
		{
			// get target
			if (aud == null)
			{
				Component targ = target == null ? owningBlox.gameObject.audio : target.RunAndGetComponent();
				// A component that is not an AudioSource casts to null and is treated as an
				// invalid target.
				aud = targ as AudioSource;
				if (aud == null)
				{
					// aud remains null, so a later run tries to resolve the target again.
					blockIsValid = false;
					Log(LogType.Error, "Target is invalid.");
					return BlockReturn.Error;
				}
			}

			aud.Stop();

			// cleanup if caching is disabled
			if (!cacheTarget)
			{
				// Without caching, every run looks the target up afresh.
				aud = null;
			}
			return BlockReturn.OK;
		}
	}
}
