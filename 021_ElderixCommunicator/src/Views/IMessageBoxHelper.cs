/*
 * Contract for showing message boxes whose caption and message are given by key, with params
 * messageArgs passed along for the message. The ignorable variants also take a setting key, and
 * the choice-based variants return an ElderixMessageBoxResult.
 */
using System;
using System.Windows;

namespace Elderix.Communicator.Views
{
    public interface IMessageBoxHelper
    {
        void ShowException(string captionKey, string messageKey, Exception e, params object[] messageArgs);
        void ShowIgnorableMessage(string captionKey, string messageKey, string ignoreSettingKey, params object[] messageArgs);
        ElderixMessageBoxResult ShowIgnorableYesNoMessage(string captionKey, string messageKey, string ignoreSettingKey);
        void ShowMessage(string captionKey, string messageKey, params object[] messageArgs);
        /// <summary>
        /// Because messageArgs is params, ShowMessage(c, m, true) binds here through an exact bool
        /// match rather than to the first overload with messageArgs = {true}.
        /// </summary>
        void ShowMessage(string captionKey, string messageKey, bool showOnTop, params object[] messageArgs);
        void ShowMessage(string captionKey, string messageKey, TextAlignment textAlignment, double windowWidth, params object[] messageArgs);
        /// <summary>
        /// Takes literal message text rather than a message key, and has no messageArgs.
        /// </summary>
        void ShowMessageString(string captionKey, string message);
        ElderixMessageBoxResult ShowRetryLaterMessage(string captionKey, string messageKey, string ignoreSettingKey, params object[] messageArgs);
        ElderixMessageBoxResult ShowReviewApplyDiscardMessage(string captionKey, string messageKey, bool isButton2Enabled);
        ElderixMessageBoxResult ShowReviewApplyDiscardMessage(string captionKey, string messageKey);
        ElderixMessageBoxResult ShowYesNoMessage(string captionKey, string messageKey);
        ElderixMessageBoxResult ShowYesNoMessage(string captionKey, string messageKey, string errorDetail, params object[] messageArgs);
        /// <summary>
        /// As with ShowMessage, a trailing bool argument binds to showOnTop here rather than
        /// becoming a messageArgs element.
        /// </summary>
        ElderixMessageBoxResult ShowYesNoMessage(string captionKey, string messageKey, string errorDetail, bool showOnTop, params object[] messageArgs);
    }
}
