namespace brimeNix
{
    /// <summary>
    /// Should be used on blocks that output a value or make it simple to create new values.
    /// </summary>
    public class plyValue_Block : plyBlock
    {
        /// <summary>
        /// Value blocks have nothing to validate, so they always start valid.
        /// </summary>
        public override void Created()
        {
            this.blockIsValid = true;
        }

        /// <summary>
        /// Run this value block and return a suitable object value. You need an object value for Have/Get/Set value blocks.
        /// </summary>
        public virtual object RunAndGetValue()
        {
            Run(BlockReturn.OK);
            return null;
        }
    }
}
