/*
 * Policy condition operators numbered 0 to 2: none, is one of, is not one of.
 */
namespace SyriFen.YA3
{
    public enum PolicyConditionEnum
    {
        None = 0,
        IsOneOf = 1,
        IsNotOneOf = 2
    }
}
