using System;
using System.Collections.Generic;
using UnityEngine;

namespace brimeNix
{
	[plyEvent("Input","On Mouse Up", Description = "Called when the user has released the mouse button. Note that the event is called even if the mouse is not over the same object as the one the mouse has been pressed down on. Not called on objects that belong to 'Ignore Raycast' layer. No effect on touch screen mobile platforms.")]
	public class MouseUpEvent : plyEvent
	{
		public override Type HandlerType () { return typeof(EventHandler_MouseInput1); }
	}
	[plyEvent("Input","On Mouse Up as Button", Description = "Called when the mouse is released over this object (which has a GUIElement or Collider) and it was pressed over this object. Not called on objects that belong to 'Ignore Raycast' layer. No effect on touch screen mobile platforms.")]
	public class MouseUpAsButtonEvent : plyEvent
	{
		public override Type HandlerType () { return typeof(EventHandler_MouseInput1); }
	}
	[plyEvent("Input","On Mouse Down", Description = "Called when the user has pressed the mouse button while it was over this object (which has a GUIElement or Collider). Not called on objects that belong to 'Ignore Raycast' layer. No effect on touch screen mobile platforms.")]
	public class MouseDownEvent : plyEvent
	{
		public override Type HandlerType () { return typeof(EventHandler_MouseInput1); }
	}
	[plyEvent("Input","On Mouse Drag", Description = "Called every frame while the mouse button is down and went down over this object (which has a GUIElement or Collider). Not called on objects that belong to 'Ignore Raycast' layer. No effect on touch screen mobile platforms.")]
	public class MouseDragEvent : plyEvent
	{
		public override Type HandlerType () { return typeof(EventHandler_MouseInput2); }
	}
	[plyEvent("Input","On Mouse Enter", Description = "Called when the mouse entered the area over this object (which has a GUIElement or Collider). Not called on objects that belong to 'Ignore Raycast' layer. No effect on touch screen mobile platforms.")]
	public class MouseEnterEvent : plyEvent
	{
		public override Type HandlerType () { return typeof(EventHandler_MouseInput2); }
	}
	[plyEvent("Input","On Mouse Exit", Description = "Called when the mouse is no longer over this object (which has a GUIElement or Collider). Not called on objects that belong to 'Ignore Raycast' layer. No effect on touch screen mobile platforms.")]
	public class MouseExitEvent : plyEvent
	{
		public override Type HandlerType () { return typeof(EventHandler_MouseInput2); }
	}
	[plyEvent("Input","On Mouse Over", Description = "Called every frame while the mouse is over this object (which has a GUIElement or Collider). Not called on objects that belong to 'Ignore Raycast' layer. No effect on touch screen mobile platforms.")]
	public class MouseOverEvent : plyEvent
	{
		public override Type HandlerType () { return typeof(EventHandler_MouseInput2); }
	}

#if !(UNITY_4_0 || UNITY_4_0_1 || UNITY_4_1 || UNITY_4_2 || UNITY_4_3 || UNITY_4_3_1 || UNITY_4_3_2 || UNITY_4_3_3 || UNITY_4_4 || UNITY_4_4_1 || UNITY_4_4_2 || UNITY_4_4_3)
}

namespace brimeNix
{
#endif
	[AddComponentMenu("")]
	public class EventHandler_MouseInput1 : plyEventHandler
	{
		List<plyEvent> mouseDownEvents = new List<plyEvent>(0);
		List<plyEvent> mouseUpEvents = new List<plyEvent>(0);
		List<plyEvent> mouseUpButtonEvents = new List<plyEvent>(0);
		bool stateChanged;
		
