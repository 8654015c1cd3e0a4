/*
 * Defines the event record that a telviVia object runs and the event kinds a designer can add to
 * it. A plyEvent carries its display name, a uniqueIdent, the blocks it owns with a firstBlock
 * entry, and a stored scroll position. Each subclass is tagged with a plyEvent attribute that
 * gives its menu group, ident and description. Each subclass also overrides HandlerType to name
 * the component class that dispatches it: the quit, pause and focus events share
 * EventHandler_Application, the three collision events share EventHandler_Collision1, and the GUI
 * event maps to EventHandler_OnGUI.
 */
using System.Collections.Generic;
using UnityEngine;

namespace brimeNix
{
	//----
	// A single telviVia plyEvent
	//-----------------------------------------
	public class plyEvent
	{
		public string name;
		/// <summary>
		/// EventHandler_OnGUI.AddEvent compares this field with "On GUI" using string Equals, which
		/// is ordinal and case sensitive. That handler ignores an event with any other ident.
		/// </summary>
		public string uniqueIdent;              //For events with multiple typeS, e.g. Collision
		public List<plyBlock> blocks = new List<plyBlock>();

		public plyBlock firstBlock;
		
		public Vector2 scrollPos = Vector2.zero;
		
		/// <summary>
		/// The base returns null, so it names no handler component; every subclass in this file
		/// overrides it.
		/// </summary>
		public virtual System.Type HandlerType() { return null;	}

		public virtual void Created() { }

		/// <summary>
		/// Blocks whose blockIsValid is false are skipped, so this loop never initialises a block
		/// that failed its own Created check, such as one with an empty variable name.
		/// </summary>
		public virtual void Initialise() {
			for (int i = 0; i < blocks.Count; i++) {
                if(blocks[i].blockIsValid)
                    blocks[i].Initialise();
            }
		}

		/// <summary>
		/// Used wherever the event is shown as text; it yields the name as stored, which may be
		/// null.
		/// </summary>
		public override string ToString() {
			return name;
		}
	}

	#region Application Events
	// Application Events --------------------------------------
	//----
	// 'OnApplicationQuit' - Event
	//----
	[plyEvent("Application", "On Application Quit", Description = "Called before the game application is quit.")]
	public class QuitEvent : plyEvent
	{
		public override System.Type HandlerType() { return typeof(EventHandler_Application); }
	}

	//----
	// 'OnApplicationPause' - Event
	//----
	[plyEvent("Application", "On Application Pause", Description = "Called when the game application is paused or unpaused.\n\n" +
	                                                               "The following Temporary Variables will be set:\n\n" +
	                                                     "- <b>paused</b>: will be set to True if this is a pause event, else False if this is an unpause event.")]
	public class PauseEvent : plyEvent
	{
		public override System.Type HandlerType() { return typeof(EventHandler_Application); }
	}	
	
	//----
	// 'OnApplicationFocus' - Event
	//----
	[plyEvent("Application", "On Application Focus", Description = "Called when the game application loses or receives focus.\n\n" +
	                                                               "The following Temporary Variables will be set:\n\n" +
	                                                     "- <b>focused</b>: will be set to True if the game received focus, else False if the game lost focus.")]
	public class FocusEvent : plyEvent
	{
		public override System.Type HandlerType() { return typeof(EventHandler_Application); }
	}
	
	#endregion

	#region OnGUI Events

	//OnGUI
	[plyEvent("GUI", "On GUI", Description = "OnGUI is called for rendering and handling GUI events. This Event is based on the Unity OnGUI() function. The OnGUI related Blocks can be used in this Event to render GUI elements like buttons.")]
	public class OnGUIEvent : plyEvent
	{
		/// <summary>
		/// EventHandler_OnGUI only registers an event whose uniqueIdent equals "On GUI", the same
		/// text as this attribute's ident.
		/// </summary>
		public override System.Type HandlerType() { return typeof(EventHandler_OnGUI); }
	}
	#endregion

    #region Collision Events
	//Collision 1
	[plyEvent("Collision", "On Collision Stay", Description = "Called once per frame for every collider/ rigidbody that is touching this rigidbody/ collider. Note that collision events are only sent if one of the colliders also has a non-kinematic rigid body attached.")]
	public class CollisionStayEvent1 : plyEvent
	{
		public override System.Type HandlerType() { return typeof(EventHandler_Collision1); }
	}

	[plyEvent("Collision", "On Collision Enter", Description = "Called when this collider/ rigidbody has begun touching another rigidbody/ collider. Note that collision events are only sent if one of the colliders also has a non-kinematic rigid body attached.")]
	public class CollisionEnterEvent1 : plyEvent
	{
		public override System.Type HandlerType() { return typeof(EventHandler_Collision1); }
	}

	[plyEvent("Collision", "On Collision Exit", Description = "Called when this collider/ rigidbody has stopped touching another rigidbody/ collider. Note that collision events are only sent if one of the colliders also has a non-kinematic rigid body attached.")]
	public class CollisionExitEvent1 : plyEvent
	{
		public override System.Type HandlerType() { return typeof(EventHandler_Collision1); }
	}

	#endregion
}
