using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

namespace brimeNix
{
	/// <summary>
	/// A telviVia Object. The first of its States is current at start; the current State's Events
	/// run on the engine's calls, or through the handler components their HandlerType() names.
	/// </summary>
	public class telviVia : MonoBehaviour
	{
		public List<plyState> states = new List<plyState>();

		/// <summary>
		/// Set by the handlers of events that need the object active.
		/// </summary>
		public bool NeedObjectActive;

		public plyState CurrentState { get; private set; }
		public telviViaGlobal BloxGlobal { get; private set; }

		private plyVarList localVars = new plyVarList();
		private plyVarList tempVars = new plyVarList();
		private List<plyEventHandler> handlers = new List<plyEventHandler>();
		private List<KeyValuePair<plyEvent, float>> delayedEvents = new List<KeyValuePair<plyEvent, float>>();
		private List<KeyValuePair<plyBlock, plyBlock>> heldBlocks = new List<KeyValuePair<plyBlock, plyBlock>>();
		private bool stateChanged;

		/// <summary>
		/// Links every block to this object, its State and Event, calls Created on each, then
		/// Initialise on the events and on every other valid block; a block holding an invalid
		/// block in a field is invalid too. Then hands the first State's events to their handlers.
		/// </summary>
		void Awake()
		{
			BloxGlobal = (telviViaGlobal)FindObjectOfType(typeof(telviViaGlobal));
			List<plyBlock> linked = new List<plyBlock>();
			foreach (plyState s in states)
			{
				foreach (plyEvent e in s.events)
				{
					e.uniqueIdent = ((plyEventAttribute)Attribute.GetCustomAttribute(e.GetType(), typeof(plyEventAttribute))).Name;
					for (int i = 1; i < e.blocks.Count; i++)
					{
						e.blocks[i - 1].next = e.blocks[i];
						e.blocks[i].prev = e.blocks[i - 1];
					}
					e.firstBlock = e.blocks.Count > 0 ? e.blocks[0] : null;
					Link(e.firstBlock, null, s, e, linked);
				}
			}
			foreach (plyBlock b in linked) b.Created();
			foreach (plyState s in states)
			{
				foreach (plyEvent e in s.events)
				{
					e.Created();
					e.Initialise();
				}
			}
			foreach (plyBlock b in linked) if (b.owner != null && b.blockIsValid) b.Initialise();
			// Held blocks follow their holder in the list, so the last pairs are checked first.
			for (int i = heldBlocks.Count - 1; i >= 0; i--)
				if (!heldBlocks[i].Value.blockIsValid) heldBlocks[i].Key.blockIsValid = false;
			if (states.Count > 0)
			{
				CurrentState = states[0];
				HandEvents();
			}
		}

		/// <summary>
		/// Links a chain of blocks, the chains they contain and the blocks held in their fields.
		/// </summary>
		private void Link(plyBlock b, plyBlock owner, plyState s, plyEvent e, List<plyBlock> linked)
		{
			for (; b != null && !linked.Contains(b); b = b.next)
			{
				linked.Add(b);
				b.owner = owner;
				b.owningBlox = this;
				b.owningState = s;
				b.owningEvent = e;
				foreach (FieldInfo f in b.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
				{
					if (f.DeclaringType != typeof(plyBlock) && f.GetValue(b) is plyBlock)
					{
						heldBlocks.Add(new KeyValuePair<plyBlock, plyBlock>(b, (plyBlock)f.GetValue(b)));
						Link((plyBlock)f.GetValue(b), b, s, e, linked);
					}
				}
				Link(b.child, b, s, e, linked);
			}
		}

		private void HandEvents()
		{
			foreach (plyEventHandler h in handlers) h.StateChanged();
			foreach (plyEvent e in CurrentState.events)
			{
				Type t = e.HandlerType();
				if (t == null) continue;
				plyEventHandler h = (plyEventHandler)GetComponent(t);
				if (h == null)
				{
					h = (plyEventHandler)gameObject.AddComponent(t);
					handlers.Add(h);
				}
				h.AddEvent(e);
			}
			foreach (plyEventHandler h in handlers) h.CheckEvents();
		}

		/// <summary>
		/// Runs the current State's events of that type; true when one of them changed the State.
		/// </summary>
		private bool RunEvents(Type eventType)
		{
			if (CurrentState == null) return false;
			foreach (plyEvent e in CurrentState.events.ToArray())
			{
				if (e.GetType() == eventType && RunEvent(e)) return true;
			}
			return false;
		}

		void Start()
		{
			// A State set during On Start has already run its On State Enter.
			if (!RunEvents(typeof(StartEvent))) RunEvents(typeof(StateEnterEvent));
		}

		void Update()
		{
			for (int i = 0; i < delayedEvents.Count; i++)
			{
				if (delayedEvents[i].Value > Time.time) continue;
				plyEvent e = delayedEvents[i].Key;
				delayedEvents.RemoveAt(i--);
				RunEvent(e);
			}
			RunEvents(typeof(UpdateEvent));
		}

		void LateUpdate() { RunEvents(typeof(LateUpdateEvent)); }
		void FixedUpdate() { RunEvents(typeof(FixedUpdateEvent)); }
		void OnEnable() { RunEvents(typeof(EnableEvent)); }
		void OnDisable() { RunEvents(typeof(DisableEvent)); }
		void OnDestroy() { RunEvents(typeof(DestroyEvent)); }

		/// <summary>
		/// False when no State has that name. Otherwise runs On State Exit, switches, hands the new
		/// State's events to the handlers and runs On State Enter.
		/// </summary>
		public bool SetCurrentState(string name)
		{
			plyState newState = states.Find(s => s.name == name);
			if (newState == null) return false;
			RunEvents(typeof(StateExitEvent));
			CurrentState = newState;
			stateChanged = true;
			HandEvents();
			RunEvents(typeof(StateEnterEvent));
			return true;
		}

		/// <summary>
		/// The current State's event of that name, or null.
		/// </summary>
		public plyEvent GetEvent(string name)
		{
			return CurrentState == null ? null : CurrentState.events.Find(e => e.name == name);
		}

		/// <summary>
		/// Runs the event's blocks by the RunChildren rules; true when the State changed meanwhile,
		/// so the caller should stop.
		/// </summary>
		public bool RunEvent(plyEvent e)
		{
			bool before = stateChanged;
			stateChanged = false;
			new plyBlock { child = e.firstBlock }.RunChildren();
			bool changed = stateChanged;
			stateChanged = before || changed;
			return changed;
		}

		/// <summary>
		/// Runs the event once the seconds have passed.
		/// </summary>
		public void RunEvent(plyEvent e, float seconds)
		{
			delayedEvents.Add(new KeyValuePair<plyEvent, float>(e, Time.time + seconds));
		}

		public plyVar GetLocalVariable(string name) { return localVars.Get(name); }
		public object GetLocalVarValue(string name) { return localVars.GetValue(name); }
		public plyVar SetLocalVarValue(string name, object value) { return localVars.SetValue(name, value); }
		public plyVar GetTempVariable(string name) { return tempVars.Get(name); }
		public object GetTempVarValue(string name) { return tempVars.GetValue(name); }
		public plyVar SetTempVarValue(string name, object value) { return tempVars.SetValue(name, value); }
	}
}
