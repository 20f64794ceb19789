/*
 * Maps text emoticon codes to image resources and back for chat text. A static constructor builds
 * a fixed table of EmoticonInfo entries, each holding a pack URI, a localized tooltip and one or
 * more ASCII codes, then flattens the codes into a search list and a code-to-URI dictionary.
 * StringEmoticonIndex uses the search list to find the earliest code in a message while masking
 * link-like words, and the image lookups use the dictionary. ConvertParagraphToString goes the
 * other way, turning rich-text inlines, including tagged emoticon containers, back into plain text
 * that carries the codes. The tables are built once and the helper's own methods only read them
 * afterwards.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Resources;
using System.Windows.Documents;
using System.Text;
using System.Collections.ObjectModel;
using System;
using SyriFen.Library;

namespace Elderix.Communicator.Views
{
  /// <summary>
  /// Describes one emoticon: its image URI, its tooltip text and the ASCII codes that stand for it.
  /// </summary>
  public class EmoticonInfo
  {
    private Uri imageSrc;
    public Uri ImageSrc
    {
        get { return imageSrc; }
    }

    string tooltip;
    public string Tooltip
    {
        get { return tooltip; }
    }

    /// <summary>
    /// Codes are kept in the order given to the constructor, and the first one is the primary code
    /// returned by AsciiEmoticon.
    /// </summary>
    IList<string> asciiList;
    public IList<string> AsciiList
    {
        get { return asciiList; }
    }

    /// <summary>
    /// Indexing would throw on an empty list, but the constructor always stores at least one entry
    /// because Split never returns an empty array.
    /// </summary>
    public string AsciiEmoticon
    {
      get { return  asciiList[0]; }
    }

    /// <summary>
    /// The codes arrive as one space-separated string, so "(a) (A)" becomes ["(a)", "(A)"]. Two
    /// spaces in a row would produce an empty entry, so codes must be separated by exactly one
    /// space.
    /// </summary>
    public EmoticonInfo(Uri _imageSrc, string _tooltip, string _ascii) 
    {
        imageSrc = _imageSrc;
        tooltip = _tooltip;
        
        string[] arr = _ascii.Split(' ');
        asciiList = new List<string>(arr);        
    }

    /// <summary>
    /// Appends to this entry's list only. Codes added after EmoticonsHelper's static constructor
    /// has run are not in its search list or map, so its lookups will not find them.
    /// </summary>
    public void AddAscii(string _ascii)
    {
        asciiList.Add(_ascii);
    }
  }

    /// <summary>
    /// Holds a single static table of emoticons and offers lookups and text conversions over it.
    /// </summary>
    class EmoticonsHelper
    {
        /// <summary>
        /// Prefix of the Tag string on an InlineUIContainer that holds an emoticon. The rest of the
        /// tag is the emoticon's ASCII code, which ConvertParagraphToString reads back.
        /// </summary>
        public const string EMOTICON_IDENTIFIER = "mitelemoticon##";

        /// <summary>
        /// The master table, in the order the static constructor adds the entries.
        /// </summary>
        private static IList<EmoticonInfo> emoticons;
        /// <summary>
        /// Every code of every entry, mapped to that entry's image URI.
        /// </summary>
        private static IDictionary<string, Uri> emoticonsMap;                   
	    /// <summary>
	    /// Every code in table order. This order decides which code wins a tie in
	    /// StringEmoticonIndex.
	    /// </summary>
	    private static List<string> asciiEmoticonList;     

        static EmoticonsHelper()
	    {
            emoticons = new List<EmoticonInfo>(10);
            emoticonsMap = new Dictionary<string, Uri>(20);
	        asciiEmoticonList = new List<string>(20);                       

            // Each entry pairs a pack URI into the ClientCore assembly's resources with a tooltip
            // made of the localized name plus one sample code, followed by a space-separated code
            // list.
            emoticons.Add(new EmoticonInfo(new Uri("pack://application:,,,/ClientCore;component/Resources/emoticons/emoticon_angel.png"),
                                String.Format("{0} (a)", LocalizationHelper.FindString("EmoticonNameAngel")), "(a) (A)"));

            emoticons.Add(new EmoticonInfo(new Uri("pack://application:,,,/ClientCore;component/Resources/emoticons/emoticon_angry.png"),
                                String.Format("{0} :@", LocalizationHelper.FindString("EmoticonNameAngry")), ":-@ :@"));

            emoticons.Add(new EmoticonInfo(new Uri("pack://application:,,,/ClientCore;component/Resources/emoticons/emoticon_bigsmile.png"),
                                String.Format("{0} :-D", LocalizationHelper.FindString("EmoticonNameBigSmile")), ":-D :d"));

            emoticons.Add(new EmoticonInfo(new Uri("pack://application:,,,/ClientCore;component/Resources/emoticons/emoticon_confused.png"),
                                String.Format("{0} :-S", LocalizationHelper.FindString("EmoticonNameConfused")), ":-S :s"));

            emoticons.Add(new EmoticonInfo(new Uri("pack://application:,,,/ClientCore;component/Resources/emoticons/emoticon_crying.png"),
                                String.Format("{0} :'(", LocalizationHelper.FindString("EmoticonNameCrying")), ":'("));

            emoticons.Add(new EmoticonInfo(new Uri("pack://application:,,,/ClientCore;component/Resources/emoticons/emoticon_devil.png"),
                                String.Format("{0} (6)", LocalizationHelper.FindString("EmoticonNameDevil")), "(6)"));

            emoticons.Add(new EmoticonInfo(new Uri("pack://application:,,,/ClientCore;component/Resources/emoticons/emoticon_embarassed.png"),
                                String.Format("{0} :-$", LocalizationHelper.FindString("EmoticonNameEmbarrassed")), ":-$ :$"));

            emoticons.Add(new EmoticonInfo(new Uri("pack://application:,,,/ClientCore;component/Resources/emoticons/emoticon_eyesrolling.png"),
                                String.Format("{0} 8-)", LocalizationHelper.FindString("EmoticonNameEyesRolling")), "8-)"));

            emoticons.Add(new EmoticonInfo(new Uri("pack://application:,,,/ClientCore;component/Resources/emoticons/emoticon_sad.png"),
                                String.Format("{0} :(", LocalizationHelper.FindString("EmoticonNameSad")), ":-( :("));
           
            emoticons.Add(new EmoticonInfo(new Uri("pack://application:,,,/ClientCore;component/Resources/emoticons/emoticon_sarcasm.png"),
                                String.Format("{0} ^o)", LocalizationHelper.FindString("EmoticonNameSarcasm")), "^o)"));

            emoticons.Add(new EmoticonInfo(new Uri("pack://application:,,,/ClientCore;component/Resources/emoticons/emoticon_smile.png"),
                                String.Format("{0} :)", LocalizationHelper.FindString("EmoticonNameSmile")), ":) :-)"));
            

            emoticons.Add(new EmoticonInfo(new Uri("pack://application:,,,/ClientCore;component/Resources/emoticons/emoticon_suprised.png"),
                                String.Format("{0} :o", LocalizationHelper.FindString("EmoticonNameSurprised")), ":-O :o"));

            emoticons.Add(new EmoticonInfo(new Uri("pack://application:,,,/ClientCore;component/Resources/emoticons/emoticon_thumbsdown.png"),
                                String.Format("{0} (n)", LocalizationHelper.FindString("EmoticonNameThumbsDown")), "(n) (N)"));

            emoticons.Add(new EmoticonInfo(new Uri("pack://application:,,,/ClientCore;component/Resources/emoticons/emoticon_thumbsup.png"),
                                String.Format("{0} (y)", LocalizationHelper.FindString("EmoticonNameThumbsUp")), "(y) (Y)"));

            emoticons.Add(new EmoticonInfo(new Uri("pack://application:,,,/ClientCore;component/Resources/emoticons/emoticon_tongue.png"),
                                String.Format("{0} :p", LocalizationHelper.FindString("EmoticonNameTongue")), ":-P :p"));

            emoticons.Add(new EmoticonInfo(new Uri("pack://application:,,,/ClientCore;component/Resources/emoticons/emoticon_wink.png"),
                                String.Format("{0} ;)", LocalizationHelper.FindString("EmoticonNameWink")), ";-) ;)"));

            emoticons.Add(new EmoticonInfo(new Uri("pack://application:,,,/ClientCore;component/Resources/emoticons/emoticon_yawn.png"),
                                String.Format("{0} |-)", LocalizationHelper.FindString("EmoticonNameYawn")), "|-)"));

            emoticons.Add(new EmoticonInfo(new Uri("pack://application:,,,/ClientCore;component/Resources/emoticons/emoticon_cool.png"),
                                String.Format("{0} B-)", LocalizationHelper.FindString("EmoticonNameCool")), "B-)"));

            // Flattens the codes in table order, for example "(a)", "(A)", ":-@", ":@" and so on.
            foreach(EmoticonInfo ei in emoticons)
            {
                asciiEmoticonList.AddRange(ei.AsciiList);
            }

            // Dictionary.Add throws on a repeated key, so no code may appear twice across the
            // table. A duplicate would make the static constructor fail, and every later use of
            // the class with it.
            foreach (EmoticonInfo ei in emoticons)
            {
                foreach (string asc in ei.AsciiList)
                {
                    emoticonsMap.Add(asc, ei.ImageSrc);
                }
            }

        }

        /// <summary>
        /// Returns the live list that the search uses, not a copy.
        /// </summary>
        public static List<string> GetAsciiEmoticonList()
        {
            return asciiEmoticonList;
        }

        public static IList<EmoticonInfo> GetEmoticonsInfo()
        {
            return emoticons;
        }

        /// <summary>
        /// Builds a new collection on each call, but the EmoticonInfo objects inside it are the
        /// shared instances.
        /// </summary>
        public static ObservableCollection<EmoticonInfo> GetEmoticonsObservableCollection()
        {
            ObservableCollection<EmoticonInfo> oc = new ObservableCollection<EmoticonInfo>();
            foreach (EmoticonInfo ei in emoticons)
            {
                oc.Add(ei);
            }

            return oc;
        }


        /// <summary>
        /// Each call creates a new BitmapImage and Image. Stretch.None shows the bitmap at its own
        /// pixel size.
        /// </summary>
        private static Image GetImage(Uri source)
        {
            BitmapImage bi = new BitmapImage(source);
            return new Image() { Source = bi, Stretch = Stretch.None };
        }

        /// <summary>
        /// Lookup is an exact, case-sensitive key match, so ":P" is not found although ":p" is. An
        /// unknown code returns null.
        /// </summary>
        public static Uri GetImageSrcFromASCII(string ascii)
        {
            if (emoticonsMap.ContainsKey(ascii))
                return emoticonsMap[ascii];
            return null;
        }

        public static Image GetEmoticonImageFromASCII(string ascii)
        {
            if (emoticonsMap.ContainsKey(ascii))
                return GetImage(emoticonsMap[ascii]);
            return null;
        }


        ///Emoticons should not be consider part of a link. We replace all the letters of the words in the text
        ///that are part of a link with the same letter, so that it will not be consider a hit for an emoticon.
        public static int StringEmoticonIndex(string text, out string asciiEmoticon)
        {
            // A result of -1 with an empty code means nothing matched.
            int index = -1;
            asciiEmoticon = "";

            // The masked copy keeps the original length, so positions found in it are also
            // positions in the caller's text.
            StringBuilder textWithoutURInames = new StringBuilder(text);
            int ifrom = 0;
            // Words are split on single spaces only, so tabs and line breaks stay inside a word.
            int ito = text.IndexOf(' ');

            //Read all words from text:
            while (ito != -1)
            {
                string word = text.Substring(ifrom, ito - ifrom);
                // A word counts as link-like if it starts with http, ftp or www in any case, or
                // with a backslash.
                if (word.StartsWith("http", StringComparison.InvariantCultureIgnoreCase) ||
                    word.StartsWith("ftp", StringComparison.InvariantCultureIgnoreCase) ||
                    word.StartsWith(@"\", StringComparison.InvariantCultureIgnoreCase) ||
                    word.StartsWith("www", StringComparison.InvariantCultureIgnoreCase))
                {
                    for (int i = ifrom; i < ito; i++)
                    {
                        textWithoutURInames[i] = 'a';
                    }
                }
                ifrom = ito+1;
                ito = text.IndexOf(' ', ifrom);
            }

            //the last word:
            string lastWord = text.Substring(ifrom);
            // The last word has no trailing space, so it is checked after the loop. When the text
            // has no space at all, this is the whole text.
            if (lastWord.StartsWith("http", StringComparison.InvariantCultureIgnoreCase) ||
                    lastWord.StartsWith("ftp", StringComparison.InvariantCultureIgnoreCase) ||
                    lastWord.StartsWith(@"\", StringComparison.InvariantCultureIgnoreCase) ||
                    lastWord.StartsWith("www", StringComparison.InvariantCultureIgnoreCase))
            {
                for (int i = ifrom; i < ifrom + lastWord.Length; i++)
                {
                    textWithoutURInames[i] = 'a';
                }
            }            
            text = textWithoutURInames.ToString();

            int startIndex;
            // Finds the smallest start index over all codes. Example: in "hi :) :-D" the list
            // reaches ":-D" before ":)", so the index is first 6; then ":)" is found at 3 and
            // replaces it, giving 3 with ":)". A later code found at the same index does not
            // replace an earlier one.
            foreach (string key in asciiEmoticonList)
            {
                startIndex = -1;

                if ((startIndex = text.IndexOf(key)) > -1)
                {
                    if (index == -1)
                    {
                        index = startIndex;
                        asciiEmoticon = key;
                        // A match at position 0 cannot be beaten, so the search stops early.
                        if (startIndex == 0)
                        {
                            break;
                        }
                    }
                    else if (startIndex < index)
                    {
                        index = startIndex;
                        asciiEmoticon = key;
                    }
                }
            }

            return index;
        }

        /// <summary>
        /// Method that can be used to convert a Paragraph object (that can be result of a RichTextBox)
        /// to a plain string object.
        /// If there was an encoded emoticon, the ASCII value of that emoticon is added.
        /// (in this way, when this ASCII is intepreted again by another user,
        /// it uses its collection of emoticons to show just the emoticon).
        /// </summary>
        /// <param name="paragraph"></param>
        /// <returns></returns>
        public static String ConvertParagraphToString(Paragraph paragraph)
        {
            // A null or empty paragraph gives an empty string.
            if (paragraph == null || paragraph.Inlines.Count == 0)
            {
                return "";
            }

            StringBuilder sbText = new StringBuilder();

            foreach (Inline inline in paragraph.Inlines)
            {
                // Each Run adds its text and each LineBreak adds a newline.
                if (inline is Run) { sbText.Append(((Run)inline).Text);} else if (inline is LineBreak) { sbText.Append("\n"); }
                // For a Span, which includes Bold, Italic and Hyperlink, only its direct Run and
                // LineBreak children are read. Nested Spans and containers inside it are skipped.
                if (inline is Span)
                {
                    foreach (Inline inlineAux in ((Span)inline).Inlines)
                    {
                        if (inlineAux is Run) { sbText.Append(((Run)inlineAux).Text); } else if (inlineAux is LineBreak) { sbText.Append("\n"); }
                    }
                    continue;
                }

                // An InlineUIContainer adds text only when its Tag is a string that starts with
                // the emoticon prefix. For example, the prefix followed by ":)" appends ":)".
                // Inline types not handled here add nothing.
                if (inline is InlineUIContainer)
                {
                    InlineUIContainer iuic = (InlineUIContainer)inline;
                    string tag = iuic.Tag as string;
                    if (tag != null && tag.StartsWith(EmoticonsHelper.EMOTICON_IDENTIFIER))
                    {
                        string emoticonAscii = tag.Substring(EmoticonsHelper.EMOTICON_IDENTIFIER.Length);
                        sbText.Append(emoticonAscii);
                    }
                }
            }

            return sbText.ToString();
        }

    }
}
