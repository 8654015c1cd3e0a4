/*
 * Draws an IMGUI selection grid and stores the chosen index in a plyVar_Value variable. Created
 * converts the content list and layout options once. The style is looked up on the first Run. Each
 * Run resolves the variable and forces it to Int. It then passes the current intValue in as the
 * selection and writes back the index the grid returns. If the variable cannot be resolved, Run
 * logs an error, marks the block invalid and returns Error.
 */
using UnityEngine;

namespace brimeNix
{
	[plyBlockAttribute("GUI", "OnGUI", "Selection Grid", BlockType.Action, ShowName = "GUI Selection Grid",
		Description = "Draw a Selection Grid. The variable (Integer) will updated with the index of the selected item, starting at 0. Can only be used in the OnGUI Event.",
		Order = 100)]
	public class GUI_SelectionGrid_plyBlock : plyBlock
	{
		[plyBlockField("with value =", SubName = "Variable", ShowValue = true, ShowName = true,
			Description = "The variable to update with the selected value. This should be an Integer type variable.")] 
		public plyVar_Value targetVar;
		
		[plyBlockField("Contents", SubName = "GUIContent",
			Description = "The content (text, image and/ or tooltip) to display in this control.")]
		public OnGUI_Content[] content;
		
		/// <summary>
		/// Cells per row. For example, with 5 contents and xCount 3, the grid lays out one row of 3
		/// cells and a second row of 2.
		/// </summary>
		[plyBlockField("xCount", SubName = "xCount - Integer",
			Description = "How many elements to fit in the horizontal direction. The elements will be scaled to fit unless the style defines a fixedWidth to use. The height of the control will be determined from the number of elements.")]
		public int xCount = 3;
		
		[plyBlockField("Options [optional]", SubName = "Layout Options",
			Description = "Specify extra layout properties. Any values passed in here will override settings defined by the style.")]
		public OnGUI_LayoutOption[] opts;
		
		[plyBlockField("Style Name [optional]", SubName = "Style Name - String",
			Description = "Style to use from current Skin. If not set then the default style for this GUI control type will be used.")]
		public string styleName = "";

		GUILayoutOption[] layoutOpts = new GUILayoutOption[ 0 ];
		GUIContent[] guiContent;
		GUIStyle style;
		bool inited;
		
		public override void Created()
		{
			stopAllOnError = true;
			blockIsValid = true;
			// A null content list becomes an empty array, so SelectionGrid still gets a non-null
			// array.
			if(content == null)
			{
				guiContent = new GUIContent[0];
			}
			else
			{
				guiContent = new GUIContent[content.Length];
				for(var i = 0; i < content.Length; i++)
				{
					guiContent[i] = content[i].ToGUIContent();
				}
			}
			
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
			
			// Resolved on every call, so the grid always reads and writes the variable's current
			// value.
			var v = targetVar.RunAndGetVariable();
			
			if(v != null)
			{
				// Forces the variable to Int each time, so its intValue is the field the grid
				// reads and updates.
				v.type = VariableType.Int;
				
				if(style != null)
				{
					// The index starts at 0. For example, clicking the third cell writes 2.
					v.intValue = GUILayout.SelectionGrid(v.intValue, guiContent, xCount, style, layoutOpts);
				}
				else
				{
					v.intValue = GUILayout.SelectionGrid(v.intValue, guiContent, xCount, layoutOpts);
				}
				
				return BlockReturn.OK;
			}
			else
			{
				Log(UnityEngine.LogType.Error, "The variable could not be found.");
				// Marks the block invalid after logging, before the Error result is returned.
				blockIsValid = false;
				
				return BlockReturn.Error;
			}
		}
	}
}
