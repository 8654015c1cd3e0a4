using System;

namespace brimeNix
{
	/// <summary>
	/// Used to define a class as a telviVia block and set its menu and title text.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
	public class plyBlockAttribute : System.Attribute
	{
        public plyBlockAttribute(string mainGroup, string subGroup, string name, BlockType blockType)
        {
            MainGroup = mainGroup;
            SubGroup = subGroup;
            Name = name;
            Type = blockType;
        }

		/// <summary>
		/// The main menu group that it is under
		/// </summary>
		public string MainGroup;
		/// <summary>
		/// The submenu group that it is under
		/// </summary>
        public string SubGroup;
		/// <summary>
		/// The block header text
		/// </summary>
		public string Name;
		/// <summary>
		/// Description to be shown in block menu
		/// </summary>
		public string Description;
		/// <summary>
		/// Defines what type a block is
		/// </summary>
		public BlockType Type;

        /// <summary>
        /// A Custom GUI style to use for block rendering
        /// </summary>
        public string CustomStyle;

        /// <summary>
        /// Used to order the blocks
        /// </summary>
        public int Order;

        /// <summary>
        /// Can the block only follow that type of blocks
        /// </summary>
        public Type[] FollowOnly;

        /// <summary>
        /// ShowName, ShowIcon and ShowInList only describe how the block is presented; ShowInList
        /// defaults to true so blocks appear in menus unless hidden.
        /// </summary>
        public string ShowName;
        public string ShowIcon;
        public bool ShowInList = true;

        /// <summary>
        /// ReturnValueString and ReturnValueType are set on value blocks to label and type the
        /// value they return.
        /// </summary>
        public string ReturnValueString;
        public Type ReturnValueType;

        /// <summary>
        /// A null FollowOnly means no restriction, so any type (even null) may precede this block;
        /// otherwise only an exact type match counts, so subclasses of a listed type are rejected.
        /// </summary>
        public bool IsValidFollow(Type t)
        {
            if (this.FollowOnly == null)
                return true;
            // With a restriction in place, a missing previous block type cannot satisfy it.
            if (t == null)
                return false;
            for (int i = 0; i < this.FollowOnly.Length; i++)
            {
                if (FollowOnly[i] == t)
                    return true;
            }

            return false;
        }
	}
}
