/*
 * Lets a user edit one family mapping and its sizes, keeping a SizeVM collection alongside the
 * FamilyMapping's own size list. Plan, Profile and Section show a value only when every size
 * shares it, and setting one pushes the value down to each size. Style lists come from the owning
 * DomainVM, which also holds the family collections that Remove edits. ImportSizes walks the sizes
 * of a Civil 3D part family, adds those not yet present and moves matching sizes into the part
 * family's order.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.DatabaseServices.Styles;
using TELBEZO.C3D.Shared.ViewModels;
using TELBEZO.CIM.LabelGenie.Classes.Settings;
using TELBEZO.Wpf.Shared.ViewModels;
using System;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Input;
using Strings = fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln;
namespace TELBEZO.CIM.LabelGenie.ViewModels
{
  internal class FamilyVM : CivilViewModelBase
  {
    private readonly DomainVM _domain;
    private readonly FamilyMapping _family;
    /// <summary>
    /// Kept alongside Family.Sizes: AddSize, ImportSizes and SizeVM.Remove change both lists.
    /// </summary>
    private readonly ObservableCollection<SizeVM> _sizes;
    private readonly ICommand _addCommand;
    private readonly ICommand _removeCommand;
    public FamilyMapping Family
    {
      get
      {
        return this._family;
      }
    }

    /// <summary>
    /// Handles changes to the two property names raised by SizeVM's Plan and Profile setters, so
    /// the aggregated value shown here is refreshed.
    /// </summary>
    private void OnSizePropertyChanged(object a, PropertyChangedEventArgs b)
    {
      string propertyName = b.PropertyName;
      if (propertyName == Strings.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(5530) || propertyName == Strings.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(5542))
      {
        this.RaisePropertyChanged(b.PropertyName + Strings.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(5560));
        // Assigns null through reflection to this class's property of the same name; a null value
        // in these setters only raises a notification, so bindings reread the getter and no size
        // is altered.
        this.GetType().GetProperty(b.PropertyName).SetValue((object) this, (object) null);
      }
    }

    public List<string> PlanStyles
    {
      get
      {
        return this._domain.PlanStyles;
      }
    }

    public List<string> ProfileStyles
    {
      get
      {
        return this._domain.ProfileStyles;
      }
    }

    public List<string> GetSectionStyles()
    {
      return this._domain.DHPGEPLPNNPGKHMMCNJDEMOPAHGODAIHLPAO();
    }

    public string Plan
    {
      get
      {
        // Yields the shared value only when all sizes agree: Plans "A","A" give "A", "A","B" give
        // null, and an empty Sizes gives null because the distinct count is 0.
        if (this.Sizes.Select<SizeVM, string>((Func<SizeVM, string>) (s => s.Plan)).Distinct<string>().Count<string>() == 1)
          return this.Sizes.FirstOrDefault<SizeVM>()?.Plan;
        return (string) null;
      }
      set
      {
        // A value equal to the current aggregate, or null for a mixed or cleared choice, only
        // raises a notification so the view resyncs; any other value is written to every size.
        if (value == this.Plan)
        {
          this.RaisePropertyChanged(Strings.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(5530));
        }
        else
        {
          if (value == null)
          {
            this.RaisePropertyChanged(Strings.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(5530));
          }
          else
          {
            foreach (SizeVM sizeVm in (Collection<SizeVM>) this.Sizes)
            {
              // The handler is detached during the write so the size's change event does not run
              // OnSizePropertyChanged and re-enter this setter through reflection, then it is
              // attached again.
              sizeVm.PropertyChanged -= new PropertyChangedEventHandler(this.OnSizePropertyChanged);
              sizeVm.Plan = value;
              sizeVm.PropertyChanged += new PropertyChangedEventHandler(this.OnSizePropertyChanged);
            }
          }
        }
      }
    }

    public string Profile
    {
      get
      {
        if (this.Sizes.Select<SizeVM, string>((Func<SizeVM, string>) (s => s.Profile)).Distinct<string>().Count<string>() == 1)
          return this.Sizes.FirstOrDefault<SizeVM>()?.Profile;
        return (string) null;
      }
      set
      {
        if (value == this.Profile)
        {
          this.RaisePropertyChanged(Strings.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(5542));
        }
        else
        {
          if (value == null)
          {
            this.RaisePropertyChanged(Strings.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(5542));
          }
          else
          {
            foreach (SizeVM sizeVm in (Collection<SizeVM>) this.Sizes)
            {
              sizeVm.PropertyChanged -= new PropertyChangedEventHandler(this.OnSizePropertyChanged);
              sizeVm.Profile = value;
              sizeVm.PropertyChanged += new PropertyChangedEventHandler(this.OnSizePropertyChanged);
            }
          }
        }
      }
    }

    public string Section
    {
      get
      {
        if (this.Sizes.Select<SizeVM, string>((Func<SizeVM, string>) (s => s.Section)).Distinct<string>().Count<string>() == 1)
          return this.Sizes.FirstOrDefault<SizeVM>()?.Section;
        return (string) null;
      }
      set
      {
        if (value == this.Section)
        {
          this.RaisePropertyChanged(Strings.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(5578));
        }
        else
        {
          if (value == null)
          {
            this.RaisePropertyChanged(Strings.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(5578));
          }
          else
          {
            foreach (SizeVM sizeVm in (Collection<SizeVM>) this.Sizes)
            {
              sizeVm.PropertyChanged -= new PropertyChangedEventHandler(this.OnSizePropertyChanged);
              sizeVm.Section = value;
              sizeVm.PropertyChanged += new PropertyChangedEventHandler(this.OnSizePropertyChanged);
            }
          }
        }
      }
    }

    public string Name
    {
      get
      {
        return this.Family.Name;
      }
      set
      {
        this.Family.Name = value;
        this.RaisePropertyChanged(Strings.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(5426));
      }
    }

    public ObservableCollection<SizeVM> Sizes
    {
      get
      {
        return this._sizes;
      }
    }

    public ICommand AddCommand
    {
      get
      {
        return this._addCommand;
      }
    }

    private void AddSize(object a)
    {
      SizeMapping family = new SizeMapping() { Style = this._domain.EDBIGPBEIBNOMKNDPJMBLJLBNIKFNFJDBPKN(), ProfileStyle = this._domain.OCNGCEHMHDHPNPNDACLFMEBMAPAOJNDFOOPG() };
      int num1 = 0;
      string name;
      // Counts up from 1 until the formatted name is unused: with sizes named for 1 and 2 present,
      // the loop stops at 3. The check is a case-sensitive Equals.
      do
      {
        int num2 = num1 + 1;
        num1 = num2;
        name = string.Format(Strings.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(5596), (object) num2);
      }
      while (this.Sizes.Any<SizeVM>((Func<SizeVM, bool>) (f => f.Name.Equals(name))));
      family.Name = name;
      family.Description = Strings.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(5620);
      family.PropertyChanged += new PropertyChangedEventHandler(this.OnSizePropertyChanged);
      // Added to both the view collection and the family's mapping list so the stored settings
      // include the new size.
      this.Sizes.Add(new SizeVM(family, this));
      this.Family.Sizes.Add(family);
    }

    public ICommand RemoveCommand
    {
      get
      {
        return this._removeCommand;
      }
    }

    private void Remove(object a)
    {
      // Takes this view model out of the domain's family list and its mapping out of the
      // collection returned by that call.
      this._domain.Families.Remove(this);
      this._domain.FNPMDOAFGJAEOEEIHPBLGLJFMOMEFHFGCJDF().Remove(this.Family);
    }

    internal void ImportSizes(Transaction a, PartFamily b, Part c)
    {
      // Records the part family's order of (name, description) pairs for the reordering pass
      // below.
      List<Tuple<string, string>> importedSizeNames = new List<Tuple<string, string>>();
      for (int index = 0; index < b.PartSizeCount; ++index)
      {
        string name = (string) null;
        string description = (string) null;
        ObjectId key = b[index];
        if (!key.IsNull)
        {
          // Switches the part to each size in turn so its Description and PartSizeName reflect
          // that size.
          c.SwapPartFamilyAndSize(b.Id, key);
          description = c.Description;
          try
          {
            name = c.PartSizeName;
          }
          catch
          {
            if (c is Structure structure)
            {
              name = structure.Description;
            }
            else
            {
              continue;
            }
          }
          importedSizeNames.Add(Tuple.Create<string, string>(name, description));
          // A size counts as present when its name matches ignoring case and its description
          // matches exactly; only new ones get a mapping built from the domain's values.
          if (!this.Sizes.Any<SizeVM>((Func<SizeVM, bool>) (s => s.Name.Equals(name, StringComparison.InvariantCultureIgnoreCase) && s.Description.Equals(description))))
          {
            SizeMapping sizeMapping = new SizeMapping(name, description, this._domain.EDBIGPBEIBNOMKNDPJMBLJLBNIKFNFJDBPKN(), this._domain.OCNGCEHMHDHPNPNDACLFMEBMAPAOJNDFOOPG(), this._domain.FBJOAOLOJLMEDNNJLDHJLLIECPNIGCIJNJPJ());
            SizeVM sizeVm = new SizeVM(sizeMapping, this);
            sizeVm.PropertyChanged += new PropertyChangedEventHandler(this.OnSizePropertyChanged);
            this.Sizes.Add(sizeVm);
            this.Family.Sizes.Add(sizeMapping);
          }
        }
      }
      int position = 0;
      // ToList takes a snapshot first because Sizes is changed inside the loop. Sizes found in the
      // import list, matched by exact name and description, move to the front in import order
      // while the rest keep their relative order: [X, B, A] with import order A, B becomes [A, B,
      // X].
      foreach (var data in this.Sizes.Select(s => new {Size = s, Index = importedSizeNames.IndexOf(Tuple.Create(s.Name, s.Description))}).Where(f => f.Index >= 0).OrderBy(f => f.Index).ToList())
      {
        int num = this.Sizes.IndexOf(data.Size);
        if (num != -1)
        {
          this.Sizes.Remove(data.Size);
          this.Sizes.Insert(position, data.Size);
        }
        int index = this.Family.Sizes.IndexOf(data.Size.GetMapping());
        if (index != -1)
        {
          this.Family.Sizes.Remove(data.Size.GetMapping());
          // The same move is made in Family.Sizes; Math.Min keeps the insert index in range if
          // that list is shorter.
          this.Family.Sizes.Insert(Math.Min(position, this.Family.Sizes.Count), data.Size.GetMapping());
        }
        ++position;
      }
    }

    /// <summary>
    /// Wraps a mapping with this family as parent, without adding it to Sizes or subscribing to its
    /// events.
    /// </summary>
    private SizeVM CreateSize(SizeMapping a)
    {
      return new SizeVM(a, this);
    }
  }
}
