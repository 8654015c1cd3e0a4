/*
 * Holds a UnityEngine Component as a block value and adds a block that fills that value from a
 * named metaData entry. Callers read it through RunAndGetComponent or RunAndGetValue, which both
 * run the block first, so a subclass's Run can refresh the value before it is returned. The
 * metaData block gets its source from the Target block, whose result must implement
 * plyMetaDataInterface. When Target is unset, it uses that interface's component on the owning
 * telviVia's object instead. It then asks the source for the entry by name and converts it with
 * TryGetComponent.
 */
using UnityEngine;

namespace brimeNix
{
	[plyBlock (
		"Common",
		"Values", 
		"Component",
		BlockType.Variable, 
		Order=5,
		ReturnValueType=typeof(Component_Value),
		ReturnValueString="Return - Component",
		Description="A Component (Behaviour) Object value.")]
		public class Component_Value:plyValue_Block
		{
			[plyBlockField("Value", ShowValue=true)]
				public Component value;

			/// <summary>
			/// Runs the block with BlockReturn.OK and returns the field, so in a subclass the
			/// result is whatever its Run stored; the run's own return code is discarded.
			/// </summary>
			public Component RunAndGetComponent()
				{
					Run(BlockReturn.OK);
					return value;
				}

			public override object RunAndGetValue ()
				{
						Run (BlockReturn.OK);
						return value;
				}
			public override string ToString ()
				{
						// A null value shows as an empty string instead of calling ToString on
						// null.
						if(value!=null)
							return value.ToString ();
							else
								return "";
				}
		}
//Component

//GetMeta_asComponent
	[plyBlock ("Variables", "metaData", "Get Temp Component", BlockType.Variable, Order=85,
		ShowIcon="meta",
		CustomStyle="telviVia_VarYellowDark",
		ReturnValueString="Return - Component",
		ReturnValueType=typeof(Component_Value),
		Description="Return the value of a metaData entry as Component.")]
	public class GetMeta_asComponent_plyBlock : Component_Value 
	{
		[plyBlockField ("in",
			ShowAfterField="as Component",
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
						// Cleared first so the failure paths reached before the conversion leave
						// null, not the result of an earlier run.
						value=null;
						plyCommon.plyMetaDataInterface po = target==null ? owningBlox.GetComponent<plyCommon.plyMetaDataInterface>() : target.RunAndGetSystemObject() as plyCommon.plyMetaDataInterface;
						if(po!=null)
							{
								plyCommon.plyMetaData _var = po.GetMetaData(varName);
								if(_var!=null)
									{
										if(_var.TryGetComponent(out value))
											{
												return BlockReturn.OK;
											}
											else
											{
												Log(LogType.Log, "The variable value can't be converted ["+varName+"] ["+_var.dataType+"]");
											}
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
					
				// Every failure, including a caught exception, ends here; only a successful
				// conversion returns OK.
				return BlockReturn.Error;
			}
	}
//GetMeta_asComponent
}
