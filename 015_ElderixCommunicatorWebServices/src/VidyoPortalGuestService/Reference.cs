namespace Elderix.Communicator.WebServices.VidyoPortalGuestService {
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://portal.vidyo.com/guest")]
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    public enum ClientType {
        
        W,
        
        M,
        
        V,
        
        R,
        
        L,
        
        S,
        
        U,
        
        T,
        
        X,
        
        P,
        
        N,
        
        O,
        
        Q,
        
        Y,
        
        Z,
        
        B,
        
        C,
        
        D,
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://portal.vidyo.com/guest")]
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    public enum OK {
        
        OK,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://portal.vidyo.com/guest", ConfigurationName="VidyoPortalGuestService.VidyoPortalGuestServicePortType")]
    public interface VidyoPortalGuestServicePortType {
        
        [System.ServiceModel.OperationContractAttribute(Action="logInAsGuest", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Elderix.Communicator.WebServices.VidyoPortalGuestService.InvalidArgumentFault), Action="logInAsGuest", Name="InvalidArgumentFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(Elderix.Communicator.WebServices.VidyoPortalGuestService.ResourceNotAvailableFault), Action="logInAsGuest", Name="ResourceNotAvailableFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(Elderix.Communicator.WebServices.VidyoPortalGuestService.GeneralFault), Action="logInAsGuest", Name="GeneralFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(Elderix.Communicator.WebServices.VidyoPortalGuestService.RoomIsFullFault), Action="logInAsGuest", Name="RoomIsFullFault")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        Elderix.Communicator.WebServices.VidyoPortalGuestService.logInAsGuestResponse1 logInAsGuest(Elderix.Communicator.WebServices.VidyoPortalGuestService.logInAsGuestRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="linkEndpointToGuest", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Elderix.Communicator.WebServices.VidyoPortalGuestService.AccessRestrictedFault), Action="linkEndpointToGuest", Name="AccessRestrictedFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(Elderix.Communicator.WebServices.VidyoPortalGuestService.InvalidArgumentFault), Action="linkEndpointToGuest", Name="InvalidArgumentFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(Elderix.Communicator.WebServices.VidyoPortalGuestService.GeneralFault), Action="linkEndpointToGuest", Name="GeneralFault")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        Elderix.Communicator.WebServices.VidyoPortalGuestService.linkEndpointToGuestResponse1 linkEndpointToGuest(Elderix.Communicator.WebServices.VidyoPortalGuestService.linkEndpointToGuestRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="guestJoinConference", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Elderix.Communicator.WebServices.VidyoPortalGuestService.GeneralFault), Action="guestJoinConference", Name="GeneralFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(Elderix.Communicator.WebServices.VidyoPortalGuestService.ConferenceLockedFault), Action="guestJoinConference", Name="ConferenceLockedFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(Elderix.Communicator.WebServices.VidyoPortalGuestService.AllLinesInUseFault), Action="guestJoinConference", Name="AllLinesInUseFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(Elderix.Communicator.WebServices.VidyoPortalGuestService.ResourceNotAvailableFault), Action="guestJoinConference", Name="ResourceNotAvailableFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(Elderix.Communicator.WebServices.VidyoPortalGuestService.InvalidArgumentFault), Action="guestJoinConference", Name="InvalidArgumentFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(Elderix.Communicator.WebServices.VidyoPortalGuestService.RoomIsFullFault), Action="guestJoinConference", Name="RoomIsFullFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(Elderix.Communicator.WebServices.VidyoPortalGuestService.WrongPinFault), Action="guestJoinConference", Name="WrongPinFault")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        Elderix.Communicator.WebServices.VidyoPortalGuestService.guestJoinConferenceResponse1 guestJoinConference(Elderix.Communicator.WebServices.VidyoPortalGuestService.guestJoinConferenceRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="getPortalVersion", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Elderix.Communicator.WebServices.VidyoPortalGuestService.GeneralFault), Action="getPortalVersion", Name="GeneralFault")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        Elderix.Communicator.WebServices.VidyoPortalGuestService.getPortalVersionResponse1 getPortalVersion(Elderix.Communicator.WebServices.VidyoPortalGuestService.getPortalVersionRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="getClientVersion", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Elderix.Communicator.WebServices.VidyoPortalGuestService.InvalidArgumentFault), Action="getClientVersion", Name="InvalidArgumentFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(Elderix.Communicator.WebServices.VidyoPortalGuestService.GeneralFault), Action="getClientVersion", Name="GeneralFault")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        Elderix.Communicator.WebServices.VidyoPortalGuestService.getClientVersionResponse getClientVersion(Elderix.Communicator.WebServices.VidyoPortalGuestService.getClientVersionRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="getPortalFeatures", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Elderix.Communicator.WebServices.VidyoPortalGuestService.GeneralFault), Action="getPortalFeatures", Name="GeneralFault")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        Elderix.Communicator.WebServices.VidyoPortalGuestService.getPortalFeaturesResponse getPortalFeatures(Elderix.Communicator.WebServices.VidyoPortalGuestService.getPortalFeaturesRequest request);
    }
}
