using System.Runtime.InteropServices;
using Microsoft.Office.Uc;
using Elderix.Communicator.DataProviders;

namespace Elderix.Communicator.OfficeIntegration
{
    /// <summary>
    /// The client as Office sees it: signed in as the account's collaboration user, with the
    /// shared contact manager.
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public class UCLyncClient : LyncClient, ILyncClient
    {
        private readonly IAccountProvider accountProvider;

        public UCLyncClient(IAccountProvider accountProvider)
        {
            this.accountProvider = accountProvider;
        }

        public ContactManager ContactManager
        {
            get { return UCContactManager.Instance; }
        }

        public string Uri
        {
            get { return "sip:" + this.accountProvider.AccountInfo.CollabUsername; }
        }

        public ClientState State
        {
            get { return this.accountProvider.AreCredentialsValidated ? ClientState.ucClientStateSignedIn : ClientState.ucClientStateSignedOut; }
        }
    }
}
