namespace Elderix.Communicator.WebServices.CollaborationService {
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.233")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://vendor.example/collab/clientws/model")]
    public enum ErrorCode {
        
        GENERIC_ERROR,
        
        INVALID_PARAM,
        
        NULL_PARAM,
        
        INSUFFICIENT_PRIVILEGE,
        
        LICENSE_LIMIT_EXCEEDED,
        
        LICENSE_NOT_AVAILABLE,
        
        PASSWORD_INVALID,
        
        USER_ID_INVALID,
        
        AUTHENTICATION_FAILED,
        
        INVALID_CONF_ID,
        
        REQUEST_TIMEOUT,
        
        MANDATORY_PARAM_MISSING,
        
        SYSTEM_BUSY,
        
        UNSUPPORTED_OP,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://vendor.example/collab/clientws/service", ConfigurationName="CollaborationService.CollabClientService")]
    public interface CollabClientService {
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormat(SupportFaults=true)]
        UpdateAWCCredentialsResponse UpdateAWCCredentials(UpdateAWCCredentialsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="", ReplyAction="*")]
        System.IAsyncResult BeginUpdateAWCCredentials(UpdateAWCCredentialsRequest request, System.AsyncCallback callback, object asyncState);
        
        UpdateAWCCredentialsResponse EndUpdateAWCCredentials(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormat(SupportFaults=true)]
        DeleteCollaborationResponse DeleteCollaboration(DeleteCollaborationRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="", ReplyAction="*")]
        System.IAsyncResult BeginDeleteCollaboration(DeleteCollaborationRequest request, System.AsyncCallback callback, object asyncState);
        
        DeleteCollaborationResponse EndDeleteCollaboration(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormat(SupportFaults=true)]
        CreateCollaborationResponse CreateCollaboration(CreateCollaborationRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="", ReplyAction="*")]
        System.IAsyncResult BeginCreateCollaboration(CreateCollaborationRequest request, System.AsyncCallback callback, object asyncState);
        
        CreateCollaborationResponse EndCreateCollaboration(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormat(SupportFaults=true)]
        ViewCollaborationsResponse ViewCollaborations(ViewCollaborationsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="", ReplyAction="*")]
        System.IAsyncResult BeginViewCollaborations(ViewCollaborationsRequest request, System.AsyncCallback callback, object asyncState);
        
        ViewCollaborationsResponse EndViewCollaborations(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Elderix.Communicator.WebServices.CollaborationService.ErrorValue), Action="", Name="ErrorValue", Namespace="http://vendor.example/collab/clientws/model")]
        [System.ServiceModel.XmlSerializerFormat(SupportFaults=true)]
        GetAWCLaunchHTMLResponse GetAWCLaunchHTML(GetAWCLaunchHTMLRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="", ReplyAction="*")]
        System.IAsyncResult BeginGetAWCLaunchHTML(GetAWCLaunchHTMLRequest request, System.AsyncCallback callback, object asyncState);
        
        GetAWCLaunchHTMLResponse EndGetAWCLaunchHTML(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Elderix.Communicator.WebServices.CollaborationService.ErrorValue), Action="", Name="ErrorValue", Namespace="http://vendor.example/collab/clientws/model")]
        [System.ServiceModel.XmlSerializerFormat(SupportFaults=true)]
        CreateConferenceResponse CreateConference(CreateConferenceRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="", ReplyAction="*")]
        System.IAsyncResult BeginCreateConference(CreateConferenceRequest request, System.AsyncCallback callback, object asyncState);
        
        CreateConferenceResponse EndCreateConference(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Elderix.Communicator.WebServices.CollaborationService.ErrorValue), Action="", Name="ErrorValue", Namespace="http://vendor.example/collab/clientws/model")]
        [System.ServiceModel.XmlSerializerFormat(SupportFaults=true)]
        AddPartiesToConferenceResponse AddPartiesToConference(AddPartiesToConferenceRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="", ReplyAction="*")]
        System.IAsyncResult BeginAddPartiesToConference(AddPartiesToConferenceRequest request, System.AsyncCallback callback, object asyncState);
        
        AddPartiesToConferenceResponse EndAddPartiesToConference(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Elderix.Communicator.WebServices.CollaborationService.ErrorValue), Action="", Name="ErrorValue", Namespace="http://vendor.example/collab/clientws/model")]
        [System.ServiceModel.XmlSerializerFormat(SupportFaults=true)]
        GetUserConferenceResponse GetUserConference(GetUserConferenceRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="", ReplyAction="*")]
        System.IAsyncResult BeginGetUserConference(GetUserConferenceRequest request, System.AsyncCallback callback, object asyncState);
        
        GetUserConferenceResponse EndGetUserConference(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Elderix.Communicator.WebServices.CollaborationService.ErrorValue), Action="", Name="ErrorValue", Namespace="http://vendor.example/collab/clientws/model")]
        [System.ServiceModel.XmlSerializerFormat(SupportFaults=true)]
        ChangeConferenceTypeResponse ChangeConferenceType(ChangeConferenceTypeRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="", ReplyAction="*")]
        System.IAsyncResult BeginChangeConferenceType(ChangeConferenceTypeRequest request, System.AsyncCallback callback, object asyncState);
        
        ChangeConferenceTypeResponse EndChangeConferenceType(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Elderix.Communicator.WebServices.CollaborationService.ErrorValue), Action="", Name="ErrorValue", Namespace="http://vendor.example/collab/clientws/model")]
        [System.ServiceModel.XmlSerializerFormat(SupportFaults=true)]
        getCollabServerDataResponse getCollabServerData(getCollabServerDataRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="", ReplyAction="*")]
        System.IAsyncResult BegingetCollabServerData(getCollabServerDataRequest request, System.AsyncCallback callback, object asyncState);
        
        getCollabServerDataResponse EndgetCollabServerData(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Elderix.Communicator.WebServices.CollaborationService.ErrorValue), Action="", Name="ErrorValue", Namespace="http://vendor.example/collab/clientws/model")]
        [System.ServiceModel.XmlSerializerFormat(SupportFaults=true)]
        GetUserConfigParametersResponse GetUserConfigParameters(GetUserConfigParametersRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="", ReplyAction="*")]
        System.IAsyncResult BeginGetUserConfigParameters(GetUserConfigParametersRequest request, System.AsyncCallback callback, object asyncState);
        
        GetUserConfigParametersResponse EndGetUserConfigParameters(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Elderix.Communicator.WebServices.CollaborationService.ErrorValue), Action="", Name="ErrorValue", Namespace="http://vendor.example/collab/clientws/model")]
        [System.ServiceModel.XmlSerializerFormat(SupportFaults=true)]
        GetUserConfigParametersResponse GetUserConfigParametersUpdated(GetUserConfigParametersRequestUpdated request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="", ReplyAction="*")]
        System.IAsyncResult BeginGetUserConfigParametersUpdated(GetUserConfigParametersRequestUpdated request, System.AsyncCallback callback, object asyncState);
        
        GetUserConfigParametersResponse EndGetUserConfigParametersUpdated(System.IAsyncResult result);
    }
}
