/*
 * Eleven explicitly numbered status values, 0 to 10 with no gaps, so each integer in that range
 * maps to exactly one member.
 */
namespace SyriFen.MSN
{
    public enum MISTATUSW
    {
        MISTATUS_AWAY = 0,
        MISTATUS_BE_RIGHT_BACK = 1,
        MISTATUS_BUSY = 2,
        MISTATUS_IDLE = 3,
        MISTATUS_INVISIBLE = 4,
        MISTATUS_LOCAL_CONNECTING_TO_SERVER = 5,
        MISTATUS_ON_THE_PHONE = 6,
        MISTATUS_OFFLINE = 7,
        MISTATUS_ONLINE = 8,
        MISTATUS_OUT_TO_LUNCH = 9,
        MISTATUS_UNKNOWN = 10
    }
}
