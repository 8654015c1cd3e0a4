using System.Collections.Generic;

namespace brimeNix
{
	/// <summary>
	/// A State of a telviVia Object and the Events that run while it is the current one.
	/// </summary>
	public class plyState
	{
		public string name;
		public List<plyEvent> events = new List<plyEvent>();

		public override string ToString() {
			return name;
		}
	}
}
