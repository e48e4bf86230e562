/*
 * Carries an error's message and its stack trace as plain strings.
 */
using Newtonsoft.Json;
using System;

namespace Renvoria.WebScan.Model.Exception
{
    public class ApiError
    {
        public string Message { get; set; }

        public string StackTrace { get; set; }
    }
}
