/*
 * Provides the core flow and self-reference blocks plus the temp-variable blocks of the
 * visual-script system. Trigger Event looks up a named event on a telviVia object and runs it at
 * once or after a delay. Get State and Set State read or change that object's current state by
 * name, and two value blocks hand out the owning GameObject or telviVia. The temp-variable blocks
 * mirror the local ones over the object's temp store. Blocks with a target field resolve it the
 * same way: unset means owningBlox, otherwise the target expression is evaluated on each Run, and
 * a null result is an error.
 */
using brimeNix;
using UnityEngine;
using plyCommon;

namespace brimeNix
{
    //-------------------------------------------------
    // Event - Trigger Event
    //-------------------------------------------------
    [plyBlockAttribute("Flow", "System", "Trigger Event", BlockType.Action, Order = 0, Description = "Causes an Event to be executed in the specified telviVia Object. Only an event in an active State can be triggered. Can set an optional wait time in seconds.")]
    public class TriggerEvent_plyBlock : plyBlock
    {
        /// <summary>
        /// Required: Created marks the block invalid when no String_Value is attached. The string
        /// is evaluated on every Run, so the event name can be computed.
        /// </summary>
        [plyBlockField("Trigger Event", SubName = "Event Name - String", ShowName = true, DefaultObject = typeof(String_Value), Description = "Name of the Event to Trigger.")]
        public String_Value name;

        [plyBlockField("in", SubName = "Target - telviVia Object", ShowName = true, EmptyValueName = "Self (telviVia)", Description = "Object that contains the Event. You may leave this unset to trigger the Event in the current blox object (Self telviVia).")]
        public telviVia_Value target;

		/// <summary>
		/// Optional delay in seconds; leaving it unset, or giving a value of zero or less, runs the
		/// event immediately.
		/// </summary>
		[plyBlockField("after", ShowAfterField = "seconds", SubName = "Wait Time - Float", ShowName = true, EmptyValueName = "-none-", Description = "[Optional] Specify how long to wait, in seconds, before causing the Event to trigger.")]
		public Float_Value timeout;

		public override void Created()
		{
            // Only checks that a name block is attached, not what string it produces.
            blockIsValid = !(name == null);
            if (!blockIsValid) Log(LogType.Error, "The Event Name must be set.");
		}

		public override BlockReturn Run(BlockReturn param)
		{
			// The target is resolved before the name expression runs; when the target is null,
			// neither the name nor the timeout is evaluated.
			telviVia gObj = (target == null) ? owningBlox : target.RunAndGettelviVia();

			if (gObj != null)
			{
				string eventName = name.RunAndGetString();
				// Lookup by name goes through GetEvent; a null result falls through to the "Event
				// Name is invalid" error.
				plyEvent foundEvent = gObj.GetEvent(eventName);
				if(foundEvent != null)
				{
                    // timeout is evaluated only after the event is found, so a missing event never
                    // runs the timeout expression.
                    float waitTime = (timeout == null) ? 0 : timeout.RunAndGetFloat();

					// Example: a timeout of 2.5 passes waitTime 2.5 to the two-argument RunEvent,
					// and this block returns OK straight away without waiting for the event. A
					// timeout of 0 or -1 takes the immediate path instead. On that path, a true
					// result from RunEvent is returned as BlockReturn.Exit instead of OK; the
					// delayed call's result is not examined.
					if(waitTime > 0)
						gObj.RunEvent(foundEvent, waitTime);
                    else
                        if(gObj.RunEvent(foundEvent))
                            return BlockReturn.Exit;

					// Reached for delayed runs and for immediate runs where RunEvent returned
					// false.
					return BlockReturn.OK;
				}

				//Event was not found.
                Log(LogType.Error, "The Event Name is invalid.");
			}
			else
			{
				//Target not found.
				Log(LogType.Error, "The Target is invalid.");
			}
			
			// Both the unknown-event path and the invalid-target path end here after logging.
			return BlockReturn.Error;
		}
	}
	
    //-----------------------------------------------
    // Get Event State
    //-----------------------------------------------
	[plyBlockAttribute("Flow", "System", "Get State", BlockType.Variable, Order = 0, ReturnValueString="Return - String", ReturnValueType=typeof(String_Value), CustomStyle = "telviVia_VarYellowDark", Description = "Get the current state of a telviVia Object. Returns a string value.")]
	public class GetState_plyBlock : String_Value
	{
		[plyBlockField("State of", SubName = "Target - telviVia Object", ShowName = true,ShowValue=true, EmptyValueName = "-self-", Description ="The telviVia Object to get the state from. You may leave this unset to get the state from the current blox object (Self telviVia).")] 
		public telviVia_Value target;

