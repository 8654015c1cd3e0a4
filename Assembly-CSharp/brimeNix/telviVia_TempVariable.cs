/*
 * Provides typed readers that return a temp variable of a telviVia object as a Vector3 or a
 * Vector2. Each Run resolves the target (unset means owningBlox), fetches the plyVar with
 * GetTempVariable, and asks it to convert with TryGetVector3 or TryGetVector2. A missing target, a
 * missing variable and a failed conversion each log a distinct error naming the variable, and any
 * exception thrown on the way is caught and its message logged. On every failure path, value is
 * set to zero and BlockReturn.Error is returned, so callers always get a defined vector.
 */
using System;
using UnityEngine;

namespace brimeNix
{
    //----
    // PLY_BLOCK: variable - Get Value
    //----
    [plyBlockAttribute("Variables", "Temp Variables", "Get Temp Vector3", BlockType.Variable, Order = 82, ShowIcon = "temp", CustomStyle = "telviVia_VarYellowDark", ReturnValueString = "Return - Vector3", ReturnValueType = typeof(Vector3_Value), Description = "Return the value of a Temp variable as Vector3.")]
    public class GetTempVar_asVector3_plyBlock : Vector3_Value
	{
		[plyBlockField("in", ShowAfterField="as Vector3", SubName = "Target - telviVia Object", ShowName = true, EmptyValueName = "-self-", Description ="The telviVia Object in which to get the variable. You may leave this unset to get the value of a Temp variable of the current Blox object (Self telviVia).")] 
		public telviVia_Value target;

		[plyBlockField("Get", SubName = "Variable Name - String", ShowValue = true, ShowName = false, CustomValueStyle = "telviVia_BoldLabel", Description = "Name of a Temp variable.")]
		public string varName = "var";

		public override void Created()
		{
            // A null or empty name makes the block invalid at creation.
            blockIsValid = !string.IsNullOrEmpty(varName);
            if (!blockIsValid) { Log(LogType.Error, "The Variable Name must be set."); }
		}

		public override BlockReturn Run(BlockReturn param)
		{
            try
            {
                telviVia gobject = target == null ? owningBlox : target.RunAndGettelviVia();
                if (gobject != null)
                {
                    // Unlike the Temp Variable block, this reader does not create a missing
                    // variable; it reports it and the block fails.
                    plyVar v = gobject.GetTempVariable(varName);
                    if (v != null)
                    {
                        // The out parameter writes straight into value; on a false result, value
                        // is overwritten with Vector3.zero further down.
                        if (v.TryGetVector3(out value))
                            return BlockReturn.OK;

                        // Logging v.type shows which stored type refused the conversion.
                        Log(LogType.Error, "The variable value can't be converted [" + varName + "] [" + v.type + "]");
                    }
                    else
                        Log(LogType.Error, "The variable could not be found [" + varName + "]");
                }
                else
                {
                    Log(LogType.Error, "The Target is invalid [" + varName + "]");
                }
            }
            catch (Exception e)
            {
			    // Any exception from resolving the target or converting is reduced to its message,
			    // and execution continues to the zero reset below.
			    Log(LogType.Error, e.Message);
            }

            // Reached by every path that did not return OK.
            value = Vector3.zero;
			return BlockReturn.Error;
		}
	}

    //----
    // PLY_BLOCK: variable - Get Vector2 Value
    //----
    [plyBlockAttribute("Variables", "Temp Variables", "Get Temp Vector2", BlockType.Variable, Order = 82, ShowIcon = "temp", CustomStyle = "telviVia_VarYellowDark", ReturnValueString = "Return - Vector2", ReturnValueType = typeof(Vector2_Value), Description = "Return the value of a Temp variable as Vector2.")]
    public class GetTempVar_asVector2_plyBlock : Vector2_Value
    {
        [plyBlockField("in", ShowAfterField = "as Vector2", SubName = "Target - telviVia Object", ShowName = true, EmptyValueName = "-self-", Description = "The telviVia Object in which to get the variable. You may leave this unset to get the value of a Temp variable of the current Blox object (Self telviVia).")]
        public telviVia_Value target;

        [plyBlockField("Get", SubName = "Variable Name - String", ShowValue = true, ShowName = false, CustomValueStyle = "telviVia_BoldLabel", Description = "Name of a Temp variable.")]
        public string varName = "var";

        public override void Created()
        {
            blockIsValid = !string.IsNullOrEmpty(varName);
            if (!blockIsValid) { Log(LogType.Error, "The Variable Name must be set."); }
        }

        public override BlockReturn Run(BlockReturn param)
        {
            try
            {
                telviVia gobject = target == null ? owningBlox : target.RunAndGettelviVia();
                if (gobject != null)
                {
                    plyVar v = gobject.GetTempVariable(varName);
                    if (v != null)
                    {
                        // Same flow as the Vector3 reader; after a failed TryGetVector2, value is
                        // reset to Vector2.zero below.
                        if (v.TryGetVector2(out value))
                            return BlockReturn.OK;

                        Log(LogType.Error, "The variable value can't be converted [" + varName + "] [" + v.type + "]");
                    }
                    else
                        Log(LogType.Error, "The variable could not be found [" + varName + "]");
                }
                else
                {
                    Log(LogType.Error, "The Target is invalid [" + varName + "]");
                }
            }
            catch (Exception e)
            {
                Log(LogType.Error, e.Message);
            }

            // Example: a temp variable holding a type that TryGetVector2 rejects logs that type,
            // then the block returns Error with value (0, 0).
            value = Vector2.zero;
            return BlockReturn.Error;
        }
    }
}
