/*
 * Each class here is a block that reads one named variable from a telviVia object and exposes it
 * as its own typed value. The first four classes look the name up with GetLocalVariable and the
 * rest with GetTempVariable; apart from that and the conversion call, they all share one shape.
 * Created checks once that a name is set and stores the result in blockIsValid. Run picks the
 * target (the target field, or owningBlox when it is unset), finds the variable, converts it into
 * the inherited value field, and returns OK; any failure is logged with the variable name and
 * returns Error.
 */
using UnityEngine;
using System;

namespace brimeNix
{
	#region local - by type
	/// <summary>
	/// Reads a local variable as a bool. ReturnValueType in the attribute names the same Bool_Value
	/// type the class derives from, and Run leaves its result in the inherited value field.
	/// </summary>
	[plyBlock("Variables", "Local Variables", "Get Local Bool", BlockType.Variable, Order=81, ShowIcon="local", CustomStyle="telviVia_VarYellowDark", ReturnValueString="Return - Boolean", ReturnValueType=typeof(brimeNix.Bool_Value),
	          Description="Return the value of a local variable as Boolean.")]
	public class GetLocalVar_asBool_plyBlock : brimeNix.Bool_Value
	{
		/// <summary>
		/// Passed unchanged to GetLocalVariable as the lookup key. It defaults to "var", so a newly
		/// made block passes the Created check until the name is cleared.
		/// </summary>
		[plyBlockField("Get", SubName="Variable Name - String", 
		          ShowValue=true, ShowName=false, CustomValueStyle="telviVia_BoldLabel", Description="Name of a local variable.")]
		public string varName = "var";
		
		/// <summary>
		/// Optional source object. When it is null, Run reads from owningBlox. When it is set, Run
		/// evaluates it through RunAndGettelviVia on every call, so the object it resolves to can
		/// differ between runs.
		/// </summary>
		[plyBlockField("in", ShowAfterField="as Boolean", SubName="Target - telviVia Object", ShowName=true, EmptyValueName="-self-", Description="The telviVia Object in which to get the variable. You may leave this unset to get the value of a local variable of the current Blox object (Self telviVia).")]
		public telviVia_Value target = null;

		/// <summary>
		/// Checks the name once. A null or empty name sets blockIsValid to false and logs an error.
		/// A name made only of spaces is not rejected here.
		/// </summary>
		public override void Created()
		{
			blockIsValid = !string.IsNullOrEmpty(varName);

			if (!blockIsValid)
				Log (LogType.Error, "The Variable Name must be set.");
		}
		
		#region Block Methods
		public override BlockReturn Run(BlockReturn param)
		{
			try
			{
				// Resetting value first means the missing-target, missing-variable and exception
				// paths end with false. A failed TryGetBool still writes value through its out
				// parameter, so after a conversion failure value holds whatever that call wrote.
				value=false;
				
				// Example: with target unset on a block owned by object A, the variable is read
				// from A. With target set to a block that resolves to B, it is read from B
				// instead.
				telviVia t = (target==null ? owningBlox : target.RunAndGettelviVia());
				
				// A null can come from owningBlox or from RunAndGettelviVia. Both cases are
				// reported with the same invalid-target message.
				if(t!=null)
				{
					// A null result means the target has no local variable with this name. It is
					// reported separately from a failed conversion.
					plyVar v = t.GetLocalVariable(varName);
					
					if(v!=null)
					{
						// This is the only path that returns OK. The error message includes
						// v.type, so the log shows what the stored value actually was when it
						// cannot be read as a bool.
						if(v.TryGetBool(out value))
							return BlockReturn.OK;
						else
							Log (LogType.Error, "The variable value can't be converted ["+varName+"] ["+v.type+"]");
					}
					else
					{
						Log (LogType.Error, "The variable could not be found [" + varName + "]");
					}
				}
				else
				{
					Log (LogType.Error, "The Target is invalid [" + varName + "]" );
				}
			}
			catch(Exception e)
			{
				// An exception from resolving the target, from the lookup or from the conversion
				// is logged by its message only and becomes an Error return instead of
				// propagating.
				Log (LogType.Error, e.Message);
			}
			
			// Every failure path reaches this line, including the one after the catch.
			return BlockReturn.Error;
		}
		#endregion
	}
	
