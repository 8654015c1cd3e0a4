/*
 * Draws a single-line IMGUI text field bound to a String plyVar_Value variable. Created converts
 * the layout options once. The style is looked up on the first Run. Each Run then resolves the
 * variable, forces it to String and replaces null with an empty string. It passes the text and
 * maxLen to GUILayout.TextField and writes the returned text back. If the variable cannot be
 * resolved, Run logs an error, sets blockIsValid to false and returns Error.
 */
using UnityEngine;

namespace brimeNix
{
	[plyBlockAttribute("GUI", "OnGUI", "Text Field", BlockType.Action, ShowName = "GUI Text Field",
		Description = "A single-line text field where the user can edit a string. Can only be used in the OnGUI Event.",
		Order = 100)]
	public class OnGUI_TextField_plyBlock : plyBlock
	{
		[plyBlockField("with value =", SubName = "Variable", ShowValue = true, ShowName = true,
			Description = "The variable to update with the text entered. This should be a String type variable.")] 
		public plyVar_Value targetVar;
		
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
		/// <summary>
		/// Remains empty when opts is null, so TextField always gets a non-null options array.
		/// </summary>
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
				// Gives TextField a non-null string even before the variable has ever been
				// assigned.
				if(v.stringValue == null) v.stringValue = "";
				
				if(style != null)
				{	
					// The control returns the edited text, and storing it is what keeps the user's
					// typing.
					v.stringValue = GUILayout.TextField(v.stringValue, maxLen, style, layoutOpts);
				}
				else
				{
					v.stringValue = GUILayout.TextField(v.stringValue, maxLen, layoutOpts);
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
