using System;
using System.Collections.Generic;
using UnityEngine;

namespace brimeNix
{
	[plyEvent("Trigger/with info","On Trigger Enter", Description = "Called when another collider enters the trigger. Note that trigger events are only sent if one of the colliders also has a rigid body attached.\n\nThe following Temporary Variables will be set:\n\n- <b>triggerObject</b>: is the GameObject that entered the trigger.")]
	public class TriggerEnterEvent : plyEvent
	{
		public override Type HandlerType () { return typeof(EventHandler_Trigger); }
	}
	
	[plyEvent("Trigger/with info","On Trigger Exit", Description = "Called when another collider has stopped touching or being inside the trigger. Note that trigger events are only sent if one of the colliders also has a rigid body attached.\n\nThe following Temporary Variables will be set:\n\n- <b>triggerObject</b>: is the GameObject that exited the trigger.")]
	public class TriggerExitEvent : plyEvent
	{
		public override Type HandlerType () { return typeof(EventHandler_Trigger); }
	}
	
	[plyEvent("Trigger/with info","On Trigger Stay", Description = "Called once per frame for every collider that is touching or are inside the trigger. Note that trigger events are only sent if one of the colliders also has a rigid body attached.\n\nThe following Temporary Variables will be set:\n\n- <b>triggerObject</b>: is the GameObject that is touching the trigger.")]
	public class TriggerStayEvent : plyEvent
	{
		public override Type HandlerType () { return typeof(EventHandler_Trigger); }
	}
	
	[plyEvent("Trigger","On Trigger Enter", Description = "Called when another collider enters the trigger. Note that trigger events are only sent if one of the colliders also has a rigid body attached.")]
	public class TriggerEnterEvent2 : plyEvent
	{
		public override Type HandlerType () { return typeof(EventHandler_Trigger2); }
	}
	
	[plyEvent("Trigger","On Trigger Exit", Description = "Called when another collider has stopped touching or being inside the trigger. Note that trigger events are only sent if one of the colliders also has a rigid body attached.")]
	public class TriggerExitEvent2 : plyEvent
	{
		public override Type HandlerType () { return typeof(EventHandler_Trigger2); }
	}
	
	[plyEvent("Trigger","On Trigger Stay", Description = "Called once per frame for every collider that is touching or are inside the trigger. Note that trigger events are only sent if one of the colliders also has a rigid body attached.")]
	public class TriggerStayEvent2 : plyEvent
	{
		public override Type HandlerType () { return typeof(EventHandler_Trigger2); }
	}

#if !(UNITY_4_0 || UNITY_4_0_1 || UNITY_4_1 || UNITY_4_2 || UNITY_4_3 || UNITY_4_3_1 || UNITY_4_3_2 || UNITY_4_3_3 || UNITY_4_4 || UNITY_4_4_1 || UNITY_4_4_2 || UNITY_4_4_3)
}

namespace brimeNix
{
#endif
	[AddComponentMenu("")]
	public class EventHandler_Trigger : plyEventHandler
	{
		List<plyEvent> enterEvents = new List<plyEvent>(0);
		List<plyEvent> exitEvents = new List<plyEvent>(0);
		List<plyEvent> stayEvents = new List<plyEvent>(0);
		bool stateChanged;
		
		public override void StateChanged ()
		{
			stateChanged = true;
			enterEvents = new List<plyEvent>(0);
			exitEvents = new List<plyEvent>(0);
			stayEvents = new List<plyEvent>(0);
		}
		public override void AddEvent (plyEvent e)
		{
			if (e.uniqueIdent.Equals("On Trigger Enter"))
			{
				enterEvents.Add(e);
				bloxObject.NeedObjectActive = true;
			}
			else if (e.uniqueIdent.Equals("On Trigger Exit"))
			{
				exitEvents.Add(e);
				bloxObject.NeedObjectActive = true;
			}
			else if (e.uniqueIdent.Equals("On Trigger Stay"))
			{
				stayEvents.Add(e);
				bloxObject.NeedObjectActive = true;
			}
		}
		public override void CheckEvents ()
		{
			enabled = ((exitEvents.Count > 0)||(enterEvents.Count > 0)||(stayEvents.Count > 0));
			
			exitEvents.TrimExcess();
			enterEvents.TrimExcess();
			stayEvents.TrimExcess();
		}
		
