/*
 * Reads a named metaData entry as a Boolean. The source is the Target block's result cast to
 * plyMetaDataInterface. With Target unset, it is the plyMetaDataInterface component on the owning
 * telviVia's GameObject. The entry is fetched by name and converted with TryGetBool, and each
 * failure is logged before an Error return.
 */
using UnityEngine;

namespace brimeNix
{
	[plyBlock ("Variables", "metaData", "Get Bool", BlockType.Variable, Order=85,
		ShowIcon="meta",
		CustomStyle="telviVia_VarYellowDark",
		ReturnValueString="Return - Boolean",
		ReturnValueType=typeof(Bool_Value),
		Description="Return the value of a metaData entry as Boolean.")]
	public class GetMeta_asBool_plyBlock : Bool_Value 
	{
		[plyBlockField ("in",
			ShowAfterField="as Boolean",
			SubName="Target",
			ShowName=true,
			EmptyValueName="-self-",
			Description="The Object from which to get the metaData.")]
		public SystemObject_Value target;
			
		[plyBlockField ("Get",
			SubName="Name - String",
			ShowValue=true,
			ShowName=false,
			CustomValueStyle="telviVia_BoldLabel",
			Description="Name of a metaData entry.")]
			public string varName = "var";
			
		public override void Created ()
			{
				// An unset target is -self-: the metaData on this telviVia's object.
				blockIsValid=!string.IsNullOrEmpty(varName);
				
				if(!blockIsValid)
					{
						Log(LogType.Log,"The name must be set.");
					}
			}
		
		public override BlockReturn Run (BlockReturn param)
			{
				try
					{
						// Reset to false so failures before the conversion report false, not an
						// earlier result; a failed TryGetBool still writes its out argument.
						value=false;
						// The 'as' cast turns a Target result that doesn't implement the interface
						// into null, which is then reported as an invalid target.
						plyCommon.plyMetaDataInterface po = target==null ? owningBlox.GetComponent<plyCommon.plyMetaDataInterface>() : target.RunAndGetSystemObject() as plyCommon.plyMetaDataInterface;
						if(po!=null)
							{
								plyCommon.plyMetaData _var = po.GetMetaData(varName);
								if(_var!=null)
									{
										if(_var.TryGetBool(out value))
											{
												return BlockReturn.OK;
											}
											else
											{
												Log(LogType.Log, "The data value can't be converted ["+varName+"] ["+_var.dataType+"]");
											}
									}
									else
									{
										Log(LogType.Log, "The data could not be found ["+varName+"]");
									}
							}
							else
							{
								Log(LogType.Log, "The Target is invalid");
							}
					}
				catch(System.Exception ex)
					{
						Log(LogType.Log, ex.Message);
					}
					
				// Reached on every failure, including a caught exception.
				return BlockReturn.Error;
			}
	}
}
