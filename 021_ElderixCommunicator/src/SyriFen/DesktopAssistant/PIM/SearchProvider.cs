namespace SyriFen.DesktopAssistant.PIM
{
    #region Using Directives

    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text.RegularExpressions;
    using System.Threading;
    using Common.Logging;
    using GalaSoft.MvvmLight.Messaging;
    using Elderix.Communicator.ExtensionMethods;
    using Elderix.Communicator.Messaging;
    using Elderix.Communicator.ExtensionMethods;
    using Elderix.Communicator.Messaging;
    using Elderix.Communicator.Models;

    using SyriFen.Library;
    using SyriFen.Search.Engine;
    using SyriFen.Search.PIMSearch;

    #endregion

    /// <summary>
    /// Provides the necessary mechanisms for searching an index.
    /// </summary>
    public class SearchProvider
    {
        #region Fields
        private readonly int numberComparisonLength;
        private readonly ILog logger = LogManager.GetLogger<SearchProvider>();
        private readonly Dictionary<string, List<IContact>> searchCache = new Dictionary<string, List<IContact>>();
        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="SearchProvider"/> class.
        /// </summary>
        /// <param name="pimIndex">
        /// The pim index.
        /// </param>
        /// <param name="numberComparisonLength">
        /// The number Comparison Length.
        /// </param>
        public SearchProvider(PIMIndex pimIndex, int numberComparisonLength)
        {
            this.PIMIndex = pimIndex;
            this.numberComparisonLength = numberComparisonLength;
            Messenger.Default.ThreadSafeRegister<IndexActivityMessage>(this, this.HandleIndexActivityMessage);
        }

        #region Properties

        /// <summary>
        /// Gets or sets PIMIndex.
        /// </summary>
        private PIMIndex PIMIndex { get; set; }

        #endregion

        #region Methods

        /// <summary>
        /// Search all PIM indexes for phone numbers matching the specified number.
        /// </summary>
        /// <param name="number">The number to search for.</param>
        /// <param name="pimIndexesParams">The PIM identifiers.</param>
        public IList<IContact> Search(string number, IIndexParameters[] pimIndexesParams)
        {
            #region Query Formation

            // Numbers longer than the comparison length become a leading-wildcard suffix query
            // (see GetSearchNumber), so the cache key is the transformed query, not the raw
            // number.
            number = this.GetSearchNumber(number);
            List<IContact> result = new List<IContact>();
            try
            {
                // Empty results are cached too. The cache is only cleared when an indexing pass
                // starts.
                if (this.searchCache.ContainsKey(number))
                {
                    return this.searchCache[number];
                }

                PIMFilter filter = new PIMFilter { PhoneNumber = number };
                // The mutex is set by whichever comes first, the search callback or the
                // five-second timer, so the wait below is capped at about five seconds. If the
                // timer wins, results stays null and an empty list is cached.
                AutoResetEvent mutex = new AutoResetEvent(false);
                ThreadPool.QueueUserWorkItem(
                    param =>
                        {
                            Thread.Sleep(5000);
                            mutex.Set();
                        });
                ISearchResults results = null;
                this.PIMIndex.Search(
                    pimIndexesParams,
                    filter,
                    (ISearchResults searchResults) =>
                        {
                            results = searchResults;
                            mutex.Set();
                        });

                mutex.WaitOne();
                if (results != null && results.Exception != null)
                {
                    this.logger.Error(results.Exception);
                }

                // Short (internal) numbers need an exact match on the part before any comma.
                // Longer numbers are compared by their trailing digits only.
                bool isIntern = number.Length <= this.numberComparisonLength;

                if (results != null && results.Items.Length > 0)
                {
                    this.logger.InfoFormat("Found {0} items", results.Items.Length);
                    result.AddRange(results.Items.Cast<PIMContact>().Where(contact => contact.Phones.Any(p => (isIntern && ParseTargetNumber(p.Number) == ParseTargetNumber(number)) || (!isIntern && this.PhoneNumbersMatch(p.Number, number)))));
                }

                this.searchCache[number] = result;
            }
            catch (Exception exception)
            {
                // On an exception nothing is cached, so the same number is searched again next
                // time.
                this.logger.Info("r00449036");
                this.logger.Error(exception);
            }

            #endregion

            return result;
        }

        /// <summary>
        /// Extracts the right side of a string
        /// </summary>
        /// <param name="s">The string.</param>
        /// <param name="length">Its length.</param>
        /// <returns>
        /// The rightmost portion of the input string.
        /// </returns>
        private static string RightStr(string s, int length)
        {
            // Null gives an empty string and a negative length gives zero. A length beyond the
            // string returns the whole string.
            string inputStr = s ?? string.Empty;
            length = Math.Max(0, length);
            return inputStr.Substring(Math.Max(0, inputStr.Length - length), Math.Min(inputStr.Length, length));
        }

        /// <summary>
        /// The legacy version of DACL sometimes produces target numbers with post dialing.  Ignore post dialing
        /// as part of the target number.
        /// </summary>
        /// <param name="number">
        /// The number.
        /// </param>
        /// <returns>
        /// The target number.
        /// </returns>
        private static string ParseTargetNumber(string number)
        {
            // "5551234, 22" gives "5551234". Trimming only happens when a comma is present.
            if (string.IsNullOrEmpty(number))
            {
                return string.Empty;
            }

            int indexOfPostDial = number.IndexOf(",", StringComparison.Ordinal);
            if (indexOfPostDial == -1)
            {
                return number;
            }

            return number.Substring(0, indexOfPostDial).Trim();
        }

        /// <summary>
        /// Extracts the digits from the specified search string.
        /// </summary>
        /// <param name="s">The string to check.</param>
        /// <returns>A new string with only the digit characters from the string.</returns>
        private static string ExtractDigit(string s)
        {
            if (s == null)
            {
                return string.Empty;
            }

            // Only ASCII digits are kept. Separators, '+' and letters are dropped.
            s = Regex.Replace(s, "[^0123456789]", string.Empty);
            return s;
        }

        /// <summary>
        /// Compares the two phone numbers for equivalency.
        /// </summary>
        /// <param name="num1">
        /// Phone number 1.
        /// </param>
        /// <param name="num2">
        /// Phone number 2.
        /// </param>
        /// <returns>
        /// True if phone number matches.
        /// </returns>
        private bool PhoneNumbersMatch(string num1, string num2)
        {
            // With a comparison length of 7, "+1 (613) 555-1234,,22" reduces to "5551234". Both
            // sides are reduced the same way before comparing.
            string phoneNumber = RightStr(ExtractDigit(ParseTargetNumber(num1)), this.numberComparisonLength);
            string searchNumber = RightStr(ExtractDigit(ParseTargetNumber(num2)), this.numberComparisonLength);
            return phoneNumber == searchNumber;
        }

        private void HandleIndexActivityMessage(IndexActivityMessage message)
        {
            // Clearing at the start of indexing keeps results from the previous index from being
            // served.
            if (message.IsStarted)
            {
                this.searchCache.Clear();
            }
        }

        private string GetSearchNumber(string number)
        {
            if (string.IsNullOrEmpty(number))
            {
                return string.Empty;
            }

            // Stars are escaped so the index treats them as literal characters, not wildcards.
            if (number.Length <= this.numberComparisonLength)
            {
                return number.Replace("*", "\\*");
            }

            // Keeps at least six trailing characters. With a comparison length of 4, "6135551234"
            // becomes "*551234".
            return "*" + (StringTools.RightStr(number, this.numberComparisonLength <= 6 ? 6 : this.numberComparisonLength)).Replace("*", "\\*");
        }
        #endregion
    }
}
