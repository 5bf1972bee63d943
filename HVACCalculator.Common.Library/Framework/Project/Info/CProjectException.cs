/*
 * Project error type deriving from ApplicationException, carrying a message and an optional inner
 * cause.
 */
using System;
using System.Runtime.Serialization;

namespace Framework.Project.Info
{
    using Exception = System.Exception;
    #region CProjectException

    [Serializable]
    public class CProjectException : ApplicationException
    {
        public CProjectException() { }
        public CProjectException( string message ) : base( message ) { }
        /// <summary>
        /// Serialization uses this to rebuild the exception from stored data, alongside the
        /// Serializable attribute.
        /// </summary>
        protected CProjectException( SerializationInfo info , StreamingContext context ) : base( info , context ) { }
        public CProjectException( string message , Exception innerException ) : base( message , innerException ) { }
    }

    #endregion // CProjectException
}
