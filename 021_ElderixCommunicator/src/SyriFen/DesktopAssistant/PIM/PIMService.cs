/*
 * Registers PIM sources from saved settings, applies their stored configuration and, outside Lync
 * mode, checks the Lotus Notes, Act and Outlook integrations. The real setup waits until
 * credentials are validated. Initialize then opens each usable source on a background thread and
 * builds the synchronizer, importer, indexing manager, foreign key index and search provider, and
 * announces readiness. Most public members use those objects, so they need Initialize to have run
 * first. On application termination, source data is saved back to settings and the sources are
 * closed. ImportStatus carries an import stage and progress counts as event arguments.
 */
#region SyriFen.DesktopAssistant.PIM.PIMService
namespace SyriFen.DesktopAssistant.PIM {
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Configuration;
    using System.Diagnostics;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Threading;
    using System.Windows;
    using GalaSoft.MvvmLight.Messaging;
    using Common.Logging;
    using Microsoft.Win32;
    using Elderix.Communicator.DataProviders;
    using Elderix.Communicator.ExtensionMethods;
    using Elderix.Communicator.Messaging;
    using Elderix.Communicator.Models;
    using Elderix.Communicator.PIM.Sources.Google;
    using Elderix.Communicator.PIMFramework.Services;
    using Elderix.Communicator.Services;
    using SyriFen.PIM;
    using SyriFen.PIM.OutlookEx;
    using SyriFen.Search.Engine;
    using SyriFen.Search.PIMSearch;
    using SyriFen.YA3.Services;
    using Elderix.Communicator.Settings;
    using Elderix.Communicator.Views;

	public class PIMService : IPIMService {
		private readonly IAccountProvider accountProvider;
		private readonly IContactsProvider contactsProvider;
		private readonly ILog logger = LogManager.GetLogger<PIMService>();
		private SearchProvider searchProvider;
		private StandardContactIndexingManager contactIndexingManager;

		private ForeignKeyIndex foreignKeyIndex;
		private ContactImporterService contactImporterService;
		/// <summary>
		/// Only the IDataObject Import overload checks this flag; it is set before the work and
		/// cleared in its finally block.
		/// </summary>
		private bool isImporting;//Prevent reenterance of Import
		/// <summary>
		/// Read once at construction and later passed to the SearchProvider.
		/// </summary>
		private int numberComparisonLength = ApplicationSettings.Default.NumberComparisonLength;
		
		/// <summary>
		/// Holds zero or one index parameter set, filled by GetPIMIndexingParams after Initialize.
		/// </summary>
		private IIndexParameters[] pimIndexesParams;
		private ACTPluginHelper actPluginHelper;
		
		public PIMService(IContactsProvider contactsProvider, IAccountProvider accountProvider) {
			this.accountProvider = accountProvider;
			this.contactsProvider = contactsProvider;

			PIMSourceList pimSources = ApplicationSettings.Default.PIMSources;
			PIMViewSource.AddRange(pimSources
				.Select(
					p => new PIMViewSource(p)).ToList());

			//We need to populate the PIMRegistry
			PIMRegistry.AddSource(PIMSources.LotusNotes);
			PIMRegistry.AddSource(PIMSources.Act);
			PIMRegistry.AddSource(PIMSources.OutlookEx);
			PIMRegistry.AddSource(PIMSources.Google);

			PIMViewSource.AddDefaultSources();

            // A saved entry whose name has no registered source is skipped, so its configuration
            // is dropped.
            foreach (PIMViewSourceData pimData in pimSources) {
                IPIMSource pimSource = PIMRegistry.GetSource(pimData.SourceName);

                if (pimSource != null) {
                    pimSource.Configuration = pimData.PIMConfig;
                }
            }

			PimResources.LoadCulture(Thread.CurrentThread.CurrentUICulture);
			// In Lync mode the Lotus Notes, Act and Outlook integration checks are skipped
			// entirely.
			if (!accountProvider.IsLyncMode) {
				NotesIntegrator.IntegrateLotusNotes(this);
				CheckActIntegration();
				CheckOutlookIntegration();
			}
			// If credentials are already validated, Initialize runs synchronously inside the
			// constructor; otherwise it runs when the validation message arrives.
			if (accountProvider.AreCredentialsValidated) {
				HandleCredentialsValidated(new CredentialsValidatedMessage());
			} else {
				Messenger.Default.ThreadSafeRegister<CredentialsValidatedMessage>(this, HandleCredentialsValidated);
			}
			Messenger.Default.ThreadSafeRegister<ApplicationTerminatingMessage>(this, HandleTerminatingMessage);
            Messenger.Default.ThreadSafeRegister<PimReadyMessage>(this, HandlePIMReadyMessage);
        }

