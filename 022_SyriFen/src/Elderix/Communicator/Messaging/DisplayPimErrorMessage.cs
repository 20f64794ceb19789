/*
 * An MvvmLight message that carries resource keys for an error caption and description, an
 * optional exception and format arguments; the shorter constructor forwards with a null exception,
 * and every value is fixed once the constructor returns.
 */
using System;

using GalaSoft.MvvmLight.Messaging;

namespace Elderix.Communicator.Messaging
{
  public class DisplayPimErrorMessage : MessageBase
  {
    public DisplayPimErrorMessage(string captionKey, string descriptionKey, params object[] parameters)
        : this(captionKey, descriptionKey, null, parameters)
    { }

    public DisplayPimErrorMessage(string captionKey, string descriptionKey, Exception exception, params object[] parameters)
    {
      this.CaptionKey = captionKey;
      this.DescriptionKey = descriptionKey;
      this.Exception = exception;
      this.Parameters = parameters;
    }

    public string CaptionKey { get; private set; }
    public string DescriptionKey { get; private set; }
    public Exception Exception { get; private set; }
    public object[] Parameters { get; private set; }

    
  }
}
