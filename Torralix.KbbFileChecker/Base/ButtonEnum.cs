/*
 * Four button choices, numbered from one and backed by long values.
 */
namespace Torralix.KbbFileChecker.Base
{
    public enum ButtonEnum : long
    {
        YES = 1,
        NO = 2,
        OK = 3,
        CANCEL = 4,


    }
}
