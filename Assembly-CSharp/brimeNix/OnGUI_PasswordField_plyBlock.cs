/*
 * Draws an IMGUI password field bound to a String plyVar_Value variable. Created converts the
 * layout options once. The style is looked up on the first Run. Each Run then resolves the
 * variable, forces it to String and replaces a null value with an empty string. It passes the text
 * with the mask character and maximum length to GUILayout.PasswordField and writes the edited text
 * back. A variable that cannot be resolved is logged as an error, marks the block invalid and
 * makes Run return Error.
 */
using UnityEngine;

namespace brimeNix
{
	[plyBlockAttribute("GUI", "OnGUI", "Password Field", BlockType.Action, ShowName = "GUI Password Field",
		Description = "A text field where the user can enter a password. Can only be used in the OnGUI Event.",
		Order = 100)]
	public class OnGUI_PasswordField_plyBlock : plyBlock
	{
		[plyBlockField("with value =", SubName = "Variable", ShowValue = true, ShowName = true,
			Description = "The variable to update with the text entered. This should be a String type variable.")] 
		public plyVar_Value targetVar;
		
		/// <summary>
		/// Character shown in place of each typed character.
		/// </summary>
		[plyBlockField("Mask", SubName = "Mask - Char",
			Description = "Character to mask the password with.")]
		public char maskChar = '*';
		
		/// <summary>
		/// Upper limit on the number of characters the user can type into the field.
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
		GUILayoutOption[] layoutOpts = new GUILayoutOption[ 0 ];

		GUIStyle style;
		/// <summary>
		/// Set before FindStyle, so the style name is resolved at most once.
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
				// Guarantees the field always receives a string, including on the first call for a
				// variable that has never been set.
				if(v.stringValue == null) v.stringValue = "";
				
				if(style != null)
				{	
					// The returned string is the edited text, so assigning it back keeps the
					// variable in step with what the user typed.
					v.stringValue = GUILayout.PasswordField(v.stringValue, maskChar, maxLen, style, layoutOpts);
				}
				else
				{
					v.stringValue = GUILayout.PasswordField(v.stringValue, maskChar, maxLen, layoutOpts);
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
