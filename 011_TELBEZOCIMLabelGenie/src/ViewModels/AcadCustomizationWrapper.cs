/*
 * Lets a user edit a number or text field format and see the result, by reading and writing an
 * AcadFieldCustomization and building AutoCAD field codes from it for a live preview. The Format
 * setter is the hub: it swaps option hooks, writes the format string, relabels the precision
 * choices and revalidates the stored precision. Edits to prefix, suffix, conversion factor or zero
 * suppression instead go through DefaultFormat, which re-picks the selected format without those
 * hooks. Every named change notification also raises one for Format, so bindings that depend on it
 * refresh.
 */
using Autodesk.AutoCAD.DatabaseServices;
using TELBEZO.C3D.Shared.ViewModels;
using TELBEZO.CIM.LabelGenie.Classes.Providers.OverridePartDefinitions;
using TELBEZO.CIM.LabelGenie.Classes.Settings.OverrideParts;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.CompilerServices;

namespace TELBEZO.CIM.LabelGenie.ViewModels
{
  internal partial class AcadCustomizationWrapper
    : CivilViewModelBase
  {
    public partial class PrecisionOption
      : CivilViewModelBase
    {
      /// <summary>
      /// Builds a display label by evaluating a sample number through an AutoCAD field with the
      /// given format and this option's precision. For formats "0" and "0.0" the sample is
      /// 1/2^Value, so Value 3 gives 0.125 and the label shows that fraction at that precision. For
      /// "0.00" it is pi/sqrt(2), about 2.2214. Other formats use 0.
      /// </summary>
      public void SetName(string format)
      {
        if (Value < 0)
        {
          Name = "N/A";
          return;
        }

        if (string.IsNullOrWhiteSpace(format))
        {
          Name = string.Empty;
          return;
        }

        var exampleNum = 0.0d;

        // Value must be above zero here, since Value 0 would give a sample of exactly 1.
        if (new List<string> { "0", "0.0" }.Contains(format) && Value > 0)
        {
          exampleNum += 1.0d / (1 << Value);
        }
        else if (format == "0.00" && Value >= 0)
        {
          exampleNum = Math.PI / Math.Sqrt(2.0d);
        }

        using (var field = new Field())
        {
          field.SetFieldCode($"%<\\AcVar {exampleNum} \\f \"{format}\"\\fd{Value}>%");
          field.Evaluate();
          Name = field.GetStringValue();
        }

        // A null name raises change notification for every property of this option.
        RaisePropertyChanged(null);
      }
      /// <summary>
      /// Two options are equal when their precision values match, whatever their labels.
      /// </summary>
      public override bool Equals(object obj)
      {
        return obj is PrecisionOption p && p.Value == Value;
      }

      string _name;

      public string Name
      {
        get => _name;
        private set
        {
          _name = value;
          RaisePropertyChanged(nameof(Name));
        }
      }

      public int Value { get; }
    }

    readonly double _value;
    readonly AcadFieldCustomization _customization;
    readonly AcadFieldDefinition _definition;
    readonly AcadFieldCustomizationDefinition DefinitionValue;

    readonly ReadOnlyCollection<Item<Separator>> _decimalOptions =
      new System.Collections.ObjectModel.ReadOnlyCollection<Item<Separator>>(new[]
      {
        new Item<Separator>(Separator.None),
        new Item<Separator>(Separator.Decimal),
        new Item<Separator>(Separator.Comma)
      });
    readonly ReadOnlyCollection<Item<Separator>> _thousandsOptions =
      new System.Collections.ObjectModel.ReadOnlyCollection<Item<Separator>>(new[]
      {
        new Item<Separator>(Separator.None),
        new Item<Separator>(Separator.Comma),
        new Item<Separator>(Separator.Space),
        new Item<Separator>(Separator.Decimal)
      });

    AcadFieldCustomizationDefinition.FieldFormattingOption _format;
    /// <summary>
    /// Holds precisions -1 through 14 (16 entries), where -1 means no precision and shows "N/A".
    /// </summary>
    readonly List<PrecisionOption> _precisionOptions = Enumerable.Range(-1, 16).Select(i => new PrecisionOption(i)).ToList();

    public AcadFieldCustomization Customization { get => _customization; }

    public AcadFieldDefinition Definition { get => _definition; }

    public AcadFieldCustomizationDefinition CustomizationDefinition { get => DefinitionValue; }

    /// <summary>
    /// True when the definition reports extra customization beyond these common settings.
    /// </summary>
    public bool HasAdditional { get => DefinitionValue.HasCustomization(); }

    public string Preview
    {
      get
      {
        string format;

        // Numeric fields preview the stored value, and other fields preview an expression.
        if (DefinitionValue.Options.HasFlag(AcadCustomizationOptions.IsNumeric))
        {
          var value = _value;

          if (DefinitionValue.Options.HasFlag(AcadCustomizationOptions.NonScaleableNumeric))
          {
            // Non-scaleable numbers are wrapped into one turn, so 7.0 previews as about 0.717.
            value = value % (2 * Math.PI);
          }

          // The first Format call inserts the value and turns {{0}} into {0}, so a value of 12.5
          // gives "%<\AcVar 12.5%{0}>%" and the second call appends the formatting string.
          format = string.Format("%<\\AcVar {0}%{{0}}>%", value);
        }
        else
        {
          format = "%<\\AcExp %{0}>%";
        }

        format = string.Format(format, _customization.GetFormattingString(_definition));

        using (var field = new Autodesk.AutoCAD.DatabaseServices.Field())
        {
          field.SetFieldCode(format);
          field.Evaluate();

          return field.GetStringValue();
        }
      }
    }
    public ReadOnlyCollection<Item<Separator>> DecimalOptions { get => _decimalOptions; }

    public ReadOnlyCollection<Item<Separator>> ThousandsOptions { get => _thousandsOptions; }

    public bool IsThousandsEnabled { get => !DefinitionValue.Options.HasFlag(AcadCustomizationOptions.DisableThousandsSeparator); }

    public Separator ThousandsSeparator
    {
      // An unset thousands separator reads as the enum's default value, while an unset decimal
      // separator below reads as Separator.Decimal.
      get => _customization.ThousandsSeparator.GetValueOrDefault();
      set
      {
        _customization.ThousandsSeparator = value;
        RaisePropertyChanged();
      }
    }

    public Separator DecimalSeparator
    {
      get => _customization.DecimalSeparator ?? Separator.Decimal;
      set
      {
        _customization.DecimalSeparator = value;
        RaisePropertyChanged();
      }
    }

    public IEnumerable<AcadFieldCustomizationDefinition.FieldFormattingOption> FormatOptions
    {
      get => DefinitionValue.GetFormattingOptions();
    }

    public AcadFieldCustomizationDefinition.FieldFormattingOption Format
    {
      get => _format;
      set
      {
        // The outgoing format, if it has options, undoes its changes to the customization before
        // the new one applies its own.
        if (_format?.HasOptions() ?? false)
        {
          _format.OnUnselected(_customization);
        }

        _format = value;
        _customization.Format = Format.Format;

        if (Format.HasOptions())
        {
          Format.OnSelected(_customization);
        }

        // Labels depend on the format string, so every precision option is relabelled after a
        // format change.
        foreach (var opt in PrecisionOptions)
        {
          opt.SetName(_customization.Format);
        }

        // Writing the precision back through the setter stores the getter's clamped value and
        // raises notifications. For example, with format "0" and a stored precision of 2, the
        // getter returns -1, which is then stored.
        CurrentPrecision = CurrentPrecision;

        // A null name refreshes every binding, including the Allow flags and EnablePrecision,
        // which depend on the new format.
        RaisePropertyChanged(null);
      }
    }

    public bool EnablePrecision { get => Format.IsNumeric(); }

    public IEnumerable<PrecisionOption> PrecisionOptions
    {
      // For formats "0" and "0.0", precisions 2 and 4 are hidden. The filter runs again on each
      // enumeration, so it follows the current Format.
      get => _precisionOptions.Where(a =>
      {
        var disable = new List<string> { "0", "0.0" };

        return !((a.Value == 2 || a.Value == 4) && disable.Contains(Format.Format));
      });
    }

    public int CurrentPrecision
    {
      get
      {
        var disable = new List<string> { "0", "0.0" };

        // An unset precision reads as -1, the "N/A" option.
        var val = _customization.Precision ?? -1;

        if (disable.Contains(Format.Format))
        {
          if (!PrecisionOptions.Any(p => p.Value == val))
          {
            return -1;
          }
        }

        return val;
      }
      set
      {
        _customization.Precision = value;
        RaisePropertyChanged();
      }
    }

    public bool IsConversionFactorEnabled { get => !DefinitionValue.Options.HasFlag(AcadCustomizationOptions.DisableConversionFactor); }

    public double ConversionFactor
    {
      // An unset conversion factor reads as 1.
      get => _customization.ConversionFactor ?? 1;
      set
      {
        _customization.ConversionFactor = value;
        RaisePropertyChanged();

        // Changing these values can leave the selected format no longer matching, so the selection
        // is re-picked after each change.
        DefaultFormat();
      }
    }

    public string Prefix
    {
      get => _customization.Prefix;
      set
      {
        _customization.Prefix = value;
        RaisePropertyChanged();

        DefaultFormat();
      }
    }
    public string Suffix
    {
      get => _customization.Suffix;
      set
      {
        _customization.Suffix = value;
        RaisePropertyChanged();

        DefaultFormat();
      }
    }

    public ZeroSuppression ZeroSuppression
    {
      get => _customization.ZeroSuppression ?? default(ZeroSuppression);
      set
      {
        _customization.ZeroSuppression = value;
        RaisePropertyChanged();

        DefaultFormat();
      }
    }

    public bool LeadingZero
    {
      get => ZeroSuppression.HasFlag(ZeroSuppression.Leading);
      set
      {
        if (LeadingZero != value)
        {
          // XOR flips only this flag, and the setter runs only when the flag differs. It writes
          // through ZeroSuppression, so the value is stored and the format is re-picked.
          ZeroSuppression ^= ZeroSuppression.Leading;
          RaisePropertyChanged();
        }
      }
    }

    public bool TrailingZero
    {
      get => ZeroSuppression.HasFlag(ZeroSuppression.Trailing);
      set
      {
        if (TrailingZero != value)
        {
          ZeroSuppression ^= ZeroSuppression.Trailing;
          RaisePropertyChanged();
        }
      }
    }

    public bool ZeroFeet
    {
      get => ZeroSuppression.HasFlag(ZeroSuppression.ZeroFeet);
      set
      {
        if (ZeroFeet != value)
        {
          ZeroSuppression ^= ZeroSuppression.ZeroFeet;
          RaisePropertyChanged();
        }
      }
    }

    public bool ZeroInches
    {
      get => ZeroSuppression.HasFlag(ZeroSuppression.ZeroInches);
      set
      {
        if (ZeroInches != value)
        {
          ZeroSuppression ^= ZeroSuppression.ZeroInches;
          RaisePropertyChanged();
        }
      }
    }

    /// <summary>
    /// Each Allow flag reports whether the selected format supports that kind of zero suppression.
    /// </summary>
    public bool AllowLeadingZero { get => Format.FormatOptions().HasFlag(ZeroSuppression.Leading); }
    public bool AllowTrailingZero { get => Format.FormatOptions().HasFlag(ZeroSuppression.Trailing); }
    public bool AllowZeroFeet { get => Format.FormatOptions().HasFlag(ZeroSuppression.ZeroFeet); }
    public bool AllowZeroInches { get => Format.FormatOptions().HasFlag(ZeroSuppression.ZeroInches); }

    /// <summary>
    /// Prefers a format option that matches the customization's format string and has no options of
    /// its own. Failing that, it keeps the current selection, and if none is set it takes the first
    /// option. The field is set directly, so OnSelected and OnUnselected are not run.
    /// </summary>
    private void DefaultFormat()
    {
      _format = FormatOptions.FirstOrDefault(a => a.Format == _customization.Format && !a.HasOptions()) ?? _format ?? FormatOptions.First();
      // With no argument the caller name "DefaultFormat" is passed, so this raises Format and then
      // that name.
      RaisePropertyChanged();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal void RaisePropertyChanged([CallerMemberName] string property = null)
    {
      // A null name already refreshes everything, so Format is added only for specific names.
      if (property != nameof(Format) && property != null)
      {
        base.RaisePropertyChanged(nameof(Format));
      }

      base.RaisePropertyChanged(property);
    }
  }
}
