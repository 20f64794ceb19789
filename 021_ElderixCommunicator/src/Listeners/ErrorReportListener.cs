/*
 * Turns each RequestErrorMessage into an error report. The handler runs on the WPF dispatcher
 * thread, gathers application details and a user id, and builds an ErrorReporterViewModel. That
 * view model's send callback flattens the environment, application and error details into
 * name-value pairs and posts them, with the application's files, to the message's Uri. Depending
 * on the report type, the callback runs at once or the view model goes to the dialog factory,
 * whose window is expected to invoke it. DontSend reports are dropped before any of this.
 */
namespace Elderix.Communicator.Listeners
{
    using System;
    using System.Collections.Specialized;
    using System.Diagnostics;
    using System.Text.RegularExpressions;
    using System.Windows;

    using GalaSoft.MvvmLight.Messaging;

    using Elderix.Communicator.ExtensionMethods;
    using Elderix.Communicator.Messaging;
    using Elderix.Communicator.Settings;
    using Elderix.Communicator.Views;
    using Elderix.Communicator.Views.ViewModels;

    using SyriFen.ErrorReporting;
    using SyriFen.Networking;

    /// <summary>
    /// Listen for messages to request some actions regarding error reporting
    /// </summary>
    public class ErrorReportListener
    {
        /// <summary>
        /// Shows the reinstallation or reporter window for reports that are not sent automatically.
        /// </summary>
        private readonly IDialogFactory dialogFactory;

        private readonly Common.Logging.ILog logger = Common.Logging.LogManager.GetLogger<ErrorReportListener>();

        public ErrorReportListener(IDialogFactory dialogFactory)
        {
            this.dialogFactory = dialogFactory;
            // Registration happens in the constructor, so requests are handled from construction
            // onward on the default messenger.
            Messenger.Default.ThreadSafeRegister<RequestErrorMessage>(this, this.HandleErrorRequest);
        }

        /// <summary>
        /// Trims both ends and folds each run of spaces into one space, leaving tabs and other
        /// whitespace alone, so "  Build   Id " becomes "Build Id". Null or empty input gives an
        /// empty string.
        /// </summary>
        private static string CompressBlanks(string input)
        {
            if (String.IsNullOrEmpty(input))
            {
                return string.Empty;
            }

            return Regex.Replace(input.Trim(), "[ ]+", " ");
        }

        /// <summary>
        /// Generate String Name-Value pairs to send over network
        /// </summary>
        /// <param name="appInfo">application details</param>
        /// <param name="errorInfo">error details</param>
        /// <param name="userId">user id for err</param>
        /// <returns>NameValueCollection containing the info</returns>
        private static NameValueCollection GenerateReportStrings(ApplicationInfo appInfo, ErrorInfo errorInfo, string userId)
        {
            // The indexer replaces any earlier value for a key, so two custom keys that compress
            // to the same text keep only the later value.
            var nameValuePairs = new NameValueCollection();

            // Without an exception the report carries no error_message or error_stacktrace
            // entries.
            if (errorInfo.Exception != null)
            {
                nameValuePairs["error_message"] = errorInfo.Exception.Message;
                nameValuePairs["error_stacktrace"] = errorInfo.Exception.StackTrace;
            }

            // Put the environment
            nameValuePairs["environment_osplatform"] = SystemInfo.OSPlatform;
            nameValuePairs["environment_osversion"] = SystemInfo.OSVersion;
            nameValuePairs["environment_ieversion"] = SystemInfo.IEVersion;
            nameValuePairs["environment_cpu"] = SystemInfo.CpuCaption;
            nameValuePairs["environment_cpuspeed"] = SystemInfo.CpuSpeed;
            nameValuePairs["environment_cpucount"] = SystemInfo.CpuCount;
            nameValuePairs["environment_processvirtualmemory"] = SystemInfo.ProcessVirtualMemory;
            nameValuePairs["environment_processphysicalmemory"] = SystemInfo.ProcessPhysicalMemory;
            nameValuePairs["environment_physicalmemory"] = SystemInfo.PhysicalMemory;
            nameValuePairs["environment_outlookversion"] = SystemInfo.OutlookVersion;
            nameValuePairs["environment_dotnetversion"] = SystemInfo.DotNetVersion;
            nameValuePairs["environment_adapters"] = SystemInfo.NetworkAdapters;

            // Put the basic info
            nameValuePairs["application_productid"] = appInfo.ProductId;
            nameValuePairs["application_productname"] = appInfo.ProductName;
            nameValuePairs["application_productversion"] = appInfo.ProductVersion;
            nameValuePairs["application_userid"] = userId;

            // Grab the custom info for the product
            foreach (string key in appInfo.CustomInfo.Keys)
            {
                // Custom keys are prefixed and space-compressed, so " Build  Id" becomes
                // "application_custom_Build Id".
                nameValuePairs["application_custom_" + CompressBlanks(key)] = appInfo.CustomInfo[key];
            }

            nameValuePairs["error_briefdescription"] = errorInfo.UserBriefDescription;
            nameValuePairs["error_userdescription"] = errorInfo.UserDescription;

            return nameValuePairs;
        }

