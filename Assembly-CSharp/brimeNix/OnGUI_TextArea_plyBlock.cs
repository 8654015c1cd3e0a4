/*
 * Draws a multi-line IMGUI text area bound to a String plyVar_Value variable. Created converts the
 * layout options once. The style is looked up on the first Run. Each Run then resolves the
 * variable, forces it to String and turns a null value into an empty string. It passes the text
 * and maxLen to GUILayout.TextArea and stores the returned text back. When the variable cannot be
 * resolved, Run logs an error, marks the block invalid and returns Error.
 */
using UnityEngine;

namespace brimeNix
{
	[plyBlockAttribute("GUI", "OnGUI", "Text Area", BlockType.Action, ShowName = "GUI Text Area",
		Description = "A multi-line text field where the user can edit a string. Can only be used in the OnGUI Event.",
		Order = 100)]
	public class OnGUI_TextArea_plyBlock : plyBlock
	{
		[plyBlockField("with value =", SubName = "Variable", ShowValue = true, ShowName = true,
			Description = "The variable to update with the text entered. This should be a String type variable.")] 
		public plyVar_Value targetVar;
		
		/// <summary>
		/// Upper limit on the number of characters the user can type into the area.
		/// </summary>
		[plyBlockField("Max Length", SubName = "Max Length - Integer",
			Description = "The maximum length of the string.")]
		public int maxLen = 100;
		
		[plyBlockField("Options [optional]", SubName = "Layout Options",
			Description = "Specify extra layout properties. Any values passed in here will override settings defined by the style.")]
		public OnGUI_LayoutOption[] opts;
		
		[plyBlockField("Style Name [optional]", SubName = "Style Name - String",
			Description = "Style to use from current Skin. If not set then the default style for this GUI control type will be used.")]
		public string styleName = "";
		/// <summary>
		/// Stays empty when opts is null, so TextArea always receives an options array.
		/// </summary>
		GUILayoutOption[] layoutOpts = new GUILayoutOption[ 0 ];

		GUIStyle style;
		/// <summary>
		/// Set before the lookup, so an unknown style name is tried only once.
		/// </summary>
		bool inited;
		
		public override void Created()
		{
			stopAllOnError = true;
			blockIsValid = true;
			
			if(opts != null)
			{
				layoutOpts = new GUILayoutOption[ opts.Length ];
				
				for(var i = 0; i < opts.Length; i++)
				{
					layoutOpts[i] = opts[i].ToGUILayoutOption();
				}
			}
		}
		
		public override BlockReturn Run(BlockReturn param)
		{
			if(!inited)
			{
				inited = true;
				
				if(!string.IsNullOrEmpty(styleName))
				{
					style = GUI.skin.FindStyle(styleName);
				}
			}
			
			var v = targetVar.RunAndGetVariable();
			
			if(v != null)
			{
				v.type = VariableType.String;
				// Ensures TextArea is given a string even for a variable that has never held one.
				if(v.stringValue == null) v.stringValue = "";
				
				if(style != null)
				{	
					// Writing the result back each call is what stores the user's edits, since the
					// control returns the changed text.
					v.stringValue = GUILayout.TextArea(v.stringValue, maxLen, style, layoutOpts);
				}
				else
				{
					v.stringValue = GUILayout.TextArea(v.stringValue, maxLen, layoutOpts);
				}
				
				return BlockReturn.OK;
			}
			else
			{
				Log(UnityEngine.LogType.Error, "The variable could not be found.");
				blockIsValid = false;
				
				return BlockReturn.Error;
			}
		}
	}
}