	/// <summary>
	/// Same flow as the local bool block, but the value is read as a Component. On failure the
	/// value is null unless TryGetComponent wrote something else.
	/// </summary>
	[plyBlock("Variables", "Local Variables", "Get Local Component", BlockType.Variable, Order=81, ShowIcon="local", CustomStyle="telviVia_VarYellowDark", ReturnValueString="Return - Component", ReturnValueType=typeof(brimeNix.Component_Value),
	          Description="Return the value of a local variable as Component.")]
	public class GetLocalVar_asComponent_plyBlock : brimeNix.Component_Value
	{
		[plyBlockField("Get", SubName="Variable Name - String", 
		          ShowValue=true, ShowName=false, CustomValueStyle="telviVia_BoldLabel", Description="Name of a local variable.")]
		public string varName = "var";
		
		[plyBlockField("in", ShowAfterField="as Component", SubName="Target - telviVia Object", ShowName=true, EmptyValueName="-self-", Description="The telviVia Object in which to get the variable. You may leave this unset to get the value of a local variable of the current Blox object (Self telviVia).")]
		public telviVia_Value target = null;

		public override void Created()
		{
			blockIsValid = !string.IsNullOrEmpty(varName);

			if (!blockIsValid)
				Log (LogType.Error, "The Variable Name must be set.");
		}
		
		#region Block Methods
		public override BlockReturn Run(BlockReturn param)
		{
			try
			{
				// With the null reset, callers see a null Component when the target or the
				// variable is missing.
				value=null;
				
				telviVia t = (target==null ? owningBlox : target.RunAndGettelviVia());
				
				if(t!=null)
				{
					plyVar v = t.GetLocalVariable(varName);
					
					if(v!=null)
					{
						// TryGetComponent decides whether the stored value can be read as a
						// Component. Its out write lands directly in value.
						if(v.TryGetComponent(out value))
							return BlockReturn.OK;
						else
							Log (LogType.Error, "The variable value can't be converted ["+varName+"] ["+v.type+"]");
					}
					else
					{
						Log (LogType.Error, "The variable could not be found [" + varName + "]");
					}
				}
				else
				{
					Log (LogType.Error, "The Target is invalid [" + varName + "]");
				}
			}
			catch(Exception e)
			{
				Log (LogType.Error, e.Message);
			}
			
			return BlockReturn.Error;
		}
		#endregion
	}
	
	/// <summary>
	/// Local-variable read as a float. The flow is unchanged, and the reset value is 0.
	/// </summary>
	[plyBlock("Variables", "Local Variables", "Get Local Float", BlockType.Variable, Order=81, ShowIcon="local", CustomStyle="telviVia_VarYellowDark", ReturnValueString="Return - Float", ReturnValueType=typeof(brimeNix.Float_Value),
	          Description="Return the value of a local variable as Float.")]
	public class GetLocalVar_asFloat_plyBlock : brimeNix.Float_Value
	{
		[plyBlockField("Get", SubName="Variable Name - String", 
		          ShowValue=true, ShowName=false, CustomValueStyle="telviVia_BoldLabel", Description="Name of a local variable.")]
		public string varName = "var";
		
		[plyBlockField("in", ShowAfterField="as Float", SubName="Target - telviVia Object", ShowName=true, EmptyValueName="-self-", Description="The telviVia Object in which to get the variable. You may leave this unset to get the value of a local variable of the current Blox object (Self telviVia).")]
		public telviVia_Value target = null;

		public override void Created()
		{
			blockIsValid = !string.IsNullOrEmpty(varName);

			if (!blockIsValid)
				Log (LogType.Error, "The Variable Name must be set.");
		}
		
