/*
 * Reads the velocity of a CharacterController on a target GameObject into the inherited Vector3
 * value. Created forces caching when the target is empty. Run finds the controller with
 * GetComponent when none is held, copies its velocity, and then drops the reference unless caching
 * is on. A missing object or controller marks the block invalid and returns Error, and value keeps
 * its previous contents.
 */
using UnityEngine;
using plyCommon;

namespace brimeNix
{
	[plyBlock("Character", "CharacterController", "Velocity", BlockType.Variable, Order = 30, ReturnValueString = "Return - Vector3", ReturnValueType = typeof(Vector3_Value), CustomStyle = "telviVia_VarYellowDark", Description = "The current relative velocity of the Character. This allows you to track how fast the character is moving.\n\nNote: The velocity returned is simply the difference in distance for the current timestep before and after a call to CharacterController.Move or CharacterController.SimpleMove. The velocity is relative because it won't track movements to the transform that happen outside of the CharacterController (e.g. character parented under another moving Transform, such as a moving vehicle).")]
	public class CharacterController_Velocity_plyBlock : Vector3_Value
	{
		[plyBlockField("Velocity of", ShowName = true, ShowValue = true, EmptyValueName = "-self-", SubName = "Target - GameObject", Description = "Should be object that has a Unity CharacterController component on it.")]
		public GameObject_Value target;

		[plyBlockField("Cache target", Description = "Tell telviVia if it can cache a reference to the Target Object, if you know it will not change, improving performance a little. This is done either way when the target is -self-")]
		public bool cacheTarget;



		/// <summary>
		/// Controller found on the target object; it is retained between runs only when caching
		/// applies.
		/// </summary>
		CharacterController character;
		public override void Created()
		{
			blockIsValid = true;

			if (target == null)
			{
				// The owning object never changes, so its controller is always kept.
				cacheTarget = true;
			}
		}
		
		public override BlockReturn Run(BlockReturn param)
		{
			if (character == null)
			{
				// An empty target means the owning object. A target block that yields null skips
				// GetComponent, leaves character null, and falls into the error below.
				GameObject targ = target == null ? owningBlox.gameObject : target.RunAndGetGameObject();
				if (targ != null)
				{
					character = targ.GetComponent<CharacterController>();
				}
				if (character == null)
				{
					blockIsValid = false;
					Log(LogType.Error, "The Target is invalid. Could not find any Unity CharacterController on it.");
					return BlockReturn.Error;
				}
			}

			// Because the class derives from Vector3_Value, RunAndGetVector3 on this block runs
			// this lookup and then returns the copied velocity.
			value = character.velocity;

			// cleanup if caching is disabled
			if (!cacheTarget)
			{
				// Clearing forces a new GetComponent call on the next run.
				character = null;
			}
			return BlockReturn.OK;
		}
	}
}
