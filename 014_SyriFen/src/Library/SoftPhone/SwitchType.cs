namespace SyriFen.Library.SoftPhone
{
    /// <summary>
    /// Switch types as TspParams.SwitchType holds them. CMG is the 5000 PBX (the softphone sets
    /// its "5K PBX" NAT type for it), the value of PbxType.ELDERIX_5000.
    /// </summary>
    public enum SwitchType
    {
        CMG = 2
    }
}
