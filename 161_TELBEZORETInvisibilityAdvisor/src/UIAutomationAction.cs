/*
 * Holds one UI automation step: a target element name, an action type, a list of hierarchy
 * strings, a combo-box flag and a millisecond value that defaults to 100.
 */
using System.Collections.Generic;

namespace TELBEZO.RET.InvisibilityAdvisor
{
	internal class UIAutomationAction
	{
		internal string _targetElement;

		internal UIAutomationActionType _uiAction;

		internal List<string> _targetHierarchy;

		internal bool _isComboBox;

		internal int _milisec;

		internal UIAutomationAction(string targetElement, UIAutomationActionType uiAction, List<string> targetHierarchy, bool isComboBox = false, int milisec = 100)
		{
			this._targetElement = targetElement;
			this._uiAction = uiAction;
			this._targetHierarchy = targetHierarchy;
			this._isComboBox = isComboBox;
			this._milisec = milisec;
		}
	}
}
