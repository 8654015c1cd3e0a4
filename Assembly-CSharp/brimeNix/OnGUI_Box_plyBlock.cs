/*
 * Draws a solid IMGUI box in the current layout each time Run is called. Created converts the
 * optional content and layout options once. Run looks up the named style on its first call,
 * because GUI.skin belongs to the GUI pass. When no style name is set, or FindStyle returns null,
 * the default box style is used. The box has no interaction, so Run always returns OK.
 */
using UnityEngine;

namespace brimeNix
{
	[plyBlockAttribute("GUI", "OnGUI", "Box", BlockType.Action, ShowName = "GUI Box",
		Description = "This will make a solid box. Can only be used in the OnGUI Event.",
		Order = 100)]
	public class OnGUI_Box_plyBlock : plyBlock
	{		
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
		/// Kept as an empty array when opts is null, so Box never receives null options.
		/// </summary>
		GUILayoutOption[] layoutOpts = new GUILayoutOption[ 0 ];

		GUIContent guiContent;
		GUIStyle style;
		/// <summary>
		/// Set before FindStyle, so an unknown style name is looked up just once and the default is
		/// used from then on.
		/// </summary>
		bool inited;
		
		public override void Created()
		{
			stopAllOnError = false;
			blockIsValid = true;
			
			// Missing content gives an empty box rather than an error.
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
			
			if(style != null)
			{
				GUILayout.Box(guiContent, style, layoutOpts);
			}
			else
			{
				GUILayout.Box(guiContent, layoutOpts);
			}
			
			return BlockReturn.OK;
		}
	}
}
