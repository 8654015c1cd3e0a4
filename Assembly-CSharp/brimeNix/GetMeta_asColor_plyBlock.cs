/*
 * Reads a named metaData entry as a Color, from the Target block's result or, when Target is
 * unset, from the plyMetaDataInterface component on the owning telviVia's GameObject. On success
 * the converted colour is returned with OK. Every failure ends with value set to black and an
 * Error return.
 */
using UnityEngine;

namespace brimeNix
{
	[plyBlock ("Variables", "metaData", "Get Color", BlockType.Variable, Order=85,
		ShowIcon="meta",
		CustomStyle="telviVia_VarYellowDark",
		ReturnValueString="Return - Color",
		ReturnValueType=typeof(Color_Value),
		Description="Return the value of a metaData entry as Color.")]
	public class GetMeta_asColor_plyBlock : Color_Value 
	{
		[plyBlockField ("in",
			ShowAfterField="as Color",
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
						// Unlike the other metaData getters, value is not reset before the lookup;
						// failures are handled after the catch instead.
						plyCommon.plyMetaDataInterface po = target==null ? owningBlox.GetComponent<plyCommon.plyMetaDataInterface>() : target.RunAndGetSystemObject() as plyCommon.plyMetaDataInterface;
						if(po!=null)
							{
								plyCommon.plyMetaData _var = po.GetMetaData(varName);
								if(_var!=null)
									{
										// Only this branch returns early, so a false TryGetColor
										// falls through to the black reset below and whatever it
										// wrote is discarded.
										if(_var.TryGetColor(out value))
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
					
					// Runs after a failed conversion, a missing entry, an invalid target or a
					// caught exception, so callers see black on every Error.
					value=Color.black;
					
				return BlockReturn.Error;
			}
	}
}
