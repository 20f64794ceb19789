/*
 * Line forwarding state; NoState at 0 and None at 3 are separate members.
 */
namespace SyriFen.Telephony
{
    public enum LineForwardState
    {
        NoState = 0
        , Conditional = 1
        , Unconditional = 2
        , None = 3
    };
}
