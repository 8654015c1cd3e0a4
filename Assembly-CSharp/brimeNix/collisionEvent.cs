using System;
using System.Collections.Generic;
using UnityEngine;

namespace brimeNix
{
	[plyEvent("Collision","On Collision Enter", Description = "Called when this collider/rigidbody has begun touching another rigidbody/collider. Note that collision events are only sent if one of the colliders also has a non-kinematic rigid body attached.")]
	public class CollisionEnterEvent : plyEvent {}
	
	[plyEvent("Collision","On Collision Exit", Description = "Called when this collider/rigidbody has stopped touching another rigidbody/collider. Note that collision events are only sent if one of the colliders also has a non-kinematic rigid body attached.")]
	public class CollisionExitEvent : plyEvent {}
	
	[plyEvent("Collision","On Collision Stay", Description = "Called once per frame for every collider/ rigidbody that is touching this rigidbody/ collider. Note that collision events are only sent if one of the colliders also has a non-kinematic rigid body attached")]
	public class CollisionStayEvent : plyEvent {}
	
	[plyEvent("Collision/with info","On Collision Enter", Description = "Called when this collider/rigidbody has begun touching another rigidbody/collider. Note that collision events are only sent if one of the colliders also has a non-kinematic rigid body attached.\n\nThe following Temporary Variables will be set:\n\n- <b>collisionObject</b>: is the GameObject that this one is colliding with.\n- <b>collisionPoint</b>: is point of contact (Vector3)\n- <b>collisionNormal</b>: is the normal (Vector3) of that point of contact.")]
	public class CollisionEnterEvent2 : plyEvent
	{
		public override Type HandlerType () { return typeof(EventHandler_Collision2); }
	}
	
	[plyEvent("Collision/with info","On Collision Exit", Description = "Called when this collider/rigidbody has stopped touching another rigidbody/collider. Note that collision events are only sent if one of the colliders also has a non-kinematic rigid body attached.\n\nThe following Temporary Variables will be set:\n\n- <b>collisionObject</b>: is the GameObject that this one is colliding with.\n- <b>collisionPoint</b>: is point of contact (Vector3)\n- <b>collisionNormal</b>: is the normal (Vector3) of that point of contact.")]
	public class CollisionExitEvent2 : plyEvent
	{
		public override Type HandlerType () { return typeof(EventHandler_Collision2); }
	}
	
	[plyEvent("Collision/with info","On Collision Stay", Description = "Called once per frame for every collider/ rigidbody that is touching this rigidbody/ collider. Note that collision events are only sent if one of the colliders also has a non-kinematic rigid body attached.\n\nThe following Temporary Variables will be set:\n\n- <b>collisionObject</b>: is the GameObject that this one is colliding with.\n- <b>collisionPoint</b>: is point of contact (Vector3)\n- <b>collisionNormal</b>: is the normal (Vector3) of that point of contact.\n")]
	public class CollisionStayEvent2 : plyEvent
	{
		public override Type HandlerType () { return typeof(EventHandler_Collision2); }
	}

#if !(UNITY_4_0 || UNITY_4_0_1 || UNITY_4_1 || UNITY_4_2 || UNITY_4_3 || UNITY_4_3_1 || UNITY_4_3_2 || UNITY_4_3_3 || UNITY_4_4 || UNITY_4_4_1 || UNITY_4_4_2 || UNITY_4_4_3)
}

namespace brimeNix
{
#endif
	[AddComponentMenu("")]
	public class EventHandler_Collision1 : plyEventHandler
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
			if (e.uniqueIdent.Equals("On Collision Enter"))
			{
				enterEvents.Add(e);
				bloxObject.NeedObjectActive = true;
			}
			else if (e.uniqueIdent.Equals("On Collision Exit"))
			{
				exitEvents.Add(e);
				bloxObject.NeedObjectActive = true;
			}
			else if (e.uniqueIdent.Equals("On Collision Stay"))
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
		
		protected void OnCollisionEnter ()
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
		protected void OnCollisionExit ()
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
		protected void OnCollisionStay ()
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
	
	[AddComponentMenu("")]
	public class EventHandler_Collision2 : plyEventHandler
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
			if (e.uniqueIdent.Equals("On Collision Enter"))
			{
				enterEvents.Add(e);
				bloxObject.NeedObjectActive = true;
			}
			else if (e.uniqueIdent.Equals("On Collision Exit"))
			{
				exitEvents.Add(e);
				bloxObject.NeedObjectActive = true;
			}
			else if (e.uniqueIdent.Equals("On Collision Stay"))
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
		
		protected void OnCollisionEnter (Collision collision)
        {
	        if (enterEvents.Count == 0)
				return;
		
			bloxObject.SetTempVarValue("collisionObject", collision.gameObject);
			bloxObject.SetTempVarValue("collisionPoint", collision.contacts[0].point);
			bloxObject.SetTempVarValue("collisionNormal", collision.contacts[0].normal);
			
			stateChanged = false;
			for (int i = 0; i < enterEvents.Count; i++)
			{
				// run event
				bloxObject.RunEvent(enterEvents[i]);
				
		        if (stateChanged)
					break;
			}
		}
		protected void OnCollisionExit (Collision collision)
        {
	        if (exitEvents.Count == 0)
				return;
		
			bloxObject.SetTempVarValue("collisionObject", collision.gameObject);
			if (collision.contacts.Length > 0)
			{
				bloxObject.SetTempVarValue("collisionPoint", collision.contacts[0].point);
				bloxObject.SetTempVarValue("collisionNormal", collision.contacts[0].normal);
			}
			
			stateChanged = false;
			for (int i = 0; i < exitEvents.Count; i++)
			{
				// run event
				bloxObject.RunEvent(exitEvents[i]);
				
		        if (stateChanged)
					break;
			}
		}
		protected void OnCollisionStay (Collision collision)
        {
	        if (stayEvents.Count == 0)
				return;
		
			bloxObject.SetTempVarValue("collisionObject", collision.gameObject);
			bloxObject.SetTempVarValue("collisionPoint", collision.contacts[0].point);
			bloxObject.SetTempVarValue("collisionNormal", collision.contacts[0].normal);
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