		#region Block Methods
		public override BlockReturn Run(BlockReturn param)
		{
			try
			{
				// On failure the float default is 0.0f. A conversion failure leaves whatever
				// TryGetFloat wrote.
				value=0.0f;
				
				telviVia t = (target==null ? owningBlox : target.RunAndGettelviVia());
				
				if(t!=null)
				{
					plyVar v = t.GetLocalVariable(varName);
					
					if(v!=null)
					{
						// Only a successful TryGetFloat returns OK. Otherwise the variable's type
						// is logged next to its name.
						if(v.TryGetFloat(out value))
							return BlockReturn.OK;
						else
							Log (LogType.Error, "The variable value can't be converted ["+varName+"] ["+v.type+"]");
					}
					else
					{
						Log (LogType.Error, "The variable could not be found [" + varName + "]");
					}
				}
				else
				{
					Log (LogType.Error, "The Target is invalid [" + varName + "]" );
				}
			}
			catch(Exception e)
			{
				Log (LogType.Error, e.Message);
			}
			
			return BlockReturn.Error;
		}
		#endregion
	}
	
	/// <summary>
	/// Local-variable read as an int, with 0 as the reset value.
	/// </summary>
	[plyBlock("Variables", "Local Variables", "Get Local Int", BlockType.Variable, Order=81, ShowIcon="local", CustomStyle="telviVia_VarYellowDark", ReturnValueString="Return - Integer", ReturnValueType=typeof(brimeNix.Int_Value),
	          Description="Return the value of a local variable as Integer.")]
	public class GetLocalVar_asInt_plyBlock : brimeNix.Int_Value
	{
		[plyBlockField("Get", SubName="Variable Name - String", 
		          ShowValue=true, ShowName=false, CustomValueStyle="telviVia_BoldLabel", Description="Name of a local variable.")]
		public string varName = "var";
		
		[plyBlockField("in", ShowAfterField="as Integer", SubName="Target - telviVia Object", ShowName=true, EmptyValueName="-self-", Description="The telviVia Object in which to get the variable. You may leave this unset to get the value of a local variable of the current Blox object (Self telviVia).")]
		public telviVia_Value target = null;

		public override void Created()
		{
			blockIsValid = !string.IsNullOrEmpty(varName);

			if (!blockIsValid)
				Log (LogType.Error, "The Variable Name must be set.");
		}
		
		#region Block Methods
		public override BlockReturn Run(BlockReturn param)
		{
			try
			{
				// The result is 0 when the target or the variable is missing or an exception is
				// thrown.
				value=0;
				
				telviVia t = (target==null ? owningBlox : target.RunAndGettelviVia());
				
				if(t!=null)
				{
					plyVar v = t.GetLocalVariable(varName);
					
					if(v!=null)
					{
						// TryGetInt fills value. Whether a stored float or string converts is
						// decided inside that call, not here.
						if(v.TryGetInt(out value))
							return BlockReturn.OK;
						else
							Log (LogType.Error, "The variable value can't be converted ["+varName+"] ["+v.type+"]");
					}
					else
					{
						Log (LogType.Error, "The variable could not be found [" + varName + "]");
					}
				}
				else
				{
					Log (LogType.Error, "The Target is invalid [" + varName + "]");
				}
			}
			catch(Exception e)
			{
				Log (LogType.Error, e.Message);
			}
			
			return BlockReturn.Error;
		}
		#endregion
	}
	#endregion
	
	#region temp - by type
	/// <summary>
	/// First of the temp group. It matches the local bool block except that the lookup uses
	/// GetTempVariable and Order is 82 instead of 81.
	/// </summary>
	[plyBlock("Variables", "Temp Variables", "Get Temp Bool", BlockType.Variable, Order=82, ShowIcon="temp", CustomStyle="telviVia_VarYellowDark", ReturnValueString="Return - Boolean", ReturnValueType=typeof(brimeNix.Bool_Value),
	          Description="Return the value of a Temp variable as Boolean.")]
	public class GetTempVar_asBool_plyBlock : brimeNix.Bool_Value
	{
		[plyBlockField("Get", SubName="Variable Name - String", 
		          ShowValue=true, ShowName=false, CustomValueStyle="telviVia_BoldLabel", Description="Name of a Temp variable.")]
		public string varName = "var";

		/// <summary>
		/// An unset target means the temp variables of owningBlox are read.
		/// </summary>
		[plyBlockField("in", ShowAfterField="as Boolean", SubName="Target - telviVia Object", ShowName=true, EmptyValueName="-self-", Description="The telviVia Object in which to get the variable. You may leave this unset to get the value of a Temp variable of the current Blox object (Self telviVia).")]
		public telviVia_Value target = null;
		
