using UnityEngine;
using System;
using System.Linq;
using System.Reflection;


namespace brimeNix
{
	/// <summary>
	/// The base class that all telviVia block script should derive from
	/// </summary>
	public class plyBlock
	{
		/// <summary>
		/// The block links: next and prev chain siblings, child is the first block of a nested
		/// chain, owner is the containing block.
		/// </summary>
		public plyBlock next;
		public plyBlock prev;
		public plyBlock owner;
		public plyBlock child;

        public plyState owningState;
        public plyEvent owningEvent;
        public telviVia owningBlox;

        public bool collapsed = false;

        /// <summary>
        /// Set false by Created checks or by Log on an error; RunChildren then skips the block, or
        /// stops the chain if stopAllOnError is true.
        /// </summary>
        public bool blockIsValid = true;

        /// <summary>
        /// Defaults to true, so an error or invalid block halts its chain unless a subclass clears
        /// it.
        /// </summary>
        public bool stopAllOnError = true;
		/// <summary>
		/// Called when a block has been added by the user
		/// </summary>
		public virtual void Created()
		{
		}
		/// <summary>
		/// Called when the telviVia component is initialised, after Awake is called.
		/// </summary>
		public virtual void Initialise()
		{
		}
		/// <summary>
		/// Called when the telviVia component has an event triggered.
		/// </summary>
		/// <returns>The result of execution</returns>
		public virtual BlockReturn Run( BlockReturn param )
		{
			return BlockReturn.OK;
		}

		/// <summary>
		/// Used to run the child blocks
		/// </summary>
		/// <returns>The result of execution</returns>
		public BlockReturn RunChildren()
		{
			// Each child receives the previous child's result as its param, starting with OK.
			BlockReturn retVal = BlockReturn.OK;
			plyBlock loopBlock = child;
			while( loopBlock != null )
			{
                if (loopBlock.blockIsValid)
                {
                    retVal = loopBlock.Run(retVal);
                    // Break, Continue and Exit always stop the chain and pass the result up; Error
                    // stops it only when that block has stopAllOnError set, otherwise the loop
                    // moves on.
                    if (retVal == BlockReturn.Break || retVal == BlockReturn.Continue || retVal == BlockReturn.Exit || retVal == BlockReturn.Error)
                    {
                        if (retVal == BlockReturn.Error)
                        {
                            if (loopBlock.stopAllOnError)
                                return retVal;
                        }
                        else
                            return retVal;
                    }
                }
                else if (loopBlock.stopAllOnError)
                {
                    return BlockReturn.Error;
                }

				loopBlock = loopBlock.next;
			}

			// Reaching the end returns OK even if the last child returned something else, such as
			// an ignored Error.
			return BlockReturn.OK;
		}

        /// <summary>
        /// Prefixes the message with the block's menu path (or type name) and its blox, state and
        /// event names; owningBlox, owningState and owningEvent must be set before calling.
        /// </summary>
        protected void Log(LogType logType, string message)
        {
            object[] attrs = GetType().GetCustomAttributes(typeof(plyBlockAttribute), false);
            if (attrs.Length > 0)
            {
                plyBlockAttribute b = attrs[0] as plyBlockAttribute;

                message = string.Format("[{0}/{1}/{2}] in [{3}/{4}/{5}]: {6}", b.MainGroup, b.SubGroup, b.Name, owningBlox.name, owningState.name, owningEvent.name, message);
            }
            else
            {
                message = string.Format("[{0}] in [{1}/{2}/{3}]: {4}", GetType().Name, owningBlox.name, owningState.name, owningEvent.name, message);
            }

            switch (logType)
            {
                case LogType.Error:
                case LogType.Exception:
                    // Any error or exception logged marks this block invalid as a side effect, so
                    // later runs of the chain skip it.
                    blockIsValid = false;
                    Debug.LogError(message, owningBlox.gameObject);
                    break;
                case LogType.Warning:
                    Debug.LogWarning(message, owningBlox.gameObject);
                    break;
                default:
                    Debug.Log(message, owningBlox.gameObject);
                    break;
            }
        }
	}
}
