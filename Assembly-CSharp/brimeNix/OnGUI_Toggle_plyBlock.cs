/*
 * Draws an IMGUI on/off toggle bound to a Boolean plyVar_Value variable. Created converts the
 * optional content and layout options once. The style is looked up on the first Run. Each Run then
 * resolves the variable, forces it to Bool and passes boolValue in as the current state. It stores
 * the state GUILayout.Toggle returns, so a click flips the variable. An unresolved variable is
 * logged as an error, marks the block invalid and makes Run return Error.
 */
using UnityEngine;

namespace brimeNix
{
	[plyBlockAttribute("GUI", "OnGUI", "Toggle", BlockType.Action, ShowName = "GUI Toggle",
		Description = "An on/ off toggle button. Can only be used in the OnGUI Event.",
		Order = 100)]
	public class OnGUI_Toggle_plyBlock : plyBlock
	{
		[plyBlockField("with value =", SubName = "Variable", ShowValue = true, ShowName = true,
			Description = "The variable to update with the selected state. This should be a Boolean type variable.")] 
		public plyVar_Value targetVar;
		
		[plyBlockField("Content [optional]", SubName = "GUIContent",
			Description = "The content (text, image and/ or tooltip) to display in this control.")]
		public OnGUI_Content content;
		
		[plyBlockField("Options [optional]", SubName = "Layout Options",
			Description = "Specify extra layout properties. Any values passed in here will override settings defined by the style.")]
		public OnGUI_LayoutOption[] opts;
		
		[plyBlockField("Style Name [optional]", SubName = "Style Name - String",
			Description = "Style to use from current Skin. If not set then the default style for this GUI control type will be used.")]
		public string styleName = "";
		/// <summary>
		/// Kept as an empty array when opts is null, so Toggle never receives null options.
		/// </summary>
		GUILayoutOption[] layoutOpts = new GUILayoutOption[ 0 ];

		GUIContent guiContent;
		GUIStyle style;
		/// <summary>
		/// Set before the lookup, so an unresolvable style name is not searched for again.
		/// </summary>
		bool inited;
		
		public override void Created()
		{
			stopAllOnError = true;
			blockIsValid = true;
			
			// Without content, the toggle draws with an empty label.
			guiContent = content == null ? 
				new GUIContent("") : content.ToGUIContent();
			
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
				// Forces the variable to Bool on every call, so boolValue is the field the toggle
				// reads and updates.
				v.type = VariableType.Bool;
				
				if(style != null)
				{
					// For example, if boolValue is false and the user clicks the toggle, Toggle
					// returns true, which is written back here.
					v.boolValue = GUILayout.Toggle(v.boolValue, guiContent, style, layoutOpts);
				}
				else
				{
					v.boolValue = GUILayout.Toggle(v.boolValue, guiContent, layoutOpts);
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