		public override void Created()
		{
			blockIsValid = !string.IsNullOrEmpty(varName);
			if (!blockIsValid)
				Log (LogType.Error, "The Variable Name must be set.");
		}
		
		#region Block Methods
		public override BlockReturn Run(BlockReturn param)
		{
			try
			{
				// The reset to false covers the missing-target, missing-variable and exception
				// paths.
				value=false;
				
				telviVia t = (target==null ? owningBlox : target.RunAndGettelviVia());
				
				if(t!=null)
				{
					// Searches temp variables only. A local variable with the same name is not
					// found here.
					plyVar v = t.GetTempVariable(varName);
					
					if(v!=null)
					{
						// A successful conversion returns OK at once. A failed one falls through
						// to the Error return below.
						if(v.TryGetBool(out value))
							return BlockReturn.OK;
						else
							Log (LogType.Error, "The variable value can't be converted ["+varName+"] ["+v.type+"]");
					}
					else
					{
						Log (LogType.Error, "The variable could not be found [" + varName + "]");
					}
				}
				else
				{
					Log (LogType.Error, "The Target is invalid [" + varName + "]" );
				}
			}
			catch(Exception e)
			{
				Log (LogType.Error, e.Message);
			}
			
			return BlockReturn.Error;
		}

		#endregion
	}

	/// <summary>
	/// Temp read as a Color. This block does not reset value before the lookup. It sets Color.black
	/// after the try block instead, and that line runs only on failure because success returns
	/// first.
	/// </summary>
	[plyBlock("Variables", "Temp Variables", "Get Temp Color", BlockType.Variable, Order=82, ShowIcon="temp", CustomStyle="telviVia_VarYellowDark", ReturnValueString="Return - Color", ReturnValueType=typeof(brimeNix.Color_Value),
	          Description="Return the value of a Temp variable as Color.")]
	public class GetTempVar_asColor_plyBlock : brimeNix.Color_Value
	{
		[plyBlockField("Get", SubName="Variable Name - String", 
		          ShowValue=true, ShowName=false, CustomValueStyle="telviVia_BoldLabel", Description="Name of a Temp variable.")]
		public string varName = "var";
		
		[plyBlockField("in", ShowAfterField="as Color", SubName="Target - telviVia Object", ShowName=true, EmptyValueName="-self-", Description="The telviVia Object in which to get the variable. You may leave this unset to get the value of a Temp variable of the current Blox object (Self telviVia).")]
		public telviVia_Value target = null;

		public override void Created()
		{
			blockIsValid = !string.IsNullOrEmpty(varName);
			if (!blockIsValid)
				Log (LogType.Error, "The Variable Name must be set.");
		}
		
		#region Block Methods
		public override BlockReturn Run(BlockReturn param)
		{
			try
			{
				// Get the telviVia Object - can be set by the variable field or use self
				telviVia t = (target==null ? owningBlox : target.RunAndGettelviVia());
				
				// Make sure it is not null
				if(t!=null)
				{
					// Get the variable
					plyVar v = t.GetTempVariable(varName);
					
					if(v!=null)
					{
						// TryGetColor writes value through out. On success that write is the
						// result.
						if(v.TryGetColor(out value))
							return BlockReturn.OK;
						else
							Log (LogType.Error, "The variable value can't be converted ["+varName+"] ["+v.type+"]");
					}
					else
					{
						Log (LogType.Error, "The variable could not be found [" + varName + "]");
					}
				}
				else
				{
					Log (LogType.Error, "The Target is invalid [" + varName + "]");
				}
			}
			catch(Exception e)
			{
				Log (LogType.Error, e.Message);
			}
			
			// Failure default. It replaces anything a failed TryGetColor wrote, so every Error
			// return leaves black.
			value=Color.black;
			
			return BlockReturn.Error;
		}
		#endregion
	}
	