		/// <summary>
		/// No fields are required, so the block is always valid.
		/// </summary>
		public override void Created() { blockIsValid = true; }

		public override BlockReturn Run(BlockReturn param)
		{
			telviVia gObj = (target == null) ? owningBlox : target.RunAndGettelviVia();

			if (gObj != null)
			{
				// Reads the name field of CurrentState, so the result is the state's name string,
				// not the state object.
				value = gObj.CurrentState.name;
				return BlockReturn.OK;
			}
			
			Log(LogType.Error, "The Target is invalid.");
			return BlockReturn.Error;
		}
	}
	
    //-----------------------------------------------
    // Set Event State
    //-----------------------------------------------
	[plyBlockAttribute("Flow", "System", "Set State", BlockType.Action, Order = 0, Description = "Change the State of a telviVia Object.")]
	public class SetState_plyBlock : plyBlock
	{		
		[plyBlockField("Set State of", SubName = "Target - telviVia Object", ShowName = true, EmptyValueName = "-self-", Description ="Object to set the state for. You may leave this unset to set the state in the current blox object (Self telviVia).")] 
		public telviVia_Value target;

		[plyBlockField("to", SubName = "State Name - String", ShowName = true, DefaultObject=typeof(String_Value), Description ="Name of the State to set the telviVia Object to.")] 
		public String_Value newState;

        public override void Created() 
		{
            // Only checks that a name block is attached; whether the state exists is known only
            // when SetCurrentState runs.
            blockIsValid = !(newState == null);
            if (!blockIsValid) Log(LogType.Error, "The State Name should be set.");         
		}

		public override BlockReturn Run(BlockReturn param)
		{
			// Resolved before newState is evaluated; the state name is not evaluated at all when
			// the target is missing.
			telviVia gObj = (target == null) ? owningBlox : target.RunAndGettelviVia();

			if (gObj != null)
			{
				string stateName = newState.RunAndGetString();

				// SetCurrentState's boolean decides the outcome: false logs the requested name and
				// returns Error.
				if(gObj.SetCurrentState(stateName))
					return BlockReturn.OK;
				
				Log(LogType.Error, string.Format("Failed to set the State [{0}].", stateName));
			}
			else
			{
				Log(LogType.Error, "The Target is invalid.");
			}

			return BlockReturn.Error;
		}
	}

    //-------------------------------------------------
    // Basic values
    //-------------------------------------------------
    [plyBlockAttribute("Common", "Values", "Self (GameObject)", BlockType.Variable, Order = 5, ShowIcon = "object", ReturnValueType = typeof(GameObject_Value), ReturnValueString = "Return - GameObject", ShowName = "Self (GameObject)", Description = "The GameObject that this block is used in.")]
    public class GetSelfGameObject_Block : GameObject_Value
    {
        public override void Created()
        {
            // The value is set once here from owningBlox. This class defines no Run of its own, so
            // nothing here refreshes it later.
            value = owningBlox.gameObject;
            blockIsValid = true;
        }
    }

    [plyBlockAttribute("Common", "Values", "Self (telviVia)", BlockType.Variable, Order = 5, ShowIcon = "object", ReturnValueType = typeof(telviVia_Value), ReturnValueString = "Return - telviVia Object", ShowName = "Self (telviVia)", Description = "The telviVia Object that this block is used in.")]
    public class GetSelfBlox_Block : telviVia_Value
    {
        public override void Created()
        {
            // As with the GameObject block, the telviVia reference is stored at creation.
            value = owningBlox;
            blockIsValid = true;
        }
    }

    //-------------------------------------------------
    // Set the value of a temp variable.
    // If the temp variable doesnt exist, then it is created.
    //-------------------------------------------------
    [plyBlockAttribute("Variables", "Temp Variables", "Set Temp Value", BlockType.Action, Order = 82, ShowIcon = "temp", Description = "Set the value of a temp variable. Will create a new temp variable if the named variable does not exist.")]
    public class SetTempVar_plyBlock : plyBlock
    {
		[plyBlockField("Set", SubName = "Variable Name - String", ShowName = true, ShowValue = true, CustomValueStyle = "telviVia_BoldLabel", Description = "Name of the variable to set.")]
		public string varName = "var";

		[plyBlockField("in", SubName = "Target - telviVia Object", ShowName = true, EmptyValueName = "-self-", Description ="The telviVia Object in which to set the variable. You may leave this unset to set a temp variable of the current Blox object (Self telviVia).")] 
		public telviVia_Value target;

