/*
 * Provides three visual-script blocks over the variable store reached through
 * owningBlox.BloxGlobal: one writes a value, one reads a raw value into the block's value, and one
 * returns the variable reference itself, creating it with a null value when it is missing. Each
 * block marks itself invalid in Created when varName is null or empty. At run time each block
 * first checks that BloxGlobal exists; if it does not, the block logs an error naming the variable
 * and returns BlockReturn.Error.
 */
using UnityEngine;

namespace brimeNix
{
    //-------------------------------------------------
    // Set the value of a global variable.
    // If the global variable doesnt exist, then it is created.
    //-------------------------------------------------
    [plyBlockAttribute("Variables", "Global Variables", "Set Global Value", BlockType.Action, Order = 80, ShowIcon = "global", Description = "Set the value of a global variable. Will create a new global variable if the named variable does not exist.")]
    public class SetGlobalVar_plyBlock : plyBlock
    {
		[plyBlockField("Set", SubName = "Variable Name - String", ShowName = true, ShowValue = true, CustomValueStyle = "telviVia_BoldLabel", Description = "Name of the variable to set.")]
		public string varName = "var";

		/// <summary>
		/// Optional; when it is left empty, the variable is set to null (see Run).
		/// </summary>
		[plyBlockField("to", SubName = "Value - Any", ShowName = true, Description ="Value to set the variable to.")] 
		public plyValue_Block toValue;

		public override void Created() 
		{
            // A null or empty name makes the block invalid, and plyEvent.Initialise skips invalid
            // blocks.
            blockIsValid = !string.IsNullOrEmpty(varName);
            if (!blockIsValid) Log(LogType.Error, "The Variable Name should be set."); 
		}

		public override BlockReturn Run(BlockReturn param)
		{
            if (owningBlox.BloxGlobal != null)
            {
				// An unconnected toValue still writes, storing null, so this block with no value
				// attached clears the variable rather than leaving it unchanged.
				object val = toValue == null ? null : toValue.RunAndGetValue();
                owningBlox.BloxGlobal.SetVarValue(varName, val);
                return BlockReturn.OK;
			}

            // The bracketed name tells which variable's block failed when several blocks log the
            // same message.
            Log(LogType.Error, "The telviViaGlobal object was not found [" + varName + "]");
            return BlockReturn.Error;
		}
	}


    //-------------------------------------------------
    // Get the value of a global variable.
    // If the global variable doesnt exist, then no value is returned.
    //-------------------------------------------------
    [plyBlockAttribute("Variables", "Global Variables", "Get Global Value", BlockType.Variable, Order = 80, ShowIcon = "global", CustomStyle = "telviVia_VarYellowDark", ReturnValueString="Return - Based on variable type", ReturnValueType=typeof(SystemObject_Value), Description = "Return the value of a global variable. Returns null if the variable was not found.")]
	public class GetGlobalVar_plyBlock : SystemObject_Value
	{
		[plyBlockField("Get", SubName = "Variable Name - String", ShowValue = true, ShowName = false, CustomValueStyle = "telviVia_BoldLabel", Description = "Name of a global variable.")]
		public string varName = "var";

		public override void Created()
		{
			blockIsValid = !string.IsNullOrEmpty(varName);
			if(!blockIsValid) Log(LogType.Error, "The Variable Name must be set.");
		}

		public override BlockReturn Run(BlockReturn param)
		{
            if (owningBlox.BloxGlobal != null)
            {
				// Stores whatever GetVarValue returns without conversion; the block's declared
				// return type is a plain object.
				value = owningBlox.BloxGlobal.GetVarValue(varName);
                return BlockReturn.OK;
			}

			// Reset so that a value from an earlier successful run is not passed on after a
			// failure.
			value = null;
			Log(LogType.Error, "The telviViaGlobal object was not found [" + varName + "]");
			return BlockReturn.Error;
		}
	}
	
    //-------------------------------------------------
    // Return a reference to a global variable.
    // If the global variable doesnt exist, then it creates a new variable and initialises it to null.
    //-------------------------------------------------
    [plyBlockAttribute("Variables", "Global Variables", "Global Variable", BlockType.Variable, Order = 80, ShowIcon = "global", ReturnValueString="Return - plyVar", ReturnValueType=typeof(plyVar_Value), Description = "Find and return a reference to the named global variable. Will create the variable if not found and initialise it to a null System.Object.")]
	public class GlobalVar_plyBlock : plyVar_Value
	{
        [plyBlockField("Name", SubName = "Variable Name - String", ShowValue = true, CustomValueStyle = "telviVia_BoldLabel", Description = "Name of a global variable.")]
		public string varName = "var";

		public override void Created()
		{
            blockIsValid = !string.IsNullOrEmpty(varName);
            if (!blockIsValid) Log(LogType.Error, "The Variable Name must be set.");
		}

		public override BlockReturn Run(BlockReturn param)
		{
            if (owningBlox.BloxGlobal != null)
            {
                // Looks up first and creates only on a miss: when GetVariable returns null,
                // SetVarValue is called with null and its return value becomes the reference
                // handed out.
                value = owningBlox.BloxGlobal.GetVariable(varName);
                if (value == null) { value = owningBlox.BloxGlobal.SetVarValue(varName, null); }
                return BlockReturn.OK;
            }
		
            Log(LogType.Error, "The telviViaGlobal object was not found [" + varName + "]");
            return BlockReturn.Error;
      }
	}
}
