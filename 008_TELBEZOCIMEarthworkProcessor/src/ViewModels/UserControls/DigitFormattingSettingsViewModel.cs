/*
 * Holds a DigitFormattings object for a bound settings control, notifying bindings when the whole
 * object is replaced, and SaveSettings hands the current object to the shared user settings
 * instance.
 */
using TELBEZO.CIM.EarthworkProcessor.Models;
using TELBEZO.C3D.Shared.ViewModels;

namespace TELBEZO.CIM.EarthworkProcessor.ViewModels.UserControls
{
  // Ensure class is internal so Xaml can't directly use.
  internal class DigitFormattingSettingsViewModel : CivilViewModelBase
  {
    // ====================================================
    // Member Variable Fields.
    // ====================================================

    #region Member Variable Fields

    private DigitFormattings _digitFormattings;

    #endregion

    // ====================================================
    // Public Properties Bound to control.
    // ====================================================

    #region Public Properties

    public DigitFormattings DigitFormattings
    {
      get
      {
        return _digitFormattings;
      }

      set
      {
        _digitFormattings = value;
        // Fires only when the property itself is reassigned; edits made inside the existing
        // DigitFormattings object do not raise this notification.
        RaisePropertyChanged(nameof(DigitFormattings));
      }
    }
    #endregion

    internal void SaveSettings()
    {
      // Stores the current reference; if the property was never set, null is stored.
      UserSettings.Instance.EarthworkProcessorSettings.DigitFormattings = DigitFormattings;
    }
  }
}
