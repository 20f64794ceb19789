// Stand-in for the Add-in Express Smart Tag library (AddinExpress.SmartTag): the smart-tag module,
// tag, action, localized list, event args and delegates that 024 calls, and the recognizer and
// action classes through which Office reaches the module (ADXSmartTagImpl.cs).
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Microsoft.Win32;

namespace AddinExpress.SmartTag
{
    public delegate void ADXSmartTagCommitProc_EventHandler(int start, int length);

    public delegate void ADXSmartTagRecognize_EventHandler(object sender, ADXSmartTagRecognizeEventArgs e);

    public delegate void ADXSmartTagAction_EventHandler(object sender, ADXSmartTagActionEventArgs e);

    public enum ADXSmartTagKindType
    {
        Custom,
        List,
        RegularExpression
    }

    /// <summary>Captions by locale id (0 is the neutral one).</summary>
    public class ADXLocalizedList
    {
        private readonly Dictionary<int, string> items = new Dictionary<int, string>();

        public void Add(int lcid, string text)
        {
            items.Add(lcid, text);
        }

        public string this[int lcid]
        {
            get { return items.TryGetValue(lcid, out var text) ? text : null; }
            set { items[lcid] = value; }
        }

        /// <summary>The text for a locale, else the neutral one.</summary>
        internal string For(int lcid)
        {
            return this[lcid] ?? this[0];
        }
    }

    public class ADXSmartTagRecognizeEventArgs : EventArgs
    {
        public ADXSmartTagRecognizeEventArgs(string text, ADXSmartTagCommitProc_EventHandler commitProc)
        {
            Text = text;
            CommitProc = commitProc;
        }

        public string Text { get; }

        /// <summary>Called with the one-based start and the length of each recognized term.</summary>
        public ADXSmartTagCommitProc_EventHandler CommitProc { get; }
    }

    public class ADXSmartTagActionEventArgs : EventArgs
    {
        public ADXSmartTagActionEventArgs(string text)
        {
            Text = text;
        }

        public string Text { get; }
    }

    public class ADXSmartTagAction : Component
    {
        public ADXSmartTagAction(IContainer container)
        {
            container.Add(this);
        }

        public string ADXTag { get; set; }

        public ADXLocalizedList Caption { get; set; } = new ADXLocalizedList();

        public event ADXSmartTagAction_EventHandler Click;

        internal void RaiseClick(string text)
        {
            Click?.Invoke(this, new ADXSmartTagActionEventArgs(text));
        }
    }

    public class ADXSmartTag : Component
    {
        public ADXSmartTag(IContainer container)
        {
            container.Add(this);
        }

        public List<ADXSmartTagAction> Actions { get; } = new List<ADXSmartTagAction>();

        public string ADXTag { get; set; }

        public ADXSmartTagKindType Kind { get; set; }

        public ADXLocalizedList Caption { get; set; } = new ADXLocalizedList();

        public event ADXSmartTagRecognize_EventHandler Recognize;

        internal void RaiseRecognize(string text, ADXSmartTagCommitProc_EventHandler commitProc)
        {
            Recognize?.Invoke(this, new ADXSmartTagRecognizeEventArgs(text, commitProc));
        }
    }

    public class ADXSmartTagModule : Component
    {
        // Office reads its smart-tag recognizers and actions from these keys, by CLSID.
        private const string OfficeSmartTagKey = @"Software\Microsoft\Office\Common\Smart Tag\";

        public string NamespaceURI { get; set; }

        public ADXLocalizedList LibraryName { get; set; }

        public ADXLocalizedList Description { get; set; }

        public virtual IContainer GetContainer()
        {
            return null;
        }

        /// <summary>The module's smart tags, the components of its container.</summary>
        internal List<ADXSmartTag> Tags
        {
            get { return GetContainer()?.Components.OfType<ADXSmartTag>().ToList() ?? new List<ADXSmartTag>(); }
        }

        /// <summary>The name that Office knows a tag by: the namespace, '#' and the tag.</summary>
        internal string TagName(ADXSmartTag tag)
        {
            return NamespaceURI + "#" + tag.ADXTag;
        }

        protected static void ADXSmartTagRegister(Type moduleType, Type recognizerType, Type actionType)
        {
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(OfficeSmartTagKey + @"Recognizers\" + recognizerType.GUID.ToString("B")))
            {
                key.SetValue(null, moduleType.FullName);
            }
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(OfficeSmartTagKey + @"Actions\" + actionType.GUID.ToString("B")))
            {
                key.SetValue(null, moduleType.FullName);
            }
        }

        protected static void ADXSmartTagUnregister(Type moduleType, Type recognizerType, Type actionType)
        {
            Registry.CurrentUser.DeleteSubKeyTree(OfficeSmartTagKey + @"Recognizers\" + recognizerType.GUID.ToString("B"), false);
            Registry.CurrentUser.DeleteSubKeyTree(OfficeSmartTagKey + @"Actions\" + actionType.GUID.ToString("B"), false);
        }
    }
}
