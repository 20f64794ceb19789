/*
 * Smart tag module that finds names and numbers in document text and dials them through the
 * communicator client. The Recognize event runs PatternRecognize, which commits each regex match
 * unless Tools rejects it. The action's Click sends a dial command over the mailslot and shows a
 * warning if the client is missing or not reachable.
 */
using System;
using System.Windows.Forms;
using System.Text.RegularExpressions;

using System.Runtime.InteropServices;
using AddinExpress.SmartTag;
	using SyriFen.YA3.Services.MailslotClientService;
using Elderix.UnifiedCommunicator.SmartTag;

namespace PrireDex {
    [
      ProgId("PrireDex.SmartTagModule"),
      Guid("890DAF74-1B71-4BCE-ACF2-17D3C3A4A10A")
    ]
    public class SmartTagModule : ADXSmartTagModule {

		/// <summary>
		/// Read once at construction, so a later install or removal is only seen by a new module
		/// instance.
		/// </summary>
		private readonly bool isUCAInstalled;

        private AddinExpress.SmartTag.ADXSmartTag adxSmartTag;
        private AddinExpress.SmartTag.ADXSmartTagAction adxSmartTagAction;

        public SmartTagModule()
            : base() {
            // Must run first, because it creates adxSmartTag, adxSmartTagAction and their Caption
            // lists. The lines after it then replace entry 0 of those captions and the action tag.
            InitializeComponent();
			isUCAInstalled = MailslotClientTool.IsYAInstalled();
			adxSmartTag.Caption[0] = "MiCollab Client";
			adxSmartTagAction.ADXTag = "MiCollab Client Phone Action";
			dialTag = "Dial";
			this.adxSmartTagAction.Caption[0] = dialTag;
        }
		

		/// <summary>
		/// Assigned only in the constructor; it overrides the "Dial" caption set in
		/// InitializeComponent.
		/// </summary>
		private readonly string dialTag;

        #region Component Designer generated code
        /// <summary>
        /// Required by the Component Designer
        /// </summary>
        private System.ComponentModel.IContainer components;

        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.adxSmartTag = new AddinExpress.SmartTag.ADXSmartTag(this.components);
            this.adxSmartTagAction = new AddinExpress.SmartTag.ADXSmartTagAction(this.components);

            this.NamespaceURI = "priredex/smarttagmodule";
            this.LibraryName = new AddinExpress.SmartTag.ADXLocalizedList();
            this.LibraryName.Add(0, "UCA Smart Tag");
            this.Description = new AddinExpress.SmartTag.ADXLocalizedList();
            this.Description.Add(0, "Smart tag to recognize and dial names and numbers.");

            this.adxSmartTag.Actions.Add(adxSmartTagAction);
            this.adxSmartTag.ADXTag = "MySmartTag";
            this.adxSmartTag.Kind = AddinExpress.SmartTag.ADXSmartTagKindType.Custom;
            this.adxSmartTag.Recognize += new AddinExpress.SmartTag.ADXSmartTagRecognize_EventHandler(this.OnAdxSmartTagRecognize);
            this.adxSmartTag.Caption = new AddinExpress.SmartTag.ADXLocalizedList();
            this.adxSmartTag.Caption.Add(0, "Elderix Unified Communicator Advanced");
            this.adxSmartTagAction.ADXTag = "Support";
			this.adxSmartTagAction.Click += new AddinExpress.SmartTag.ADXSmartTagAction_EventHandler(this.OnAdxSmartTagActionClick);
            this.adxSmartTagAction.Caption = new AddinExpress.SmartTag.ADXLocalizedList();
            this.adxSmartTagAction.Caption.Add(0, "Dial");

        }

        /// <summary>
        /// Creates the container lazily, in case this is called before InitializeComponent has set
        /// it.
        /// </summary>
        public override System.ComponentModel.IContainer GetContainer() {
            if (components == null)
                components = new System.ComponentModel.Container();
            return components;
        }
        #endregion Component Designer generated code

        /// <summary> 
        /// Register the Add-in in the system registry.
        /// </summary>
        /// <param name="t">Add-in type.</param>
        [ComRegisterFunction()]
        public static void SmartTagRegister(System.Type t) {
            // Registers the module together with the recognizer and action implementation types
            // used for COM registration.
            ADXSmartTagRegister(t, typeof(SmartTagRecognizerImpl), typeof(SmartTagActionImpl));
        }

        /// <summary> 
        /// Unregister the Add-in in the system registry.
        /// </summary>
        /// <param name="t">Add-in type.</param>
        [ComUnregisterFunction()]
        public static void SmartTagUnregister(System.Type t) {
            ADXSmartTagUnregister(t, typeof(SmartTagRecognizerImpl), typeof(SmartTagActionImpl));
        }

        /// <summary>
        /// Scans the text from the start, jumping past each match, and reports a match to handler
        /// as a 1-based start plus a length. A match at index 4 with length 5 is committed as (5,
        /// 5).
        /// </summary>
        public static void PatternRecognize(string text, ADXSmartTagCommitProc_EventHandler handler) {
            Regex r = new Regex(Tools.MatchingPattern);
            Match m = r.Match(text, 0);
            while (m.Success) {
                if (Tools.IsPartialIP(m.Value)) {
                    // Partial IPs are skipped as a whole match.
                    m = r.Match(text, m.Index + m.Value.Length);
                    continue;
                }
                int repo;
                if (Tools.IsInvalidName(m.Value, out repo)) {
                    // Skipping by repo rather than the full match lets scanning resume inside a
                    // multi-word match. If "Foo Bar" starts at 10 and "Foo" is not in names, the
                    // next search starts at 13.
                    m = r.Match(text, m.Index + repo);
                    continue;
                }
                handler(m.Index + 1, m.Value.Length);
                m = r.Match(text, m.Index + m.Value.Length);
            }
        }

        private void OnAdxSmartTagRecognize(object sender, ADXSmartTagRecognizeEventArgs e) 
        {
            SmartTagModule.PatternRecognize(e.Text, e.CommitProc);
        }

		private void OnAdxSmartTagActionClick(object sender,ADXSmartTagActionEventArgs e) {
			// Warns rather than dialling when the registry check at construction found no install.
			if (!isUCAInstalled) {
				MessageBox.Show("MiCollab Client has been removed recently, please refer to the MiCollab Client manual to remove this smart tag from your system.", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1,MessageBoxOptions.DefaultDesktopOnly);
				return;
			}
			// SendCommand returns false when the mailslot cannot be opened or written, for example
			// when no client is listening.
			if (!MailslotClientTool.SendCommand(MailslotClientTool.Command.Dial, e.Text)) {
				MessageBox.Show("MiCollab Client must be running and online to perform the dial action. Please start MiCollab Client and try again.", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1,MessageBoxOptions.DefaultDesktopOnly);
			}
		}
	}
}
