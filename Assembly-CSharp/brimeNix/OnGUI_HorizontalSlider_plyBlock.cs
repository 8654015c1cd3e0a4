/*
 * Draws an IMGUI horizontal slider bound to a plyVar_Value variable. Created converts the layout
 * options once. Each Run resolves the variable and forces it to Float. It then passes the current
 * floatValue to the slider and stores the value it returns. When the variable cannot be resolved,
 * Run logs an error, marks the block invalid and returns Error.
 */
using UnityEngine;

namespace brimeNix
{
	[plyBlockAttribute("GUI", "OnGUI", "Horizontal Slider", BlockType.Action, ShowName = "GUI Horizontal Slider",
		Description = "A slider the user can drag to change a value between a min and a max. Can only be used in the OnGUI Event.",
		Order = 100)]
	public class OnGUI_HorizontalSlider_plyBlock : plyBlock
	{
		[plyBlockField("with value =", SubName = "Variable", ShowValue = true, ShowName = true,
			Description = "The variable to update with the selected value. This should be a Float type variable.")]
		public plyVar_Value targetVar;
		
		/// <summary>
		/// Value at the left end of the slider, because GUILayout.HorizontalSlider takes its left
		/// value first.
		/// </summary>
		[plyBlockField("Min", SubName = "min - Float",
			Description = "The minimum value.")]
		public float minValue;
		
		/// <summary>
		/// Value at the right end. With the defaults, the slider runs from 0 on the left to 10 on
		/// the right.
		/// </summary>
		[plyBlockField("Max", SubName = "max - Float",
			Description = "The maximum value.")]
		public float maxValue = 10f;
		
		[plyBlockField("Options [optional]", SubName = "Layout Options",
			Description = "Specify extra layout properties. Any values passed in here will override settings defined by the style.")]
		public OnGUI_LayoutOption[] opts;
		
		/// <summary>
		/// Stays empty when opts is null, so the slider call always gets an options array.
		/// </summary>
		GUILayoutOption[] layoutOpts = new GUILayoutOption[ 0 ];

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
			var v = targetVar.RunAndGetVariable();
			
			if(v != null)
			{
				// Forces the variable to Float on every call, so floatValue is the field the
				// slider reads and writes.
				v.type = VariableType.Float;				
				v.floatValue = GUILayout.HorizontalSlider(v.floatValue, minValue, maxValue, layoutOpts);
				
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
