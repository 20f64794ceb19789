/*
 * Tools decides whether a regex match is worth tagging. IsPartialIP rejects dotted numbers, and
 * IsInvalidName checks the leading word against names while reporting how far the caller should
 * skip ahead.
 */
using System;
using System.Diagnostics;
using System.Text.RegularExpressions;

namespace Elderix.UnifiedCommunicator.SmartTag {
	public static partial class Tools {
		public static bool IsPartialIP(string number) {
			Match m = Regex.Match(number, ipRegExp);
			if (m.Success) {
				string[] parts = number.Split('.');
				// Only three or four dot-separated parts count, and each must be 0 to 255;
				// "10.0.300" fails on 300. A part that will not parse is only logged and does not
				// cause rejection.
				if (parts.Length == 3 || parts.Length == 4) {
					foreach(string part in parts) {
						try {
							int value = int.Parse(part);
							if (value < 0 || value > 255) {
								return false;
							}
						}catch (Exception e) {
							Debug.WriteLine(e.ToString());
						}
					}
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// reposition tells the scanner how far to advance: 1 for empty text, the length of the
		/// first word when fullName matches, and the whole length otherwise.
		/// </summary>
		public static bool IsInvalidName(string text, out int reposition) {
			if (string.IsNullOrEmpty(text)) {
				reposition = 1;
				return true;
			}
			Match m = Regex.Match(text, fullName);
			string s;
			if (m.Success) {
				// Splitting with an empty separator array splits on whitespace, so s is the first
				// word.
				s = text.Split(new char[0])[0];
				reposition = s.Length;
			}else {
				reposition = text.Length;
				return false;
			}
			return !names.ContainsKey(s);
		}
	}
}
