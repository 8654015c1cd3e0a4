/*
 * Starts an AudioSource playing, either at once or after a delay in seconds. Created forces
 * caching for an empty target. Run resolves the source if needed and evaluates the optional delay.
 * It then picks Play or PlayDelayed and finally releases the reference unless caching is on.
 */
using UnityEngine;
using plyCommon;

namespace brimeNix
{
	[plyBlock("Audio", "Audio", "Play", BlockType.Action, Order = 7, ShowIcon = "audio", Description = "Plays the clip with an optional delay in seconds.")]
	public class AudioSource_Play_plyBlock : plyBlock
	{
		[plyBlockField("Play", SubName = "Target - Component (AudioSource)", EmptyValueName = "-self-AudioSource-", ShowName = true, ShowValue = true,
			Description = "The AudioSource to use. You can leave this -self-AudioSource- for the AudioSource of the object this block is in.")]
		public Component_Value target;

		[plyBlockField("after", SubName = "Delay - Float", ShowAfterField = "seconds", EmptyValueName = "0", ShowName = true, ShowValue = true,
			Description = "An optional delay value. Leave unset or set to 0 to not use delay.")]
		public Float_Value delay;

		[plyBlockField("Cache target",
			Description =
			 "Tell telviVia whether it may cache a reference to the Target Object, if you know it will not change, improving performance a little. This is done either way when the target is -self-")]
		public bool cacheTarget;


		/// <summary>
		/// Resolved AudioSource, kept between runs only when cacheTarget is true.
		/// </summary>
		AudioSource aud;
		public override void Created()
		{
			stopAllOnError = false;

			blockIsValid = true;

			// the target is -self- so cache the target
			if (target == null)
			{
				// An empty target is the owning object's AudioSource, which never changes, so
				// caching is forced.
				cacheTarget = true;
			}
		}

		public override BlockReturn Run(BlockReturn param)
		{
			// get target
			if (aud == null)
			{
				Component targ = target == null ? owningBlox.gameObject.audio : target.RunAndGetComponent();
				aud = targ as AudioSource;
				if (aud == null)
				{
					// No delay is evaluated on this path; aud stays null and the next Run retries
					// the lookup.
					blockIsValid = false;
					Log(LogType.Error, "Target is invalid.");
					return BlockReturn.Error;
				}
			}

			// no delay
			if (delay == null)
			{
				// With no delay field nothing further is evaluated and playback starts
				// immediately.
				aud.Play();
			}
			else
			{
				// check
				float f = delay.RunAndGetFloat();
				// Zero and negative delays both play at once: 0 or -1 call Play, while 2.5 calls
				// PlayDelayed(2.5).
				if (f <= 0)
				{
					// no delay
					aud.Play();
				}
				else
				{
					// play with delay
					aud.PlayDelayed(f);
				}
			}

			// cleanup if caching is disabled
			if (!cacheTarget)
			{
				// Release the source so the next run resolves the target field again.
				aud = null;
			}
			return BlockReturn.OK;
		}
	}
}
