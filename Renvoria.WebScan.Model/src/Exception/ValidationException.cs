/*
 * Exception type that only passes its message on to System.Exception.
 */
using System;

namespace Renvoria.WebScan.Model.Exception
{
    public class ValidationException : System.Exception
    {
        public ValidationException(string message) : base(message) { }
    }
}
