using System;
using System.Collections.Generic;
using UnityEngine;

namespace brimeNix
{
	[plyEvent("Common","On FixedUpdate", Description = "Called every fixed frame rate frame. FixedUpdate should be used instead of Update when dealing with Rigidbody. " +
	                                                   "For example when adding a force to a rigidbody, you have to apply the force every fixed frame inside FixedUpdate instead of every frame inside Update.")]
	public class FixedUpdateEvent : plyEvent {}

	[plyEvent("Common","On LateUpdate", Description = "Called each frame, after the Update for all objects has run. Use this to perform continues actions.")]
	public class LateUpdateEvent : plyEvent {}

	[plyEvent("Common","On Update", Description = "Called each frame. Use this to perform continues actions.")]
	public class UpdateEvent : plyEvent {}

	[plyEvent("Common","On Start", Description = "Called after the object was instantiated. This normally happens when the object appears in the scene for the first time and before the Update events are started. The Start event makes only sense within the first State as it can't execute for any other states of the object. Use On State Enter for any other states to simulate the effect of using Start in them.")]
	public class StartEvent : plyEvent {}

	[plyEvent("Common","On State Enter", Description = "Called when the object goes into this state. Will be executed after the Start event. Will not execute for this state if you changed state during the Start event.")]
	public class StateEnterEvent : plyEvent {}

	[plyEvent("Common","On State Exit", Description = "Called when the object is about to change to another state.")]
	public class StateExitEvent : plyEvent {}

	[plyEvent("Common","On Disable", Description = "Called when the object becomes disabled or inactive.")]
	public class DisableEvent : plyEvent {}

	[plyEvent("Common","On Enable", Description = "Called when the object becomes enabled and active.")]
	public class EnableEvent : plyEvent {}

	[plyEvent("Common","On Destroy", Description = "Called when the object will be destroyed.")]
	public class DestroyEvent : plyEvent {}

	[plyEvent("Common","Custom", Description = "Custom Events do not have any specific event trigger associated. They are normally triggered by Blocks but there might be other scripts or systems that allows you to specify a custom event that should be triggered.")]
	public class CustomEvent : plyEvent {}

#if !(UNITY_4_0 || UNITY_4_0_1 || UNITY_4_1 || UNITY_4_2 || UNITY_4_3 || UNITY_4_3_1 || UNITY_4_3_2 || UNITY_4_3_3 || UNITY_4_4 || UNITY_4_4_1 || UNITY_4_4_2 || UNITY_4_4_3)
}

namespace brimeNix
{
#endif
	[AddComponentMenu("")]
	public class EventHandler_Application : plyEventHandler
	{
		List<plyEvent> pauseEvents = new List<plyEvent>(0);
		List<plyEvent> focusEvents = new List<plyEvent>(0);
		List<plyEvent> quitEvents = new List<plyEvent>(0);
		bool stateChanged;
		
		public override void StateChanged ()
		{
			stateChanged = true;
			pauseEvents = new List<plyEvent>(0);
			focusEvents = new List<plyEvent>(0);
			quitEvents = new List<plyEvent>(0);
		}
		public override void AddEvent (plyEvent e)
		{
			if (e.uniqueIdent.Equals("On Application Quit"))
			{
				quitEvents.Add(e);
				bloxObject.NeedObjectActive = true;
			}
			else if (e.uniqueIdent.Equals("On Application Pause"))
			{
				pauseEvents.Add(e);
				bloxObject.NeedObjectActive = true;
			}
			else if (e.uniqueIdent.Equals("On Application Focus"))
			{
				focusEvents.Add(e);
				bloxObject.NeedObjectActive = true;
			}
		}
		public override void CheckEvents ()
		{
			enabled = ((focusEvents.Count > 0)||(pauseEvents.Count > 0)||(quitEvents.Count > 0));
			
			focusEvents.TrimExcess();
			pauseEvents.TrimExcess();
			quitEvents.TrimExcess();
		}
		
		protected void OnApplicationPause (bool pauseStatus)
		{
			if (pauseEvents.Count == 0)
				return;

			bloxObject.SetTempVarValue("paused", pauseStatus);
			
			stateChanged = false;
			for (int i = 0; i < pauseEvents.Count; i++)
			{
				// run event
				bloxObject.RunEvent(pauseEvents[i]);
				
		        if (stateChanged)
					break;
			}
		}
		protected void OnApplicationFocus (bool focusStatus)
		{
			if (focusEvents.Count == 0)
				return;
			
			bloxObject.SetTempVarValue("focused", focusStatus);
			
			stateChanged = false;
			for (int i = 0; i < focusEvents.Count; i++)
			{
				// run event
				bloxObject.RunEvent(focusEvents[i]);
				
		        if (stateChanged)
					break;
			}
		}
		protected void OnApplicationQuit ()
		{
			if (quitEvents.Count == 0)
				return;
			
			stateChanged = false;
			for (int i = 0; i < quitEvents.Count; i++)
			{
				// run event
				bloxObject.RunEvent(quitEvents[i]);
				
		        if (stateChanged)
					break;
			}
		}
	}
}
