using System;
using System.Collections.Generic;
using System.IO;

namespace Elderix.UnifiedCommunicator.SmartTag {
	public static partial class Tools {
		// Two capitalised words, the second with at least one lower-case letter or apostrophe after
		// its capitals (as the client's ThirdPartyDialHandler checks a name), e.g. "Mary O’Brien".
		private const string namePattern = @"\b[A-Z][a-zA-Z]*\s[A-Z]+(?:[a-z]|\u2018|\u2019)+[a-zA-Z]*\b";
		// A number of at least six digits in groups of one to four, with an optional "+" country
		// code and "(area)" part; dots are separators too, so a dotted address is taken as a whole.
		private const string phonePattern = @"(?<![\w+])(?=(?:[-.\s()+]*\d){6})(?:\+\s?\d{1,4}[-.\s]?)?(?:\(\d{1,4}\)[-.\s]?)?\d{1,4}(?:[-.\s]?\d{1,4}){1,5}(?!\d)";
		// An internal extension: "x", "ext" or "Ext", an optional dot, and three to five digits.
		private const string extensionPattern = @"\b(?:x|ext|Ext)\.?\s*\d{3,5}\b";

		public const string MatchingPattern = namePattern + "|" + phonePattern + "|" + extensionPattern;

		private const string ipRegExp = @"^\d{1,3}(?:\.\d{1,3}){2,3}$";

		private const string fullName = "^" + namePattern + "$";

		/// <summary>
		/// Known first names, one a line, from the names.txt shipped in the assembly.
		/// </summary>
		private static readonly Dictionary<string, string> names = LoadNames();

		private static Dictionary<string, string> LoadNames() {
			var result = new Dictionary<string, string>(StringComparer.Ordinal);
			using (Stream stream = typeof(Tools).Assembly.GetManifestResourceStream("Elderix.UnifiedCommunicator.SmartTag.names.txt"))
			using (var reader = new StreamReader(stream)) {
				string line;
				while ((line = reader.ReadLine()) != null) {
					line = line.Trim();
					if (line.Length > 0) {
						result[line] = line;
					}
				}
			}
			return result;
		}
	}
}
