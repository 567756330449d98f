using System;

namespace Welnetix
{
    namespace Library
    {
        /// <summary>
        /// An error reported by the engine, or met while talking to it, with its OACLI message code.
        /// The message keeps the engine's "[Uxxxx]" tag, e.g. "[U2785]" for a file that does not exist.
        /// </summary>
        public class LanridorCommandException : Exception
        {
            public int Code { get; private set; }

            public LanridorCommandException(int code, string message, Exception innerException = null)
                : base(message, innerException)
            {
                Code = code;
            }
        }

        public partial class LanridorDL
        {
            /// <summary>
            /// True when the exception, or one it wraps, is an engine error with the given OACLI code.
            /// </summary>
            public static bool IsException(Exception ex, int lanridorError)
            {
                for (; ex != null; ex = ex.InnerException)
                {
                    var command = ex as LanridorCommandException;
                    if (command != null && command.Code == lanridorError)
                        return true;
                }
                return false;
            }
        }
    }
}
