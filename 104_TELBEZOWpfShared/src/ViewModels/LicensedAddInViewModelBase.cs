/*
 * Base view model for licensed add-ins. The constructor shows the licensing UI only for paid
 * products. A derived class calls InitializeLicensing once to create a LicenseManager. The manager
 * is kept only when the product is not all-free. Later, ChangeLicensing and IsLicenseStillValid go
 * through that manager, and Dispose releases it after the base view model.
 */
using System;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Input;
using TELBEZO.Authentication.Shared;
using TELBEZO.Client.Shared;
using TELBEZO.Licensing.Client;
using TELBEZO.Products.Data;
using TELBEZO.Util.CommonDialogs;
using TELBEZO.Wpf.Shared.Commands;
using TELBEZO.Wpf.Shared.Licensing;
using LicenseManager = TELBEZO.Licensing.Client.LicenseManager;

namespace TELBEZO.Wpf.Shared.ViewModels
{
  public abstract class LicensedAddInViewModelBase : AddInViewModelBase, ILicensedAddInViewModelBase
  {
    /// <summary>
    /// Set only when a license is actually acquired, so it stays null after an all-free outcome or
    /// a failure.
    /// </summary>
    protected InitializeLicensingResult InitializeLicensingResult;
    private LicenseManager _licenseManager;
    private Visibility _licensingVisibility;
    private readonly ICommand _changeLicensingCommand;

    public ICommand ChangeLicensingCommand => _changeLicensingCommand;

    public Visibility LicensingVisibility
    {
      get { return _licensingVisibility; }
      set
      {
        _licensingVisibility = value;
        RaisePropertyChanged(nameof(LicensingVisibility));
      }
    }

    protected LicensedAddInViewModelBase(AddIn addIn, string title = null, IWin32Window windowHandle = null) : base(addIn, title, windowHandle)
    {
      _changeLicensingCommand = new AddInRelayCommand(item => ChangeLicensing(), CanChangeLicensing, this, "Change Settings", false, false);
      LicensingVisibility = Visibility.Collapsed;
      // Product data that is missing keeps the licensing UI collapsed, as does a free tool id.
      if (addIn.Environment.ProductData != null && !addIn.Environment.ProductData.IsFree(addIn.Environment.ToolId))
      {
        LicensingVisibility = Visibility.Visible;
      }
    }

    /// <summary>
    /// This hides rather than overrides the base Dispose, so the manager is released only when
    /// Dispose is called through this type or a derived one.
    /// </summary>
    public new void Dispose()
    {
      base.Dispose();
      DisposeLicenseManager();
    }

    public bool IsLicenseStillValid()
    {
      // A missing manager counts as valid; that covers not yet initialized, all-free products and
      // an already disposed manager.
      return _licenseManager == null || _licenseManager.IsLicenseStillValid(true).IsStillValid;
    }

    protected void DisposeLicenseManager()
    {
      // Errors from disposing the manager are swallowed so teardown never fails here.
      try
      {
        if (_licenseManager != null)
        {
          _licenseManager.Dispose();
          _licenseManager = null;
        }
      }
      catch
      {
        // Do nothing
      }
    }

    protected InitializeLicensingResult InitializeLicensing(InitializeLicensingRequest request)
    {
      if (request is null)
        throw new ArgumentNullException(nameof(request));

      // A second call is allowed only while no manager is held, for example after an all-free
      // outcome or DisposeLicenseManager.
      if (_licenseManager != null)
        throw new Exception("The License Manager has already been initialized for this instance.");

      var result = new InitializeLicensingResult();

      try
      {
        // Authentication and service environments are fixed to Production; every other setting
        // comes from the request.
        var lmParams = new LicenseManagerParams(
          request.ToolId,
          request.ProductDataFolder,
          AuthenticationEnvironment.Production,
          TelbezoEnvironment.Production,
          request.AutodeskVersionNumber,
          request.AutodeskVersionBuild,
          request.AutodeskLanguage,
          request.ExecutingAssembly,
          request.OwnerForm,
          request.UserIsAllowedToChangeLicenseSettings,
          request.UserIsAllowedToBorrowALicense,
          request.UserIsAllowedToBuyNow);

        _licenseManager = new LicenseManager(AuthKeys.GetCredentialsJsonOauth(), lmParams, false);
        var productLicenseType = _licenseManager.GetProductLicense();
        // All-free products need no manager. It is released and the result is returned early, with
        // LicenseAcquired left false and the field not stored.
        if (productLicenseType == LicenseType.AllFree)
        {
          _licenseManager.Dispose();
          _licenseManager = null;
          result.IsTrialLicense = true;
          return result;
        }

        result.IsTrialLicense = productLicenseType == LicenseType.Trial;
        result.LicenseAcquired = true;
        InitializeLicensingResult = result;
      }
      catch (Exception ex)
      {
        // Failures are returned in the result instead of thrown, so callers must check
        // ExceptionInfo.
        result.ExceptionInfo = ex;
      }
      return result;
    }

    private bool CanChangeLicensing(object obj = null)
    {
      return LicensingVisibility == Visibility.Visible;
    }

    protected void ChangeLicensing()
    {
      // The command's can-execute checks only visibility, so this guard is what stops a call when
      // no manager exists.
      if (_licenseManager is null)
      {
        throw new Exception("License Manager is not initialized, ChangeLicensing should not be invoked");
      }

      try
      {
        _licenseManager.ChangeLicensing();
      }
      catch (Exception ex)
      {
        // With a handler, the error is shown with the owner window; without one it is rethrown
        // with its original stack.
        if (ExceptionHandler != null)
        {
          ExceptionHandler.Show(ex, "Change Settings", WindowHandle);
        }
        else
        {
          throw;
        }
      }
    }
  }
}