		public override void StateChanged ()
		{
			stateChanged = true;
			mouseDownEvents = new List<plyEvent>(0);
			mouseUpEvents = new List<plyEvent>(0);
			mouseUpButtonEvents = new List<plyEvent>(0);
		}
		public override void AddEvent (plyEvent e)
		{
			if (e.uniqueIdent.Equals("On Mouse Down"))
			{
				mouseDownEvents.Add(e);
				bloxObject.NeedObjectActive = true;
			}
			else if (e.uniqueIdent.Equals("On Mouse Up"))
			{
				mouseUpEvents.Add(e);
				bloxObject.NeedObjectActive = true;
			}
			else if (e.uniqueIdent.Equals("On Mouse Up as Button"))
			{
				mouseUpButtonEvents.Add(e);
				bloxObject.NeedObjectActive = true;
			}
		}
		public override void CheckEvents ()
		{
			enabled = ((mouseDownEvents.Count > 0)||(mouseUpEvents.Count > 0)||(mouseUpButtonEvents.Count > 0));
			
			mouseDownEvents.TrimExcess();
			mouseUpEvents.TrimExcess();
			mouseUpButtonEvents.TrimExcess();
		}
		
		protected void OnMouseDown ()
        {
	        if (mouseDownEvents.Count == 0)
				return;
			
			stateChanged = false;
			for (int i = 0; i < mouseDownEvents.Count; i++)
			{
				// run event
				bloxObject.RunEvent(mouseDownEvents[i]);
				
		        if (stateChanged)
					break;
			}
		}
		protected void OnMouseUp ()
        {
	        if (mouseUpEvents.Count == 0)
				return;
			
			stateChanged = false;
			for (int i = 0; i < mouseUpEvents.Count; i++)
			{
				// run event
				bloxObject.RunEvent(mouseUpEvents[i]);
				
		        if (stateChanged)
					break;
			}
		}
		protected void OnMouseUpAsButton ()
        {
	        if (mouseUpButtonEvents.Count == 0)
				return;
			
			stateChanged = false;
			for (int i = 0; i < mouseUpButtonEvents.Count; i++)
			{
				// run event
				bloxObject.RunEvent(mouseUpButtonEvents[i]);
				
		        if (stateChanged)
					break;
			}
		}
	}
	
	[AddComponentMenu("")]
	public class EventHandler_MouseInput2 : plyEventHandler
	{
		List<plyEvent> dragEvents = new List<plyEvent>(0);
		List<plyEvent> enterEvents = new List<plyEvent>(0);
		List<plyEvent> exitEvents = new List<plyEvent>(0);
		List<plyEvent> overEvents = new List<plyEvent>(0);
		bool stateChanged;
		
		public override void StateChanged ()
		{
			stateChanged = true;
			dragEvents = new List<plyEvent>(0);
			enterEvents = new List<plyEvent>(0);
			exitEvents = new List<plyEvent>(0);
			overEvents = new List<plyEvent>(0);
		}
		public override void AddEvent (plyEvent e)
		{
			if (e.uniqueIdent.Equals("On Mouse Drag"))
			{
				dragEvents.Add(e);
				bloxObject.NeedObjectActive = true;
			}
			else if (e.uniqueIdent.Equals("On Mouse Enter"))
			{
				enterEvents.Add(e);
				bloxObject.NeedObjectActive = true;
			}
			else if (e.uniqueIdent.Equals("On Mouse Exit"))
			{
				exitEvents.Add(e);
				bloxObject.NeedObjectActive = true;
			}
			else if (e.uniqueIdent.Equals("On Mouse Over"))
			{
				overEvents.Add(e);
				bloxObject.NeedObjectActive = true;
			}
		}
		public override void CheckEvents ()
		{
			enabled = ((dragEvents.Count > 0)||(enterEvents.Count > 0)||(exitEvents.Count > 0)||(overEvents.Count > 0));
			
			dragEvents.TrimExcess();
			enterEvents.TrimExcess();
			exitEvents.TrimExcess();
			overEvents.TrimExcess();
		}
		
		protected void OnMouseDrag ()
        {
	        if (dragEvents.Count == 0)
				return;
			
			stateChanged = false;
			for (int i = 0; i < dragEvents.Count; i++)
			{
				// run event
				bloxObject.RunEvent(dragEvents[i]);
				
		        if (stateChanged)
					break;
			}
		}
		protected void OnMouseEnter ()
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
		protected void OnMouseExit ()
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
		protected void OnMouseOver ()
        {
	        if (overEvents.Count == 0)
				return;
			
			stateChanged = false;
			for (int i = 0; i < overEvents.Count; i++)
			{
				// run event
				bloxObject.RunEvent(overEvents[i]);
				
		        if (stateChanged)
					break;
			}
		}
	}
}
