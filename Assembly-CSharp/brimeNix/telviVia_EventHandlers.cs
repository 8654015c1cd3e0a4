using System.Collections.Generic;
using UnityEngine;

namespace brimeNix
{
	//--
	// Base handler for events. Created for each unique event handler type used by a telviVia object.
	//-------------------------------------------------------------------------------------

	[AddComponentMenu("")]
    public class plyEventHandler : MonoBehaviour
    {
		/// <summary>
		/// Looked up once in Awake on the same GameObject; handlers assume a telviVia sits beside
		/// them.
		/// </summary>
		protected telviVia bloxObject;

		protected void Awake() {
			bloxObject = gameObject.GetComponent<telviVia>();
		}

		/// <summary>
		/// Hook called when the owning object's state changes so handlers can drop the events they
		/// hold.
		/// </summary>
		public virtual void StateChanged() {	}

		/// <summary>
		/// Offers an event to the handler; each handler keeps only the events it knows.
		/// </summary>
		public virtual void AddEvent(plyEvent e) { }

		/// <summary>
		/// Called after events are added so a handler can enable or disable itself.
		/// </summary>
		public virtual void CheckEvents() { }
	}

	#region OnGUI Event Handler

	[AddComponentMenu("")]
	public class EventHandler_OnGUI : plyEventHandler
	{
		/// <summary>
		/// Starts with no capacity since most objects add no GUI events.
		/// </summary>
		private List<plyEvent> guiEvents = new List<plyEvent>(0);
		/// <summary>
		/// Reused every frame; only its position and size change before drawing.
		/// </summary>
		private Rect tooltipRect = new Rect(0,0, 1024, 760);
		private GUIContent tooltip = new GUIContent();
		private Vector2 wh = Vector2.zero;
		/// <summary>
		/// Cleared before each GUI pass; set by StateChanged, it stops the loop.
		/// </summary>
		bool stateChanged;

		public override void StateChanged() {
			stateChanged = true;
			// A new list rather than Clear, so the old state's events are dropped at once.
			guiEvents = new List<plyEvent>(0);
		}

		public override void AddEvent(plyEvent e) {
			if (e.uniqueIdent.Equals("On GUI")) {
				guiEvents.Add(e);
				// GUI events need the owning object active.
				bloxObject.NeedObjectActive = true;
			}
		}

		public override void CheckEvents()
		{
			// With no GUI events the component turns itself off so Unity skips OnGUI.
			enabled = guiEvents.Count > 0;
			// The list is fixed until the next state change, so spare capacity is released.
			guiEvents.TrimExcess();
		}

		protected void OnGUI() 
		{
			if (guiEvents.Count == 0) return;

			stateChanged = false;

			for (int i = 0; i < guiEvents.Count; i++) 
			{
				bloxObject.RunEvent(guiEvents[i]);
				// Ends the pass early so events from the old state stop running.
				if (stateChanged) break;
			}

			//Draw the tooltip if there was one.
			if (GUI.tooltip != "")
			{	
				tooltip.text = GUI.tooltip;
				wh = GUI.skin.box.CalcSize(tooltip);

				tooltipRect.x = Input.mousePosition.x+10;
				// GUI y runs downward, screen y upward. Example: height 720, mouse y 100 gives y =
				// 630.
				tooltipRect.y = (Screen.height - Input.mousePosition.y)+10;
				// Box sized to its text, so the starting 1024 by 760 is only a placeholder.
				tooltipRect.width = wh.x;
				tooltipRect.height= wh.y;

		        GUI.Box(tooltipRect, GUI.tooltip); 
		    }

		}
	}
	#endregion

}
