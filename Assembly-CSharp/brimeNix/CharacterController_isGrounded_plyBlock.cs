/*
 * Supplies a boolean telling whether the target's CharacterController touched the ground during
 * its last move. Run locates the controller through GetComponent when none is held, copies
 * isGrounded into the inherited value, and then releases the reference unless caching is on.
 * Created forces caching for an empty target.
 */
using UnityEngine;
using plyCommon;

namespace brimeNix
{
	[plyBlock("Character", "CharacterController", "is Grounded", BlockType.Condition, Order = 30, ReturnValueString = "Return - Boolean", ReturnValueType = typeof(Bool_Value), Description = "Was the CharacterController touching the ground during the last move?")]
	public class CharacterController_isGrounded_plyBlock : Bool_Value
	{
		[plyBlockField("Target", ShowAfterField = "is Grounded", ShowValue = true, EmptyValueName = "-self-", SubName = "Target - GameObject", Description = "Should be object that has a Unity CharacterController component on it.")]
		public GameObject_Value target;

		[plyBlockField("Cache target", Description = "Tell telviVia if it can cache a reference to the Target Object, if you know it will not change, improving performance a little. This is done either way when the target is -self-")]
		public bool cacheTarget;

		/// <summary>
		/// Controller found on the target object; null triggers a lookup on the next Run.
		/// </summary>
		CharacterController character;
		public override void Created()
		{
			blockIsValid = true;

			if (target == null)
			{
				cacheTarget = true;
			}
		}
		
		public override BlockReturn Run(BlockReturn param)
		{
			// Cache target if needed
			if (character == null)
			{
				// A null GameObject from the target block skips GetComponent and is reported below
				// like a missing controller.
				GameObject targ = target == null ? owningBlox.gameObject : target.RunAndGetGameObject();
				if (targ != null)
				{
					character = targ.GetComponent<CharacterController>();
				}
				if (character == null)
				{
					// character stays null, so the next run repeats the search.
					blockIsValid = false;
					Log(LogType.Error, "The Target is invalid. Could not find any Unity CharacterController on it.");
					return BlockReturn.Error;
				}
			}

			value = character.isGrounded;

			// cleanup if caching is disabled
			if (!cacheTarget)
			{
				// Without caching, each run calls GetComponent again.
				character = null;
			}
			return BlockReturn.OK;
		}
	}
}
