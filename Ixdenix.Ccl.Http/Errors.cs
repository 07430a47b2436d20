/*
 * Exceptions that ApiClient throws for error replies. The 409 and 500 types carry the decoded body
 * in Error, and the 401 type carries nothing.
 */
using System;
using Ixdenix.Ccl.Contract;

namespace Ixdenix.Ccl.Http
{
    public class OperationErrorException : Exception
    {
        public OperationError Error { get; set; }
        public OperationErrorException(OperationError error)
        {
            Error = error;
        }
    }

    public class OperationFatalErrorException : Exception
    {
        public OperationFatalError Error { get; set; }
        public OperationFatalErrorException(OperationFatalError error)
        {
            Error = error;
        }
    }

    public class OperationSecurityErrorException : Exception
    {
    }
}
