/*
 * An exception whose message reports a collection key and the element type expected there.
 */
using System;

namespace CloudOnce.Internal
{
    public class UnexpectedCollectionElementTypeException : Exception
    {
        /// <summary>
        /// The key fills the message's index slot, and the type prints through its ToString.
        /// </summary>
        public UnexpectedCollectionElementTypeException(string key, Type type) :
            base(string.Format("Unexpected type at index {0}, expected {1} ", key, type))
        {
        }
    }
}
