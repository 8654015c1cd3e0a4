/*
 * Reads a named local variable from a telviVia and returns its value as a plain System.Object.
 * Created checks only the name. Run picks the source telviVia, looks the variable up with
 * GetLocalVariable and stores its GetValue result unchanged. Any failure is logged and returns
 * Error.
 */
using UnityEngine;
using plyCommon;

namespace brimeNix
{
	[plyBlock ("Variables", "Local Variables", "Get Local System.Object", BlockType.Variable, Order=81,
		ShowIcon="local",
		CustomStyle="telviVia_VarYellowDark",
		ReturnValueString="Return - System.Object",
		ReturnValueType=typeof(SystemObject_Value),
		Description="Return the value of a local variable as System.Object.")]
	public class GetLocalVar_asSystemObject_plyBlock : SystemObject_Value 
	{
		[plyBlockField ("Get",
			SubName="Variable Name - String",
			ShowValue=true,
			ShowName=false,
			CustomValueStyle="telviVia_BoldLabel",
			Description="Name of a local variable.")]
		public string varName = "var";
		
		[plyBlockField ("in", 
			ShowAfterField="as System.Object",
			SubName="Target - telviVia Object",
			ShowName=true,
			EmptyValueName="-self-",
			Description="The telviVia Object in which to get the variable. " +
			"You may leave this unset to get the value of a local variable of the current Blox object (Self telviVia).")]
			public telviVia_Value target;
	
		
		public override void Created ()
		{
			// Only the name is checked; an unset target falls back to the owning telviVia.
			blockIsValid=(!string.IsNullOrEmpty(varName));
			
			if(!blockIsValid)
				{
					Log(LogType.Log,"The Variable Name must be set.");
				}
		}
		
		public override BlockReturn Run (BlockReturn param)
		{
			try
				{	
					// An unset target reads from the telviVia this block belongs to.
					telviVia po = (target==null)?owningBlox:target.RunAndGettelviVia();
					// A Target whose run yields no telviVia lands in the else branch as an invalid
					// target.
					if(po!=null)
						{
							// A null result means the name was not found among that telviVia's
							// local variables.
							plyVar _v = po.GetLocalVariable(varName);
							if(_v!=null)
								{
									value = _v.GetValue();
									return BlockReturn.OK;
								}
								else
								{
									Log(LogType.Log, "The variable could not be found ["+varName+"]");
								}
						}
						else
						{
							Log(LogType.Log, "The Target is invalid ["+varName+"]");
						}
				
				}
			catch(System.Exception ex)
				{
					Log(LogType.Log, ex.Message);
				}
				
			// All failure paths, including exceptions, reset value to null before returning Error.
			value = null;
			return BlockReturn.Error;
		}
	}
}