		protected void OnTriggerEnter (Collider collider)
        {
	        if (enterEvents.Count == 0)
				return;
		
			bloxObject.SetTempVarValue("triggerObject", collider.gameObject);
			
			stateChanged = false;
			for (int i = 0; i < enterEvents.Count; i++)
			{
				// run event
				bloxObject.RunEvent(enterEvents[i]);
				
		        if (stateChanged)
					break;
			}
		}
		protected void OnTriggerExit (Collider collider)
        {
	        if (exitEvents.Count == 0)
				return;
			
			bloxObject.SetTempVarValue("triggerObject", collider.gameObject);
			
			stateChanged = false;
			for (int i = 0; i < exitEvents.Count; i++)
			{
				// run event
				bloxObject.RunEvent(exitEvents[i]);
				
		        if (stateChanged)
					break;
			}
		}
		protected void OnTriggerStay (Collider collider)
        {
	        if (stayEvents.Count == 0)
				return;
			
			bloxObject.SetTempVarValue("triggerObject", collider.gameObject);
			
			stateChanged = false;
			for (int i = 0; i < stayEvents.Count; i++)
			{
				// run event
				bloxObject.RunEvent(stayEvents[i]);
				
		        if (stateChanged)
					break;
			}
		}
	}
	
	[AddComponentMenu("")]
	public class EventHandler_Trigger2 : plyEventHandler
	{
		List<plyEvent> enterEvents = new List<plyEvent>(0);
		List<plyEvent> exitEvents = new List<plyEvent>(0);
		List<plyEvent> stayEvents = new List<plyEvent>(0);
		bool stateChanged;
		
		public override void StateChanged ()
		{
			stateChanged = true;
			enterEvents = new List<plyEvent>(0);
			exitEvents = new List<plyEvent>(0);
			stayEvents = new List<plyEvent>(0);
		}
		public override void AddEvent (plyEvent e)
		{
			if (e.uniqueIdent.Equals("On Trigger Enter"))
			{
				enterEvents.Add(e);
				bloxObject.NeedObjectActive = true;
			}
			else if (e.uniqueIdent.Equals("On Trigger Exit"))
			{
				exitEvents.Add(e);
				bloxObject.NeedObjectActive = true;
			}
			else if (e.uniqueIdent.Equals("On Trigger Stay"))
			{
				stayEvents.Add(e);
				bloxObject.NeedObjectActive = true;
			}
		}
		public override void CheckEvents ()
		{
			enabled = ((exitEvents.Count > 0)||(enterEvents.Count > 0)||(stayEvents.Count > 0));
			
			exitEvents.TrimExcess();
			enterEvents.TrimExcess();
			stayEvents.TrimExcess();
		}
		
		protected void OnTriggerEnter ()
        {
	        if (enterEvents.Count == 0)
				return;

			stateChanged = false;
			for (int i = 0; i < enterEvents.Count; i++)
			{
				// run event
				bloxObject.RunEvent(enterEvents[i]);
				
		        if (stateChanged)
					break;
			}
		}
		protected void OnTriggerExit ()
        {
	        if (exitEvents.Count == 0)
				return;
			
			stateChanged = false;
			for (int i = 0; i < exitEvents.Count; i++)
			{
				// run event
				bloxObject.RunEvent(exitEvents[i]);
				
		        if (stateChanged)
					break;
			}
		}
		protected void OnTriggerStay ()
        {
	        if (stayEvents.Count == 0)
				return;
			
			stateChanged = false;
			for (int i = 0; i < stayEvents.Count; i++)
			{
				// run event
				bloxObject.RunEvent(stayEvents[i]);
				
		        if (stateChanged)
					break;
			}
		}
	}
}
