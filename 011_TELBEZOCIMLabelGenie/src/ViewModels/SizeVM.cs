/*
 * Wraps one SizeMapping so a view can edit its name, description and three style choices, raising
 * a change notification after each write. Style lists come from the parent FamilyVM, which takes
 * them from its domain. Remove takes this size out of both of the parent's lists.
 */
using TELBEZO.C3D.Shared.ViewModels;
using TELBEZO.CIM.LabelGenie.Classes.Settings;
using TELBEZO.Wpf.Shared.ViewModels;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil.DatabaseServices.Styles;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Input;
using System.Xml.Serialization;
using Strings = fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln;
namespace TELBEZO.CIM.LabelGenie.ViewModels
{
  internal class SizeVM : CivilViewModelBase
  {
    private readonly FamilyVM _parent;
    private readonly SizeMapping _mapping;
    private readonly ICommand _removeCommand;
    public FamilyVM Parent
    {
      get
      {
        return this._parent;
      }
    }

    /// <summary>
    /// Returns the mapping instance the parent also holds in Family.Sizes, which is how ImportSizes
    /// and Remove locate it there.
    /// </summary>
    public SizeMapping GetMapping()
    {
      return this._mapping;
    }

    public List<string> PlanStyles
    {
      get
      {
        return this.Parent.PlanStyles;
      }
    }

    public List<string> ProfileStyles
    {
      get
      {
        return this.Parent.ProfileStyles;
      }
    }

    public List<string> GetSectionStyles()
    {
      return this.Parent.GetSectionStyles();
    }

    public string Name
    {
      get
      {
        return this.GetMapping().Name;
      }
      set
      {
        this.GetMapping().Name = value;
        this.RaisePropertyChanged(Strings.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(5426));
      }
    }

    public string Description
    {
      get
      {
        return this.GetMapping().Description;
      }
      set
      {
        this.GetMapping().Description = value;
        this.RaisePropertyChanged(Strings.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(5664));
      }
    }

    /// <summary>
    /// Profile, Section and Plan write straight into the mapping; the names raised by Plan and
    /// Profile are the ones FamilyVM.OnSizePropertyChanged reacts to.
    /// </summary>
    public string Profile
    {
      get
      {
        return this.GetMapping().ProfileStyle;
      }
      set
      {
        this.GetMapping().ProfileStyle = value;
        this.RaisePropertyChanged(Strings.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(5542));
      }
    }

    public string Section
    {
      get
      {
        return this.GetMapping().SectionStyle;
      }
      set
      {
        this.GetMapping().SectionStyle = value;
        this.RaisePropertyChanged(Strings.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(5578));
      }
    }

    /// <summary>
    /// Plan is backed by the mapping's Style field.
    /// </summary>
    public string Plan
    {
      get
      {
        return this.GetMapping().Style;
      }
      set
      {
        this.GetMapping().Style = value;
        this.RaisePropertyChanged(Strings.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(5530));
      }
    }

    public ICommand RemoveCommand
    {
      get
      {
        return this._removeCommand;
      }
    }

    /// <summary>
    /// Removes from both parent lists so the view collection and the stored FamilyMapping stay in
    /// step.
    /// </summary>
    private void Remove(object a)
    {
      this.Parent.Sizes.Remove(this);
      this.Parent.Family.Sizes.Remove(this.GetMapping());
    }
  }
}
