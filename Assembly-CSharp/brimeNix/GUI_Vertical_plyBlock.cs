/*
 * Opens an IMGUI vertical layout group and calls RunChildren inside it, so the controls of the
 * contained blocks stack top to bottom. Created converts the layout options once. The style is
 * looked up on the first Run, and a group without a style, or with a name FindStyle cannot find,
 * uses the default.
 */
using UnityEngine;

namespace brimeNix
{
	[plyBlockAttribute("GUI", "OnGUI", "Vertical Layout", BlockType.Container, ShowName = "GUI Vertical Layout",
		Description = "Begin a Vertical control group. All controls rendered inside this element will be placed vertically below each other. Can only be used in the OnGUI Event.",
		Order = 100, CustomStyle = "telviVia_ContainerPink")]
	public class GUI_Vertical_plyBlock : plyBlock
	{
		[plyBlockField("Options [optional]", SubName = "Layout Options",
			Description = "Specify extra layout properties. Any values passed in here will override settings defined by the style.")]
		public OnGUI_LayoutOption[] opts;
		
		[plyBlockField("Style Name [optional]", SubName = "Style Name - String",
			Description = "Style to use from current Skin. If not set then the default style for this GUI control type will be used.")]
		public string styleName = "";
		/// <summary>
		/// Remains empty when opts is null, so BeginVertical always gets an options array.
		/// </summary>
		GUILayoutOption[] layoutOpts = new GUILayoutOption[ 0 ];

		GUIStyle style;
		/// <summary>
		/// Set before the lookup, so the style name is resolved at most once.
		/// </summary>
		bool inited;
		
		public override void Created()
		{
			stopAllOnError = false;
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
			
			if(style != null)
			{
				GUILayout.BeginVertical(style, layoutOpts);
			}
			else
			{
				GUILayout.BeginVertical(layoutOpts);
			}
			
			// Runs between BeginVertical and EndVertical, so the contained controls are placed
			// inside this group.
			RunChildren();
			
			// Closes the group opened above. The Begin and End calls must stay paired within the
			// same call.
			GUILayout.EndVertical();
			
			return BlockReturn.OK;
		}
	}
}
