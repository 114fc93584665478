namespace Com.Pelrerio.Gist.iPlugin
{
    using System;

    /// <summary>
    /// Exception raised when the iPlugin Control is not configured correctly
    /// </summary>
    internal class iPlginCtrlException : ApplicationException
    {
        /// <summary>
        /// Creates the exception with the supplied message
        /// </summary>
        /// <param name="message">Description of the configuration problem</param>
        public iPlginCtrlException(string message) : base(message)
        {
        }
    }
}