	/// <summary>
	/// Temp read as a Component, null on failure, with the same structure as the local Component
	/// block.
	/// </summary>
	[plyBlock("Variables", "Temp Variables", "Get Temp Component", BlockType.Variable, Order=82, ShowIcon="temp", CustomStyle="telviVia_VarYellowDark", ReturnValueString="Return - Component", ReturnValueType=typeof(brimeNix.Component_Value),
	          Description="Return the value of a Temp variable as Component.")]
	public class GetTempVar_asComponent_plyBlock : brimeNix.Component_Value
	{
		[plyBlockField("Get", SubName="Variable Name - String", 
		          ShowValue=true, ShowName=false, CustomValueStyle="telviVia_BoldLabel", Description="Name of a Temp variable.")]
		public string varName = "var";

		[plyBlockField("in", ShowAfterField="as Component", SubName="Target - telviVia Object", ShowName=true, EmptyValueName="-self-", Description="The telviVia Object in which to get the variable. You may leave this unset to get the value of a Temp variable of the current Blox object (Self telviVia).")]
		public telviVia_Value target = null;

		public override void Created()
		{
			blockIsValid = !string.IsNullOrEmpty(varName);
			if (!blockIsValid)
				Log (LogType.Error, "The Variable Name must be set.");
		}
		
		#region Block Methods
		public override BlockReturn Run(BlockReturn param)
		{
			try
			{
				// The null reset gives callers a null Component when the target or the variable is
				// missing.
				value=null;
				
				telviVia t = (target==null ? owningBlox : target.RunAndGettelviVia());
				
				if(t!=null)
				{
					plyVar v = t.GetTempVariable(varName);
					
					if(v!=null)
					{
						// If the stored value cannot be read as a Component, the message shows
						// both the name and v.type.
						if(v.TryGetComponent(out value))
							return BlockReturn.OK;
						else
							Log (LogType.Error, "The variable value can't be converted ["+varName+"] ["+v.type+"]");
					}
					else
					{
						Log (LogType.Error, "The variable could not be found [" + varName + "]");
					}
				}
				else
				{
					Log (LogType.Error, "The Target is invalid [" + varName + "]");
				}
			}
			catch(Exception e)
			{
				Log (LogType.Error, e.Message);
			}
			
			return BlockReturn.Error;
		}
		#endregion
	}
	
	/// <summary>
	/// Temp read as a float, with 0.0f as the reset value.
	/// </summary>
	[plyBlock("Variables", "Temp Variables", "Get Temp Float", BlockType.Variable, Order=82, ShowIcon="temp", CustomStyle="telviVia_VarYellowDark", ReturnValueString="Return - Float", ReturnValueType=typeof(brimeNix.Float_Value),
	          Description="Return the value of a Temp variable as Float.")]
	public class GetTempVar_asFloat_plyBlock : brimeNix.Float_Value
	{
		[plyBlockField("Get", SubName="Variable Name - String", 
		          ShowValue=true, ShowName=false, CustomValueStyle="telviVia_BoldLabel", Description="Name of a Temp variable.")]
		public string varName = "var";
		
		[plyBlockField("in", ShowAfterField="as Float", SubName="Target - telviVia Object", ShowName=true, EmptyValueName="-self-", Description="The telviVia Object in which to get the variable. You may leave this unset to get the value of a Temp variable of the current Blox object (Self telviVia).")]
		public telviVia_Value target = null;

		public override void Created()
		{
			blockIsValid = !string.IsNullOrEmpty(varName);
			if (!blockIsValid)
				Log (LogType.Error, "The Variable Name must be set.");
		}
		
		#region Block Methods
		public override BlockReturn Run(BlockReturn param)
		{
			try
			{
				// A missing target or variable, or an exception, leaves 0.0f.
				value=0.0f;
				
				telviVia t = (target==null ? owningBlox : target.RunAndGettelviVia());
				
				if(t!=null)
				{
					plyVar v = t.GetTempVariable(varName);
					
					if(v!=null)
					{
						// The result of TryGetFloat alone decides between OK and the conversion
						// error.
						if(v.TryGetFloat(out value))
							return BlockReturn.OK;
						else
							Log (LogType.Error, "The variable value can't be converted ["+varName+"] ["+v.type+"]");
					}
					else
					{
						Log (LogType.Error, "The variable could not be found [" + varName + "]");
					}
				}
				else
				{
					Log (LogType.Error, "The Target is invalid [" + varName + "]");
				}
			}
			catch(Exception e)
			{
				Log (LogType.Error, e.Message);
			}
			
			return BlockReturn.Error;
		}

