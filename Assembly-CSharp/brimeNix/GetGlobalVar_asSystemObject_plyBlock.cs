/*
 * Reads a named global variable from the owning telviVia's BloxGlobal object and returns its value
 * as a plain System.Object. The value is taken as GetValue returns it, with no type conversion in
 * this block.
 */
using UnityEngine;

namespace brimeNix
{
	[plyBlock ("Variables", "Global Variables", "Get Global System.Object", BlockType.Variable, Order=80,
		ShowIcon="global",
		CustomStyle="telviVia_VarYellowDark",
		ReturnValueString="Return - System.Object",
		ReturnValueType=typeof(SystemObject_Value),
		Description="Return the value of a global variable as System.Object. Returns null if the variable was not found or if value was in a type that could not be converted.")]
	public class GetGlobalVar_asSystemObject_plyBlock : SystemObject_Value 
	{
		[plyBlockField ("Get",
			ShowAfterField="as System.Object",
			SubName="Variable Name - String",
			ShowValue=true,
			ShowName=false,
			CustomValueStyle="telviVia_BoldLabel",
			Description="Name of a global variable.")]
		public string varName = "var";
		
		public override void Created ()
		{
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
					// A missing BloxGlobal is reported separately from a missing variable.
					if(owningBlox.BloxGlobal!=null)
						{
							plyVar _v = owningBlox.BloxGlobal.GetVariable(varName);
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
							Log(LogType.Log, "The telviViaGlobal object was not found ["+varName+"]");
						}
				
				}
			catch(System.Exception ex)
				{
					Log(LogType.Log, ex.Message);
				}
				
			// Every failed lookup or caught exception leaves value null before returning Error, so
			// an error never carries a value from an earlier run.
			value = null;
			return BlockReturn.Error;
		}
	}
}
