namespace Elderix.Communicator.WebServices.CollaborationService {
    using System;

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class CollabClientServiceClient : System.ServiceModel.ClientBase<Elderix.Communicator.WebServices.CollaborationService.CollabClientService>, Elderix.Communicator.WebServices.CollaborationService.CollabClientService {
        
        private BeginOperationDelegate onBeginUpdateAWCCredentialsDelegate;
        
        private EndOperationDelegate onEndUpdateAWCCredentialsDelegate;
        
        private System.Threading.SendOrPostCallback onUpdateAWCCredentialsCompletedDelegate;
        
        private BeginOperationDelegate onBeginDeleteCollaborationDelegate;
        
        private EndOperationDelegate onEndDeleteCollaborationDelegate;
        
        private System.Threading.SendOrPostCallback onDeleteCollaborationCompletedDelegate;
        
        private BeginOperationDelegate onBeginCreateCollaborationDelegate;
        
        private EndOperationDelegate onEndCreateCollaborationDelegate;
        
        private System.Threading.SendOrPostCallback onCreateCollaborationCompletedDelegate;
        
        private BeginOperationDelegate onBeginViewCollaborationsDelegate;
        
        private EndOperationDelegate onEndViewCollaborationsDelegate;
        
        private System.Threading.SendOrPostCallback onViewCollaborationsCompletedDelegate;
        
        private BeginOperationDelegate onBeginGetAWCLaunchHTMLDelegate;
        
        private EndOperationDelegate onEndGetAWCLaunchHTMLDelegate;
        
        private System.Threading.SendOrPostCallback onGetAWCLaunchHTMLCompletedDelegate;
        
        private BeginOperationDelegate onBeginCreateConferenceDelegate;
        
        private EndOperationDelegate onEndCreateConferenceDelegate;
        
        private System.Threading.SendOrPostCallback onCreateConferenceCompletedDelegate;
        
        private BeginOperationDelegate onBeginAddPartiesToConferenceDelegate;
        
        private EndOperationDelegate onEndAddPartiesToConferenceDelegate;
        
        private System.Threading.SendOrPostCallback onAddPartiesToConferenceCompletedDelegate;
        
        private BeginOperationDelegate onBeginGetUserConferenceDelegate;
        
        private EndOperationDelegate onEndGetUserConferenceDelegate;
        
        private System.Threading.SendOrPostCallback onGetUserConferenceCompletedDelegate;
        
        private BeginOperationDelegate onBeginChangeConferenceTypeDelegate;
        
        private EndOperationDelegate onEndChangeConferenceTypeDelegate;
        
        private System.Threading.SendOrPostCallback onChangeConferenceTypeCompletedDelegate;
        
        private BeginOperationDelegate onBegingetCollabServerDataDelegate;
        
        private EndOperationDelegate onEndgetCollabServerDataDelegate;
        
        private System.Threading.SendOrPostCallback ongetCollabServerDataCompletedDelegate;
        
        private BeginOperationDelegate onBeginGetUserConfigParametersDelegate;
        
        private EndOperationDelegate onEndGetUserConfigParametersDelegate;
        
        private System.Threading.SendOrPostCallback onGetUserConfigParametersCompletedDelegate;
        
        private BeginOperationDelegate onBeginGetUserConfigParametersUpdatedDelegate;
        
        private EndOperationDelegate onEndGetUserConfigParametersUpdatedDelegate;
        
        private System.Threading.SendOrPostCallback onGetUserConfigParametersUpdatedCompletedDelegate;
        
        /// <remarks/>
        public event System.EventHandler<UpdateAWCCredentialsCompletedEventArgs> UpdateAWCCredentialsCompleted;
        
        /// <remarks/>
        public event System.EventHandler<DeleteCollaborationCompletedEventArgs> DeleteCollaborationCompleted;
        
        /// <remarks/>
        public event System.EventHandler<CreateCollaborationCompletedEventArgs> CreateCollaborationCompleted;
        
        /// <remarks/>
        public event System.EventHandler<ViewCollaborationsCompletedEventArgs> ViewCollaborationsCompleted;
        
        /// <remarks/>
        public event System.EventHandler<GetAWCLaunchHTMLCompletedEventArgs> GetAWCLaunchHTMLCompleted;
        
        /// <remarks/>
        public event System.EventHandler<CreateConferenceCompletedEventArgs> CreateConferenceCompleted;
        
        /// <remarks/>
        public event System.EventHandler<AddPartiesToConferenceCompletedEventArgs> AddPartiesToConferenceCompleted;
        
        /// <remarks/>
        public event System.EventHandler<GetUserConferenceCompletedEventArgs> GetUserConferenceCompleted;
        
        /// <remarks/>
        public event System.EventHandler<ChangeConferenceTypeCompletedEventArgs> ChangeConferenceTypeCompleted;
        
        /// <remarks/>
        public event System.EventHandler<getCollabServerDataCompletedEventArgs> getCollabServerDataCompleted;
        
        /// <remarks/>
        public event System.EventHandler<GetUserConfigParametersCompletedEventArgs> GetUserConfigParametersCompleted;
        
        /// <remarks/>
        public event System.EventHandler<GetUserConfigParametersUpdatedCompletedEventArgs> GetUserConfigParametersUpdatedCompleted;
        
        /// <remarks/>
        public CollabClientServiceClient() {
        }
        
        /// <remarks/>
        public CollabClientServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        /// <remarks/>
        public CollabClientServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        /// <remarks/>
        public CollabClientServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        /// <remarks/>
        public CollabClientServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Elderix.Communicator.WebServices.CollaborationService.UpdateAWCCredentialsResponse Elderix.Communicator.WebServices.CollaborationService.CollabClientService.UpdateAWCCredentials(Elderix.Communicator.WebServices.CollaborationService.UpdateAWCCredentialsRequest request) {
            return base.Channel.UpdateAWCCredentials(request);
        }
        
        public int UpdateAWCCredentials(Elderix.Communicator.WebServices.CollaborationService.AWCCredentials AWCCredentialsType) {
            Elderix.Communicator.WebServices.CollaborationService.UpdateAWCCredentialsRequest inValue = new Elderix.Communicator.WebServices.CollaborationService.UpdateAWCCredentialsRequest();
            inValue.AWCCredentialsType = AWCCredentialsType;
            Elderix.Communicator.WebServices.CollaborationService.UpdateAWCCredentialsResponse retVal = ((Elderix.Communicator.WebServices.CollaborationService.CollabClientService)(this)).UpdateAWCCredentials(inValue);
            return retVal.IntType;
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult Elderix.Communicator.WebServices.CollaborationService.CollabClientService.BeginUpdateAWCCredentials(Elderix.Communicator.WebServices.CollaborationService.UpdateAWCCredentialsRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginUpdateAWCCredentials(request, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginUpdateAWCCredentials(Elderix.Communicator.WebServices.CollaborationService.AWCCredentials AWCCredentialsType, System.AsyncCallback callback, object asyncState) {
            Elderix.Communicator.WebServices.CollaborationService.UpdateAWCCredentialsRequest inValue = new Elderix.Communicator.WebServices.CollaborationService.UpdateAWCCredentialsRequest();
            inValue.AWCCredentialsType = AWCCredentialsType;
            return ((Elderix.Communicator.WebServices.CollaborationService.CollabClientService)(this)).BeginUpdateAWCCredentials(inValue, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Elderix.Communicator.WebServices.CollaborationService.UpdateAWCCredentialsResponse Elderix.Communicator.WebServices.CollaborationService.CollabClientService.EndUpdateAWCCredentials(System.IAsyncResult result) {
            return base.Channel.EndUpdateAWCCredentials(result);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public int EndUpdateAWCCredentials(System.IAsyncResult result) {
            Elderix.Communicator.WebServices.CollaborationService.UpdateAWCCredentialsResponse retVal = ((Elderix.Communicator.WebServices.CollaborationService.CollabClientService)(this)).EndUpdateAWCCredentials(result);
            return retVal.IntType;
        }
        
        private System.IAsyncResult OnBeginUpdateAWCCredentials(object[] inValues, System.AsyncCallback callback, object asyncState) {
            Elderix.Communicator.WebServices.CollaborationService.AWCCredentials AWCCredentialsType = ((Elderix.Communicator.WebServices.CollaborationService.AWCCredentials)(inValues[0]));
            return this.BeginUpdateAWCCredentials(AWCCredentialsType, callback, asyncState);
        }
        
        private object[] OnEndUpdateAWCCredentials(System.IAsyncResult result) {
            int retVal = this.EndUpdateAWCCredentials(result);
            return new object[] {
                    retVal};
        }
        
        private void OnUpdateAWCCredentialsCompleted(object state) {
            if ((this.UpdateAWCCredentialsCompleted != null)) {
                System.ServiceModel.ClientBase<Elderix.Communicator.WebServices.CollaborationService.CollabClientService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Elderix.Communicator.WebServices.CollaborationService.CollabClientService>.InvokeAsyncCompletedEventArgs)(state));
                this.UpdateAWCCredentialsCompleted(this, new UpdateAWCCredentialsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void UpdateAWCCredentialsAsync(Elderix.Communicator.WebServices.CollaborationService.AWCCredentials AWCCredentialsType) {
            this.UpdateAWCCredentialsAsync(AWCCredentialsType, null);
        }
        
        /// <remarks/>
        public void UpdateAWCCredentialsAsync(Elderix.Communicator.WebServices.CollaborationService.AWCCredentials AWCCredentialsType, object userState) {
            if ((this.onBeginUpdateAWCCredentialsDelegate == null)) {
                this.onBeginUpdateAWCCredentialsDelegate = new BeginOperationDelegate(this.OnBeginUpdateAWCCredentials);
            }
            if ((this.onEndUpdateAWCCredentialsDelegate == null)) {
                this.onEndUpdateAWCCredentialsDelegate = new EndOperationDelegate(this.OnEndUpdateAWCCredentials);
            }
            if ((this.onUpdateAWCCredentialsCompletedDelegate == null)) {
                this.onUpdateAWCCredentialsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnUpdateAWCCredentialsCompleted);
            }
            base.InvokeAsync(this.onBeginUpdateAWCCredentialsDelegate, new object[] {
                        AWCCredentialsType}, this.onEndUpdateAWCCredentialsDelegate, this.onUpdateAWCCredentialsCompletedDelegate, userState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Elderix.Communicator.WebServices.CollaborationService.DeleteCollaborationResponse Elderix.Communicator.WebServices.CollaborationService.CollabClientService.DeleteCollaboration(Elderix.Communicator.WebServices.CollaborationService.DeleteCollaborationRequest request) {
            return base.Channel.DeleteCollaboration(request);
        }
        
        public Elderix.Communicator.WebServices.CollaborationService.CollabResult DeleteCollaboration(string StringType) {
            Elderix.Communicator.WebServices.CollaborationService.DeleteCollaborationRequest inValue = new Elderix.Communicator.WebServices.CollaborationService.DeleteCollaborationRequest();
            inValue.StringType = StringType;
            Elderix.Communicator.WebServices.CollaborationService.DeleteCollaborationResponse retVal = ((Elderix.Communicator.WebServices.CollaborationService.CollabClientService)(this)).DeleteCollaboration(inValue);
            return retVal.CollabResultType;
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult Elderix.Communicator.WebServices.CollaborationService.CollabClientService.BeginDeleteCollaboration(Elderix.Communicator.WebServices.CollaborationService.DeleteCollaborationRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginDeleteCollaboration(request, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginDeleteCollaboration(string StringType, System.AsyncCallback callback, object asyncState) {
            Elderix.Communicator.WebServices.CollaborationService.DeleteCollaborationRequest inValue = new Elderix.Communicator.WebServices.CollaborationService.DeleteCollaborationRequest();
            inValue.StringType = StringType;
            return ((Elderix.Communicator.WebServices.CollaborationService.CollabClientService)(this)).BeginDeleteCollaboration(inValue, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Elderix.Communicator.WebServices.CollaborationService.DeleteCollaborationResponse Elderix.Communicator.WebServices.CollaborationService.CollabClientService.EndDeleteCollaboration(System.IAsyncResult result) {
            return base.Channel.EndDeleteCollaboration(result);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Elderix.Communicator.WebServices.CollaborationService.CollabResult EndDeleteCollaboration(System.IAsyncResult result) {
            Elderix.Communicator.WebServices.CollaborationService.DeleteCollaborationResponse retVal = ((Elderix.Communicator.WebServices.CollaborationService.CollabClientService)(this)).EndDeleteCollaboration(result);
            return retVal.CollabResultType;
        }
        
        private System.IAsyncResult OnBeginDeleteCollaboration(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string StringType = ((string)(inValues[0]));
            return this.BeginDeleteCollaboration(StringType, callback, asyncState);
        }
        
        private object[] OnEndDeleteCollaboration(System.IAsyncResult result) {
            Elderix.Communicator.WebServices.CollaborationService.CollabResult retVal = this.EndDeleteCollaboration(result);
            return new object[] {
                    retVal};
        }
        
        private void OnDeleteCollaborationCompleted(object state) {
            if ((this.DeleteCollaborationCompleted != null)) {
                System.ServiceModel.ClientBase<Elderix.Communicator.WebServices.CollaborationService.CollabClientService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Elderix.Communicator.WebServices.CollaborationService.CollabClientService>.InvokeAsyncCompletedEventArgs)(state));
                this.DeleteCollaborationCompleted(this, new DeleteCollaborationCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void DeleteCollaborationAsync(string StringType) {
            this.DeleteCollaborationAsync(StringType, null);
        }
        
        /// <remarks/>
        public void DeleteCollaborationAsync(string StringType, object userState) {
            if ((this.onBeginDeleteCollaborationDelegate == null)) {
                this.onBeginDeleteCollaborationDelegate = new BeginOperationDelegate(this.OnBeginDeleteCollaboration);
            }
            if ((this.onEndDeleteCollaborationDelegate == null)) {
                this.onEndDeleteCollaborationDelegate = new EndOperationDelegate(this.OnEndDeleteCollaboration);
            }
            if ((this.onDeleteCollaborationCompletedDelegate == null)) {
                this.onDeleteCollaborationCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnDeleteCollaborationCompleted);
            }
            base.InvokeAsync(this.onBeginDeleteCollaborationDelegate, new object[] {
                        StringType}, this.onEndDeleteCollaborationDelegate, this.onDeleteCollaborationCompletedDelegate, userState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Elderix.Communicator.WebServices.CollaborationService.CreateCollaborationResponse Elderix.Communicator.WebServices.CollaborationService.CollabClientService.CreateCollaboration(Elderix.Communicator.WebServices.CollaborationService.CreateCollaborationRequest request) {
            return base.Channel.CreateCollaboration(request);
        }
        
        public Elderix.Communicator.WebServices.CollaborationService.CollabSettingsResult CreateCollaboration(Elderix.Communicator.WebServices.CollaborationService.CollabSettings CollabSettingsType) {
            Elderix.Communicator.WebServices.CollaborationService.CreateCollaborationRequest inValue = new Elderix.Communicator.WebServices.CollaborationService.CreateCollaborationRequest();
            inValue.CollabSettingsType = CollabSettingsType;
            Elderix.Communicator.WebServices.CollaborationService.CreateCollaborationResponse retVal = ((Elderix.Communicator.WebServices.CollaborationService.CollabClientService)(this)).CreateCollaboration(inValue);
            return retVal.CollabSettingsResultType;
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult Elderix.Communicator.WebServices.CollaborationService.CollabClientService.BeginCreateCollaboration(Elderix.Communicator.WebServices.CollaborationService.CreateCollaborationRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginCreateCollaboration(request, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginCreateCollaboration(Elderix.Communicator.WebServices.CollaborationService.CollabSettings CollabSettingsType, System.AsyncCallback callback, object asyncState) {
            Elderix.Communicator.WebServices.CollaborationService.CreateCollaborationRequest inValue = new Elderix.Communicator.WebServices.CollaborationService.CreateCollaborationRequest();
            inValue.CollabSettingsType = CollabSettingsType;
            return ((Elderix.Communicator.WebServices.CollaborationService.CollabClientService)(this)).BeginCreateCollaboration(inValue, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Elderix.Communicator.WebServices.CollaborationService.CreateCollaborationResponse Elderix.Communicator.WebServices.CollaborationService.CollabClientService.EndCreateCollaboration(System.IAsyncResult result) {
            return base.Channel.EndCreateCollaboration(result);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Elderix.Communicator.WebServices.CollaborationService.CollabSettingsResult EndCreateCollaboration(System.IAsyncResult result) {
            Elderix.Communicator.WebServices.CollaborationService.CreateCollaborationResponse retVal = ((Elderix.Communicator.WebServices.CollaborationService.CollabClientService)(this)).EndCreateCollaboration(result);
            return retVal.CollabSettingsResultType;
        }
        
        private System.IAsyncResult OnBeginCreateCollaboration(object[] inValues, System.AsyncCallback callback, object asyncState) {
            Elderix.Communicator.WebServices.CollaborationService.CollabSettings CollabSettingsType = ((Elderix.Communicator.WebServices.CollaborationService.CollabSettings)(inValues[0]));
            return this.BeginCreateCollaboration(CollabSettingsType, callback, asyncState);
        }
        
        private object[] OnEndCreateCollaboration(System.IAsyncResult result) {
            Elderix.Communicator.WebServices.CollaborationService.CollabSettingsResult retVal = this.EndCreateCollaboration(result);
            return new object[] {
                    retVal};
        }
        
        private void OnCreateCollaborationCompleted(object state) {
            if ((this.CreateCollaborationCompleted != null)) {
                System.ServiceModel.ClientBase<Elderix.Communicator.WebServices.CollaborationService.CollabClientService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Elderix.Communicator.WebServices.CollaborationService.CollabClientService>.InvokeAsyncCompletedEventArgs)(state));
                this.CreateCollaborationCompleted(this, new CreateCollaborationCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void CreateCollaborationAsync(Elderix.Communicator.WebServices.CollaborationService.CollabSettings CollabSettingsType) {
            this.CreateCollaborationAsync(CollabSettingsType, null);
        }
        
        /// <remarks/>
        public void CreateCollaborationAsync(Elderix.Communicator.WebServices.CollaborationService.CollabSettings CollabSettingsType, object userState) {
            if ((this.onBeginCreateCollaborationDelegate == null)) {
                this.onBeginCreateCollaborationDelegate = new BeginOperationDelegate(this.OnBeginCreateCollaboration);
            }
            if ((this.onEndCreateCollaborationDelegate == null)) {
                this.onEndCreateCollaborationDelegate = new EndOperationDelegate(this.OnEndCreateCollaboration);
            }
            if ((this.onCreateCollaborationCompletedDelegate == null)) {
                this.onCreateCollaborationCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnCreateCollaborationCompleted);
            }
            base.InvokeAsync(this.onBeginCreateCollaborationDelegate, new object[] {
                        CollabSettingsType}, this.onEndCreateCollaborationDelegate, this.onCreateCollaborationCompletedDelegate, userState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Elderix.Communicator.WebServices.CollaborationService.ViewCollaborationsResponse Elderix.Communicator.WebServices.CollaborationService.CollabClientService.ViewCollaborations(Elderix.Communicator.WebServices.CollaborationService.ViewCollaborationsRequest request) {
            return base.Channel.ViewCollaborations(request);
        }
        
        public Elderix.Communicator.WebServices.CollaborationService.CollabSettingsListResult ViewCollaborations() {
            Elderix.Communicator.WebServices.CollaborationService.ViewCollaborationsRequest inValue = new Elderix.Communicator.WebServices.CollaborationService.ViewCollaborationsRequest();
            Elderix.Communicator.WebServices.CollaborationService.ViewCollaborationsResponse retVal = ((Elderix.Communicator.WebServices.CollaborationService.CollabClientService)(this)).ViewCollaborations(inValue);
            return retVal.CollabSettingsListResultType;
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult Elderix.Communicator.WebServices.CollaborationService.CollabClientService.BeginViewCollaborations(Elderix.Communicator.WebServices.CollaborationService.ViewCollaborationsRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginViewCollaborations(request, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginViewCollaborations(System.AsyncCallback callback, object asyncState) {
            Elderix.Communicator.WebServices.CollaborationService.ViewCollaborationsRequest inValue = new Elderix.Communicator.WebServices.CollaborationService.ViewCollaborationsRequest();
            return ((Elderix.Communicator.WebServices.CollaborationService.CollabClientService)(this)).BeginViewCollaborations(inValue, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Elderix.Communicator.WebServices.CollaborationService.ViewCollaborationsResponse Elderix.Communicator.WebServices.CollaborationService.CollabClientService.EndViewCollaborations(System.IAsyncResult result) {
            return base.Channel.EndViewCollaborations(result);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Elderix.Communicator.WebServices.CollaborationService.CollabSettingsListResult EndViewCollaborations(System.IAsyncResult result) {
            Elderix.Communicator.WebServices.CollaborationService.ViewCollaborationsResponse retVal = ((Elderix.Communicator.WebServices.CollaborationService.CollabClientService)(this)).EndViewCollaborations(result);
            return retVal.CollabSettingsListResultType;
        }
        
        private System.IAsyncResult OnBeginViewCollaborations(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return this.BeginViewCollaborations(callback, asyncState);
        }
        
        private object[] OnEndViewCollaborations(System.IAsyncResult result) {
            Elderix.Communicator.WebServices.CollaborationService.CollabSettingsListResult retVal = this.EndViewCollaborations(result);
            return new object[] {
                    retVal};
        }
        
        private void OnViewCollaborationsCompleted(object state) {
            if ((this.ViewCollaborationsCompleted != null)) {
                System.ServiceModel.ClientBase<Elderix.Communicator.WebServices.CollaborationService.CollabClientService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Elderix.Communicator.WebServices.CollaborationService.CollabClientService>.InvokeAsyncCompletedEventArgs)(state));
                this.ViewCollaborationsCompleted(this, new ViewCollaborationsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void ViewCollaborationsAsync() {
            this.ViewCollaborationsAsync(null);
        }
        
        /// <remarks/>
        public void ViewCollaborationsAsync(object userState) {
            if ((this.onBeginViewCollaborationsDelegate == null)) {
                this.onBeginViewCollaborationsDelegate = new BeginOperationDelegate(this.OnBeginViewCollaborations);
            }
            if ((this.onEndViewCollaborationsDelegate == null)) {
                this.onEndViewCollaborationsDelegate = new EndOperationDelegate(this.OnEndViewCollaborations);
            }
            if ((this.onViewCollaborationsCompletedDelegate == null)) {
                this.onViewCollaborationsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnViewCollaborationsCompleted);
            }
            base.InvokeAsync(this.onBeginViewCollaborationsDelegate, null, this.onEndViewCollaborationsDelegate, this.onViewCollaborationsCompletedDelegate, userState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Elderix.Communicator.WebServices.CollaborationService.GetAWCLaunchHTMLResponse Elderix.Communicator.WebServices.CollaborationService.CollabClientService.GetAWCLaunchHTML(Elderix.Communicator.WebServices.CollaborationService.GetAWCLaunchHTMLRequest request) {
            return base.Channel.GetAWCLaunchHTML(request);
        }
        
        public string GetAWCLaunchHTML(Elderix.Communicator.WebServices.CollaborationService.HtmlQueryParam[] AWCHtmlLaunchParamsType) {
            Elderix.Communicator.WebServices.CollaborationService.GetAWCLaunchHTMLRequest inValue = new Elderix.Communicator.WebServices.CollaborationService.GetAWCLaunchHTMLRequest();
            inValue.AWCHtmlLaunchParamsType = AWCHtmlLaunchParamsType;
            Elderix.Communicator.WebServices.CollaborationService.GetAWCLaunchHTMLResponse retVal = ((Elderix.Communicator.WebServices.CollaborationService.CollabClientService)(this)).GetAWCLaunchHTML(inValue);
            return retVal.StringType;
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult Elderix.Communicator.WebServices.CollaborationService.CollabClientService.BeginGetAWCLaunchHTML(Elderix.Communicator.WebServices.CollaborationService.GetAWCLaunchHTMLRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetAWCLaunchHTML(request, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetAWCLaunchHTML(Elderix.Communicator.WebServices.CollaborationService.HtmlQueryParam[] AWCHtmlLaunchParamsType, System.AsyncCallback callback, object asyncState) {
            Elderix.Communicator.WebServices.CollaborationService.GetAWCLaunchHTMLRequest inValue = new Elderix.Communicator.WebServices.CollaborationService.GetAWCLaunchHTMLRequest();
            inValue.AWCHtmlLaunchParamsType = AWCHtmlLaunchParamsType;
            return ((Elderix.Communicator.WebServices.CollaborationService.CollabClientService)(this)).BeginGetAWCLaunchHTML(inValue, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Elderix.Communicator.WebServices.CollaborationService.GetAWCLaunchHTMLResponse Elderix.Communicator.WebServices.CollaborationService.CollabClientService.EndGetAWCLaunchHTML(System.IAsyncResult result) {
            return base.Channel.EndGetAWCLaunchHTML(result);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public string EndGetAWCLaunchHTML(System.IAsyncResult result) {
            Elderix.Communicator.WebServices.CollaborationService.GetAWCLaunchHTMLResponse retVal = ((Elderix.Communicator.WebServices.CollaborationService.CollabClientService)(this)).EndGetAWCLaunchHTML(result);
            return retVal.StringType;
        }
        
        private System.IAsyncResult OnBeginGetAWCLaunchHTML(object[] inValues, System.AsyncCallback callback, object asyncState) {
            Elderix.Communicator.WebServices.CollaborationService.HtmlQueryParam[] AWCHtmlLaunchParamsType = ((Elderix.Communicator.WebServices.CollaborationService.HtmlQueryParam[])(inValues[0]));
            return this.BeginGetAWCLaunchHTML(AWCHtmlLaunchParamsType, callback, asyncState);
        }
        
        private object[] OnEndGetAWCLaunchHTML(System.IAsyncResult result) {
            string retVal = this.EndGetAWCLaunchHTML(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetAWCLaunchHTMLCompleted(object state) {
            if ((this.GetAWCLaunchHTMLCompleted != null)) {
                System.ServiceModel.ClientBase<Elderix.Communicator.WebServices.CollaborationService.CollabClientService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Elderix.Communicator.WebServices.CollaborationService.CollabClientService>.InvokeAsyncCompletedEventArgs)(state));
                this.GetAWCLaunchHTMLCompleted(this, new GetAWCLaunchHTMLCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void GetAWCLaunchHTMLAsync(Elderix.Communicator.WebServices.CollaborationService.HtmlQueryParam[] AWCHtmlLaunchParamsType) {
            this.GetAWCLaunchHTMLAsync(AWCHtmlLaunchParamsType, null);
        }
        
        /// <remarks/>
        public void GetAWCLaunchHTMLAsync(Elderix.Communicator.WebServices.CollaborationService.HtmlQueryParam[] AWCHtmlLaunchParamsType, object userState) {
            if ((this.onBeginGetAWCLaunchHTMLDelegate == null)) {
                this.onBeginGetAWCLaunchHTMLDelegate = new BeginOperationDelegate(this.OnBeginGetAWCLaunchHTML);
            }
            if ((this.onEndGetAWCLaunchHTMLDelegate == null)) {
                this.onEndGetAWCLaunchHTMLDelegate = new EndOperationDelegate(this.OnEndGetAWCLaunchHTML);
            }
            if ((this.onGetAWCLaunchHTMLCompletedDelegate == null)) {
                this.onGetAWCLaunchHTMLCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetAWCLaunchHTMLCompleted);
            }
            base.InvokeAsync(this.onBeginGetAWCLaunchHTMLDelegate, new object[] {
                        AWCHtmlLaunchParamsType}, this.onEndGetAWCLaunchHTMLDelegate, this.onGetAWCLaunchHTMLCompletedDelegate, userState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Elderix.Communicator.WebServices.CollaborationService.CreateConferenceResponse Elderix.Communicator.WebServices.CollaborationService.CollabClientService.CreateConference(Elderix.Communicator.WebServices.CollaborationService.CreateConferenceRequest request) {
            return base.Channel.CreateConference(request);
        }
        
        public Elderix.Communicator.WebServices.CollaborationService.CreateConferenceResult CreateConference(Elderix.Communicator.WebServices.CollaborationService.CreateConferenceInfo CreateConferenceRequestInfo) {
            Elderix.Communicator.WebServices.CollaborationService.CreateConferenceRequest inValue = new Elderix.Communicator.WebServices.CollaborationService.CreateConferenceRequest();
            inValue.CreateConferenceRequestInfo = CreateConferenceRequestInfo;
            Elderix.Communicator.WebServices.CollaborationService.CreateConferenceResponse retVal = ((Elderix.Communicator.WebServices.CollaborationService.CollabClientService)(this)).CreateConference(inValue);
            return retVal.CreateConferenceResponeInfo;
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult Elderix.Communicator.WebServices.CollaborationService.CollabClientService.BeginCreateConference(Elderix.Communicator.WebServices.CollaborationService.CreateConferenceRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginCreateConference(request, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginCreateConference(Elderix.Communicator.WebServices.CollaborationService.CreateConferenceInfo CreateConferenceRequestInfo, System.AsyncCallback callback, object asyncState) {
            Elderix.Communicator.WebServices.CollaborationService.CreateConferenceRequest inValue = new Elderix.Communicator.WebServices.CollaborationService.CreateConferenceRequest();
            inValue.CreateConferenceRequestInfo = CreateConferenceRequestInfo;
            return ((Elderix.Communicator.WebServices.CollaborationService.CollabClientService)(this)).BeginCreateConference(inValue, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Elderix.Communicator.WebServices.CollaborationService.CreateConferenceResponse Elderix.Communicator.WebServices.CollaborationService.CollabClientService.EndCreateConference(System.IAsyncResult result) {
            return base.Channel.EndCreateConference(result);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Elderix.Communicator.WebServices.CollaborationService.CreateConferenceResult EndCreateConference(System.IAsyncResult result) {
            Elderix.Communicator.WebServices.CollaborationService.CreateConferenceResponse retVal = ((Elderix.Communicator.WebServices.CollaborationService.CollabClientService)(this)).EndCreateConference(result);
            return retVal.CreateConferenceResponeInfo;
        }
        
        private System.IAsyncResult OnBeginCreateConference(object[] inValues, System.AsyncCallback callback, object asyncState) {
            Elderix.Communicator.WebServices.CollaborationService.CreateConferenceInfo CreateConferenceRequestInfo = ((Elderix.Communicator.WebServices.CollaborationService.CreateConferenceInfo)(inValues[0]));
            return this.BeginCreateConference(CreateConferenceRequestInfo, callback, asyncState);
        }
        
        private object[] OnEndCreateConference(System.IAsyncResult result) {
            Elderix.Communicator.WebServices.CollaborationService.CreateConferenceResult retVal = this.EndCreateConference(result);
            return new object[] {
                    retVal};
        }
        
        private void OnCreateConferenceCompleted(object state) {
            if ((this.CreateConferenceCompleted != null)) {
                System.ServiceModel.ClientBase<Elderix.Communicator.WebServices.CollaborationService.CollabClientService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Elderix.Communicator.WebServices.CollaborationService.CollabClientService>.InvokeAsyncCompletedEventArgs)(state));
                this.CreateConferenceCompleted(this, new CreateConferenceCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void CreateConferenceAsync(Elderix.Communicator.WebServices.CollaborationService.CreateConferenceInfo CreateConferenceRequestInfo) {
            this.CreateConferenceAsync(CreateConferenceRequestInfo, null);
        }
        
        /// <remarks/>
        public void CreateConferenceAsync(Elderix.Communicator.WebServices.CollaborationService.CreateConferenceInfo CreateConferenceRequestInfo, object userState) {
            if ((this.onBeginCreateConferenceDelegate == null)) {
                this.onBeginCreateConferenceDelegate = new BeginOperationDelegate(this.OnBeginCreateConference);
            }
            if ((this.onEndCreateConferenceDelegate == null)) {
                this.onEndCreateConferenceDelegate = new EndOperationDelegate(this.OnEndCreateConference);
            }
            if ((this.onCreateConferenceCompletedDelegate == null)) {
                this.onCreateConferenceCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnCreateConferenceCompleted);
            }
            base.InvokeAsync(this.onBeginCreateConferenceDelegate, new object[] {
                        CreateConferenceRequestInfo}, this.onEndCreateConferenceDelegate, this.onCreateConferenceCompletedDelegate, userState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Elderix.Communicator.WebServices.CollaborationService.AddPartiesToConferenceResponse Elderix.Communicator.WebServices.CollaborationService.CollabClientService.AddPartiesToConference(Elderix.Communicator.WebServices.CollaborationService.AddPartiesToConferenceRequest request) {
            return base.Channel.AddPartiesToConference(request);
        }
        
        public Elderix.Communicator.WebServices.CollaborationService.AddPartiesResult AddPartiesToConference(Elderix.Communicator.WebServices.CollaborationService.AddPartiesInfo AddPartiesRequestInfo) {
            Elderix.Communicator.WebServices.CollaborationService.AddPartiesToConferenceRequest inValue = new Elderix.Communicator.WebServices.CollaborationService.AddPartiesToConferenceRequest();
            inValue.AddPartiesRequestInfo = AddPartiesRequestInfo;
            Elderix.Communicator.WebServices.CollaborationService.AddPartiesToConferenceResponse retVal = ((Elderix.Communicator.WebServices.CollaborationService.CollabClientService)(this)).AddPartiesToConference(inValue);
            return retVal.AddPartiesResponseInfo;
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult Elderix.Communicator.WebServices.CollaborationService.CollabClientService.BeginAddPartiesToConference(Elderix.Communicator.WebServices.CollaborationService.AddPartiesToConferenceRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginAddPartiesToConference(request, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginAddPartiesToConference(Elderix.Communicator.WebServices.CollaborationService.AddPartiesInfo AddPartiesRequestInfo, System.AsyncCallback callback, object asyncState) {
            Elderix.Communicator.WebServices.CollaborationService.AddPartiesToConferenceRequest inValue = new Elderix.Communicator.WebServices.CollaborationService.AddPartiesToConferenceRequest();
            inValue.AddPartiesRequestInfo = AddPartiesRequestInfo;
            return ((Elderix.Communicator.WebServices.CollaborationService.CollabClientService)(this)).BeginAddPartiesToConference(inValue, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Elderix.Communicator.WebServices.CollaborationService.AddPartiesToConferenceResponse Elderix.Communicator.WebServices.CollaborationService.CollabClientService.EndAddPartiesToConference(System.IAsyncResult result) {
            return base.Channel.EndAddPartiesToConference(result);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Elderix.Communicator.WebServices.CollaborationService.AddPartiesResult EndAddPartiesToConference(System.IAsyncResult result) {
            Elderix.Communicator.WebServices.CollaborationService.AddPartiesToConferenceResponse retVal = ((Elderix.Communicator.WebServices.CollaborationService.CollabClientService)(this)).EndAddPartiesToConference(result);
            return retVal.AddPartiesResponseInfo;
        }
        
        private System.IAsyncResult OnBeginAddPartiesToConference(object[] inValues, System.AsyncCallback callback, object asyncState) {
            Elderix.Communicator.WebServices.CollaborationService.AddPartiesInfo AddPartiesRequestInfo = ((Elderix.Communicator.WebServices.CollaborationService.AddPartiesInfo)(inValues[0]));
            return this.BeginAddPartiesToConference(AddPartiesRequestInfo, callback, asyncState);
        }
        
        private object[] OnEndAddPartiesToConference(System.IAsyncResult result) {
            Elderix.Communicator.WebServices.CollaborationService.AddPartiesResult retVal = this.EndAddPartiesToConference(result);
            return new object[] {
                    retVal};
        }
        
        private void OnAddPartiesToConferenceCompleted(object state) {
            if ((this.AddPartiesToConferenceCompleted != null)) {
                System.ServiceModel.ClientBase<Elderix.Communicator.WebServices.CollaborationService.CollabClientService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Elderix.Communicator.WebServices.CollaborationService.CollabClientService>.InvokeAsyncCompletedEventArgs)(state));
                this.AddPartiesToConferenceCompleted(this, new AddPartiesToConferenceCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void AddPartiesToConferenceAsync(Elderix.Communicator.WebServices.CollaborationService.AddPartiesInfo AddPartiesRequestInfo) {
            this.AddPartiesToConferenceAsync(AddPartiesRequestInfo, null);
        }
        
        /// <remarks/>
        public void AddPartiesToConferenceAsync(Elderix.Communicator.WebServices.CollaborationService.AddPartiesInfo AddPartiesRequestInfo, object userState) {
            if ((this.onBeginAddPartiesToConferenceDelegate == null)) {
                this.onBeginAddPartiesToConferenceDelegate = new BeginOperationDelegate(this.OnBeginAddPartiesToConference);
            }
            if ((this.onEndAddPartiesToConferenceDelegate == null)) {
                this.onEndAddPartiesToConferenceDelegate = new EndOperationDelegate(this.OnEndAddPartiesToConference);
            }
            if ((this.onAddPartiesToConferenceCompletedDelegate == null)) {
                this.onAddPartiesToConferenceCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnAddPartiesToConferenceCompleted);
            }
            base.InvokeAsync(this.onBeginAddPartiesToConferenceDelegate, new object[] {
                        AddPartiesRequestInfo}, this.onEndAddPartiesToConferenceDelegate, this.onAddPartiesToConferenceCompletedDelegate, userState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Elderix.Communicator.WebServices.CollaborationService.GetUserConferenceResponse Elderix.Communicator.WebServices.CollaborationService.CollabClientService.GetUserConference(Elderix.Communicator.WebServices.CollaborationService.GetUserConferenceRequest request) {
            return base.Channel.GetUserConference(request);
        }
        
        public Elderix.Communicator.WebServices.CollaborationService.conferenceData[] GetUserConference(string conferenceOwnerID) {
            Elderix.Communicator.WebServices.CollaborationService.GetUserConferenceRequest inValue = new Elderix.Communicator.WebServices.CollaborationService.GetUserConferenceRequest();
            inValue.conferenceOwnerID = conferenceOwnerID;
            Elderix.Communicator.WebServices.CollaborationService.GetUserConferenceResponse retVal = ((Elderix.Communicator.WebServices.CollaborationService.CollabClientService)(this)).GetUserConference(inValue);
            return retVal.GetUserConferenceResponseInfo;
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult Elderix.Communicator.WebServices.CollaborationService.CollabClientService.BeginGetUserConference(Elderix.Communicator.WebServices.CollaborationService.GetUserConferenceRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetUserConference(request, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetUserConference(string conferenceOwnerID, System.AsyncCallback callback, object asyncState) {
            Elderix.Communicator.WebServices.CollaborationService.GetUserConferenceRequest inValue = new Elderix.Communicator.WebServices.CollaborationService.GetUserConferenceRequest();
            inValue.conferenceOwnerID = conferenceOwnerID;
            return ((Elderix.Communicator.WebServices.CollaborationService.CollabClientService)(this)).BeginGetUserConference(inValue, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Elderix.Communicator.WebServices.CollaborationService.GetUserConferenceResponse Elderix.Communicator.WebServices.CollaborationService.CollabClientService.EndGetUserConference(System.IAsyncResult result) {
            return base.Channel.EndGetUserConference(result);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Elderix.Communicator.WebServices.CollaborationService.conferenceData[] EndGetUserConference(System.IAsyncResult result) {
            Elderix.Communicator.WebServices.CollaborationService.GetUserConferenceResponse retVal = ((Elderix.Communicator.WebServices.CollaborationService.CollabClientService)(this)).EndGetUserConference(result);
            return retVal.GetUserConferenceResponseInfo;
        }
        
        private System.IAsyncResult OnBeginGetUserConference(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string conferenceOwnerID = ((string)(inValues[0]));
            return this.BeginGetUserConference(conferenceOwnerID, callback, asyncState);
        }
        
        private object[] OnEndGetUserConference(System.IAsyncResult result) {
            Elderix.Communicator.WebServices.CollaborationService.conferenceData[] retVal = this.EndGetUserConference(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetUserConferenceCompleted(object state) {
            if ((this.GetUserConferenceCompleted != null)) {
                System.ServiceModel.ClientBase<Elderix.Communicator.WebServices.CollaborationService.CollabClientService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Elderix.Communicator.WebServices.CollaborationService.CollabClientService>.InvokeAsyncCompletedEventArgs)(state));
                this.GetUserConferenceCompleted(this, new GetUserConferenceCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void GetUserConferenceAsync(string conferenceOwnerID) {
            this.GetUserConferenceAsync(conferenceOwnerID, null);
        }
        
        /// <remarks/>
        public void GetUserConferenceAsync(string conferenceOwnerID, object userState) {
            if ((this.onBeginGetUserConferenceDelegate == null)) {
                this.onBeginGetUserConferenceDelegate = new BeginOperationDelegate(this.OnBeginGetUserConference);
            }
            if ((this.onEndGetUserConferenceDelegate == null)) {
                this.onEndGetUserConferenceDelegate = new EndOperationDelegate(this.OnEndGetUserConference);
            }
            if ((this.onGetUserConferenceCompletedDelegate == null)) {
                this.onGetUserConferenceCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetUserConferenceCompleted);
            }
            base.InvokeAsync(this.onBeginGetUserConferenceDelegate, new object[] {
                        conferenceOwnerID}, this.onEndGetUserConferenceDelegate, this.onGetUserConferenceCompletedDelegate, userState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Elderix.Communicator.WebServices.CollaborationService.ChangeConferenceTypeResponse Elderix.Communicator.WebServices.CollaborationService.CollabClientService.ChangeConferenceType(Elderix.Communicator.WebServices.CollaborationService.ChangeConferenceTypeRequest request) {
            return base.Channel.ChangeConferenceType(request);
        }
        
        public Elderix.Communicator.WebServices.CollaborationService.ChangeConferenceResult ChangeConferenceType(Elderix.Communicator.WebServices.CollaborationService.ChangeConferenceInfo ChangeConferenceRequestInfo) {
            Elderix.Communicator.WebServices.CollaborationService.ChangeConferenceTypeRequest inValue = new Elderix.Communicator.WebServices.CollaborationService.ChangeConferenceTypeRequest();
            inValue.ChangeConferenceRequestInfo = ChangeConferenceRequestInfo;
            Elderix.Communicator.WebServices.CollaborationService.ChangeConferenceTypeResponse retVal = ((Elderix.Communicator.WebServices.CollaborationService.CollabClientService)(this)).ChangeConferenceType(inValue);
            return retVal.ChangeConferenceResponeInfo;
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult Elderix.Communicator.WebServices.CollaborationService.CollabClientService.BeginChangeConferenceType(Elderix.Communicator.WebServices.CollaborationService.ChangeConferenceTypeRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginChangeConferenceType(request, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginChangeConferenceType(Elderix.Communicator.WebServices.CollaborationService.ChangeConferenceInfo ChangeConferenceRequestInfo, System.AsyncCallback callback, object asyncState) {
            Elderix.Communicator.WebServices.CollaborationService.ChangeConferenceTypeRequest inValue = new Elderix.Communicator.WebServices.CollaborationService.ChangeConferenceTypeRequest();
            inValue.ChangeConferenceRequestInfo = ChangeConferenceRequestInfo;
            return ((Elderix.Communicator.WebServices.CollaborationService.CollabClientService)(this)).BeginChangeConferenceType(inValue, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Elderix.Communicator.WebServices.CollaborationService.ChangeConferenceTypeResponse Elderix.Communicator.WebServices.CollaborationService.CollabClientService.EndChangeConferenceType(System.IAsyncResult result) {
            return base.Channel.EndChangeConferenceType(result);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Elderix.Communicator.WebServices.CollaborationService.ChangeConferenceResult EndChangeConferenceType(System.IAsyncResult result) {
            Elderix.Communicator.WebServices.CollaborationService.ChangeConferenceTypeResponse retVal = ((Elderix.Communicator.WebServices.CollaborationService.CollabClientService)(this)).EndChangeConferenceType(result);
            return retVal.ChangeConferenceResponeInfo;
        }
        
        private System.IAsyncResult OnBeginChangeConferenceType(object[] inValues, System.AsyncCallback callback, object asyncState) {
            Elderix.Communicator.WebServices.CollaborationService.ChangeConferenceInfo ChangeConferenceRequestInfo = ((Elderix.Communicator.WebServices.CollaborationService.ChangeConferenceInfo)(inValues[0]));
            return this.BeginChangeConferenceType(ChangeConferenceRequestInfo, callback, asyncState);
        }
        
        private object[] OnEndChangeConferenceType(System.IAsyncResult result) {
            Elderix.Communicator.WebServices.CollaborationService.ChangeConferenceResult retVal = this.EndChangeConferenceType(result);
            return new object[] {
                    retVal};
        }
        
        private void OnChangeConferenceTypeCompleted(object state) {
            if ((this.ChangeConferenceTypeCompleted != null)) {
                System.ServiceModel.ClientBase<Elderix.Communicator.WebServices.CollaborationService.CollabClientService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Elderix.Communicator.WebServices.CollaborationService.CollabClientService>.InvokeAsyncCompletedEventArgs)(state));
                this.ChangeConferenceTypeCompleted(this, new ChangeConferenceTypeCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void ChangeConferenceTypeAsync(Elderix.Communicator.WebServices.CollaborationService.ChangeConferenceInfo ChangeConferenceRequestInfo) {
            this.ChangeConferenceTypeAsync(ChangeConferenceRequestInfo, null);
        }
        
        /// <remarks/>
        public void ChangeConferenceTypeAsync(Elderix.Communicator.WebServices.CollaborationService.ChangeConferenceInfo ChangeConferenceRequestInfo, object userState) {
            if ((this.onBeginChangeConferenceTypeDelegate == null)) {
                this.onBeginChangeConferenceTypeDelegate = new BeginOperationDelegate(this.OnBeginChangeConferenceType);
            }
            if ((this.onEndChangeConferenceTypeDelegate == null)) {
                this.onEndChangeConferenceTypeDelegate = new EndOperationDelegate(this.OnEndChangeConferenceType);
            }
            if ((this.onChangeConferenceTypeCompletedDelegate == null)) {
                this.onChangeConferenceTypeCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnChangeConferenceTypeCompleted);
            }
            base.InvokeAsync(this.onBeginChangeConferenceTypeDelegate, new object[] {
                        ChangeConferenceRequestInfo}, this.onEndChangeConferenceTypeDelegate, this.onChangeConferenceTypeCompletedDelegate, userState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Elderix.Communicator.WebServices.CollaborationService.getCollabServerDataResponse Elderix.Communicator.WebServices.CollaborationService.CollabClientService.getCollabServerData(Elderix.Communicator.WebServices.CollaborationService.getCollabServerDataRequest request) {
            return base.Channel.getCollabServerData(request);
        }
        
        public Elderix.Communicator.WebServices.CollaborationService.conferenceServerInfo getCollabServerData(int IntType) {
            Elderix.Communicator.WebServices.CollaborationService.getCollabServerDataRequest inValue = new Elderix.Communicator.WebServices.CollaborationService.getCollabServerDataRequest();
            inValue.IntType = IntType;
            Elderix.Communicator.WebServices.CollaborationService.getCollabServerDataResponse retVal = ((Elderix.Communicator.WebServices.CollaborationService.CollabClientService)(this)).getCollabServerData(inValue);
            return retVal.conferenceServerData;
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult Elderix.Communicator.WebServices.CollaborationService.CollabClientService.BegingetCollabServerData(Elderix.Communicator.WebServices.CollaborationService.getCollabServerDataRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BegingetCollabServerData(request, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BegingetCollabServerData(int IntType, System.AsyncCallback callback, object asyncState) {
            Elderix.Communicator.WebServices.CollaborationService.getCollabServerDataRequest inValue = new Elderix.Communicator.WebServices.CollaborationService.getCollabServerDataRequest();
            inValue.IntType = IntType;
            return ((Elderix.Communicator.WebServices.CollaborationService.CollabClientService)(this)).BegingetCollabServerData(inValue, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Elderix.Communicator.WebServices.CollaborationService.getCollabServerDataResponse Elderix.Communicator.WebServices.CollaborationService.CollabClientService.EndgetCollabServerData(System.IAsyncResult result) {
            return base.Channel.EndgetCollabServerData(result);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Elderix.Communicator.WebServices.CollaborationService.conferenceServerInfo EndgetCollabServerData(System.IAsyncResult result) {
            Elderix.Communicator.WebServices.CollaborationService.getCollabServerDataResponse retVal = ((Elderix.Communicator.WebServices.CollaborationService.CollabClientService)(this)).EndgetCollabServerData(result);
            return retVal.conferenceServerData;
        }
        
        private System.IAsyncResult OnBegingetCollabServerData(object[] inValues, System.AsyncCallback callback, object asyncState) {
            int IntType = ((int)(inValues[0]));
            return this.BegingetCollabServerData(IntType, callback, asyncState);
        }
        
        private object[] OnEndgetCollabServerData(System.IAsyncResult result) {
            Elderix.Communicator.WebServices.CollaborationService.conferenceServerInfo retVal = this.EndgetCollabServerData(result);
            return new object[] {
                    retVal};
        }
        
        private void OngetCollabServerDataCompleted(object state) {
            if ((this.getCollabServerDataCompleted != null)) {
                System.ServiceModel.ClientBase<Elderix.Communicator.WebServices.CollaborationService.CollabClientService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Elderix.Communicator.WebServices.CollaborationService.CollabClientService>.InvokeAsyncCompletedEventArgs)(state));
                this.getCollabServerDataCompleted(this, new getCollabServerDataCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void getCollabServerDataAsync(int IntType) {
            this.getCollabServerDataAsync(IntType, null);
        }
        
        /// <remarks/>
        public void getCollabServerDataAsync(int IntType, object userState) {
            if ((this.onBegingetCollabServerDataDelegate == null)) {
                this.onBegingetCollabServerDataDelegate = new BeginOperationDelegate(this.OnBegingetCollabServerData);
            }
            if ((this.onEndgetCollabServerDataDelegate == null)) {
                this.onEndgetCollabServerDataDelegate = new EndOperationDelegate(this.OnEndgetCollabServerData);
            }
            if ((this.ongetCollabServerDataCompletedDelegate == null)) {
                this.ongetCollabServerDataCompletedDelegate = new System.Threading.SendOrPostCallback(this.OngetCollabServerDataCompleted);
            }
            base.InvokeAsync(this.onBegingetCollabServerDataDelegate, new object[] {
                        IntType}, this.onEndgetCollabServerDataDelegate, this.ongetCollabServerDataCompletedDelegate, userState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Elderix.Communicator.WebServices.CollaborationService.GetUserConfigParametersResponse Elderix.Communicator.WebServices.CollaborationService.CollabClientService.GetUserConfigParameters(Elderix.Communicator.WebServices.CollaborationService.GetUserConfigParametersRequest request) {
            return base.Channel.GetUserConfigParameters(request);
        }
        
        public Elderix.Communicator.WebServices.CollaborationService.GetUserConfigParametersResult GetUserConfigParameters(string userID) {
            Elderix.Communicator.WebServices.CollaborationService.GetUserConfigParametersRequest inValue = new Elderix.Communicator.WebServices.CollaborationService.GetUserConfigParametersRequest();
            inValue.userID = userID;
            Elderix.Communicator.WebServices.CollaborationService.GetUserConfigParametersResponse retVal = ((Elderix.Communicator.WebServices.CollaborationService.CollabClientService)(this)).GetUserConfigParameters(inValue);
            return retVal.GetUserConfigParametersResponseInfo;
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult Elderix.Communicator.WebServices.CollaborationService.CollabClientService.BeginGetUserConfigParameters(Elderix.Communicator.WebServices.CollaborationService.GetUserConfigParametersRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetUserConfigParameters(request, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetUserConfigParameters(string userID, System.AsyncCallback callback, object asyncState) {
            Elderix.Communicator.WebServices.CollaborationService.GetUserConfigParametersRequest inValue = new Elderix.Communicator.WebServices.CollaborationService.GetUserConfigParametersRequest();
            inValue.userID = userID;
            return ((Elderix.Communicator.WebServices.CollaborationService.CollabClientService)(this)).BeginGetUserConfigParameters(inValue, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Elderix.Communicator.WebServices.CollaborationService.GetUserConfigParametersResponse Elderix.Communicator.WebServices.CollaborationService.CollabClientService.EndGetUserConfigParameters(System.IAsyncResult result) {
            return base.Channel.EndGetUserConfigParameters(result);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Elderix.Communicator.WebServices.CollaborationService.GetUserConfigParametersResult EndGetUserConfigParameters(System.IAsyncResult result) {
            Elderix.Communicator.WebServices.CollaborationService.GetUserConfigParametersResponse retVal = ((Elderix.Communicator.WebServices.CollaborationService.CollabClientService)(this)).EndGetUserConfigParameters(result);
            return retVal.GetUserConfigParametersResponseInfo;
        }
        
        private System.IAsyncResult OnBeginGetUserConfigParameters(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string userID = ((string)(inValues[0]));
            return this.BeginGetUserConfigParameters(userID, callback, asyncState);
        }
        
        private object[] OnEndGetUserConfigParameters(System.IAsyncResult result) {
            Elderix.Communicator.WebServices.CollaborationService.GetUserConfigParametersResult retVal = this.EndGetUserConfigParameters(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetUserConfigParametersCompleted(object state) {
            if ((this.GetUserConfigParametersCompleted != null)) {
                System.ServiceModel.ClientBase<Elderix.Communicator.WebServices.CollaborationService.CollabClientService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Elderix.Communicator.WebServices.CollaborationService.CollabClientService>.InvokeAsyncCompletedEventArgs)(state));
                this.GetUserConfigParametersCompleted(this, new GetUserConfigParametersCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void GetUserConfigParametersAsync(string userID) {
            this.GetUserConfigParametersAsync(userID, null);
        }
        
        /// <remarks/>
        public void GetUserConfigParametersAsync(string userID, object userState) {
            if ((this.onBeginGetUserConfigParametersDelegate == null)) {
                this.onBeginGetUserConfigParametersDelegate = new BeginOperationDelegate(this.OnBeginGetUserConfigParameters);
            }
            if ((this.onEndGetUserConfigParametersDelegate == null)) {
                this.onEndGetUserConfigParametersDelegate = new EndOperationDelegate(this.OnEndGetUserConfigParameters);
            }
            if ((this.onGetUserConfigParametersCompletedDelegate == null)) {
                this.onGetUserConfigParametersCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetUserConfigParametersCompleted);
            }
            base.InvokeAsync(this.onBeginGetUserConfigParametersDelegate, new object[] {
                        userID}, this.onEndGetUserConfigParametersDelegate, this.onGetUserConfigParametersCompletedDelegate, userState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Elderix.Communicator.WebServices.CollaborationService.GetUserConfigParametersResponse Elderix.Communicator.WebServices.CollaborationService.CollabClientService.GetUserConfigParametersUpdated(Elderix.Communicator.WebServices.CollaborationService.GetUserConfigParametersRequestUpdated request) {
            return base.Channel.GetUserConfigParametersUpdated(request);
        }
        
        public Elderix.Communicator.WebServices.CollaborationService.GetUserConfigParametersResult GetUserConfigParametersUpdated(Elderix.Communicator.WebServices.CollaborationService.UserConfigInfo GetUserConfigParametersRequestInfo) {
            Elderix.Communicator.WebServices.CollaborationService.GetUserConfigParametersRequestUpdated inValue = new Elderix.Communicator.WebServices.CollaborationService.GetUserConfigParametersRequestUpdated();
            inValue.GetUserConfigParametersRequestInfo = GetUserConfigParametersRequestInfo;
            Elderix.Communicator.WebServices.CollaborationService.GetUserConfigParametersResponse retVal = ((Elderix.Communicator.WebServices.CollaborationService.CollabClientService)(this)).GetUserConfigParametersUpdated(inValue);
            return retVal.GetUserConfigParametersResponseInfo;
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult Elderix.Communicator.WebServices.CollaborationService.CollabClientService.BeginGetUserConfigParametersUpdated(Elderix.Communicator.WebServices.CollaborationService.GetUserConfigParametersRequestUpdated request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetUserConfigParametersUpdated(request, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetUserConfigParametersUpdated(Elderix.Communicator.WebServices.CollaborationService.UserConfigInfo GetUserConfigParametersRequestInfo, System.AsyncCallback callback, object asyncState) {
            Elderix.Communicator.WebServices.CollaborationService.GetUserConfigParametersRequestUpdated inValue = new Elderix.Communicator.WebServices.CollaborationService.GetUserConfigParametersRequestUpdated();
            inValue.GetUserConfigParametersRequestInfo = GetUserConfigParametersRequestInfo;
            return ((Elderix.Communicator.WebServices.CollaborationService.CollabClientService)(this)).BeginGetUserConfigParametersUpdated(inValue, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Elderix.Communicator.WebServices.CollaborationService.GetUserConfigParametersResponse Elderix.Communicator.WebServices.CollaborationService.CollabClientService.EndGetUserConfigParametersUpdated(System.IAsyncResult result) {
            return base.Channel.EndGetUserConfigParametersUpdated(result);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Elderix.Communicator.WebServices.CollaborationService.GetUserConfigParametersResult EndGetUserConfigParametersUpdated(System.IAsyncResult result) {
            Elderix.Communicator.WebServices.CollaborationService.GetUserConfigParametersResponse retVal = ((Elderix.Communicator.WebServices.CollaborationService.CollabClientService)(this)).EndGetUserConfigParametersUpdated(result);
            return retVal.GetUserConfigParametersResponseInfo;
        }
        
        private System.IAsyncResult OnBeginGetUserConfigParametersUpdated(object[] inValues, System.AsyncCallback callback, object asyncState) {
            Elderix.Communicator.WebServices.CollaborationService.UserConfigInfo GetUserConfigParametersRequestInfo = ((Elderix.Communicator.WebServices.CollaborationService.UserConfigInfo)(inValues[0]));
            return this.BeginGetUserConfigParametersUpdated(GetUserConfigParametersRequestInfo, callback, asyncState);
        }
        
        private object[] OnEndGetUserConfigParametersUpdated(System.IAsyncResult result) {
            Elderix.Communicator.WebServices.CollaborationService.GetUserConfigParametersResult retVal = this.EndGetUserConfigParametersUpdated(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetUserConfigParametersUpdatedCompleted(object state) {
            if ((this.GetUserConfigParametersUpdatedCompleted != null)) {
                System.ServiceModel.ClientBase<Elderix.Communicator.WebServices.CollaborationService.CollabClientService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Elderix.Communicator.WebServices.CollaborationService.CollabClientService>.InvokeAsyncCompletedEventArgs)(state));
                this.GetUserConfigParametersUpdatedCompleted(this, new GetUserConfigParametersUpdatedCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void GetUserConfigParametersUpdatedAsync(Elderix.Communicator.WebServices.CollaborationService.UserConfigInfo GetUserConfigParametersRequestInfo) {
            this.GetUserConfigParametersUpdatedAsync(GetUserConfigParametersRequestInfo, null);
        }
        
        /// <remarks/>
        public void GetUserConfigParametersUpdatedAsync(Elderix.Communicator.WebServices.CollaborationService.UserConfigInfo GetUserConfigParametersRequestInfo, object userState) {
            if ((this.onBeginGetUserConfigParametersUpdatedDelegate == null)) {
                this.onBeginGetUserConfigParametersUpdatedDelegate = new BeginOperationDelegate(this.OnBeginGetUserConfigParametersUpdated);
            }
            if ((this.onEndGetUserConfigParametersUpdatedDelegate == null)) {
                this.onEndGetUserConfigParametersUpdatedDelegate = new EndOperationDelegate(this.OnEndGetUserConfigParametersUpdated);
            }
            if ((this.onGetUserConfigParametersUpdatedCompletedDelegate == null)) {
                this.onGetUserConfigParametersUpdatedCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetUserConfigParametersUpdatedCompleted);
            }
            base.InvokeAsync(this.onBeginGetUserConfigParametersUpdatedDelegate, new object[] {
                        GetUserConfigParametersRequestInfo}, this.onEndGetUserConfigParametersUpdatedDelegate, this.onGetUserConfigParametersUpdatedCompletedDelegate, userState);
        }
    }
}
