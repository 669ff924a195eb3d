/*
 * Exception that keeps its text in its own AddinExceptionMessage property instead of passing it to
 * ArithmeticException.
 */
using System;

namespace VELLENO.Dashboard.Contracts.Presentable.AddinException
{
    public class AddinException : ArithmeticException
    {
        public string AddinExceptionMessage { get; set; }

        public AddinException(string message)
        {
            AddinExceptionMessage = message;
        }
    }
}