        private void HandlePIMReadyMessage(PimReadyMessage obj) {
            //Start integration with 3rd party application like ACT!6
            if (obj.PIMType == PIMType.Act && actPluginHelper == null) {
                actPluginHelper = new ACTPluginHelper(this, contactsProvider);
                actPluginHelper.StartListening();
            }
        }

        ~PIMService() {
			// The manager is null unless Initialize ran, so the check keeps the finalizer from
			// throwing.
			if (contactIndexingManager != null) {
				contactIndexingManager.Dispose();
			}
		}

		/// <summary>
		/// Throws before Initialize, because contactIndexingManager is still null.
		/// </summary>
		public PIMIndex PIMIndex => contactIndexingManager.PIMIndex;

		public PIMSynchronizerService PimSynchronizerService { get; private set; }

		public bool IsInitialized { get; private set; }

		public ForeignKeyIndex ForeignKeyIndex => foreignKeyIndex;
		/// <summary>
		/// Import into default contacts location
		/// </summary>
		public void Import(bool failSilently) {
			// Needs Initialize to have created the importer.
			contactImporterService.Import(failSilently);
		}

		/// <summary>
		/// Import into default contacts location
		/// </summary>
		public void Import(IAddressBookItem[] items) {
			// A null or empty array returns before the contact hierarchy is touched.
			if (items == null || items.Length == 0) {
				return;
			}
			var group = contactsProvider.ContactHierarchy.GetRecyclingGroup();			
			contactImporterService.ProcessImports(items, group, true);
		}

		public IFolder GetTodaysCalendar(PIMType type) {
			return PIMTools.GetCalendar(type);
		}

		public bool IsOutlookAvailable() {
			return PIMSources.OutlookEx.Application.IsInstalled && PIMSources.OutlookEx.IsConfigured;
		}

		public bool IsSomeApplicationInstalled() {
			return PIMViewSource.All.Any(source => source.Application.IsInstalled);
		}

		public bool IsSomeApplicationInstalledAndConfigured() {
			// Offline always yields false, even when sources are installed and configured.
			if (!ServiceLocator.Get<IStateProvider>().IsOnline) {
				return false;
			}

			return PIMViewSource.All.Any(source => (source.Application.IsInstalled && source.IsConfigured));
		}
		/// <returns>true: if supported application install, otherwise false. </returns>
		public bool IsPIMInstalled(string pim) {
			// Matches the name by exact, case-sensitive string equality.
			return PIMViewSource.All.Any(source => source.Name == pim && source.Application.IsInstalled);
		}
		public bool CanImportContacts(IDataObject dragdata) {
			return PimSynchronizerService.CanImportContacts(dragdata);
		}

		/// <summary>
		/// Import contacts to designated Target contact group. (from Address book)
		/// </summary>
		public void Import(IDataObject dataObject, IContactGroup targetGroup) {
			// A reentrant call returns at once and does nothing; the call is not queued.
			if(isImporting) {
				return;
			}
			isImporting = true;
			try {
				object result;
				// The view is disposed as soon as the raw object is read; conversion to contacts
				// happens afterwards.
				using (PIMView pimview = new PIMView()) {
					result = pimview.GetObject(dataObject, WellKnownObject.Contacts);
				}

				var contacts = PIMSynchronizerService.GetContacts(result);
				if(contacts == null) {
					return;
				}
				contactImporterService.ProcessImports(contacts, targetGroup, false);
            } catch(Exception e) {
				// Only the message is logged and the caller sees no error; the finally block still
				// clears the flag, including after the early return on null contacts.
				logger.Error(e.Message);
			} finally {
				isImporting = false;
			}
		}

		public bool CanImportContacts(ICollection items) {
			return PimSynchronizerService.CanImportContacts(items);
		}

