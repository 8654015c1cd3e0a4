using UnityEngine;

namespace brimeNix
{
	/// <summary>
	/// The text, image and tooltip an OnGUI block shows.
	/// </summary>
	public class OnGUI_Content
	{
		public string text = "";
		public Texture image;
		public string tooltip = "";

		public GUIContent ToGUIContent()
		{
			return new GUIContent(text, image, tooltip);
		}
	}

	/// <summary>
	/// A fixed width or height for an OnGUI block.
	/// </summary>
	public class OnGUI_LayoutOption
	{
		public enum OptionType { Width, Height }

		public OptionType type;
		public float value;

		public GUILayoutOption ToGUILayoutOption()
		{
			return type == OptionType.Width ? GUILayout.Width(value) : GUILayout.Height(value);
		}
	}

	/// <summary>
	/// The name of an animation clip used by the Animation blocks.
	/// </summary>
	public class AniClipNameData
	{
		public string name = "";
	}
}
