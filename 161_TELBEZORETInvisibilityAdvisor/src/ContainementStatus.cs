/*
 * Implicitly numbered 0 to 3; the default value is FullyContained, not Unknown.
 */
namespace TELBEZO.RET.InvisibilityAdvisor
{
    internal enum ContainementStatus
    {
        FullyContained,
        PartiallyContained,
        NotContained,
        Unknown
    }
}
