/*
 * Wraps the contained blocks in an automatically laid out IMGUI scroll view. Created converts the
 * layout options once. Each Run opens the view, calls RunChildren so their controls are laid out
 * inside it, and then closes the view. The scroll offset lives in this block between calls, so the
 * view keeps its position from frame to frame.
 */
using UnityEngine;

namespace brimeNix
{
	[plyBlockAttribute("GUI", "OnGUI", "Scroll View", BlockType.Container, ShowName = "GUI Scroll View",
		Description = "Begin an automatically laid out scroll view. Automatically laid out scroll views will take whatever content you have inside them and display normally. If it doesn't fit, scrollbars will appear. Can only be used in the OnGUI Event.",
		Order = 100, CustomStyle = "telviVia_ContainerPink")]
	public class GUI_ScrollView_plyBlock : plyBlock
	{
		[plyBlockField("Always show Horizontal", SubName = "Horizontal - Boolean",
			Description = "Always show the horizontal scroll bar?")]
		public bool alwaysShowHorizontal;
		
		[plyBlockField("Always show Vertical" , SubName = "Vertical - Boolean",
			Description = "Always show the vertical scroll bar?")]
		public bool alwaysShowVertical;
		
		[plyBlockField("Options [optional]", SubName = "Layout Options",
			Description = "Specify extra layout properties. Any values passed in here will override settings defined by the style.")]
		public OnGUI_LayoutOption[] opts;
		
		/// <summary>
		/// Holds the scroll offset across OnGUI calls. BeginScrollView returns the new offset after
		/// user input, and without storing it here the view would jump back to the top-left every
		/// frame.
		/// </summary>
		Vector2 scroll = Vector2.zero;
		GUILayoutOption[] layoutOpts = new GUILayoutOption[0];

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
			scroll = GUILayout.BeginScrollView(scroll, alwaysShowHorizontal, alwaysShowVertical, layoutOpts);				
			RunChildren();			
			// Must follow BeginScrollView in the same call, so that the Begin and End calls stay
			// paired in the layout.
			GUILayout.EndScrollView();
			
			return BlockReturn.OK;
		}
	}
}
