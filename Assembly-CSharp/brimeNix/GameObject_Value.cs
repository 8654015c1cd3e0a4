/*
 * Holds a GameObject as a block value and adds a block that reads a GameObject from a named
 * metaData entry. RunAndGetGameObject and RunAndGetValue run the block before returning its field,
 * which lets the metaData subclass fetch a fresh value on every read. Unlike the Component getter,
 * this one has no -self- fallback: Created marks it invalid unless both the name and the Target
 * are set, and Run uses the Target's result directly.
 */
using UnityEngine;


namespace brimeNix
{
#region GameObject
	[plyBlock (
		"Common",
		"Values", 
		"GameObject",
		BlockType.Variable, 
		Order=5,
		ReturnValueType=typeof(GameObject_Value),
		ReturnValueString="Return - GameObject",
		Description="A GameObject value.")]
		public class GameObject_Value:plyValue_Block
		{
			[plyBlockField("Value", ShowValue=true)]
				public GameObject value;

			public GameObject RunAndGetGameObject()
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

//GetMeta_asGameObject
	[plyBlock ("Variables", "metaData", "Get GameObject", BlockType.Variable, Order=85,
		ShowIcon="meta",
		CustomStyle="telviVia_VarYellowDark",
		ReturnValueString="Return - GameObject",
		ReturnValueType=typeof(GameObject_Value),
		Description="Return the value of a metaData entry as GameObject.")]
	public class GetMeta_asGameObject_plyBlock : GameObject_Value 
	{
		[plyBlockField ("in",
			ShowAfterField="as GameObject",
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
						value=null;
						// There is no null check on target here; Run relies on Created's
						// requirement, and any exception raised while evaluating the Target is
						// caught and logged below.
						plyCommon.plyMetaDataInterface po = target.RunAndGetSystemObject() as plyCommon.plyMetaDataInterface;
						if(po!=null)
							{
								plyCommon.plyMetaData _var = po.GetMetaData(varName);
								if(_var!=null)
									{
										// On success value holds the converted GameObject; on a
										// failed conversion the out argument still overwrites
										// value before the Error return.
										if(_var.TryGetGameObject(out value))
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
//GetMeta_asGameObject
}
