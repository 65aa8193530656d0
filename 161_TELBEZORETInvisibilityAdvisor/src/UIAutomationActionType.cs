/*
 * Seven kinds of UI automation step, implicitly numbered 0 to 6.
 */
namespace TELBEZO.RET.InvisibilityAdvisor
{
	internal enum UIAutomationActionType
    {
        SelectTab,
        SendKeys,
        SelectFromList,
        SelectGridRow,
        ClickButton,
        ClickControl,
        Pause
    }
}
