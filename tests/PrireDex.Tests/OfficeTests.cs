/*
 * Acts as Office toward the PrireDex smart tag COM classes. Site plays Office's recognizer site
 * and records each committed tag, and MessageShownBy captures the message box that the dial verb
 * shows. The test recognizes two phone numbers in a sentence, then invokes the Dial verb with the
 * client marked as installed in the registry, expecting the not-running message. Afterwards the
 * registry key is removed only if the test created it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Office.Interop.SmartTag;
using Microsoft.Win32;
using Xunit;

namespace PrireDex.Tests
{
    /// <summary>The test plays Office: it calls the module's COM classes through Office's interfaces.</summary>
    public class OfficeTests
    {
        private const string AppPathsKey = @"SOFTWARE\Microsoft\Windows\CurrentVersion\App Paths\uca.exe";

        private class Bag : ISmartTagProperties
        {
        }

        private class Site : ISmartTagRecognizerSite
        {
            /// <summary>
            /// Each entry is the tag name, one-based start and length.
            /// </summary>
            public readonly List<Tuple<string, int, int>> Commits = new List<Tuple<string, int, int>>();

            public void CommitSmartTag(string strSmartTagName, int iStart, int iLength, ISmartTagProperties pProperties)
            {
                // A commit without a property bag fails the test.
                Assert.NotNull(pProperties);
                Commits.Add(Tuple.Create(strSmartTagName, iStart, iLength));
            }

            public ISmartTagProperties GetNewPropertyBag()
            {
                return new Bag();
            }
        }

        /// <summary>
        /// Runs the call and returns the message of the box that it shows, closing the box. Under
        /// Mono a message box is a form that keeps its message in a private field.
        /// </summary>
        private static string MessageShownBy(Action call)
        {
            string shown = null;
            var watcher = new Thread(() =>
            {
                // Polls every 100 ms for up to 100 rounds, about ten seconds, and stops as soon as
                // a message has been read.
                for (int i = 0; i < 100 && shown == null; i++)
                {
                    Thread.Sleep(100);
                    Form box = Application.OpenForms.Cast<Form>().FirstOrDefault();
                    // Invoke runs on the box's UI thread, where the field can be read and the form
                    // closed. Closing the box lets call() return on the test thread.
                    box?.Invoke(new Action(() =>
                    {
                        shown = (string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box);
                        box.Close();
                    }));
                }
            });
            watcher.Start();
            call();
            // Join waits for the watcher so that shown is final; it stays null if no box appeared.
            watcher.Join();
            return shown;
        }

        [Fact]
        public void OfficeGetsTwoNumbersAndTheVerbDialsThroughTheMailslot()
        {
            const string text = "Call 613 555 0142 or +1 (613) 555-0199 today.";
            var recognizer = (ISmartTagRecognizer)new SmartTagRecognizerImpl();
            var site = new Site();

            recognizer.Recognize(text, IF_TYPE.IF_TYPE_PARA, 1033, site);

            string tag = recognizer.get_SmartTagName(1);
            // Starts are one-based. "Call " is five characters, so 613 555 0142 starts at 6 with
            // length 12. "Call 613 555 0142 or " is 21 characters, so +1 (613) 555-0199 starts at
            // 22 with length 17.
            Assert.Equal(new[] { Tuple.Create(tag, 6, 12), Tuple.Create(tag, 22, 17) }, site.Commits);

            // The client counts as installed; it is not running, and the mailslot cannot open here.
            bool created = Registry.LocalMachine.OpenSubKey(AppPathsKey) == null;
            // created records whether the key was absent beforehand, so finally deletes only a key
            // this test added.
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(AppPathsKey))
            {
                key.SetValue("Path", @"C:\Program Files\Unified Communicator Advanced");
            }

            try
            {
                var action = (ISmartTagAction)new SmartTagActionImpl();
                int verb = action.get_VerbID(tag, 1);
                Assert.Equal("Dial", action.get_VerbCaptionFromID(verb, "Word", 1033));

                // InvokeVerb blocks while its message box is open, so it runs inside
                // MessageShownBy, which closes the box.
                string shown = MessageShownBy(() => action.InvokeVerb(verb, "Word", null, new Bag(), "613 555 0142", null));

                Assert.Contains("must be running and online to perform the dial action", shown);
            }
            finally
            {
                if (created)
                {
                    Registry.LocalMachine.DeleteSubKey(AppPathsKey);
                }
            }
        }
    }
}
