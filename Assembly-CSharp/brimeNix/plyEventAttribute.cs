using System;

namespace brimeNix
{
	/// <summary>
	/// Used to define a class as a telviVia event and set its group and name.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
	public class plyEventAttribute : System.Attribute
	{
        /// <summary>
        /// Both group and name are required; the description is optional and set by name.
        /// </summary>
        public plyEventAttribute(string group, string name)
        {
            Group = group;
            Name = name;
        }

		/// <summary>
		/// The group that the event is under
		/// </summary>
		public string Group;
		/// <summary>
		/// The event name
		/// </summary>
		public string Name;
		/// <summary>
		/// Description of the event
		/// </summary>
		public string Description;
	}
}
