/*
 * Names two states: Active takes the value 0 and Suspended takes 1.
 */
namespace TELBEZO.PAL.Shared.Subscriptions
{
    public enum StateEnum
    {
        Active,
        Suspended
    }
}
