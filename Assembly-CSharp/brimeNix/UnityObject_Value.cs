/*
 * Holds any UnityEngine.Object as a block value and adds a block that reads such an object from a
 * named metaData entry. The base block's two getters run the block before returning the field, so
 * the metaData subclass refreshes value on each read. The metaData block needs both a name and a
 * Target. It casts the Target's result to plyMetaDataInterface, fetches the entry and converts it
 * with TryGetUnityObject, returning Error with a log line on each failure.
 */
using UnityEngine;

namespace brimeNix
{
#region UnityObject
	[plyBlock (
		"Common",
		"Values", 
		"UnityObject",
		BlockType.Variable, 
		Order=5,
		ShowInList=false,
		ReturnValueType=typeof(UnityObject_Value),
		ReturnValueString="Return - Unity.Object",
		Description="A Unity Object value. Like Component, Texture2D, GameObject, etc.")]
		public class UnityObject_Value:plyValue_Block
		{
			/// <summary>
			/// Object here is UnityEngine's Object through the using directive, not System.Object,
			/// so Unity components, assets and GameObjects all fit.
			/// </summary>
			[plyBlockField("Value", ShowValue=true)]
				public Object value;

			public Object RunAndGetUnityObject()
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
						if(value!=null)
								return value.ToString ();
						else
								return "";
				}	
		}
#endregion

//GetMeta_asUnityObject
	[plyBlock (
		"Variables",
		"metaData", 
		"Get UnityObject",
		BlockType.Variable,
		Order=85,
		ShowIcon="meta",
		CustomStyle="telviVia_VarYellowDark",
		ReturnValueString="Return - UnityObject",
		ReturnValueType=typeof(UnityObject_Value),
		Description="Return the value of a MetaData entry as Unity.Object.")]
		public class GetMeta_asUnityObject_plyBlock : UnityObject_Value 
		{
			[plyBlockField ("in", 
				ShowAfterField="as UnityObject",
				SubName="Target",
				ShowName=true,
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
					blockIsValid=(!string.IsNullOrEmpty(varName)&&target!=null);
					
					if(!blockIsValid)
						{
							Log(LogType.Log,"The name and target must be set.");
						}
				}
			
			public override BlockReturn Run (BlockReturn param)
				{
					try
						{
							// Cleared so paths that fail before the conversion return null.
							value=null;
							// Created requires a Target, so there is no -self- fallback; a result
							// that does not implement plyMetaDataInterface becomes null and is
							// logged as an invalid target.
							plyCommon.plyMetaDataInterface po = target.RunAndGetSystemObject() as plyCommon.plyMetaDataInterface;
							if(po!=null)
								{
									plyCommon.plyMetaData _var = po.GetMetaData(varName);
									if(_var!=null)
										{
											if(_var.TryGetUnityObject(out value))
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
						
					return BlockReturn.Error;
				}
		}
//GetMeta_asUnityObject
}