        private void HandleErrorRequest(RequestErrorMessage message)
        {
            if (message.ReportType == ErrorReportType.DontSend)
            {
                return;
            }

            // Invoke blocks the sending thread until the re-entered call finishes on the
            // dispatcher thread, where the window can be created.
            if (Application.Current.Dispatcher.Thread != System.Threading.Thread.CurrentThread)
            {
                Application.Current.Dispatcher.Invoke(() => this.HandleErrorRequest(message));
                return;
            }

            // Without a builder the report goes out with an empty ApplicationInfo; with one, it is
            // built here with the third-party log folder.
            var appBuilder = message.ApplicationInfoBuilder;

            // Last minute fill in
            var appInfo = appBuilder != null ? appBuilder.BuildApplicationInfo(message.ThirdPartyLogFileFolder) : new ApplicationInfo();

            // Reports that need reinstallation use a different window, which matters only when a
            // dialog is shown.
            string viewType = message.ErrorInfo.ReinstallationRequired ? "ReinstallationRequiredWindow" : "ErrorReporterWindow";

            // The settings' user name wins, and the Windows account name is used only when it is
            // empty. A third-party app name is then appended, so "user1" and "AppX" give "user1:
            // AppX".
            var userId = ApplicationSettings.Default.UserName;
            if (string.IsNullOrEmpty(userId))
            {
                userId = Environment.UserName;
            }

            if (!string.IsNullOrWhiteSpace(message.ThirdPartyAppName))
            {
                userId = userId + ": " + message.ThirdPartyAppName;
            }

            var viewModel = new ErrorReporterViewModel(message.ErrorInfo)
            {
                SendErrorReportCallback = () =>
                {
                    try
                    {
                        // this must be send before we send the error report.
                        //it needs some time to create the wsp.
                        Messenger.Default.ThreadSafeSendSync(new SendWspDumpMessage());

                        // Pairs are built when the callback runs, after the dump request, not when
                        // the view model is created.
                        var nameValuePairs = GenerateReportStrings(appInfo, message.ErrorInfo, userId);
                        if (message.Requester != null)
                        {
                            logger.DebugFormat(
                                "Sending error report from {0}.",
                                message.Requester.GetType().FullName);
                        }
                        else
                        {
                            logger.Debug("Sending error report.");
                        }

                        // Any failure here or in the steps above is logged and swallowed, so a
                        // failed upload never reaches the window or the caller.
                        string result = NetworkTools.PostMultipart(message.Uri, "Upload Tool", nameValuePairs, appInfo.ApplicationFiles, true);
                        logger.DebugFormat("Finished sending error report: {0}", result);
                    }
                    catch (Exception e)
                    {
                        logger.ErrorFormat("Exception occurred sending error report", e);
                    }
                }
            };
            // SendAuto sends without asking; SendPrompt asks in the window.
            if (message.ReportType == ErrorReportType.SendAuto)
            {
                // Automatic reports are sent synchronously on the dispatcher thread with no
                // window; any other type except DontSend falls through to the dialog.
                viewModel.SendErrorReportCallback();
                return;
            }

            this.dialogFactory.ShowDialog(viewType, viewModel);
        }
    }
}
