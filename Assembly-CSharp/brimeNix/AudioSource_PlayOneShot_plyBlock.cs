/*
 * Plays a clip once through an AudioSource, scaling its volume by a factor. Created requires the
 * clip field and forces caching when the target is empty. Run resolves the source, evaluates the
 * clip and the optional scale on every call, calls PlayOneShot, and then releases the source
 * reference unless caching is on. A missing source marks the block invalid and returns Error. A
 * bad clip only returns Error.
 */
using UnityEngine;
using System;
using plyCommon;

namespace brimeNix
{
	/// <summary>
	/// Audio Source play one shot.
	/// </summary>
	[plyBlock("Audio", "Audio", "Play OneShot", BlockType.Action, Order = 7, ShowIcon = "audio",
		Description = "Plays an Audio Clip, and scales the AudioSource volume by given volume scale.")]
	public class AudioSource_PlayOneShot_plyBlock : plyBlock
	{
		[plyBlockField("Play", SubName = "Clip - Audio Clip", ShowName = true, ShowValue = true, Description = "The audio clip to play.")]
		public UnityObject_Value clip;

		[plyBlockField("via", SubName = "Target - Component (AudioSource)", EmptyValueName = "-self-AudioSource-", ShowName = true, ShowValue = true,
			Description = "The AudioSource to use. You can leave this -self-AudioSource- for the AudioSource of the object this block is in.")]
		public Component_Value target;

		[plyBlockField("scaled by", SubName = "Delay - Float", ShowAfterField = "seconds", EmptyValueName = "1", ShowName = true, ShowValue = true,
			Description = "The scale of the volume (0 - 1)")]
		public Float_Value scale;

		[plyBlockField("Cache target",
			Description =
			 "Tell telviVia whether it may cache a reference to the Target Object, if you know it will not change, improving performance a little. This is done either way when the target is -self-")]
		public bool cacheTarget;


		/// <summary>
		/// Only the AudioSource is cached; the clip block is evaluated anew on every run.
		/// </summary>
		AudioSource aud;
		public override void Created()
		{
			stopAllOnError = false;

			// Only the clip is required; an empty target falls back to -self- and an empty scale
			// to 1.
			blockIsValid = clip != null;

			// the target is -self- so cache the target
			if (target == null)
			{
				cacheTarget = true;
			}

			if (!blockIsValid)
			{
				Log(LogType.Error, "The clip to play must be set.");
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

			// get clip
			AudioClip clp = clip.RunAndGetUnityObject() as AudioClip;
			// The as cast yields null for any Unity object that is not an AudioClip, so a wrong
			// asset type lands here.
			if (clp == null)
			{
				// Unlike the target failure above, this path leaves blockIsValid unchanged.
				Log(LogType.Error, "Not valid audio clip.");
				return BlockReturn.Error;
			}

			// get scale
			float f = scale == null ? 1f : scale.RunAndGetFloat();

			// play
			aud.PlayOneShot(clp, f);

			// cleanup if caching is disabled
			if (!cacheTarget)
			{
				// When scale is unset the call above is PlayOneShot(clip, 1f); the reference is
				// released only after that call.
				aud = null;
			}
			return BlockReturn.OK;
		}
	}
}
