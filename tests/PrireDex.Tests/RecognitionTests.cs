using System.Collections.Generic;
using PrireDex;
using Xunit;

namespace PrireDex.Tests
{
    public class RecognitionTests
    {
        private static List<string> Recognize(string text)
        {
            var terms = new List<string>();
            // The commit procedure gets a one-based start, as Office expects.
            SmartTagModule.PatternRecognize(text, (start, length) => terms.Add(text.Substring(start - 1, length)));
            return terms;
        }

        [Fact]
        public void NameAndNumberAreRecognized()
        {
            // "Please Call" and "Call Mary" start with words that are not first names and are skipped.
            var terms = Recognize("Please Call Mary Smith on +1 (613) 555-0142 today.");

            Assert.Equal(new[] { "Mary Smith", "+1 (613) 555-0142" }, terms);
        }

        [Fact]
        public void IpLikeNumberIsSkipped()
        {
            var terms = Recognize("The gateway 192.168.10.254 forwards to 613 555 0199.");

            Assert.Equal(new[] { "613 555 0199" }, terms);
        }
    }
}