		#endregion
	}
	
	/// <summary>
	/// Temp read as a GameObject. It resets to null before the lookup, unlike the Color, Rect,
	/// String and UnityObject blocks, which assign their default after failure.
	/// </summary>
	[plyBlock("Variables", "Temp Variables", "Get Temp GameObject", BlockType.Variable, Order=82, ShowIcon="temp", CustomStyle="telviVia_VarYellowDark", ReturnValueString="Return - GameObject", ReturnValueType=typeof(brimeNix.GameObject_Value),
	          Description="Return the value of a Temp variable as GameObject.")]
	public class GetTempVar_asGameObject_plyBlock : brimeNix.GameObject_Value
	{
		[plyBlockField("Get", SubName="Variable Name - String", 
		          ShowValue=true, ShowName=false, CustomValueStyle="telviVia_BoldLabel", Description="Name of a Temp variable.")]
		public string varName = "var";
		
		[plyBlockField("in", ShowAfterField="as GameObject", SubName="Target - telviVia Object", ShowName=true, EmptyValueName="-self-", Description="The telviVia Object in which to get the variable. You may leave this unset to get the value of a Temp variable of the current Blox object (Self telviVia).")]
		public telviVia_Value target = null;

		public override void Created()
		{
			blockIsValid = !string.IsNullOrEmpty(varName);
			if (!blockIsValid)
				Log (LogType.Error, "The Variable Name must be set.");
		}
		
		#region Block Methods
		public override BlockReturn Run(BlockReturn param)
		{
			try
			{
				// Null is the value seen after a missing target or variable, or an exception.
				value=null;
				
				telviVia t = (target==null ? owningBlox : target.RunAndGettelviVia());
				
				if(t!=null)
				{
					plyVar v = t.GetTempVariable(varName);
					
					if(v!=null)
					{
						// TryGetGameObject writes value through out, and OK is returned only when
						// it reports success.
						if(v.TryGetGameObject(out value))
							return BlockReturn.OK;
						else
							Log (LogType.Error, "The variable value can't be converted ["+varName+"] ["+v.type+"]");
					}
					else
					{
						Log (LogType.Error, "The variable could not be found [" + varName + "]");
					}
				}
				else
				{
					Log (LogType.Error, "The Target is invalid [" + varName + "]");
				}
			}
			catch(Exception e)
			{
				Log (LogType.Error, e.Message);
			}
			
			return BlockReturn.Error;
		}
		#endregion
	}
	
	/// <summary>
	/// Temp read as an int, with 0 as the reset value.
	/// </summary>
	[plyBlock("Variables", "Temp Variables", "Get Temp Int", BlockType.Variable, Order=82, ShowIcon="temp", CustomStyle="telviVia_VarYellowDark", ReturnValueString="Return - Integer", ReturnValueType=typeof(brimeNix.Int_Value),
	          Description="Return the value of a Temp variable as Integer.")]
	public class GetTempVar_asInt_plyBlock : brimeNix.Int_Value
	{
		[plyBlockField("Get", SubName="Variable Name - String", 
		          ShowValue=true, ShowName=false, CustomValueStyle="telviVia_BoldLabel", Description="Name of a Temp variable.")]
		public string varName = "var";
		
		[plyBlockField("in", ShowAfterField="as Integer", SubName="Target - telviVia Object", ShowName=true, EmptyValueName="-self-", Description="The telviVia Object in which to get the variable. You may leave this unset to get the value of a Temp variable of the current Blox object (Self telviVia).")]
		public telviVia_Value target = null;

		public override void Created()
		{
			blockIsValid = !string.IsNullOrEmpty(varName);
			if (!blockIsValid)
				Log (LogType.Error, "The Variable Name must be set.");
		}
		