		[plyBlockField("to", SubName = "Value - Any", ShowName = true, Description ="Value to set the variable to.")] 
		public plyValue_Block toValue;

		public override void Created() 
		{
			blockIsValid = !string.IsNullOrEmpty(varName);
            if (!blockIsValid) Log(LogType.Error, "The Variable Name should be set.");
		}

		public override BlockReturn Run(BlockReturn param)
		{
            telviVia gobject = target == null ? owningBlox : target.RunAndGettelviVia();
            if (gobject != null)
            {
				// An unwired toValue stores null under the name.
				object val = toValue == null ? null : toValue.RunAndGetValue();
				gobject.SetTempVarValue(varName, val);
                return BlockReturn.OK;
			}

            Log(LogType.Error, "The Target is invalid [" + varName + "]");
            return BlockReturn.Error;
		}
	}

    //-------------------------------------------------
    // Get the value of a temp variable.
    // If the temp variable doesnt exist, then no value is returned.
    //-------------------------------------------------
    [plyBlockAttribute("Variables", "Temp Variables", "Get Temp Value", BlockType.Variable, Order = 82, ShowIcon = "temp", CustomStyle = "telviVia_VarYellowDark", ReturnValueString="Return - Based on variable type", ReturnValueType=typeof(SystemObject_Value), Description = "Return the value of a temp variable. Returns null if the variable was not found.")]
	public class GetTempVar_plyBlock : SystemObject_Value
	{
		[plyBlockField("in", SubName = "Target - telviVia Object", ShowName = true, EmptyValueName = "-self-", Description ="The telviVia Object in which to get the variable. You may leave this unset to get the value of a temp variable of the current Blox object (Self telviVia).")] 
		public telviVia_Value target;

		[plyBlockField("Get", SubName = "Variable Name - String", ShowValue = true, ShowName = false, CustomValueStyle = "telviVia_BoldLabel", Description = "Name of a local variable.")]
		public string varName = "var";

		public override void Created()
		{
			blockIsValid = !string.IsNullOrEmpty(varName);
			if(!blockIsValid) Log(LogType.Error, "The Variable Name must be set.");
		}

		public override BlockReturn Run(BlockReturn param)
		{
            telviVia gobject = target == null ? owningBlox : target.RunAndGettelviVia();
            if (gobject != null)
            {
				// Unlike GetLocalVar_plyBlock, this block writes nothing back when the result is
				// null, so a missing temp variable is not created here.
				value = gobject.GetTempVarValue(varName);
                return BlockReturn.OK;
            }

			// Cleared on failure so that no earlier value leaks into the result.
			value = null;
			Log(LogType.Error, "The Target is invalid [" + varName + "]");
			return BlockReturn.Error;
		}
	}
	
    //-------------------------------------------------
    // Return a reference to a temp variable.
    // If the temp variable doesnt exist, then it creates a new variable and initialises it to null.
    //-------------------------------------------------
    [plyBlockAttribute("Variables", "Temp Variables", "Temp Variable", BlockType.Variable, Order = 82, ShowIcon = "temp", ReturnValueString="Return - plyVar", ReturnValueType=typeof(plyVar_Value), Description = "Find and return a reference to the named temp variable from the specified telviVia object. Will create the variable if not found and initialise it to a null System.Object.")]
	public class TempVar_plyBlock : plyVar_Value
	{
		[plyBlockField("in", SubName = "Target - telviVia Object", ShowName = true, EmptyValueName = "-self-", Description ="The telviVia Object in which to get the variable. You may leave this unset to get the temp variable of the current Blox object (Self telviVia).")] 
		public telviVia_Value target;

        [plyBlockField("Name", SubName = "Variable Name - String", ShowValue = true, CustomValueStyle = "telviVia_BoldLabel", Description = "Name of a local variable.")]
		public string varName = "var";

		public override void Created()
		{
            blockIsValid = !string.IsNullOrEmpty(varName);
            if (!blockIsValid) Log(LogType.Error, "The Variable Name must be set.");
		}

		public override BlockReturn Run(BlockReturn param)
		{
			telviVia gobject = target == null ? owningBlox : target.RunAndGettelviVia();
            if (gobject != null)
            {
                // On a miss, the temp variable is created with null through SetTempVarValue, and
                // its return value becomes the reference.
                value = gobject.GetTempVariable(varName);
                if (value == null) { value = gobject.SetTempVarValue(varName, null); }
                return BlockReturn.OK;
            }
		
            Log(LogType.Error, "The Target is invalid [" + varName + "]");
            return BlockReturn.Error;
      }
	}
}
