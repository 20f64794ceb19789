// Stand-in for Office's smart-tag interfaces (the Smart Tags type library): the recognizer and
// action that Office calls, and the recognizer site and property bag that Office hands in. Their
// interface ids are not given here (see README).
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.SmartTag
{
    public enum IF_TYPE { IF_TYPE_CHAR = 1, IF_TYPE_SINGLE_WD = 2, IF_TYPE_REGEXP = 4, IF_TYPE_PARA = 8, IF_TYPE_CELL = 16 }

    /// <summary>Office's property bag of a committed term; no member of it is called.</summary>
    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface ISmartTagProperties
    {
    }

    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface ISmartTagRecognizerSite
    {
        void CommitSmartTag(string strSmartTagName, int iStart, int iLength, ISmartTagProperties pProperties);

        ISmartTagProperties GetNewPropertyBag();
    }

    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface ISmartTagRecognizer
    {
        string ProgId { get; }

        string get_Name(int LocaleID);

        string get_Desc(int LocaleID);

        int SmartTagCount { get; }

        string get_SmartTagName(int SmartTagID);

        string get_SmartTagDownloadURL(int SmartTagID);

        void Recognize(string Text, IF_TYPE DataType, int LocaleID, ISmartTagRecognizerSite RecognizerSite);
    }

    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface ISmartTagAction
    {
        string ProgId { get; }

        string get_Name(int LocaleID);

        string get_Desc(int LocaleID);

        int SmartTagCount { get; }

        string get_SmartTagName(int SmartTagID);

        string get_SmartTagCaption(int SmartTagID, int LocaleID);

        int get_VerbCount(string SmartTagName);

        int get_VerbID(string SmartTagName, int VerbIndex);

        string get_VerbCaptionFromID(int VerbID, string ApplicationName, int LocaleID);

        string get_VerbNameFromID(int VerbID);

        void InvokeVerb(int VerbID, string ApplicationName, object Target, ISmartTagProperties Properties, string Text, string Xml);
    }
}