		#region Block Methods
		public override BlockReturn Run(BlockReturn param)
		{
			try
			{
				// The result is 0 when the target or the variable is missing or an exception is
				// thrown.
				value=0;
				
				telviVia t = (target==null ? owningBlox : target.RunAndGettelviVia());
				
				if(t!=null)
				{
					plyVar v = t.GetTempVariable(varName);
					
					if(v!=null)
					{
						// TryGetInt fills value. A false result logs the stored type and returns
						// Error.
						if(v.TryGetInt(out value))
							return BlockReturn.OK;
						else
							Log (LogType.Error, "The variable value can't be converted ["+varName+"] ["+v.type+"]");
					}
					else
					{
						Log (LogType.Error, "The variable could not be found [" + varName + "]");
					}
				}
				else
				{
					Log (LogType.Error, "The Target is invalid [" + varName + "]");
				}
			}
			catch(Exception e)
			{
				Log (LogType.Error, e.Message);
			}
			
			return BlockReturn.Error;
		}
		#endregion
	}
	
	/// <summary>
	/// Temp read as a Rect. Like the Color block, its failure default is assigned after the try
	/// block instead of before the lookup.
	/// </summary>
	[plyBlock("Variables", "Temp Variables", "Get Temp Rect", BlockType.Variable, Order=82, ShowIcon="temp", CustomStyle="telviVia_VarYellowDark", ReturnValueString="Return - Rectangle", ReturnValueType=typeof(brimeNix.Rect_Value),
	          Description="Return the value of a Temp variable as Rectangle.")]
	public class GetTempVar_asRect_plyBlock : brimeNix.Rect_Value
	{
		[plyBlockField("Get", SubName="Variable Name - String", 
		          ShowValue=true, ShowName=false, CustomValueStyle="telviVia_BoldLabel", Description="Name of a Temp variable.")]
		public string varName = "var";

		[plyBlockField("in", ShowAfterField="as Rect", SubName="Target - telviVia Object", ShowName=true, EmptyValueName="-self-", Description="The telviVia Object in which to get the variable. You may leave this unset to get the value of a Temp variable of the current Blox object (Self telviVia).")]
		public telviVia_Value target = null;

		public override void Created()
		{
			blockIsValid = !string.IsNullOrEmpty(varName);
			if (!blockIsValid)
				Log (LogType.Error, "The Variable Name must be set.");
		}
		
		#region Block Methods
		public override BlockReturn Run(BlockReturn param)
		{
			try
			{
				// Get the telviVia Object - can be set by the variable field or use self
				telviVia t = (target==null ? owningBlox : target.RunAndGettelviVia());
				
				// Make sure it is not null
				if(t!=null)
				{
					// Get the variable
					plyVar v = t.GetTempVariable(varName);
					
					if(v!=null)
					{
						// On success the Rect written by TryGetRect is the result, and the default
						// below is skipped.
						if(v.TryGetRect(out value))
							return BlockReturn.OK;
						else
							Log (LogType.Error, "The variable value can't be converted ["+varName+"] ["+v.type+"]");
					}
					else
					{
						Log (LogType.Error, "The variable could not be found [" + varName + "]");
					}
				}
				else
				{
					Log (LogType.Error, "The Target is invalid [" + varName + "]");
				}
			}
			catch(Exception e)
			{
				Log (LogType.Error, e.Message);
			}
			
			// new Rect() has x, y, width and height all 0. Every Error return leaves this value.
			value=new Rect();
			
			return BlockReturn.Error;
		}
		#endregion
	}
	
	/// <summary>
	/// Temp read as a String. Unlike every other block here it has no conversion check, so any
	/// variable that is found counts as success.
	/// </summary>
	[plyBlock("Variables", "Temp Variables", "Get Temp String", BlockType.Variable, Order=82, ShowIcon="temp", CustomStyle="telviVia_VarYellowDark", ReturnValueString="Return - String", ReturnValueType=typeof(brimeNix.String_Value),
	          Description="Return the value of a Temp variable as String.")]
	public class GetTempVar_asString_plyBlock : brimeNix.String_Value
	{
		[plyBlockField("Get", SubName="Variable Name - String", 
		          ShowValue=true, ShowName=false, CustomValueStyle="telviVia_BoldLabel", Description="Name of a Temp variable.")]
		public string varName = "var";

