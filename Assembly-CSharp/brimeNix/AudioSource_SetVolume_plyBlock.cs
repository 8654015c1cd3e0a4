/*
 * Sets an AudioSource's volume from a float block. Created requires the value field and forces
 * caching when no target is given. Run resolves the source, evaluates the value, clamps it to the
 * 0 to 1 range and assigns it. It then releases the source reference unless caching is on.
 */
using UnityEngine;
using plyCommon;

namespace brimeNix
{
	[plyBlock("Audio", "Audio", "Set Volume", BlockType.Action, Order = 7, ShowIcon = "audio",
		Description = "Sets the volume of the audio source. Must be value between 0 (mute) and 1 (full volume - 100%)")]
	public class AudioSource_SetVolume_plyBlock : plyBlock
	{
		[plyBlockField("Set volume of", SubName = "Target - Component (AudioSource)", EmptyValueName = "-self-AudioSource-", ShowName = true, ShowValue = true,
			Description = "The AudioSource to use. You can leave this -self-AudioSource- for the AudioSource of the object this block is in.")]
		public Component_Value target;

		[plyBlockField("to", SubName = "Value - Float", ShowName = true, ShowValue = true, DefaultObject = typeof (Float_Value), Description = "Value must be between 0 and 1.")]
		public Float_Value val;

		[plyBlockField("Cache target",
			Description =
			 "Tell telviVia whether it may cache a reference to the Target Object, if you know it will not change, improving performance a little. This is done either way when the target is -self-")]
		public bool cacheTarget;


		/// <summary>
		/// Resolved AudioSource, held across runs only while cacheTarget is true.
		/// </summary>
		AudioSource aud;
		public override void Created()
		{
			stopAllOnError = false;

			// Validity here depends only on the value field; the target is checked later, when Run
			// resolves it.
			blockIsValid = val != null;
			if (!blockIsValid)
			{
				Log(LogType.Error, "Value must be set.");
			}

			// the target is -self- so cache the target
			if (target == null)
			{
				// The -self- AudioSource belongs to the owning object and cannot change, so it is
				// always cached.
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
					blockIsValid = false;
					Log(LogType.Error, "Target is invalid.");
					return BlockReturn.Error;
				}
			}

			// Clamp01 moves out-of-range input to the nearest end: 1.5 becomes 1, -0.2 becomes 0,
			// and 0.35 is stored unchanged.
			aud.volume = Mathf.Clamp01(val.RunAndGetFloat());

			// cleanup if caching is disabled
			if (!cacheTarget)
			{
				// Dropping the reference makes the next run resolve the target field again.
				aud = null;
			}
			return BlockReturn.OK;
		}
	}
}
