/*
 * Plain exception carrying only a message; GetObject raises it when the proxy returns an Exchange
 * fault.
 */
namespace SyriFen.PIM.OutlookEx
{
    using System;

    public class ExchangeUnavailableException : Exception
    {
        public ExchangeUnavailableException(string message) : base(message)
        {
        }
    }
}
