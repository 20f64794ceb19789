// Stand-in for the Lotus Domino formula engine used by view selections and NotesDatabase.Search:
// a subset of the formula language — SELECT, @All, @IsAvailable(item), item names, "text" and
// {text} constants, numbers, lists (a : b), = and != (true when any pair of the lists
// compares so), ! & | and parentheses.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;

namespace Domino
{
    internal class Formula
    {
        private readonly List<string> tokens = new List<string>();
        private readonly string text;
        private int position;
        private NotesDocument document;

        public Formula(string text)
        {
            this.text = text ?? string.Empty;
            Tokenize();
        }

        /// <summary>True when the formula gives a number other than 0 for the document.</summary>
        public bool Selects(NotesDocument doc)
        {
            lock (this)
            {
                // A view without a selection formula selects every document.
                if (tokens.Count == 0)
                    return true;
                document = doc;
                position = 0;
                if (Peek() != null && Peek().Equals("SELECT", StringComparison.OrdinalIgnoreCase))
                    position++;
                object[] result = Or();
                if (Peek() != null)
                    throw Error("unexpected " + Peek());
                return IsTrue(result);
            }
        }

        private object[] Or()
        {
            object[] left = And();
            while (Accept("|"))
            {
                object[] right = And();
                left = Bool(IsTrue(left) | IsTrue(right));
            }
            return left;
        }

        private object[] And()
        {
            object[] left = Not();
            while (Accept("&"))
            {
                object[] right = Not();
                left = Bool(IsTrue(left) & IsTrue(right));
            }
            return left;
        }

        private object[] Not()
        {
            if (Accept("!"))
                return Bool(!IsTrue(Not()));
            return Compare();
        }

        private object[] Compare()
        {
            object[] left = List();
            if (Accept("="))
                return Bool(AnyPair(left, List(), (a, b) => ValueEquals(a, b)));
            if (Accept("!="))
                return Bool(AnyPair(left, List(), (a, b) => !ValueEquals(a, b)));
            return left;
        }

        private object[] List()
        {
            var values = new List<object>(Primary());
            while (Accept(":"))
                values.AddRange(Primary());
            return values.ToArray();
        }

        private object[] Primary()
        {
            string token = Next() ?? throw Error("unexpected end");
            if (token == "(")
            {
                object[] value = Or();
                Expect(")");
                return value;
            }
            if (token.StartsWith("\"", StringComparison.Ordinal))
                return new object[] { token.Substring(1) };
            if (char.IsDigit(token[0]))
                return new object[] { double.Parse(token, CultureInfo.InvariantCulture) };
            if (token.Equals("@All", StringComparison.OrdinalIgnoreCase))
                return Bool(true);
            if (token.Equals("@IsAvailable", StringComparison.OrdinalIgnoreCase))
            {
                Expect("(");
                string item = Next();
                Expect(")");
                return Bool(document.HasItem(item));
            }
            if (token.StartsWith("@", StringComparison.Ordinal))
                throw Error("unsupported function " + token);
            return (object[])document.GetItemValue(token);
        }

        /// <summary>A single value is compared with each value of the other list; two lists pair by position, the shorter repeating its last value.</summary>
        private static bool AnyPair(object[] left, object[] right, Func<object, object, bool> test)
        {
            if (left.Length == 0 || right.Length == 0)
                return false;
            int count = Math.Max(left.Length, right.Length);
            for (int i = 0; i < count; i++)
            {
                if (test(left[Math.Min(i, left.Length - 1)], right[Math.Min(i, right.Length - 1)]))
                    return true;
            }
            return false;
        }

        private static bool ValueEquals(object a, object b)
        {
            if (a is string sa && b is string sb)
                return string.Equals(sa, sb, StringComparison.Ordinal);
            if (a is DateTime da && b is DateTime db)
                return da == db;
            if (IsNumber(a) && IsNumber(b))
                return Convert.ToDouble(a) == Convert.ToDouble(b);
            // Text compared with a number, or any other mix of types, is simply unequal here,
            // where Domino raises a data type error.
            return false;
        }

        private static bool IsNumber(object value)
        {
            return value is double || value is int || value is long || value is float || value is decimal;
        }

        private static bool IsTrue(object[] value)
        {
            // A text result counts as false here instead of raising Domino's data type error.
            return value.Length > 0 && IsNumber(value[0]) && Convert.ToDouble(value[0]) != 0;
        }

        private static object[] Bool(bool value)
        {
            return new object[] { value ? 1.0 : 0.0 };
        }

        private string Peek()
        {
            return position < tokens.Count ? tokens[position] : null;
        }

        private string Next()
        {
            return position < tokens.Count ? tokens[position++] : null;
        }

        private bool Accept(string token)
        {
            if (Peek() != token)
                return false;
            position++;
            return true;
        }

        private void Expect(string token)
        {
            if (!Accept(token))
                throw Error("expected " + token);
        }

        private COMException Error(string what)
        {
            return new COMException("Notes error: Formula error (" + what + ") in " + text, unchecked((int)0x80040FFF));
        }

        /// <summary>Text constants become one token starting with a quote; "!=" is one token.</summary>
        private void Tokenize()
        {
            int i = 0;
            while (i < text.Length)
            {
                char c = text[i];
                if (char.IsWhiteSpace(c))
                {
                    i++;
                }
                else if (c == '"' || c == '{')
                {
                    char end = c == '"' ? '"' : '}';
                    var value = new StringBuilder("\"");
                    for (i++; i < text.Length && text[i] != end; i++)
                    {
                        if (text[i] == '\\' && end == '"' && i + 1 < text.Length)
                            i++;
                        value.Append(text[i]);
                    }
                    if (i++ >= text.Length)
                        throw Error("unterminated text");
                    tokens.Add(value.ToString());
                }
                else if (c == '!' && i + 1 < text.Length && text[i + 1] == '=')
                {
                    tokens.Add("!=");
                    i += 2;
                }
                else if ("()!&|=:".IndexOf(c) >= 0)
                {
                    tokens.Add(c.ToString());
                    i++;
                }
                else if (char.IsLetterOrDigit(c) || c == '@' || c == '$' || c == '_' || c == '.')
                {
                    int start = i;
                    while (i < text.Length && (char.IsLetterOrDigit(text[i]) || "@$_.".IndexOf(text[i]) >= 0))
                        i++;
                    tokens.Add(text.Substring(start, i - start));
                }
                else
                {
                    // Characters such as < > + - * / end tokenizing here. So Domino's ordering and
                    // arithmetic operators, and its not-equal spellings <> and ><, are rejected as
                    // unexpected rather than evaluated.
                    throw Error("unexpected " + c);
                }
            }
        }
    }
}
