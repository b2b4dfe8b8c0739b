/*
 * Declares two serializable exception types that add nothing to System.Exception except their own
 * names. Each offers a message constructor, a message-plus-inner constructor and a serialization
 * constructor.
 */
namespace b
{
    /// <summary>
    /// Named Exception, so within this namespace the plain name refers to this type rather than
    /// System.Exception.
    /// </summary>
    [global::System.Serializable]
    internal class Exception : global::System.Exception
    {
        /// <summary>
        /// Protected serialization constructor; it lets the runtime rebuild the exception from
        /// SerializationInfo.
        /// </summary>
        protected Exception(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
                base(info, context)
        {
        }
        
        public Exception(global::System.String message, global::System.Exception innerException) : 
                base(message, innerException)
        {
        }
        
        public Exception(global::System.String message) : 
                base(message)
        {
        }
    }
}

namespace b
{
    [global::System.Serializable]
    internal class ModuleLoadException : global::System.Exception
    {
        /// <summary>
        /// Nested is fixed text ending in a newline, so any text appended after it starts on a
        /// fresh line.
        /// </summary>
        public const global::System.String Nested = "A nested exception occurred after the primary exception that caused the C++ module to fail to load.\n";
        
        protected ModuleLoadException(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
                base(info, context)
        {
        }
        
        public ModuleLoadException(global::System.String message, global::System.Exception innerException) : 
                base(message, innerException)
        {
        }
        
        public ModuleLoadException(global::System.String message) : 
                base(message)
        {
        }
    }
}