		[plyBlockField("in", ShowAfterField="as String", SubName="Target - telviVia Object", ShowName=true, EmptyValueName="-self-", Description="The telviVia Object in which to get the variable. You may leave this unset to get the value of a Temp variable of the current Blox object (Self telviVia).")]
		public telviVia_Value target = null;

		public override void Created()
		{
			blockIsValid = !string.IsNullOrEmpty(varName);
			if (!blockIsValid)
				Log (LogType.Error, "The Variable Name must be set.");
		}
		
		#region Block Methods
		public override BlockReturn Run(BlockReturn param)
		{
			try
			{
				// Get the telviVia Object - can be set by the variable field or use self
				telviVia t = (target==null ? owningBlox : target.RunAndGettelviVia());
				
				// Make sure it is not null
				if(t!=null)
				{
					// Get the variable
					plyVar v = t.GetTempVariable(varName);
					
					// Once the variable exists, the only remaining failure is an exception, which
					// the catch handles.
					if(v!=null)
					{
						// Success
						value=v.ToString();
						return BlockReturn.OK;
					}
					else
					{
						Log (LogType.Error, "The variable could not be found [" + varName + "]");
					}
				}
				else
				{
					Log (LogType.Error, "The Target is invalid [" + varName + "]");
				}
			}
			catch(Exception e)
			{
				Log (LogType.Error, e.Message);
			}
			
			// An empty string is the result on every Error return.
			value="";
			
			return BlockReturn.Error;
		}
		#endregion
	}
	
	/// <summary>
	/// Temp read as a Unity.Object. On failure the default is assigned after the try block, as in
	/// the Color and Rect blocks.
	/// </summary>
	[plyBlock("Variables", "Temp Variables", "Get Temp Unity.Object", BlockType.Variable, Order=82, ShowIcon="temp", CustomStyle="telviVia_VarYellowDark", ReturnValueString="Return - Unity.Object", ReturnValueType=typeof(brimeNix.UnityObject_Value),
	          Description="Return the value of a Temp variable as Unity.Object.")]
	public class GetTempVar_asUnityObject_plyBlock : brimeNix.UnityObject_Value
	{
		[plyBlockField("Get", SubName="Variable Name - String", 
		          ShowValue=true, ShowName=false, CustomValueStyle="telviVia_BoldLabel", Description="Name of a Temp variable.")]
		public string varName = "var";

		[plyBlockField("in", ShowAfterField="as Unity.Object", SubName="Target - telviVia Object", ShowName=true, EmptyValueName="-self-", Description="The telviVia Object in which to get the variable. You may leave this unset to get the value of a Temp variable of the current Blox object (Self telviVia).")]
		public telviVia_Value target = null;
		
		public override void Created()
		{
			blockIsValid = !string.IsNullOrEmpty(varName);
			if (!blockIsValid)
				Log (LogType.Error, "The Variable Name must be set.");
		}
		
		#region Block Methods
		public override BlockReturn Run(BlockReturn param)
		{
			try
			{
				// Get the telviVia Object - can be set by the variable field or use self
				telviVia t = (target==null ? owningBlox : target.RunAndGettelviVia());
				
				// Make sure it is not null
				if(t!=null)
				{
					// Get the variable
					plyVar v = t.GetTempVariable(varName);
					
					if(v!=null)
					{
						// TryGetUnityObject decides whether the stored value is usable as a
						// Unity.Object and writes it through out.
						if(v.TryGetUnityObject(out value))
							return BlockReturn.OK;
						else
							Log (LogType.Error, "The variable value can't be converted ["+varName+"] ["+v.type+"]");
					}
					else
					{
						Log (LogType.Error, "The variable could not be found [" + varName + "]");
					}
				}
				else
				{
					Log (LogType.Error, "The Target is invalid [" + varName + "]");
				}
			}
			catch(Exception e)
			{
				Log (LogType.Error, e.Message);
			}
			
			// Failure default. It overwrites anything a failed TryGetUnityObject wrote, so every
			// Error return leaves null.
			value=null;
			
			return BlockReturn.Error;
		}
		#endregion
	}
	#endregion
}
