using System;
using System.Runtime.Serialization;

namespace Talvavan.RALDALIN.Tools.Framework
{
	/// <summary>
	/// Represents an exception for QDCM Framework.
	/// </summary>
	public class QdcmException : ApplicationException
	{
        /// <summary>
        /// Constructor
        /// </summary>
        public QdcmException()
            : base()
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="message">Message</param>
		public QdcmException(string message)
			: base(message)
		{
		}

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="message">Message</param>
        /// <param name="inner">Exception inner</param>
		public QdcmException(string message, Exception inner)
			: base(message, inner)
		{
		}

		/// <summary>
		/// Creates a new instance of Qdcm Exception class.
		/// </summary>
        /// <param name="info">Serialization Info</param>
        /// <param name="context">Streaming Context</param>
		protected QdcmException(SerializationInfo info, StreamingContext context)
		{
		}
	}
}
