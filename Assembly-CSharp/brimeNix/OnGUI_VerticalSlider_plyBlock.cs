/*
 * Draws an IMGUI vertical slider bound to a Float plyVar_Value variable. Created converts the
 * layout options once. Each Run resolves the variable, forces it to Float, passes floatValue to
 * the slider and stores the returned value. When the variable cannot be resolved, Run writes an
 * error straight to the Unity console with a fixed prefix, marks the block invalid and returns
 * Error.
 */
using UnityEngine;

namespace brimeNix
{
	[plyBlockAttribute("GUI", "OnGUI", "Vertical Slider", BlockType.Action, ShowName = "GUI Vertical Slider",
		Description = "A slider the user can drag to change a value between a min and a max. Can only be used in the OnGUI Event.",
		Order = 100)]
	public class OnGUI_VerticalSlider_plyBlock : plyBlock
	{
		[plyBlockField("with value =", SubName = "Variable", ShowValue = true, ShowName = true,
			Description = "The variable to update with the selected value. This should be a Float type variable.")]
		public plyVar_Value targetVar;
		
		/// <summary>
		/// Value at the top of the slider, because GUILayout.VerticalSlider takes its top value
		/// first.
		/// </summary>
		[plyBlockField("Min", SubName = "min - Float",
			Description = "The minimum value.")]
		public float minValue;
		
		/// <summary>
		/// Value at the bottom. With the defaults, the slider runs from 0 at the top to 10 at the
		/// bottom.
		/// </summary>
		[plyBlockField("Max", SubName = "max - Float",
			Description = "The maximum value.")]
		public float maxValue = 10f;
		
		[plyBlockField("Options [optional]", SubName = "Layout Options",
			Description = "Specify extra layout properties. Any values passed in here will override settings defined by the style.")]
		public OnGUI_LayoutOption[] opts;
		
		/// <summary>
		/// Stays empty when opts is null, so VerticalSlider always receives an options array.
		/// </summary>
		GUILayoutOption[] layoutOpts = new GUILayoutOption[ 0 ];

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
			var v = targetVar.RunAndGetVariable();
			
			if(v != null)
			{
				v.type = VariableType.Float;				
				v.floatValue = GUILayout.VerticalSlider(v.floatValue, minValue, maxValue, layoutOpts);
				
				return BlockReturn.OK;
			}
			else
			{
				Debug.LogError("[GUI Vertical Slider] Block Error: The variable could not be found.");
				blockIsValid = false;
				
				return BlockReturn.Error;
			}
		}
	}
}
