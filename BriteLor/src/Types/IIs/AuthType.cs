using System;

namespace BriteLor.Types.IIs
{
    /// <summary>
    /// Authentication Type
    /// </summary>
    internal enum AuthType
    {
        /// <summary>
        /// Anonymous is the zero value, so an unset AuthType means anonymous.
        /// </summary>
        Anonymous,
        Integrated
    }
}
