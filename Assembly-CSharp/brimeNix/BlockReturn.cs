namespace brimeNix
{
	/// <summary>
	/// The result of running a block; RunChildren decides from it whether the chain goes on.
	/// </summary>
	public enum BlockReturn
	{
		OK, Break, Continue, Exit, Error
	}

	/// <summary>
	/// What kind of block a class is, as set in its plyBlock attribute.
	/// </summary>
	public enum BlockType
	{
		Action, Condition, Container, Variable
	}
}