        public IAddressBookItem SyncContact(IContact contact) {
            return PimSynchronizerService.SyncContact(contact);
        }

		public IAddressBookItem[] GetContacts(IDataObject data) {
			return PimSynchronizerService.GetContacts(data);
		}

		public PIMViewSource GetPIMViewSource(string name) {
			return PIMViewSource.Find(name);
		}

		public void StartIndexing() {
			contactIndexingManager.StartIndexing();
		}

		public void StopIndexing() {
			contactIndexingManager.StopIndexing();
		}

		public IList<IContact> Search(string number) {
			// Returns null rather than an empty list until Initialize has built the search
			// objects.
			if (searchProvider == null || pimIndexesParams == null) {
				return null;
			}
		    return searchProvider.Search(number, pimIndexesParams);
		}

		internal string GetApplicationPath(string keyPath, string keyName) {
			// Returns an empty string when the key is missing, and null when the key exists but
			// the value is absent or not a string.
			String path = string.Empty;

			using (RegistryKey key = Registry.LocalMachine.OpenSubKey(keyPath, false)) {
				if (key != null) {
					path = key.GetValue(keyName) as string;
					// Adds a trailing separator so Path.Combine joins cleanly; for example
					// "C:\Act" becomes "C:\Act\", while "C:\Act\" is left as it is.
					if (path != null && !path.ToLower().EndsWith(Path.DirectorySeparatorChar.ToString(CultureInfo.InvariantCulture).ToLower())) {
						path += Path.DirectorySeparatorChar;
					}
				}
			}

			return path;
		}


		private void GetPIMIndexingParams() {
			
			string pimName = PIMIndex.ActivePIMIndex;
			if (string.IsNullOrEmpty(pimName)) {
				pimIndexesParams = new IIndexParameters[0];
			}

			IIndexParameters indexParams = PIMIndex.GetPIMIndex(pimName);
			// If the active index is found, the result is a one-element array; otherwise it is an
			// empty array.
			pimIndexesParams = indexParams != null ? new[]{indexParams} : new IIndexParameters[0];
		}

		private void HandleCredentialsValidated(CredentialsValidatedMessage message) {
			Initialize();
		}


		private void Initialize() {
			List<string> pimSources = new List<string>();

			// Lync mode opens no sources, but the services below are still built, with an empty
			// source list.
			if (accountProvider.IsLyncMode) {
				logger.Info("Not running PIM initialize because we are in Lync mode.");

			} else {
				foreach (PIMViewSource source in PIMViewSource.All) {
					// A source is opened only when its application is installed and both the
					// underlying source and the view report configured.
					if (source.Application.IsInstalled && source.UnderlyingSource.IsConfigured) {
						try {
							if (source.IsConfigured) {
								pimSources.Add(source.Name);
								// Each source opens on its own background thread, so Initialize
								// does not wait, and the thread does not keep the process alive at
								// exit; the name is listed even if opening later fails.
								var thr = new Thread(OpenSource) { IsBackground = true };
								thr.Start(source);
							}
						} catch (Exception e) {
							logger.Error(e);
						}
					}

				}
			}


			// The order matters: the search provider reads PIMIndex from the indexing manager
			// created just before it, and GetPIMIndexingParams reads it as well.
			PimSynchronizerService = new PIMSynchronizerService(contactsProvider, this, pimSources);

			contactImporterService = new ContactImporterService(contactsProvider, this);
			contactIndexingManager = new StandardContactIndexingManager(this);
			foreignKeyIndex = new ForeignKeyIndex(contactsProvider);
			searchProvider = new SearchProvider(PIMIndex, numberComparisonLength);

			GetPIMIndexingParams();
			IsInitialized = true;
			// Sent only after IsInitialized is set, so listeners that react to it see the service
			// as ready.
			Messenger.Default.ThreadSafeSend(new PIMServiceReadyMessage());
		}

		private void OpenSource(object viewSource) {
			// An argument that is not a PIMViewSource is ignored.
			PIMViewSource source = viewSource as PIMViewSource;
			try {
				if (source != null) {
					source.Open();
				}
			} catch (AuthorizationException e) {
				logger.Error(e);
				Messenger.Default.ThreadSafeSend(new NotificationEventMessage(NotificationType.GoogleAuthenticationFailure));
			} catch (SpecificFailureException e) {
				logger.Error(e);
				ServiceLocator.Get<IMessageBoxHelper>().ShowMessage("ConfigurationKnowledgeManagement", "OutlookError");
			} catch (Exception e) {
				logger.Error(e);
			}
		}





