/*
 * Moves a CharacterController by an absolute motion vector on each run. Created requires the
 * motion field and forces caching when the target is empty. Run finds the controller with
 * GetComponent if none is held, evaluates motion, and passes it to Move. It then drops the
 * controller reference unless caching is on.
 */
using UnityEngine;
using plyCommon;
using brimeNix;

namespace plyGame
{
	[plyBlock("Character", "CharacterController", "Move", BlockType.Action, Order = 30, Description = "A move function taking absolute movement deltas. Attempts to move the controller by motion, the motion will only be constrained by collisions. It will slide along colliders. This function does not apply any gravity.")]
	public class CharacterController_Move_plyBlock : plyBlock
	{
		[plyBlockField("Move", ShowName = true, ShowValue = true, EmptyValueName = "-self-", SubName = "Target - GameObject", Description = "Should be object that has a Unity CharacterController component on it.")]
		public GameObject_Value target;

		[plyBlockField("with Motion", ShowName = true, ShowValue = true, DefaultObject = typeof(Vector3_Value), SubName = "Motion - Vector3", Description = "")]
		public Vector3_Value motion;

		[plyBlockField("Cache target", Description = "Tell telviVia if it can cache a reference to the Target Object, if you know it will not change, improving performance a little. This is done either way when the target is -self-")]
		public bool cacheTarget;



		/// <summary>
		/// Controller found on the target; it is kept between runs only when caching applies.
		/// </summary>
		CharacterController character;
		public override void Created()
		{
			stopAllOnError = false;
			// Only motion is required; an empty target falls back to the owning object.
			blockIsValid = motion != null;

			if (target == null)
			{
				cacheTarget = true;
			}

			if (!blockIsValid)
			{
				Log(LogType.Error, "The motion field must be set.");
			}
		}

		public override BlockReturn Run(BlockReturn param)
		{
			if (character == null)
			{
				// A null GameObject from the target block skips GetComponent and leads to the
				// error below.
				GameObject targ = target == null ? owningBlox.gameObject : target.RunAndGetGameObject();
				if (targ != null)
				{
					character = targ.GetComponent<CharacterController>();
				}
				if (character == null)
				{
					// The motion block is not evaluated on this path, and character stays null for
					// a retry on the next run.
					blockIsValid = false;
					Log(LogType.Error, "The Target is invalid. Could not find any Unity CharacterController on it.");
					return BlockReturn.Error;
				}
			}

			// Motion is evaluated anew each run after the controller is found, so a changing
			// vector takes effect immediately.
			character.Move(motion.RunAndGetVector3());

			// cleanup if caching is disabled
			if (!cacheTarget)
			{
				// Releasing the controller makes the next run look the target up again.
				character = null;
			}

			return BlockReturn.OK;
		}
	}
}
