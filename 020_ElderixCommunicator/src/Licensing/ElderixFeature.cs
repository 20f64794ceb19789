namespace Elderix.Communicator.Licensing
{
    /// <summary>
    /// Explicit values start at one, so the default value zero of this enum names no feature; keep
    /// existing numbers stable, since stored or exchanged licence data may refer to them by number.
    /// </summary>
    public enum ElderixFeature
    {
        Base = 1,
        SoftPhone = 2,
        Chat = 3,
        MSN = 4,
        AutoAnswer = 5,
        DoNotDisturb = 6,
        CallForwarding = 7,
        Video = 8,
        Collaboration = 9,
        Serverless = 10,
        SIPCallControl = 11,
        ACD = 12,
        WebWindow = 13,
        KnowledgeManagement = 14,
        NHTSP = 15,
        Presence = 16,
        VisualVoiceMail = 17,
        LCSPresence = 18,
        QCIntegration = 19,
        DialFromExternal = 20,
        LaunchPad = 21,
        SmartStatus = 22,
        Console = 23,
        DeskPhone = 24,
        Search = 25,
        ButtonProgramming = 26,
        PresenceOnPhoneSet = 27,
        VideoCall = 28,
        Hotdesk = 29,
        OfficeLink = 30,
        SDK = 31,
        DefaultFeatureProfile = 32
    }
}
