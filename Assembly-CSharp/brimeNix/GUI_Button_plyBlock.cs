/*
 * Draws an IMGUI layout button each time Run is called and calls RunChildren only when
 * GUILayout.Button reports a click. Created converts the designer-set content and layout options
 * into Unity objects once. Run looks up the named style on its first call, because GUI.skin is
 * read from inside the GUI pass. If no style name is set, or FindStyle returns null, the default
 * button style is used.
 */
using UnityEngine;

namespace brimeNix
{
	[plyBlockAttribute("GUI", "OnGUI", "Button", BlockType.Container, ShowName = "GUI Button",
		Description = "Draw a Button. Will execute the contained blocks if the button is pressed. Can only be used in the OnGUI Event.",
		Order = 100, CustomStyle = "telviVia_ContainerPink")]
	public class GUI_Button_plyBlock : plyBlock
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
		/// Stays this empty array when opts is null, so the Button call always gets a non-null
		/// options array.
		/// </summary>
		GUILayoutOption[] layoutOpts = new GUILayoutOption[ 0 ];

		GUIContent guiContent;
		GUIStyle style;
		/// <summary>
		/// Set before the lookup, so a style name that FindStyle cannot resolve is tried only once
		/// and style then stays null.
		/// </summary>
		bool inited;
		
		public override void Created()
		{
			stopAllOnError = false;
			blockIsValid = true;
			
			// With no content the button still draws, but with an empty label.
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
				if(GUILayout.Button(guiContent, style, layoutOpts))
				{
					RunChildren();
				}
			}
			else
			{
				if(GUILayout.Button(guiContent, layoutOpts))
				{
					RunChildren();
				}
			}
			
			return BlockReturn.OK;
		}
	}
}
