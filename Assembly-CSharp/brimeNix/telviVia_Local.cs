/*
 * Provides the local-variable counterparts of the global blocks, working on the variables of a
 * chosen telviVia object. Each Run picks its object the same way: an empty target field means
 * owningBlox, otherwise target.RunAndGettelviVia() is evaluated. A null result logs "The Target is
 * invalid" with the variable name and returns BlockReturn.Error. The setter writes toValue's
 * result, or null when toValue is unwired. The getter returns the raw value and, when that value
 * is null, writes a null entry under the name. The reference block returns the plyVar from
 * GetLocalVariable, creating it with null on a miss.
 */
using brimeNix;
using UnityEngine;

namespace brimeNix
{
    //-------------------------------------------------
    // Set the value of a local variable.
    // If the local variable doesnt exist, then it is created.
    //-------------------------------------------------
    [plyBlockAttribute("Variables", "Local Variables", "Set Local Value", BlockType.Action, Order = 81, ShowIcon = "local", Description = "Set the value of a local variable. Will create a new local variable if the named variable does not exist.")]
    public class SetLocalVar_plyBlock : plyBlock
    {
		[plyBlockField("Set", SubName = "Variable Name - String", ShowName = true, ShowValue = true, CustomValueStyle = "telviVia_BoldLabel", Description = "Name of the variable to set.")]
		public string varName = "var";

		/// <summary>
		/// When left unset, the block acts on its own telviVia (owningBlox). When set, the target
		/// is evaluated on every Run, so it can point at a different object each time.
		/// </summary>
		[plyBlockField("in", SubName = "Target - telviVia Object", ShowName = true, EmptyValueName = "-self-", Description ="The telviVia Object in which to set the variable. You may leave this unset to set a local variable of the current Blox object (Self telviVia).")] 
		public telviVia_Value target;

		[plyBlockField("to", SubName = "Value - Any", ShowName = true, Description ="Value to set the variable to.")] 
		public plyValue_Block toValue;

		public override void Created() 
		{
			// Validation happens once at creation; Run does not check varName again.
			blockIsValid = !string.IsNullOrEmpty(varName);
            if (!blockIsValid) Log(LogType.Error, "The Variable Name should be set.");
		}

		public override BlockReturn Run(BlockReturn param)
		{
			// target is evaluated before toValue, so any side effects of the target expression
			// happen first.
			telviVia gobject = target == null ? owningBlox : target.RunAndGettelviVia();
            if (gobject != null)
            {
				// With no toValue attached, the local is overwritten with null.
				object val = toValue == null ? null : toValue.RunAndGetValue();
				gobject.SetLocalVarValue(varName, val);
                return BlockReturn.OK;
			}

            Log(LogType.Error, "The Target is invalid [" + varName + "]");
            return BlockReturn.Error;
		}
	}


    //-------------------------------------------------
    // Get the value of a local variable.
    // If the local variable doesnt exist, then no value is returned.
    //-------------------------------------------------
    [plyBlockAttribute("Variables", "Local Variables", "Get Local Value", BlockType.Variable, Order = 81, ShowIcon = "local", CustomStyle = "telviVia_VarYellowDark", ReturnValueString="Return - Based on variable type", ReturnValueType=typeof(SystemObject_Value), Description = "Return the value of a local variable. Returns null if the variable was not found.")]
	public class GetLocalVar_plyBlock : SystemObject_Value
	{
		[plyBlockField("in", SubName = "Target - telviVia Object", ShowName = true, EmptyValueName = "-self-", Description ="The telviVia Object in which to get the variable. You may leave this unset to get the value of a local variable of the current Blox object (Self telviVia).")] 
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
                // A null result, whether the variable is missing or holds null, triggers a write
                // of null under that name. After this Run the variable therefore exists on
                // gobject, and value stays null.
                value = gobject.GetLocalVarValue(varName);
                if (value == null) { gobject.SetLocalVarValue(varName, null); }
                return BlockReturn.OK;
            }

			// Cleared so that a failed run does not hand on the previous value.
			value = null;
			Log(LogType.Error, "The Target is invalid [" + varName + "]");
			return BlockReturn.Error;
		}
	}

    //-------------------------------------------------
    // Return a reference to a local variable.
    // If the local variable doesnt exist, then it creates a new variable and initialises it to null.
    //-------------------------------------------------
    [plyBlockAttribute("Variables", "Local Variables", "Local Variable", BlockType.Variable, Order = 81, ShowIcon = "local", ReturnValueString="Return - plyVar", ReturnValueType=typeof(plyVar_Value), Description = "Find and return a reference to the named local variable from the specified telviVia object. Will create the variable if not found and initialise it to a null System.Object.")]
	public class LocalVar_plyBlock : plyVar_Value
	{
		[plyBlockField("in", SubName = "Target - telviVia Object", ShowName = true, EmptyValueName = "-self-", Description ="The telviVia Object in which to get the variable. You may leave this unset to get the value of a local variable of the current Blox object (Self telviVia).")] 
		public telviVia_Value target;

        [plyBlockField("Name", SubName = "Variable Name - String", ShowValue = true, CustomValueStyle = "telviVia_BoldLabel", Description = "Name of a local variable.")]
		public string varName = "var";

		/// <summary>
		/// This block validates varName in Initialise, not in Created as the other variable blocks
		/// here do. When called from plyEvent.Initialise, it runs only if blockIsValid is already
		/// true, so this check can only turn the flag off.
		/// </summary>
		public override void Initialise()
		{
            blockIsValid = !string.IsNullOrEmpty(varName);
            if (!blockIsValid) Log(LogType.Error, "The Variable Name must be set.");
		}

		public override BlockReturn Run(BlockReturn param)
		{
			telviVia gobject = target == null ? owningBlox : target.RunAndGettelviVia();
            if (gobject != null)
            {
                // The reference is fetched first. On a miss, SetLocalVarValue creates the variable
                // with null, and its return value is used as the reference.
                value = gobject.GetLocalVariable(varName);
                if (value == null) { value = gobject.SetLocalVarValue(varName, null); }
                return BlockReturn.OK;
            }
		
            Log(LogType.Error, "The Target is invalid [" + varName + "]");
            return BlockReturn.Error;
      }
	}
}
