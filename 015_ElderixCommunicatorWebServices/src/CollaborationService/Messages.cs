namespace Elderix.Communicator.WebServices.CollaborationService {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class UpdateAWCCredentialsRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://vendor.example/collab/clientws/model", Order=0)]
        public AWCCredentials AWCCredentialsType;
        
        public UpdateAWCCredentialsRequest() {
        }

        public UpdateAWCCredentialsRequest(AWCCredentials AWCCredentialsType) {
            this.AWCCredentialsType = AWCCredentialsType;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class UpdateAWCCredentialsResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://vendor.example/collab/clientws/model", Order=0)]
        public int IntType;
        
        public UpdateAWCCredentialsResponse() {
        }

        public UpdateAWCCredentialsResponse(int IntType) {
            this.IntType = IntType;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class DeleteCollaborationRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://vendor.example/collab/clientws/model", Order=0)]
        public string StringType;
        
        public DeleteCollaborationRequest() {
        }

        public DeleteCollaborationRequest(string StringType) {
            this.StringType = StringType;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class DeleteCollaborationResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://vendor.example/collab/clientws/model", Order=0)]
        public CollabResult CollabResultType;
        
        public DeleteCollaborationResponse() {
        }

        public DeleteCollaborationResponse(CollabResult CollabResultType) {
            this.CollabResultType = CollabResultType;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class CreateCollaborationRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://vendor.example/collab/clientws/model", Order=0)]
        public CollabSettings CollabSettingsType;
        
        public CreateCollaborationRequest() {
        }

        public CreateCollaborationRequest(CollabSettings CollabSettingsType) {
            this.CollabSettingsType = CollabSettingsType;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class CreateCollaborationResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://vendor.example/collab/clientws/model", Order=0)]
        public CollabSettingsResult CollabSettingsResultType;
        
        public CreateCollaborationResponse() {
        }

        public CreateCollaborationResponse(CollabSettingsResult CollabSettingsResultType) {
            this.CollabSettingsResultType = CollabSettingsResultType;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="ViewCollaborations", WrapperNamespace="http://vendor.example/collab/clientws/model", IsWrapped=true)]
    public partial class ViewCollaborationsRequest {
        
        public ViewCollaborationsRequest() {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class ViewCollaborationsResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://vendor.example/collab/clientws/model", Order=0)]
        public CollabSettingsListResult CollabSettingsListResultType;
        
        public ViewCollaborationsResponse() {
        }

        public ViewCollaborationsResponse(CollabSettingsListResult CollabSettingsListResultType) {
            this.CollabSettingsListResultType = CollabSettingsListResultType;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetAWCLaunchHTMLRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://vendor.example/collab/clientws/model", Order=0)]
        public HtmlQueryParam[] AWCHtmlLaunchParamsType;
        
        public GetAWCLaunchHTMLRequest() {
        }

        public GetAWCLaunchHTMLRequest(HtmlQueryParam[] AWCHtmlLaunchParamsType) {
            this.AWCHtmlLaunchParamsType = AWCHtmlLaunchParamsType;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetAWCLaunchHTMLResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://vendor.example/collab/clientws/model", Order=0)]
        public string StringType;
        
        public GetAWCLaunchHTMLResponse() {
        }

        public GetAWCLaunchHTMLResponse(string StringType) {
            this.StringType = StringType;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class CreateConferenceRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://vendor.example/collab/clientws/model", Order=0)]
        public CreateConferenceInfo CreateConferenceRequestInfo;
        
        public CreateConferenceRequest() {
        }

        public CreateConferenceRequest(CreateConferenceInfo CreateConferenceRequestInfo) {
            this.CreateConferenceRequestInfo = CreateConferenceRequestInfo;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class CreateConferenceResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://vendor.example/collab/clientws/model", Order=0)]
        public CreateConferenceResult CreateConferenceResponeInfo;
        
        public CreateConferenceResponse() {
        }

        public CreateConferenceResponse(CreateConferenceResult CreateConferenceResponeInfo) {
            this.CreateConferenceResponeInfo = CreateConferenceResponeInfo;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class AddPartiesToConferenceRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://vendor.example/collab/clientws/model", Order=0)]
        public AddPartiesInfo AddPartiesRequestInfo;
        
        public AddPartiesToConferenceRequest() {
        }

        public AddPartiesToConferenceRequest(AddPartiesInfo AddPartiesRequestInfo) {
            this.AddPartiesRequestInfo = AddPartiesRequestInfo;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class AddPartiesToConferenceResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://vendor.example/collab/clientws/model", Order=0)]
        public AddPartiesResult AddPartiesResponseInfo;
        
        public AddPartiesToConferenceResponse() {
        }

        public AddPartiesToConferenceResponse(AddPartiesResult AddPartiesResponseInfo) {
            this.AddPartiesResponseInfo = AddPartiesResponseInfo;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetUserConferenceRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://vendor.example/collab/clientws/model", Order=0)]
        public string conferenceOwnerID;
        
        public GetUserConferenceRequest() {
        }

        public GetUserConferenceRequest(string conferenceOwnerID) {
            this.conferenceOwnerID = conferenceOwnerID;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetUserConferenceResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://vendor.example/collab/clientws/model", Order=0)]
        public conferenceData[] GetUserConferenceResponseInfo;
        
        public GetUserConferenceResponse() {
        }

        public GetUserConferenceResponse(conferenceData[] GetUserConferenceResponseInfo) {
            this.GetUserConferenceResponseInfo = GetUserConferenceResponseInfo;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class ChangeConferenceTypeRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://vendor.example/collab/clientws/model", Order=0)]
        public ChangeConferenceInfo ChangeConferenceRequestInfo;
        
        public ChangeConferenceTypeRequest() {
        }

        public ChangeConferenceTypeRequest(ChangeConferenceInfo ChangeConferenceRequestInfo) {
            this.ChangeConferenceRequestInfo = ChangeConferenceRequestInfo;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class ChangeConferenceTypeResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://vendor.example/collab/clientws/model", Order=0)]
        public ChangeConferenceResult ChangeConferenceResponeInfo;
        
        public ChangeConferenceTypeResponse() {
        }

        public ChangeConferenceTypeResponse(ChangeConferenceResult ChangeConferenceResponeInfo) {
            this.ChangeConferenceResponeInfo = ChangeConferenceResponeInfo;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class getCollabServerDataRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://vendor.example/collab/clientws/model", Order=0)]
        public int IntType;
        
        public getCollabServerDataRequest() {
        }

        public getCollabServerDataRequest(int IntType) {
            this.IntType = IntType;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class getCollabServerDataResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://vendor.example/collab/clientws/model", Order=0)]
        public conferenceServerInfo conferenceServerData;
        
        public getCollabServerDataResponse() {
        }

        public getCollabServerDataResponse(conferenceServerInfo conferenceServerData) {
            this.conferenceServerData = conferenceServerData;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetUserConfigParametersRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://vendor.example/collab/clientws/model", Order=0)]
        public string userID;
        
        public GetUserConfigParametersRequest() {
        }

        public GetUserConfigParametersRequest(string userID) {
            this.userID = userID;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetUserConfigParametersResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://vendor.example/collab/clientws/model", Order=0)]
        public GetUserConfigParametersResult GetUserConfigParametersResponseInfo;
        
        public GetUserConfigParametersResponse() {
        }

        public GetUserConfigParametersResponse(GetUserConfigParametersResult GetUserConfigParametersResponseInfo) {
            this.GetUserConfigParametersResponseInfo = GetUserConfigParametersResponseInfo;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetUserConfigParametersRequestUpdated {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://vendor.example/collab/clientws/model", Order=0)]
        public UserConfigInfo GetUserConfigParametersRequestInfo;
        
        public GetUserConfigParametersRequestUpdated() {
        }

        public GetUserConfigParametersRequestUpdated(UserConfigInfo GetUserConfigParametersRequestInfo) {
            this.GetUserConfigParametersRequestInfo = GetUserConfigParametersRequestInfo;
        }
    }
}
