// Stand-in for the Add-in Express Smart Tag library: the recognizer and action that Office creates
// through a module's COM classes. They implement Office's interfaces on the module's tags: the
// recognizer raises each tag's Recognize, its commit procedure commits the term to Office with a
// new property bag, and a verb raises its action's Click.
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using Microsoft.Office.Interop.SmartTag;

namespace AddinExpress.SmartTag
{
    [ComVisible(true)]
    public abstract class ADXSmartTagRecognizerImpl : ISmartTagRecognizer
    {
        private readonly ADXSmartTagModule module;

        protected ADXSmartTagRecognizerImpl(ADXSmartTagModule module)
        {
            this.module = module;
        }

        public string ProgId => Marshal.GenerateProgIdForType(GetType());

        public string get_Name(int LocaleID) => module.LibraryName?.For(LocaleID);

        public string get_Desc(int LocaleID) => module.Description?.For(LocaleID);

        public int SmartTagCount => module.Tags.Count;

        /// <summary>Tags are numbered from 1.</summary>
        public string get_SmartTagName(int SmartTagID) => module.TagName(module.Tags[SmartTagID - 1]);

        public string get_SmartTagDownloadURL(int SmartTagID) => null;

        public void Recognize(string Text, IF_TYPE DataType, int LocaleID, ISmartTagRecognizerSite RecognizerSite)
        {
            foreach (ADXSmartTag tag in module.Tags)
            {
                string name = module.TagName(tag);
                tag.RaiseRecognize(Text, (start, length) => RecognizerSite.CommitSmartTag(name, start, length, RecognizerSite.GetNewPropertyBag()));
            }
        }
    }

    [ComVisible(true)]
    public abstract class ADXSmartTagActionImpl : ISmartTagAction
    {
        private readonly ADXSmartTagModule module;

        protected ADXSmartTagActionImpl(ADXSmartTagModule module)
        {
            this.module = module;
        }

        /// <summary>Verb ids number the actions of all tags, in order, from 1.</summary>
        private List<ADXSmartTagAction> Verbs => module.Tags.SelectMany(tag => tag.Actions).ToList();

        private ADXSmartTag Tag(string name) => module.Tags.First(tag => module.TagName(tag) == name);

        public string ProgId => Marshal.GenerateProgIdForType(GetType());

        public string get_Name(int LocaleID) => module.LibraryName?.For(LocaleID);

        public string get_Desc(int LocaleID) => module.Description?.For(LocaleID);

        public int SmartTagCount => module.Tags.Count;

        public string get_SmartTagName(int SmartTagID) => module.TagName(module.Tags[SmartTagID - 1]);

        public string get_SmartTagCaption(int SmartTagID, int LocaleID) => module.Tags[SmartTagID - 1].Caption?.For(LocaleID);

        public int get_VerbCount(string SmartTagName) => Tag(SmartTagName).Actions.Count;

        /// <summary>The verb index is one-based within the tag.</summary>
        public int get_VerbID(string SmartTagName, int VerbIndex) => Verbs.IndexOf(Tag(SmartTagName).Actions[VerbIndex - 1]) + 1;

        public string get_VerbCaptionFromID(int VerbID, string ApplicationName, int LocaleID) => Verbs[VerbID - 1].Caption?.For(LocaleID);

        public string get_VerbNameFromID(int VerbID) => Verbs[VerbID - 1].ADXTag;

        public void InvokeVerb(int VerbID, string ApplicationName, object Target, ISmartTagProperties Properties, string Text, string Xml)
        {
            Verbs[VerbID - 1].RaiseClick(Text);
        }
    }
}
