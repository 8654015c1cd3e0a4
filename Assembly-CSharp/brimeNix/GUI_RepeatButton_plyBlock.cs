/*
 * Draws an IMGUI layout repeat button and calls RunChildren on each call where
 * GUILayout.RepeatButton reports the button as held. This differs from a plain button, which fires
 * once per click. The children can therefore run on many OnGUI calls during a single press.
 * Content and layout options are converted once in Created. The named style is looked up on the
 * first Run, and the default style is used when no style name is given or FindStyle finds nothing.
 */
using UnityEngine;

namespace brimeNix
{
	[plyBlockAttribute("GUI", "OnGUI", "Repeat Button", BlockType.Container, ShowName = "GUI Repeat Button",
		Description = "Draw a Button. Will execute the contained blocks as long as the user holds down the mouse after having pressed down over it. Can only be used in the OnGUI Event.",
		Order = 100, CustomStyle = "telviVia_ContainerPink")]
	public class GUI_RepeatButton_plyBlock : plyBlock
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
		/// Left empty when opts is null, so RepeatButton never receives a null options array.
		/// </summary>
		GUILayoutOption[] layoutOpts = new GUILayoutOption[ 0 ];

		GUIContent guiContent;
		GUIStyle style;
		/// <summary>
		/// Set before FindStyle runs, so a failed lookup is not retried and the default style stays
		/// in use.
		/// </summary>
		bool inited;
		
		public override void Created()
		{
			stopAllOnError = false;
			blockIsValid = true;
			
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
				// Returns true on each GUI event while the mouse stays down on the button, not
				// only on release.
				if(GUILayout.RepeatButton(guiContent, style, layoutOpts))
				{
					RunChildren();
				}
			}
			else
			{
				if(GUILayout.RepeatButton(guiContent, layoutOpts))
				{
					RunChildren();
				}
			}
			
			return BlockReturn.OK;
		}
	}
}