		private void SavePIMSources() {
			PIMSourceList list = new PIMSourceList();
			// Only sources whose application is installed are written back, so entries for others
			// disappear from settings; each is closed after its data is captured.
			foreach (var view in PIMViewSource.All.Where(p => p.UnderlyingSource.Application.IsInstalled)) {
				list.Add(view.GetData());
				view.UnderlyingSource.Close();
			}
			ApplicationSettings.Default.PIMSources = list;
			ApplicationSettings.Default.Save();
		}

		private void HandleTerminatingMessage(ApplicationTerminatingMessage msg) {
			SavePIMSources();
			PIMView.Cleanup();
		}

		private void CheckOutlookIntegration() {
			// The first command-line argument is taken as the executable path, so the service host
			// is looked for beside it.
			var assemblyPath = Environment.GetCommandLineArgs()[0];
			var assemblyDir = Path.GetDirectoryName(assemblyPath);

			if (assemblyDir != null) {
				var serviceHostPath = Path.Combine(assemblyDir, "Elderix.PIM.ServiceHost.exe");
				bool isOutlookIntegrationKitInstalled = File.Exists(serviceHostPath);

				if (isOutlookIntegrationKitInstalled) {
					var oIntegrationKitVersion = FileVersionInfo.GetVersionInfo(serviceHostPath);
					// The kit is treated as 64-bit when its file description ends in "64"; a
					// 64-bit kit without an x64 install gives a warning.
					bool isOIntKiinstallX64 = oIntegrationKitVersion.FileDescription.EndsWith("64");
					if (isOIntKiinstallX64 && !Tools.IsX64Installed) {
						ServiceLocator.Get<IMessageBoxHelper>()
							.ShowIgnorableMessage("WarningContactSynchronizationCaption", "WarningContactSynchronization",
								string.Empty, "Outlook");
						return;
					}
				} else if (Tools.IsInstalled) {
					ServiceLocator.Get<IMessageBoxHelper>()
						.ShowIgnorableMessage("WarningContactSynchronizationCaption", "WarningContactSynchronization",
							string.Empty, "Outlook");
				}
			}
		}

		private void CheckActIntegration() {
			if(PIMSources.Act.Application.IsInstalled) {
				// Reads from HKEY_LOCAL_MACHINE; an empty or missing path skips the plugin check
				// and shows no warning.
				var installPath = GetApplicationPath(@"Software\ACT\Install", @"InstallPath");
				if (!string.IsNullOrEmpty(installPath)) {
					var userAppPath = Path.Combine(installPath, @"Plugins\NHPlugin.dll");
					var newUserAppPath = Path.Combine(installPath, @"Plugins\NHPlugin2.dll");
					logger.Info(newUserAppPath);
					// The warning appears only when neither plugin file exists; either one alone
					// is enough.
					if (!File.Exists(userAppPath) && !File.Exists(newUserAppPath)) {
						ServiceLocator.Get<IMessageBoxHelper>()
							.ShowIgnorableMessage("WarningContactSynchronizationCaption", "WarningContactSynchronization",
								"WarningContactSynchronizationAct", "Act!");
					}
				}
			}
		}
	}
}
#endregion
namespace Elderix.Communicator.PIMFramework.Services {
    #region Elderix.Communicator.PIMFramework.Services.ImportStatus
    public class ImportStatus : System.EventArgs {
        public ImportStage Stage;
        public string Text;
        public int Pos;
        public int Max;

        /// <summary>
        /// True maps to Done and false to NotStarted; Text, Pos and Max keep their default values.
        /// </summary>
        public ImportStatus(bool done) {
            Stage = done ? ImportStage.Done : ImportStage.NotStarted;
        }

        /// <summary>
        /// Pos and Max are stored as given, with no range check against each other.
        /// </summary>
        public ImportStatus(string text, int pos, int max) {
            Stage = ImportStage.Importing;
            Text = text;
            Pos = pos;
            Max = max;
        }
    }
    #endregion
}
