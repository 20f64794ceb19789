namespace Elderix.Communicator.WebServices.VidyoPortalUserService {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class logInRequest1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://portal.vidyo.com/user/v1_1", Order=0)]
        public LogInRequest LogInRequest;
        
        public logInRequest1() {
        }

        public logInRequest1(LogInRequest LogInRequest) {
            this.LogInRequest = LogInRequest;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class logInResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://portal.vidyo.com/user/v1_1", Order=0)]
        public LogInResponse LogInResponse;
        
        public logInResponse1() {
        }

        public logInResponse1(LogInResponse LogInResponse) {
            this.LogInResponse = LogInResponse;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class linkEndpointRequest1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://portal.vidyo.com/user/v1_1", Order=0)]
        public LinkEndpointRequest LinkEndpointRequest;
        
        public linkEndpointRequest1() {
        }

        public linkEndpointRequest1(LinkEndpointRequest LinkEndpointRequest) {
            this.LinkEndpointRequest = LinkEndpointRequest;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class linkEndpointResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://portal.vidyo.com/user/v1_1", Order=0)]
        public LinkEndpointResponse LinkEndpointResponse;
        
        public linkEndpointResponse1() {
        }

        public linkEndpointResponse1(LinkEndpointResponse LinkEndpointResponse) {
            this.LinkEndpointResponse = LinkEndpointResponse;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class logOutRequest1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://portal.vidyo.com/user/v1_1", Order=0)]
        public LogOutRequest LogOutRequest;
        
        public logOutRequest1() {
        }

        public logOutRequest1(LogOutRequest LogOutRequest) {
            this.LogOutRequest = LogOutRequest;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class logOutResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://portal.vidyo.com/user/v1_1", Order=0)]
        public LogOutResponse LogOutResponse;
        
        public logOutResponse1() {
        }

        public logOutResponse1(LogOutResponse LogOutResponse) {
            this.LogOutResponse = LogOutResponse;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class myEndpointStatusRequest1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://portal.vidyo.com/user/v1_1", Order=0)]
        public MyEndpointStatusRequest MyEndpointStatusRequest;
        
        public myEndpointStatusRequest1() {
        }

        public myEndpointStatusRequest1(MyEndpointStatusRequest MyEndpointStatusRequest) {
            this.MyEndpointStatusRequest = MyEndpointStatusRequest;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class myEndpointStatusResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://portal.vidyo.com/user/v1_1", Order=0)]
        public MyEndpointStatusResponse MyEndpointStatusResponse;
        
        public myEndpointStatusResponse1() {
        }

        public myEndpointStatusResponse1(MyEndpointStatusResponse MyEndpointStatusResponse) {
            this.MyEndpointStatusResponse = MyEndpointStatusResponse;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class searchMyContactsRequest1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://portal.vidyo.com/user/v1_1", Order=0)]
        public SearchMyContactsRequest SearchMyContactsRequest;
        
        public searchMyContactsRequest1() {
        }

        public searchMyContactsRequest1(SearchMyContactsRequest SearchMyContactsRequest) {
            this.SearchMyContactsRequest = SearchMyContactsRequest;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class searchMyContactsResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://portal.vidyo.com/user/v1_1", Order=0)]
        public SearchMyContactsResponse SearchMyContactsResponse;
        
        public searchMyContactsResponse1() {
        }

        public searchMyContactsResponse1(SearchMyContactsResponse SearchMyContactsResponse) {
            this.SearchMyContactsResponse = SearchMyContactsResponse;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class addToMyContactsRequest1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://portal.vidyo.com/user/v1_1", Order=0)]
        public AddToMyContactsRequest AddToMyContactsRequest;
        
        public addToMyContactsRequest1() {
        }

        public addToMyContactsRequest1(AddToMyContactsRequest AddToMyContactsRequest) {
            this.AddToMyContactsRequest = AddToMyContactsRequest;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class addToMyContactsResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://portal.vidyo.com/user/v1_1", Order=0)]
        public AddToMyContactsResponse AddToMyContactsResponse;
        
        public addToMyContactsResponse1() {
        }

        public addToMyContactsResponse1(AddToMyContactsResponse AddToMyContactsResponse) {
            this.AddToMyContactsResponse = AddToMyContactsResponse;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class removeFromMyContactsRequest1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://portal.vidyo.com/user/v1_1", Order=0)]
        public RemoveFromMyContactsRequest RemoveFromMyContactsRequest;
        
        public removeFromMyContactsRequest1() {
        }

        public removeFromMyContactsRequest1(RemoveFromMyContactsRequest RemoveFromMyContactsRequest) {
            this.RemoveFromMyContactsRequest = RemoveFromMyContactsRequest;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class removeFromMyContactsResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://portal.vidyo.com/user/v1_1", Order=0)]
        public RemoveFromMyContactsResponse RemoveFromMyContactsResponse;
        
        public removeFromMyContactsResponse1() {
        }

        public removeFromMyContactsResponse1(RemoveFromMyContactsResponse RemoveFromMyContactsResponse) {
            this.RemoveFromMyContactsResponse = RemoveFromMyContactsResponse;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class searchRequest1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://portal.vidyo.com/user/v1_1", Order=0)]
        public SearchRequest SearchRequest;
        
        public searchRequest1() {
        }

        public searchRequest1(SearchRequest SearchRequest) {
            this.SearchRequest = SearchRequest;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class searchResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://portal.vidyo.com/user/v1_1", Order=0)]
        public SearchResponse SearchResponse;
        
        public searchResponse1() {
        }

        public searchResponse1(SearchResponse SearchResponse) {
            this.SearchResponse = SearchResponse;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class searchByEntityIDRequest1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://portal.vidyo.com/user/v1_1", Order=0)]
        public SearchByEntityIDRequest SearchByEntityIDRequest;
        
        public searchByEntityIDRequest1() {
        }

        public searchByEntityIDRequest1(SearchByEntityIDRequest SearchByEntityIDRequest) {
            this.SearchByEntityIDRequest = SearchByEntityIDRequest;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class searchByEntityIDResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://portal.vidyo.com/user/v1_1", Order=0)]
        public SearchByEntityIDResponse SearchByEntityIDResponse;
        
        public searchByEntityIDResponse1() {
        }

        public searchByEntityIDResponse1(SearchByEntityIDResponse SearchByEntityIDResponse) {
            this.SearchByEntityIDResponse = SearchByEntityIDResponse;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class searchByEmailRequest1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://portal.vidyo.com/user/v1_1", Order=0)]
        public SearchByEmailRequest SearchByEmailRequest;
        
        public searchByEmailRequest1() {
        }

        public searchByEmailRequest1(SearchByEmailRequest SearchByEmailRequest) {
            this.SearchByEmailRequest = SearchByEmailRequest;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class searchByEmailResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://portal.vidyo.com/user/v1_1", Order=0)]
        public SearchByEmailResponse SearchByEmailResponse;
        
        public searchByEmailResponse1() {
        }

        public searchByEmailResponse1(SearchByEmailResponse SearchByEmailResponse) {
            this.SearchByEmailResponse = SearchByEmailResponse;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class getEntityByEntityIDRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://portal.vidyo.com/user/v1_1", Order=0)]
        public string[] GetEntityByEntityIDRequest1;
        
        public getEntityByEntityIDRequest() {
        }

        public getEntityByEntityIDRequest(string[] GetEntityByEntityIDRequest1) {
            this.GetEntityByEntityIDRequest1 = GetEntityByEntityIDRequest1;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class getEntityByEntityIDResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://portal.vidyo.com/user/v1_1", Order=0)]
        public GetEntityByEntityIDResponse GetEntityByEntityIDResponse;
        
        public getEntityByEntityIDResponse1() {
        }

        public getEntityByEntityIDResponse1(GetEntityByEntityIDResponse GetEntityByEntityIDResponse) {
            this.GetEntityByEntityIDResponse = GetEntityByEntityIDResponse;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class getEntityByRoomKeyRequest1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://portal.vidyo.com/user/v1_1", Order=0)]
        public GetEntityByRoomKeyRequest GetEntityByRoomKeyRequest;
        
        public getEntityByRoomKeyRequest1() {
        }

        public getEntityByRoomKeyRequest1(GetEntityByRoomKeyRequest GetEntityByRoomKeyRequest) {
            this.GetEntityByRoomKeyRequest = GetEntityByRoomKeyRequest;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class getEntityByRoomKeyResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://portal.vidyo.com/user/v1_1", Order=0)]
        public GetEntityByRoomKeyResponse GetEntityByRoomKeyResponse;
        
        public getEntityByRoomKeyResponse1() {
        }

        public getEntityByRoomKeyResponse1(GetEntityByRoomKeyResponse GetEntityByRoomKeyResponse) {
            this.GetEntityByRoomKeyResponse = GetEntityByRoomKeyResponse;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class inviteToConferenceRequest1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://portal.vidyo.com/user/v1_1", Order=0)]
        public InviteToConferenceRequest InviteToConferenceRequest;
        
        public inviteToConferenceRequest1() {
        }

        public inviteToConferenceRequest1(InviteToConferenceRequest InviteToConferenceRequest) {
            this.InviteToConferenceRequest = InviteToConferenceRequest;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class inviteToConferenceResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://portal.vidyo.com/user/v1_1", Order=0)]
        public InviteToConferenceResponse InviteToConferenceResponse;
        
        public inviteToConferenceResponse1() {
        }

        public inviteToConferenceResponse1(InviteToConferenceResponse InviteToConferenceResponse) {
            this.InviteToConferenceResponse = InviteToConferenceResponse;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class cancelOutboundCallRequest1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://portal.vidyo.com/user/v1_1", Order=0)]
        public CancelOutboundCallRequest CancelOutboundCallRequest;
        
        public cancelOutboundCallRequest1() {
        }

        public cancelOutboundCallRequest1(CancelOutboundCallRequest CancelOutboundCallRequest) {
            this.CancelOutboundCallRequest = CancelOutboundCallRequest;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class cancelOutboundCallResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://portal.vidyo.com/user/v1_1", Order=0)]
        public CancelOutboundCallResponse CancelOutboundCallResponse;
        
        public cancelOutboundCallResponse1() {
        }

        public cancelOutboundCallResponse1(CancelOutboundCallResponse CancelOutboundCallResponse) {
            this.CancelOutboundCallResponse = CancelOutboundCallResponse;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class joinConferenceRequest1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://portal.vidyo.com/user/v1_1", Order=0)]
        public JoinConferenceRequest JoinConferenceRequest;
        
        public joinConferenceRequest1() {
        }

        public joinConferenceRequest1(JoinConferenceRequest JoinConferenceRequest) {
            this.JoinConferenceRequest = JoinConferenceRequest;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class joinConferenceResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://portal.vidyo.com/user/v1_1", Order=0)]
        public JoinConferenceResponse JoinConferenceResponse;
        
        public joinConferenceResponse1() {
        }

        public joinConferenceResponse1(JoinConferenceResponse JoinConferenceResponse) {
            this.JoinConferenceResponse = JoinConferenceResponse;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class joinIPCConferenceRequest1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://portal.vidyo.com/user/v1_1", Order=0)]
        public JoinIPCConferenceRequest JoinIPCConferenceRequest;
        
        public joinIPCConferenceRequest1() {
        }

        public joinIPCConferenceRequest1(JoinIPCConferenceRequest JoinIPCConferenceRequest) {
            this.JoinIPCConferenceRequest = JoinIPCConferenceRequest;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class joinIPCConferenceResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://portal.vidyo.com/user/v1_1", Order=0)]
        public JoinIPCConferenceResponse JoinIPCConferenceResponse;
        
        public joinIPCConferenceResponse1() {
        }

        public joinIPCConferenceResponse1(JoinIPCConferenceResponse JoinIPCConferenceResponse) {
            this.JoinIPCConferenceResponse = JoinIPCConferenceResponse;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class directCallRequest1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://portal.vidyo.com/user/v1_1", Order=0)]
        public DirectCallRequest DirectCallRequest;
        
        public directCallRequest1() {
        }

        public directCallRequest1(DirectCallRequest DirectCallRequest) {
            this.DirectCallRequest = DirectCallRequest;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class directCallResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://portal.vidyo.com/user/v1_1", Order=0)]
        public DirectCallResponse DirectCallResponse;
        
        public directCallResponse1() {
        }

        public directCallResponse1(DirectCallResponse DirectCallResponse) {
            this.DirectCallResponse = DirectCallResponse;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class getParticipantsRequest1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://portal.vidyo.com/user/v1_1", Order=0)]
        public GetParticipantsRequest GetParticipantsRequest;
        
        public getParticipantsRequest1() {
        }

        public getParticipantsRequest1(GetParticipantsRequest GetParticipantsRequest) {
            this.GetParticipantsRequest = GetParticipantsRequest;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class getParticipantsResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://portal.vidyo.com/user/v1_1", Order=0)]
        public GetParticipantsResponse GetParticipantsResponse;
        
        public getParticipantsResponse1() {
        }

        public getParticipantsResponse1(GetParticipantsResponse GetParticipantsResponse) {
            this.GetParticipantsResponse = GetParticipantsResponse;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class getLectureModeParticipantsRequest1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://portal.vidyo.com/user/v1_1", Order=0)]
        public GetLectureModeParticipantsRequest GetLectureModeParticipantsRequest;
        
        public getLectureModeParticipantsRequest1() {
        }

        public getLectureModeParticipantsRequest1(GetLectureModeParticipantsRequest GetLectureModeParticipantsRequest) {
            this.GetLectureModeParticipantsRequest = GetLectureModeParticipantsRequest;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class getLectureModeParticipantsResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://portal.vidyo.com/user/v1_1", Order=0)]
        public GetLectureModeParticipantsResponse GetLectureModeParticipantsResponse;
        
        public getLectureModeParticipantsResponse1() {
        }

        public getLectureModeParticipantsResponse1(GetLectureModeParticipantsResponse GetLectureModeParticipantsResponse) {
            this.GetLectureModeParticipantsResponse = GetLectureModeParticipantsResponse;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class leaveConferenceRequest1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://portal.vidyo.com/user/v1_1", Order=0)]
        public LeaveConferenceRequest LeaveConferenceRequest;
        
        public leaveConferenceRequest1() {
        }

        public leaveConferenceRequest1(LeaveConferenceRequest LeaveConferenceRequest) {
            this.LeaveConferenceRequest = LeaveConferenceRequest;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class leaveConferenceResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://portal.vidyo.com/user/v1_1", Order=0)]
        public LeaveConferenceResponse LeaveConferenceResponse;
        
        public leaveConferenceResponse1() {
        }

        public leaveConferenceResponse1(LeaveConferenceResponse LeaveConferenceResponse) {
            this.LeaveConferenceResponse = LeaveConferenceResponse;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class muteAudioRequest1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://portal.vidyo.com/user/v1_1", Order=0)]
        public MuteAudioRequest MuteAudioRequest;
        
        public muteAudioRequest1() {
        }

        public muteAudioRequest1(MuteAudioRequest MuteAudioRequest) {
            this.MuteAudioRequest = MuteAudioRequest;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class muteAudioResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://portal.vidyo.com/user/v1_1", Order=0)]
        public MuteAudioResponse MuteAudioResponse;
        
        public muteAudioResponse1() {
        }

        public muteAudioResponse1(MuteAudioResponse MuteAudioResponse) {
            this.MuteAudioResponse = MuteAudioResponse;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class unmuteAudioRequest1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://portal.vidyo.com/user/v1_1", Order=0)]
        public UnmuteAudioRequest UnmuteAudioRequest;
        
        public unmuteAudioRequest1() {
        }

        public unmuteAudioRequest1(UnmuteAudioRequest UnmuteAudioRequest) {
            this.UnmuteAudioRequest = UnmuteAudioRequest;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class unmuteAudioResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://portal.vidyo.com/user/v1_1", Order=0)]
        public UnmuteAudioResponse UnmuteAudioResponse;
        
        public unmuteAudioResponse1() {
        }

        public unmuteAudioResponse1(UnmuteAudioResponse UnmuteAudioResponse) {
            this.UnmuteAudioResponse = UnmuteAudioResponse;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class startVideoRequest1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://portal.vidyo.com/user/v1_1", Order=0)]
        public StartVideoRequest StartVideoRequest;
        
        public startVideoRequest1() {
        }

        public startVideoRequest1(StartVideoRequest StartVideoRequest) {
            this.StartVideoRequest = StartVideoRequest;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class startVideoResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://portal.vidyo.com/user/v1_1", Order=0)]
        public StartVideoResponse StartVideoResponse;
        
        public startVideoResponse1() {
        }

        public startVideoResponse1(StartVideoResponse StartVideoResponse) {
            this.StartVideoResponse = StartVideoResponse;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class stopVideoRequest1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://portal.vidyo.com/user/v1_1", Order=0)]
        public StopVideoRequest StopVideoRequest;
        
        public stopVideoRequest1() {
        }

        public stopVideoRequest1(StopVideoRequest StopVideoRequest) {
            this.StopVideoRequest = StopVideoRequest;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class stopVideoResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://portal.vidyo.com/user/v1_1", Order=0)]
        public StopVideoResponse StopVideoResponse;
        
        public stopVideoResponse1() {
        }

        public stopVideoResponse1(StopVideoResponse StopVideoResponse) {
            this.StopVideoResponse = StopVideoResponse;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class myAccountRequest1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://portal.vidyo.com/user/v1_1", Order=0)]
        public MyAccountRequest MyAccountRequest;
        
        public myAccountRequest1() {
        }

        public myAccountRequest1(MyAccountRequest MyAccountRequest) {
            this.MyAccountRequest = MyAccountRequest;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class myAccountResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://portal.vidyo.com/user/v1_1", Order=0)]
        public MyAccountResponse MyAccountResponse;
        
        public myAccountResponse1() {
        }

        public myAccountResponse1(MyAccountResponse MyAccountResponse) {
            this.MyAccountResponse = MyAccountResponse;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class createRoomURLRequest1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://portal.vidyo.com/user/v1_1", Order=0)]
        public CreateRoomURLRequest CreateRoomURLRequest;
        
        public createRoomURLRequest1() {
        }

        public createRoomURLRequest1(CreateRoomURLRequest CreateRoomURLRequest) {
            this.CreateRoomURLRequest = CreateRoomURLRequest;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class createRoomURLResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://portal.vidyo.com/user/v1_1", Order=0)]
        public CreateRoomURLResponse CreateRoomURLResponse;
        
        public createRoomURLResponse1() {
        }

        public createRoomURLResponse1(CreateRoomURLResponse CreateRoomURLResponse) {
            this.CreateRoomURLResponse = CreateRoomURLResponse;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class removeRoomURLRequest1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://portal.vidyo.com/user/v1_1", Order=0)]
        public RemoveRoomURLRequest RemoveRoomURLRequest;
        
        public removeRoomURLRequest1() {
        }

        public removeRoomURLRequest1(RemoveRoomURLRequest RemoveRoomURLRequest) {
            this.RemoveRoomURLRequest = RemoveRoomURLRequest;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class removeRoomURLResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://portal.vidyo.com/user/v1_1", Order=0)]
        public RemoveRoomURLResponse RemoveRoomURLResponse;
        
        public removeRoomURLResponse1() {
        }

        public removeRoomURLResponse1(RemoveRoomURLResponse RemoveRoomURLResponse) {
            this.RemoveRoomURLResponse = RemoveRoomURLResponse;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class createRoomPINRequest1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://portal.vidyo.com/user/v1_1", Order=0)]
        public CreateRoomPINRequest CreateRoomPINRequest;
        
        public createRoomPINRequest1() {
        }

        public createRoomPINRequest1(CreateRoomPINRequest CreateRoomPINRequest) {
            this.CreateRoomPINRequest = CreateRoomPINRequest;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class createRoomPINResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://portal.vidyo.com/user/v1_1", Order=0)]
        public CreateRoomPINResponse CreateRoomPINResponse;
        
        public createRoomPINResponse1() {
        }

        public createRoomPINResponse1(CreateRoomPINResponse CreateRoomPINResponse) {
            this.CreateRoomPINResponse = CreateRoomPINResponse;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class removeRoomPINRequest1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://portal.vidyo.com/user/v1_1", Order=0)]
        public RemoveRoomPINRequest RemoveRoomPINRequest;
        
        public removeRoomPINRequest1() {
        }

        public removeRoomPINRequest1(RemoveRoomPINRequest RemoveRoomPINRequest) {
            this.RemoveRoomPINRequest = RemoveRoomPINRequest;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class removeRoomPINResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://portal.vidyo.com/user/v1_1", Order=0)]
        public RemoveRoomPINResponse RemoveRoomPINResponse;
        
        public removeRoomPINResponse1() {
        }

        public removeRoomPINResponse1(RemoveRoomPINResponse RemoveRoomPINResponse) {
            this.RemoveRoomPINResponse = RemoveRoomPINResponse;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class createRoomRequest1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://portal.vidyo.com/user/v1_1", Order=0)]
        public CreateRoomRequest CreateRoomRequest;
        
        public createRoomRequest1() {
        }

        public createRoomRequest1(CreateRoomRequest CreateRoomRequest) {
            this.CreateRoomRequest = CreateRoomRequest;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class createRoomResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://portal.vidyo.com/user/v1_1", Order=0)]
        public CreateRoomResponse CreateRoomResponse;
        
        public createRoomResponse1() {
        }

        public createRoomResponse1(CreateRoomResponse CreateRoomResponse) {
            this.CreateRoomResponse = CreateRoomResponse;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class deleteRoomRequest1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://portal.vidyo.com/user/v1_1", Order=0)]
        public DeleteRoomRequest DeleteRoomRequest;
        
        public deleteRoomRequest1() {
        }

        public deleteRoomRequest1(DeleteRoomRequest DeleteRoomRequest) {
            this.DeleteRoomRequest = DeleteRoomRequest;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class deleteRoomResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://portal.vidyo.com/user/v1_1", Order=0)]
        public DeleteRoomResponse DeleteRoomResponse;
        
        public deleteRoomResponse1() {
        }

        public deleteRoomResponse1(DeleteRoomResponse DeleteRoomResponse) {
            this.DeleteRoomResponse = DeleteRoomResponse;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class updatePasswordRequest1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://portal.vidyo.com/user/v1_1", Order=0)]
        public UpdatePasswordRequest UpdatePasswordRequest;
        
        public updatePasswordRequest1() {
        }

        public updatePasswordRequest1(UpdatePasswordRequest UpdatePasswordRequest) {
            this.UpdatePasswordRequest = UpdatePasswordRequest;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class updatePasswordResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://portal.vidyo.com/user/v1_1", Order=0)]
        public UpdatePasswordResponse UpdatePasswordResponse;
        
        public updatePasswordResponse1() {
        }

        public updatePasswordResponse1(UpdatePasswordResponse UpdatePasswordResponse) {
            this.UpdatePasswordResponse = UpdatePasswordResponse;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class updateLanguageRequest1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://portal.vidyo.com/user/v1_1", Order=0)]
        public UpdateLanguageRequest UpdateLanguageRequest;
        
        public updateLanguageRequest1() {
        }

        public updateLanguageRequest1(UpdateLanguageRequest UpdateLanguageRequest) {
            this.UpdateLanguageRequest = UpdateLanguageRequest;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class updateLanguageResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://portal.vidyo.com/user/v1_1", Order=0)]
        public UpdateLanguageResponse UpdateLanguageResponse;
        
        public updateLanguageResponse1() {
        }

        public updateLanguageResponse1(UpdateLanguageResponse UpdateLanguageResponse) {
            this.UpdateLanguageResponse = UpdateLanguageResponse;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class lockRoomRequest1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://portal.vidyo.com/user/v1_1", Order=0)]
        public LockRoomRequest LockRoomRequest;
        
        public lockRoomRequest1() {
        }

        public lockRoomRequest1(LockRoomRequest LockRoomRequest) {
            this.LockRoomRequest = LockRoomRequest;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class lockRoomResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://portal.vidyo.com/user/v1_1", Order=0)]
        public LockRoomResponse LockRoomResponse;
        
        public lockRoomResponse1() {
        }

        public lockRoomResponse1(LockRoomResponse LockRoomResponse) {
            this.LockRoomResponse = LockRoomResponse;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class unlockRoomRequest1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://portal.vidyo.com/user/v1_1", Order=0)]
        public UnlockRoomRequest UnlockRoomRequest;
        
        public unlockRoomRequest1() {
        }

        public unlockRoomRequest1(UnlockRoomRequest UnlockRoomRequest) {
            this.UnlockRoomRequest = UnlockRoomRequest;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class unlockRoomResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://portal.vidyo.com/user/v1_1", Order=0)]
        public UnlockRoomResponse UnlockRoomResponse;
        
        public unlockRoomResponse1() {
        }

        public unlockRoomResponse1(UnlockRoomResponse UnlockRoomResponse) {
            this.UnlockRoomResponse = UnlockRoomResponse;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class setMemberModeRequest1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://portal.vidyo.com/user/v1_1", Order=0)]
        public SetMemberModeRequest SetMemberModeRequest;
        
        public setMemberModeRequest1() {
        }

        public setMemberModeRequest1(SetMemberModeRequest SetMemberModeRequest) {
            this.SetMemberModeRequest = SetMemberModeRequest;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class setMemberModeResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://portal.vidyo.com/user/v1_1", Order=0)]
        public SetMemberModeResponse SetMemberModeResponse;
        
        public setMemberModeResponse1() {
        }

        public setMemberModeResponse1(SetMemberModeResponse SetMemberModeResponse) {
            this.SetMemberModeResponse = SetMemberModeResponse;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class getRecordingProfilesRequest1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://portal.vidyo.com/user/v1_1", Order=0)]
        public GetRecordingProfilesRequest GetRecordingProfilesRequest;
        
        public getRecordingProfilesRequest1() {
        }

        public getRecordingProfilesRequest1(GetRecordingProfilesRequest GetRecordingProfilesRequest) {
            this.GetRecordingProfilesRequest = GetRecordingProfilesRequest;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class getRecordingProfilesResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://portal.vidyo.com/user/v1_1", Order=0)]
        public GetRecordingProfilesResponse GetRecordingProfilesResponse;
        
        public getRecordingProfilesResponse1() {
        }

        public getRecordingProfilesResponse1(GetRecordingProfilesResponse GetRecordingProfilesResponse) {
            this.GetRecordingProfilesResponse = GetRecordingProfilesResponse;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class startRecordingRequest1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://portal.vidyo.com/user/v1_1", Order=0)]
        public StartRecordingRequest StartRecordingRequest;
        
        public startRecordingRequest1() {
        }

        public startRecordingRequest1(StartRecordingRequest StartRecordingRequest) {
            this.StartRecordingRequest = StartRecordingRequest;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class startRecordingResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://portal.vidyo.com/user/v1_1", Order=0)]
        public StartRecordingResponse StartRecordingResponse;
        
        public startRecordingResponse1() {
        }

        public startRecordingResponse1(StartRecordingResponse StartRecordingResponse) {
            this.StartRecordingResponse = StartRecordingResponse;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class getPortalVersionRequest1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://portal.vidyo.com/user/v1_1", Order=0)]
        public GetPortalVersionRequest GetPortalVersionRequest;
        
        public getPortalVersionRequest1() {
        }

        public getPortalVersionRequest1(GetPortalVersionRequest GetPortalVersionRequest) {
            this.GetPortalVersionRequest = GetPortalVersionRequest;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class getPortalVersionResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://portal.vidyo.com/user/v1_1", Order=0)]
        public GetPortalVersionResponse GetPortalVersionResponse;
        
        public getPortalVersionResponse1() {
        }

        public getPortalVersionResponse1(GetPortalVersionResponse GetPortalVersionResponse) {
            this.GetPortalVersionResponse = GetPortalVersionResponse;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class pauseRecordingRequest1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://portal.vidyo.com/user/v1_1", Order=0)]
        public PauseRecordingRequest PauseRecordingRequest;
        
        public pauseRecordingRequest1() {
        }

        public pauseRecordingRequest1(PauseRecordingRequest PauseRecordingRequest) {
            this.PauseRecordingRequest = PauseRecordingRequest;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class pauseRecordingResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://portal.vidyo.com/user/v1_1", Order=0)]
        public PauseRecordingResponse PauseRecordingResponse;
        
        public pauseRecordingResponse1() {
        }

        public pauseRecordingResponse1(PauseRecordingResponse PauseRecordingResponse) {
            this.PauseRecordingResponse = PauseRecordingResponse;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class resumeRecordingRequest1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://portal.vidyo.com/user/v1_1", Order=0)]
        public ResumeRecordingRequest ResumeRecordingRequest;
        
        public resumeRecordingRequest1() {
        }

        public resumeRecordingRequest1(ResumeRecordingRequest ResumeRecordingRequest) {
            this.ResumeRecordingRequest = ResumeRecordingRequest;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class resumeRecordingResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://portal.vidyo.com/user/v1_1", Order=0)]
        public ResumeRecordingResponse ResumeRecordingResponse;
        
        public resumeRecordingResponse1() {
        }

        public resumeRecordingResponse1(ResumeRecordingResponse ResumeRecordingResponse) {
            this.ResumeRecordingResponse = ResumeRecordingResponse;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class stopRecordingRequest1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://portal.vidyo.com/user/v1_1", Order=0)]
        public StopRecordingRequest StopRecordingRequest;
        
        public stopRecordingRequest1() {
        }

        public stopRecordingRequest1(StopRecordingRequest StopRecordingRequest) {
            this.StopRecordingRequest = StopRecordingRequest;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class stopRecordingResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://portal.vidyo.com/user/v1_1", Order=0)]
        public StopRecordingResponse StopRecordingResponse;
        
        public stopRecordingResponse1() {
        }

        public stopRecordingResponse1(StopRecordingResponse StopRecordingResponse) {
            this.StopRecordingResponse = StopRecordingResponse;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class createWebcastURLRequest1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://portal.vidyo.com/user/v1_1", Order=0)]
        public CreateWebcastURLRequest CreateWebcastURLRequest;
        
        public createWebcastURLRequest1() {
        }

        public createWebcastURLRequest1(CreateWebcastURLRequest CreateWebcastURLRequest) {
            this.CreateWebcastURLRequest = CreateWebcastURLRequest;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class createWebcastURLResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://portal.vidyo.com/user/v1_1", Order=0)]
        public CreateWebcastURLResponse CreateWebcastURLResponse;
        
        public createWebcastURLResponse1() {
        }

        public createWebcastURLResponse1(CreateWebcastURLResponse CreateWebcastURLResponse) {
            this.CreateWebcastURLResponse = CreateWebcastURLResponse;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class createWebcastPINRequest1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://portal.vidyo.com/user/v1_1", Order=0)]
        public CreateWebcastPINRequest CreateWebcastPINRequest;
        
        public createWebcastPINRequest1() {
        }

        public createWebcastPINRequest1(CreateWebcastPINRequest CreateWebcastPINRequest) {
            this.CreateWebcastPINRequest = CreateWebcastPINRequest;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class createWebcastPINResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://portal.vidyo.com/user/v1_1", Order=0)]
        public CreateWebcastPINResponse CreateWebcastPINResponse;
        
        public createWebcastPINResponse1() {
        }

        public createWebcastPINResponse1(CreateWebcastPINResponse CreateWebcastPINResponse) {
            this.CreateWebcastPINResponse = CreateWebcastPINResponse;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class removeWebcastURLRequest1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://portal.vidyo.com/user/v1_1", Order=0)]
        public RemoveWebcastURLRequest RemoveWebcastURLRequest;
        
        public removeWebcastURLRequest1() {
        }

        public removeWebcastURLRequest1(RemoveWebcastURLRequest RemoveWebcastURLRequest) {
            this.RemoveWebcastURLRequest = RemoveWebcastURLRequest;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class removeWebcastURLResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://portal.vidyo.com/user/v1_1", Order=0)]
        public RemoveWebcastURLResponse RemoveWebcastURLResponse;
        
        public removeWebcastURLResponse1() {
        }

        public removeWebcastURLResponse1(RemoveWebcastURLResponse RemoveWebcastURLResponse) {
            this.RemoveWebcastURLResponse = RemoveWebcastURLResponse;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class removeWebcastPINRequest1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://portal.vidyo.com/user/v1_1", Order=0)]
        public RemoveWebcastPINRequest RemoveWebcastPINRequest;
        
        public removeWebcastPINRequest1() {
        }

        public removeWebcastPINRequest1(RemoveWebcastPINRequest RemoveWebcastPINRequest) {
            this.RemoveWebcastPINRequest = RemoveWebcastPINRequest;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class removeWebcastPINResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://portal.vidyo.com/user/v1_1", Order=0)]
        public RemoveWebcastPINResponse RemoveWebcastPINResponse;
        
        public removeWebcastPINResponse1() {
        }

        public removeWebcastPINResponse1(RemoveWebcastPINResponse RemoveWebcastPINResponse) {
            this.RemoveWebcastPINResponse = RemoveWebcastPINResponse;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class getWebcastURLRequest1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://portal.vidyo.com/user/v1_1", Order=0)]
        public GetWebcastURLRequest GetWebcastURLRequest;
        
        public getWebcastURLRequest1() {
        }

        public getWebcastURLRequest1(GetWebcastURLRequest GetWebcastURLRequest) {
            this.GetWebcastURLRequest = GetWebcastURLRequest;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class getWebcastURLResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://portal.vidyo.com/user/v1_1", Order=0)]
        public GetWebcastURLResponse GetWebcastURLResponse;
        
        public getWebcastURLResponse1() {
        }

        public getWebcastURLResponse1(GetWebcastURLResponse GetWebcastURLResponse) {
            this.GetWebcastURLResponse = GetWebcastURLResponse;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class getUserNameRequest1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://portal.vidyo.com/user/v1_1", Order=0)]
        public GetUserNameRequest GetUserNameRequest;
        
        public getUserNameRequest1() {
        }

        public getUserNameRequest1(GetUserNameRequest GetUserNameRequest) {
            this.GetUserNameRequest = GetUserNameRequest;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class getUserNameResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://portal.vidyo.com/user/v1_1", Order=0)]
        public GetUserNameResponse GetUserNameResponse;
        
        public getUserNameResponse1() {
        }

        public getUserNameResponse1(GetUserNameResponse GetUserNameResponse) {
            this.GetUserNameResponse = GetUserNameResponse;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class getInviteContentRequest1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://portal.vidyo.com/user/v1_1", Order=0)]
        public GetInviteContentRequest GetInviteContentRequest;
        
        public getInviteContentRequest1() {
        }

        public getInviteContentRequest1(GetInviteContentRequest GetInviteContentRequest) {
            this.GetInviteContentRequest = GetInviteContentRequest;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class getInviteContentResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://portal.vidyo.com/user/v1_1", Order=0)]
        public GetInviteContentResponse GetInviteContentResponse;
        
        public getInviteContentResponse1() {
        }

        public getInviteContentResponse1(GetInviteContentResponse GetInviteContentResponse) {
            this.GetInviteContentResponse = GetInviteContentResponse;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class getRoomProfilesRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://portal.vidyo.com/user/v1_1", Order=0)]
        public object GetRoomProfilesRequest1;
        
        public getRoomProfilesRequest() {
        }

        public getRoomProfilesRequest(object GetRoomProfilesRequest1) {
            this.GetRoomProfilesRequest1 = GetRoomProfilesRequest1;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class getRoomProfilesResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://portal.vidyo.com/user/v1_1", Order=0)]
        public GetRoomProfilesResponse GetRoomProfilesResponse;
        
        public getRoomProfilesResponse1() {
        }

        public getRoomProfilesResponse1(GetRoomProfilesResponse GetRoomProfilesResponse) {
            this.GetRoomProfilesResponse = GetRoomProfilesResponse;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class getRoomProfileRequest1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://portal.vidyo.com/user/v1_1", Order=0)]
        public GetRoomProfileRequest GetRoomProfileRequest;
        
        public getRoomProfileRequest1() {
        }

        public getRoomProfileRequest1(GetRoomProfileRequest GetRoomProfileRequest) {
            this.GetRoomProfileRequest = GetRoomProfileRequest;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class getRoomProfileResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://portal.vidyo.com/user/v1_1", Order=0)]
        public GetRoomProfileResponse GetRoomProfileResponse;
        
        public getRoomProfileResponse1() {
        }

        public getRoomProfileResponse1(GetRoomProfileResponse GetRoomProfileResponse) {
            this.GetRoomProfileResponse = GetRoomProfileResponse;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class setRoomProfileRequest1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://portal.vidyo.com/user/v1_1", Order=0)]
        public SetRoomProfileRequest SetRoomProfileRequest;
        
        public setRoomProfileRequest1() {
        }

        public setRoomProfileRequest1(SetRoomProfileRequest SetRoomProfileRequest) {
            this.SetRoomProfileRequest = SetRoomProfileRequest;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class setRoomProfileResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://portal.vidyo.com/user/v1_1", Order=0)]
        public SetRoomProfileResponse SetRoomProfileResponse;
        
        public setRoomProfileResponse1() {
        }

        public setRoomProfileResponse1(SetRoomProfileResponse SetRoomProfileResponse) {
            this.SetRoomProfileResponse = SetRoomProfileResponse;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class removeRoomProfileRequest1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://portal.vidyo.com/user/v1_1", Order=0)]
        public RemoveRoomProfileRequest RemoveRoomProfileRequest;
        
        public removeRoomProfileRequest1() {
        }

        public removeRoomProfileRequest1(RemoveRoomProfileRequest RemoveRoomProfileRequest) {
            this.RemoveRoomProfileRequest = RemoveRoomProfileRequest;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class removeRoomProfileResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://portal.vidyo.com/user/v1_1", Order=0)]
        public RemoveRoomProfileResponse RemoveRoomProfileResponse;
        
        public removeRoomProfileResponse1() {
        }

        public removeRoomProfileResponse1(RemoveRoomProfileResponse RemoveRoomProfileResponse) {
            this.RemoveRoomProfileResponse = RemoveRoomProfileResponse;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class createModeratorURLRequest1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://portal.vidyo.com/user/v1_1", Order=0)]
        public CreateModeratorURLRequest CreateModeratorURLRequest;
        
        public createModeratorURLRequest1() {
        }

        public createModeratorURLRequest1(CreateModeratorURLRequest CreateModeratorURLRequest) {
            this.CreateModeratorURLRequest = CreateModeratorURLRequest;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class createModeratorURLResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://portal.vidyo.com/user/v1_1", Order=0)]
        public CreateModeratorURLResponse CreateModeratorURLResponse;
        
        public createModeratorURLResponse1() {
        }

        public createModeratorURLResponse1(CreateModeratorURLResponse CreateModeratorURLResponse) {
            this.CreateModeratorURLResponse = CreateModeratorURLResponse;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class removeModeratorURLRequest1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://portal.vidyo.com/user/v1_1", Order=0)]
        public RemoveModeratorURLRequest RemoveModeratorURLRequest;
        
        public removeModeratorURLRequest1() {
        }

        public removeModeratorURLRequest1(RemoveModeratorURLRequest RemoveModeratorURLRequest) {
            this.RemoveModeratorURLRequest = RemoveModeratorURLRequest;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class removeModeratorURLResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://portal.vidyo.com/user/v1_1", Order=0)]
        public RemoveModeratorURLResponse RemoveModeratorURLResponse;
        
        public removeModeratorURLResponse1() {
        }

        public removeModeratorURLResponse1(RemoveModeratorURLResponse RemoveModeratorURLResponse) {
            this.RemoveModeratorURLResponse = RemoveModeratorURLResponse;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class getModeratorURLRequest1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://portal.vidyo.com/user/v1_1", Order=0)]
        public GetModeratorURLRequest GetModeratorURLRequest;
        
        public getModeratorURLRequest1() {
        }

        public getModeratorURLRequest1(GetModeratorURLRequest GetModeratorURLRequest) {
            this.GetModeratorURLRequest = GetModeratorURLRequest;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class getModeratorURLResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://portal.vidyo.com/user/v1_1", Order=0)]
        public GetModeratorURLResponse GetModeratorURLResponse;
        
        public getModeratorURLResponse1() {
        }

        public getModeratorURLResponse1(GetModeratorURLResponse GetModeratorURLResponse) {
            this.GetModeratorURLResponse = GetModeratorURLResponse;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class getModeratorURLWithTokenRequest1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://portal.vidyo.com/user/v1_1", Order=0)]
        public GetModeratorURLWithTokenRequest GetModeratorURLWithTokenRequest;
        
        public getModeratorURLWithTokenRequest1() {
        }

        public getModeratorURLWithTokenRequest1(GetModeratorURLWithTokenRequest GetModeratorURLWithTokenRequest) {
            this.GetModeratorURLWithTokenRequest = GetModeratorURLWithTokenRequest;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class getModeratorURLWithTokenResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://portal.vidyo.com/user/v1_1", Order=0)]
        public GetModeratorURLWithTokenResponse GetModeratorURLWithTokenResponse;
        
        public getModeratorURLWithTokenResponse1() {
        }

        public getModeratorURLWithTokenResponse1(GetModeratorURLWithTokenResponse GetModeratorURLWithTokenResponse) {
            this.GetModeratorURLWithTokenResponse = GetModeratorURLWithTokenResponse;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class createModeratorPINRequest1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://portal.vidyo.com/user/v1_1", Order=0)]
        public CreateModeratorPINRequest CreateModeratorPINRequest;
        
        public createModeratorPINRequest1() {
        }

        public createModeratorPINRequest1(CreateModeratorPINRequest CreateModeratorPINRequest) {
            this.CreateModeratorPINRequest = CreateModeratorPINRequest;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class createModeratorPINResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://portal.vidyo.com/user/v1_1", Order=0)]
        public CreateModeratorPINResponse CreateModeratorPINResponse;
        
        public createModeratorPINResponse1() {
        }

        public createModeratorPINResponse1(CreateModeratorPINResponse CreateModeratorPINResponse) {
            this.CreateModeratorPINResponse = CreateModeratorPINResponse;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class removeModeratorPINRequest1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://portal.vidyo.com/user/v1_1", Order=0)]
        public RemoveModeratorPINRequest RemoveModeratorPINRequest;
        
        public removeModeratorPINRequest1() {
        }

        public removeModeratorPINRequest1(RemoveModeratorPINRequest RemoveModeratorPINRequest) {
            this.RemoveModeratorPINRequest = RemoveModeratorPINRequest;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class removeModeratorPINResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://portal.vidyo.com/user/v1_1", Order=0)]
        public RemoveModeratorPINResponse RemoveModeratorPINResponse;
        
        public removeModeratorPINResponse1() {
        }

        public removeModeratorPINResponse1(RemoveModeratorPINResponse RemoveModeratorPINResponse) {
            this.RemoveModeratorPINResponse = RemoveModeratorPINResponse;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class getConferenceIDRequest1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://portal.vidyo.com/user/v1_1", Order=0)]
        public GetConferenceIDRequest GetConferenceIDRequest;
        
        public getConferenceIDRequest1() {
        }

        public getConferenceIDRequest1(GetConferenceIDRequest GetConferenceIDRequest) {
            this.GetConferenceIDRequest = GetConferenceIDRequest;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class getConferenceIDResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://portal.vidyo.com/user/v1_1", Order=0)]
        public GetConferenceIDResponse GetConferenceIDResponse;
        
        public getConferenceIDResponse1() {
        }

        public getConferenceIDResponse1(GetConferenceIDResponse GetConferenceIDResponse) {
            this.GetConferenceIDResponse = GetConferenceIDResponse;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class generateAuthTokenRequest1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://portal.vidyo.com/user/v1_1", Order=0)]
        public GenerateAuthTokenRequest GenerateAuthTokenRequest;
        
        public generateAuthTokenRequest1() {
        }

        public generateAuthTokenRequest1(GenerateAuthTokenRequest GenerateAuthTokenRequest) {
            this.GenerateAuthTokenRequest = GenerateAuthTokenRequest;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class generateAuthTokenResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://portal.vidyo.com/user/v1_1", Order=0)]
        public GenerateAuthTokenResponse GenerateAuthTokenResponse;
        
        public generateAuthTokenResponse1() {
        }

        public generateAuthTokenResponse1(GenerateAuthTokenResponse GenerateAuthTokenResponse) {
            this.GenerateAuthTokenResponse = GenerateAuthTokenResponse;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class createScheduledRoomRequest1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://portal.vidyo.com/user/v1_1", Order=0)]
        public CreateScheduledRoomRequest CreateScheduledRoomRequest;
        
        public createScheduledRoomRequest1() {
        }

        public createScheduledRoomRequest1(CreateScheduledRoomRequest CreateScheduledRoomRequest) {
            this.CreateScheduledRoomRequest = CreateScheduledRoomRequest;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class createScheduledRoomResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://portal.vidyo.com/user/v1_1", Order=0)]
        public CreateScheduledRoomResponse CreateScheduledRoomResponse;
        
        public createScheduledRoomResponse1() {
        }

        public createScheduledRoomResponse1(CreateScheduledRoomResponse CreateScheduledRoomResponse) {
            this.CreateScheduledRoomResponse = CreateScheduledRoomResponse;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class getPortalFeaturesRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://portal.vidyo.com/user/v1_1", Order=0)]
        public object GetPortalFeaturesRequest1;
        
        public getPortalFeaturesRequest() {
        }

        public getPortalFeaturesRequest(object GetPortalFeaturesRequest1) {
            this.GetPortalFeaturesRequest1 = GetPortalFeaturesRequest1;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class getPortalFeaturesResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://portal.vidyo.com/user/v1_1", Order=0)]
        public PortalFeature[] GetPortalFeaturesResponse1;
        
        public getPortalFeaturesResponse() {
        }

        public getPortalFeaturesResponse(PortalFeature[] GetPortalFeaturesResponse1) {
            this.GetPortalFeaturesResponse1 = GetPortalFeaturesResponse1;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class setEndpointDetailsRequest1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://portal.vidyo.com/user/v1_1", Order=0)]
        public SetEndpointDetailsRequest SetEndpointDetailsRequest;
        
        public setEndpointDetailsRequest1() {
        }

        public setEndpointDetailsRequest1(SetEndpointDetailsRequest SetEndpointDetailsRequest) {
            this.SetEndpointDetailsRequest = SetEndpointDetailsRequest;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class setEndpointDetailsResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://portal.vidyo.com/user/v1_1", Order=0)]
        public SetEndpointDetailsResponse SetEndpointDetailsResponse;
        
        public setEndpointDetailsResponse1() {
        }

        public setEndpointDetailsResponse1(SetEndpointDetailsResponse SetEndpointDetailsResponse) {
            this.SetEndpointDetailsResponse = SetEndpointDetailsResponse;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class getActiveSessionsRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://portal.vidyo.com/user/v1_1", Order=0)]
        public object GetActiveSessionsRequest1;
        
        public getActiveSessionsRequest() {
        }

        public getActiveSessionsRequest(object GetActiveSessionsRequest1) {
            this.GetActiveSessionsRequest1 = GetActiveSessionsRequest1;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class getActiveSessionsResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://portal.vidyo.com/user/v1_1", Order=0)]
        public GetActiveSessionsResponse GetActiveSessionsResponse;
        
        public getActiveSessionsResponse1() {
        }

        public getActiveSessionsResponse1(GetActiveSessionsResponse GetActiveSessionsResponse) {
            this.GetActiveSessionsResponse = GetActiveSessionsResponse;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class logoutAllOtherSessionsRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://portal.vidyo.com/user/v1_1", Order=0)]
        public object LogoutAllOtherSessionsRequest1;
        
        public logoutAllOtherSessionsRequest() {
        }

        public logoutAllOtherSessionsRequest(object LogoutAllOtherSessionsRequest1) {
            this.LogoutAllOtherSessionsRequest1 = LogoutAllOtherSessionsRequest1;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class logoutAllOtherSessionsResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://portal.vidyo.com/user/v1_1", Order=0)]
        public LogoutAllOtherSessionsResponse LogoutAllOtherSessionsResponse;
        
        public logoutAllOtherSessionsResponse1() {
        }

        public logoutAllOtherSessionsResponse1(LogoutAllOtherSessionsResponse LogoutAllOtherSessionsResponse) {
            this.LogoutAllOtherSessionsResponse = LogoutAllOtherSessionsResponse;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class disconnectConferenceAllRequest1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://portal.vidyo.com/user/v1_1", Order=0)]
        public disconnectConferenceAllRequest disconnectConferenceAllRequest;
        
        public disconnectConferenceAllRequest1() {
        }

        public disconnectConferenceAllRequest1(disconnectConferenceAllRequest disconnectConferenceAllRequest) {
            this.disconnectConferenceAllRequest = disconnectConferenceAllRequest;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class disconnectConferenceAllResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://portal.vidyo.com/user/v1_1", Order=0)]
        public disconnectConferenceAllResponse disconnectConferenceAllResponse;
        
        public disconnectConferenceAllResponse1() {
        }

        public disconnectConferenceAllResponse1(disconnectConferenceAllResponse disconnectConferenceAllResponse) {
            this.disconnectConferenceAllResponse = disconnectConferenceAllResponse;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class muteAudioServerAllRequest1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://portal.vidyo.com/user/v1_1", Order=0)]
        public muteAudioServerAllRequest muteAudioServerAllRequest;
        
        public muteAudioServerAllRequest1() {
        }

        public muteAudioServerAllRequest1(muteAudioServerAllRequest muteAudioServerAllRequest) {
            this.muteAudioServerAllRequest = muteAudioServerAllRequest;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class muteAudioServerAllResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://portal.vidyo.com/user/v1_1", Order=0)]
        public muteAudioServerAllResponse muteAudioServerAllResponse;
        
        public muteAudioServerAllResponse1() {
        }

        public muteAudioServerAllResponse1(muteAudioServerAllResponse muteAudioServerAllResponse) {
            this.muteAudioServerAllResponse = muteAudioServerAllResponse;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class muteAudioClientAllRequest1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://portal.vidyo.com/user/v1_1", Order=0)]
        public muteAudioClientAllRequest muteAudioClientAllRequest;
        
        public muteAudioClientAllRequest1() {
        }

        public muteAudioClientAllRequest1(muteAudioClientAllRequest muteAudioClientAllRequest) {
            this.muteAudioClientAllRequest = muteAudioClientAllRequest;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class muteAudioClientAllResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://portal.vidyo.com/user/v1_1", Order=0)]
        public muteAudioClientAllResponse muteAudioClientAllResponse;
        
        public muteAudioClientAllResponse1() {
        }

        public muteAudioClientAllResponse1(muteAudioClientAllResponse muteAudioClientAllResponse) {
            this.muteAudioClientAllResponse = muteAudioClientAllResponse;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class muteVideoServerAllRequest1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://portal.vidyo.com/user/v1_1", Order=0)]
        public muteVideoServerAllRequest muteVideoServerAllRequest;
        
        public muteVideoServerAllRequest1() {
        }

        public muteVideoServerAllRequest1(muteVideoServerAllRequest muteVideoServerAllRequest) {
            this.muteVideoServerAllRequest = muteVideoServerAllRequest;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class muteVideoServerAllResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://portal.vidyo.com/user/v1_1", Order=0)]
        public muteVideoServerAllResponse muteVideoServerAllResponse;
        
        public muteVideoServerAllResponse1() {
        }

        public muteVideoServerAllResponse1(muteVideoServerAllResponse muteVideoServerAllResponse) {
            this.muteVideoServerAllResponse = muteVideoServerAllResponse;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class muteVideoClientAllRequest1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://portal.vidyo.com/user/v1_1", Order=0)]
        public muteVideoClientAllRequest muteVideoClientAllRequest;
        
        public muteVideoClientAllRequest1() {
        }

        public muteVideoClientAllRequest1(muteVideoClientAllRequest muteVideoClientAllRequest) {
            this.muteVideoClientAllRequest = muteVideoClientAllRequest;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class muteVideoClientAllResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://portal.vidyo.com/user/v1_1", Order=0)]
        public muteVideoClientAllResponse muteVideoClientAllResponse;
        
        public muteVideoClientAllResponse1() {
        }

        public muteVideoClientAllResponse1(muteVideoClientAllResponse muteVideoClientAllResponse) {
            this.muteVideoClientAllResponse = muteVideoClientAllResponse;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class getOnetimeAccessUrlRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://portal.vidyo.com/user/v1_1", Order=0)]
        public object OnetimeAccessRequest;
        
        public getOnetimeAccessUrlRequest() {
        }

        public getOnetimeAccessUrlRequest(object OnetimeAccessRequest) {
            this.OnetimeAccessRequest = OnetimeAccessRequest;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class getOnetimeAccessUrlResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://portal.vidyo.com/user/v1_1", Order=0)]
        public OnetimeAccessResponse OnetimeAccessResponse;
        
        public getOnetimeAccessUrlResponse() {
        }

        public getOnetimeAccessUrlResponse(OnetimeAccessResponse OnetimeAccessResponse) {
            this.OnetimeAccessResponse = OnetimeAccessResponse;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class getRoomAccessOptionsRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://portal.vidyo.com/user/v1_1", Order=0)]
        public RoomAccessOptionsRequest RoomAccessOptionsRequest;
        
        public getRoomAccessOptionsRequest() {
        }

        public getRoomAccessOptionsRequest(RoomAccessOptionsRequest RoomAccessOptionsRequest) {
            this.RoomAccessOptionsRequest = RoomAccessOptionsRequest;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class getRoomAccessOptionsResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://portal.vidyo.com/user/v1_1", Order=0)]
        public RoomAccessOption[] RoomAccessOptionsResponse;
        
        public getRoomAccessOptionsResponse() {
        }

        public getRoomAccessOptionsResponse(RoomAccessOption[] RoomAccessOptionsResponse) {
            this.RoomAccessOptionsResponse = RoomAccessOptionsResponse;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class getPortalPrefixRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://portal.vidyo.com/user/v1_1", Order=0)]
        public object PortalPrefixRequest;
        
        public getPortalPrefixRequest() {
        }

        public getPortalPrefixRequest(object PortalPrefixRequest) {
            this.PortalPrefixRequest = PortalPrefixRequest;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class getPortalPrefixResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://portal.vidyo.com/user/v1_1", Order=0)]
        public PortalPrefixResponse PortalPrefixResponse;
        
        public getPortalPrefixResponse() {
        }

        public getPortalPrefixResponse(PortalPrefixResponse PortalPrefixResponse) {
            this.PortalPrefixResponse = PortalPrefixResponse;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class getLoginAndWelcomeBannerRequest1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://portal.vidyo.com/user/v1_1", Order=0)]
        public getLoginAndWelcomeBannerRequest getLoginAndWelcomeBannerRequest;
        
        public getLoginAndWelcomeBannerRequest1() {
        }

        public getLoginAndWelcomeBannerRequest1(getLoginAndWelcomeBannerRequest getLoginAndWelcomeBannerRequest) {
            this.getLoginAndWelcomeBannerRequest = getLoginAndWelcomeBannerRequest;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class getLoginAndWelcomeBannerResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://portal.vidyo.com/user/v1_1", Order=0)]
        public getLoginAndWelcomeBannerResponse getLoginAndWelcomeBannerResponse;
        
        public getLoginAndWelcomeBannerResponse1() {
        }

        public getLoginAndWelcomeBannerResponse1(getLoginAndWelcomeBannerResponse getLoginAndWelcomeBannerResponse) {
            this.getLoginAndWelcomeBannerResponse = getLoginAndWelcomeBannerResponse;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class getUserAccountTypeRequest1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://portal.vidyo.com/user/v1_1", Order=0)]
        public getUserAccountTypeRequest getUserAccountTypeRequest;
        
        public getUserAccountTypeRequest1() {
        }

        public getUserAccountTypeRequest1(getUserAccountTypeRequest getUserAccountTypeRequest) {
            this.getUserAccountTypeRequest = getUserAccountTypeRequest;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class getUserAccountTypeResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://portal.vidyo.com/user/v1_1", Order=0)]
        public getUserAccountTypeResponse getUserAccountTypeResponse;
        
        public getUserAccountTypeResponse1() {
        }

        public getUserAccountTypeResponse1(getUserAccountTypeResponse getUserAccountTypeResponse) {
            this.getUserAccountTypeResponse = getUserAccountTypeResponse;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class startLectureModeRequest1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://portal.vidyo.com/user/v1_1", Order=0)]
        public StartLectureModeRequest StartLectureModeRequest;
        
        public startLectureModeRequest1() {
        }

        public startLectureModeRequest1(StartLectureModeRequest StartLectureModeRequest) {
            this.StartLectureModeRequest = StartLectureModeRequest;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class startLectureModeResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://portal.vidyo.com/user/v1_1", Order=0)]
        public StartLectureModeResponse StartLectureModeResponse;
        
        public startLectureModeResponse1() {
        }

        public startLectureModeResponse1(StartLectureModeResponse StartLectureModeResponse) {
            this.StartLectureModeResponse = StartLectureModeResponse;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class stopLectureModeRequest1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://portal.vidyo.com/user/v1_1", Order=0)]
        public StopLectureModeRequest StopLectureModeRequest;
        
        public stopLectureModeRequest1() {
        }

        public stopLectureModeRequest1(StopLectureModeRequest StopLectureModeRequest) {
            this.StopLectureModeRequest = StopLectureModeRequest;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class stopLectureModeResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://portal.vidyo.com/user/v1_1", Order=0)]
        public StopLectureModeResponse StopLectureModeResponse;
        
        public stopLectureModeResponse1() {
        }

        public stopLectureModeResponse1(StopLectureModeResponse StopLectureModeResponse) {
            this.StopLectureModeResponse = StopLectureModeResponse;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class raiseHandRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://portal.vidyo.com/user/v1_1", Order=0)]
        public object RaiseHandRequest1;
        
        public raiseHandRequest() {
        }

        public raiseHandRequest(object RaiseHandRequest1) {
            this.RaiseHandRequest1 = RaiseHandRequest1;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class raiseHandResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://portal.vidyo.com/user/v1_1", Order=0)]
        public RaiseHandResponse RaiseHandResponse;
        
        public raiseHandResponse1() {
        }

        public raiseHandResponse1(RaiseHandResponse RaiseHandResponse) {
            this.RaiseHandResponse = RaiseHandResponse;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class unraiseHandRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://portal.vidyo.com/user/v1_1", Order=0)]
        public object UnraiseHandRequest1;
        
        public unraiseHandRequest() {
        }

        public unraiseHandRequest(object UnraiseHandRequest1) {
            this.UnraiseHandRequest1 = UnraiseHandRequest1;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class unraiseHandResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://portal.vidyo.com/user/v1_1", Order=0)]
        public UnraiseHandResponse UnraiseHandResponse;
        
        public unraiseHandResponse1() {
        }

        public unraiseHandResponse1(UnraiseHandResponse UnraiseHandResponse) {
            this.UnraiseHandResponse = UnraiseHandResponse;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class dismissRaisedHandRequest1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://portal.vidyo.com/user/v1_1", Order=0)]
        public DismissRaisedHandRequest DismissRaisedHandRequest;
        
        public dismissRaisedHandRequest1() {
        }

        public dismissRaisedHandRequest1(DismissRaisedHandRequest DismissRaisedHandRequest) {
            this.DismissRaisedHandRequest = DismissRaisedHandRequest;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class dismissRaisedHandResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://portal.vidyo.com/user/v1_1", Order=0)]
        public DismissRaisedHandResponse DismissRaisedHandResponse;
        
        public dismissRaisedHandResponse1() {
        }

        public dismissRaisedHandResponse1(DismissRaisedHandResponse DismissRaisedHandResponse) {
            this.DismissRaisedHandResponse = DismissRaisedHandResponse;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class dismissAllRaisedHandRequest1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://portal.vidyo.com/user/v1_1", Order=0)]
        public DismissAllRaisedHandRequest DismissAllRaisedHandRequest;
        
        public dismissAllRaisedHandRequest1() {
        }

        public dismissAllRaisedHandRequest1(DismissAllRaisedHandRequest DismissAllRaisedHandRequest) {
            this.DismissAllRaisedHandRequest = DismissAllRaisedHandRequest;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class dismissAllRaisedHandResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://portal.vidyo.com/user/v1_1", Order=0)]
        public DismissAllRaisedHandResponse DismissAllRaisedHandResponse;
        
        public dismissAllRaisedHandResponse1() {
        }

        public dismissAllRaisedHandResponse1(DismissAllRaisedHandResponse DismissAllRaisedHandResponse) {
            this.DismissAllRaisedHandResponse = DismissAllRaisedHandResponse;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class setPresenterRequest1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://portal.vidyo.com/user/v1_1", Order=0)]
        public SetPresenterRequest SetPresenterRequest;
        
        public setPresenterRequest1() {
        }

        public setPresenterRequest1(SetPresenterRequest SetPresenterRequest) {
            this.SetPresenterRequest = SetPresenterRequest;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class setPresenterResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://portal.vidyo.com/user/v1_1", Order=0)]
        public SetPresenterResponse SetPresenterResponse;
        
        public setPresenterResponse1() {
        }

        public setPresenterResponse1(SetPresenterResponse SetPresenterResponse) {
            this.SetPresenterResponse = SetPresenterResponse;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class removePresenterRequest1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://portal.vidyo.com/user/v1_1", Order=0)]
        public RemovePresenterRequest RemovePresenterRequest;
        
        public removePresenterRequest1() {
        }

        public removePresenterRequest1(RemovePresenterRequest RemovePresenterRequest) {
            this.RemovePresenterRequest = RemovePresenterRequest;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class removePresenterResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://portal.vidyo.com/user/v1_1", Order=0)]
        public RemovePresenterResponse RemovePresenterResponse;
        
        public removePresenterResponse1() {
        }

        public removePresenterResponse1(RemovePresenterResponse RemovePresenterResponse) {
            this.RemovePresenterResponse = RemovePresenterResponse;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class getVidyoReplayLibraryRequest1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://portal.vidyo.com/user/v1_1", Order=0)]
        public GetVidyoReplayLibraryRequest GetVidyoReplayLibraryRequest;
        
        public getVidyoReplayLibraryRequest1() {
        }

        public getVidyoReplayLibraryRequest1(GetVidyoReplayLibraryRequest GetVidyoReplayLibraryRequest) {
            this.GetVidyoReplayLibraryRequest = GetVidyoReplayLibraryRequest;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class getVidyoReplayLibraryResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://portal.vidyo.com/user/v1_1", Order=0)]
        public GetVidyoReplayLibraryResponse GetVidyoReplayLibraryResponse;
        
        public getVidyoReplayLibraryResponse1() {
        }

        public getVidyoReplayLibraryResponse1(GetVidyoReplayLibraryResponse GetVidyoReplayLibraryResponse) {
            this.GetVidyoReplayLibraryResponse = GetVidyoReplayLibraryResponse;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class whatIsMyIPAddressRequest1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://portal.vidyo.com/user/v1_1", Order=0)]
        public WhatIsMyIPAddressRequest WhatIsMyIPAddressRequest;
        
        public whatIsMyIPAddressRequest1() {
        }

        public whatIsMyIPAddressRequest1(WhatIsMyIPAddressRequest WhatIsMyIPAddressRequest) {
            this.WhatIsMyIPAddressRequest = WhatIsMyIPAddressRequest;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class whatIsMyIPAddressResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://portal.vidyo.com/user/v1_1", Order=0)]
        public WhatIsMyIPAddressResponse WhatIsMyIPAddressResponse;
        
        public whatIsMyIPAddressResponse1() {
        }

        public whatIsMyIPAddressResponse1(WhatIsMyIPAddressResponse WhatIsMyIPAddressResponse) {
            this.WhatIsMyIPAddressResponse = WhatIsMyIPAddressResponse;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class getChangePasswordHtmlUrlWithTokenRequest1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://portal.vidyo.com/user/v1_1", Order=0)]
        public GetChangePasswordHtmlUrlWithTokenRequest GetChangePasswordHtmlUrlWithTokenRequest;
        
        public getChangePasswordHtmlUrlWithTokenRequest1() {
        }

        public getChangePasswordHtmlUrlWithTokenRequest1(GetChangePasswordHtmlUrlWithTokenRequest GetChangePasswordHtmlUrlWithTokenRequest) {
            this.GetChangePasswordHtmlUrlWithTokenRequest = GetChangePasswordHtmlUrlWithTokenRequest;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class getChangePasswordHtmlUrlWithTokenResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://portal.vidyo.com/user/v1_1", Order=0)]
        public GetChangePasswordHtmlUrlWithTokenResponse GetChangePasswordHtmlUrlWithTokenResponse;
        
        public getChangePasswordHtmlUrlWithTokenResponse1() {
        }

        public getChangePasswordHtmlUrlWithTokenResponse1(GetChangePasswordHtmlUrlWithTokenResponse GetChangePasswordHtmlUrlWithTokenResponse) {
            this.GetChangePasswordHtmlUrlWithTokenResponse = GetChangePasswordHtmlUrlWithTokenResponse;
        }
    }
}
