/*
 * Wraps a Shade model for WPF editing: a numeric range from RangeStart to RangeEnd plus a colour.
 * The range setters refuse values that would make the start reach or pass the end. They show a
 * warning and keep the old value. The colour is edited through the AutoCAD colour dialog, started
 * by OpenColorDialogCommand. The result is written back into the shared Models.Color object, and
 * then a change notification for all properties refreshes the bindings.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Drawing;
using System.Windows;
using System.Windows.Input;
using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.Windows;
using AoColor = Autodesk.AutoCAD.Colors.Color;
using WfColorDialogResult = System.Windows.Forms.DialogResult;

namespace TELBEZO.CIM.EarthworkProcessor.Wrappers
{

    class ShadeWrapper : ModelWrapper<Models.Shade>
    {
        #region Constructors

        public ShadeWrapper(Models.Shade surveySettings) : base(surveySettings)
        {
            // The command is created without a can-execute predicate, so it is never disabled.
            OpenColorDialogCommand = new Wpf.Shared.Commands.AddInRelayCommand(OpenColorDialog, null);
        }

        #endregion

        #region Additional methods

        protected override void InitializeComplexProperties(Models.Shade entity)
        {
            // A model without a colour gets an empty one, so OpenColorDialog always has a colour to edit.
            if (entity.Color == null)
            {
                entity.Color = new Models.Color();
            }
            // The wrapper keeps a reference to the model's own Color object, so edits made in
            // OpenColorDialog change the model directly.
            Color = entity.Color;
        }

        #endregion

        #region Properties

        [Required]
        public double RangeStart
        {
            get => GetValue<double>();
            set
            {
                // A start equal to or above the current end is rejected. For example, with
                // RangeEnd 10, setting 10 is refused and the old start remains, while 9.5 is
                // accepted.
                if (value >= RangeEnd)
                {
                    MessageBox.Show("О-о! Наибольшее значение должно быть больше 0", "CheckDisplayMateriale.ErrorCaption", MessageBoxButton.OK,
                        MessageBoxImage.Warning);
                    return;
                }
                SetValue(value);
            }
        }

        [Required]
        public double RangeEnd
        {
            get => GetValue<double>();
            set
            {
                // This is the mirror rule: with RangeStart 2, an end of 2 or less is refused.
                if (value <= RangeStart)
                {
                    MessageBox.Show("О-о! Наибольшее значение должно быть больше 0", "CheckDisplayMateriale.ErrorCaption", MessageBoxButton.OK,
                        MessageBoxImage.Warning);
                    return;
                }
                SetValue(value);
            }
        }


        /// <summary>
        /// This property raises no change notification itself; OpenColorDialog raises one for all
        /// properties after editing the colour.
        /// </summary>
        [Required]
        public Models.Color Color { get; set; }

        #endregion

        #region Commands

        private void OpenColorDialog( object parameter )
        {
            try
            {
                ColorDialog colorDialog = new ColorDialog
                {
                    IncludeByBlockByLayer = false
                };
                try
                {
                    // Seeds the dialog from the stored colour, checking a colour book first, then
                    // the ACI index, then the HTML colour string.
                    if( Color.HasBookName )
                    {
                        colorDialog.Color = AoColor.FromNames(Color.ColorBook.ColorName, Color.ColorBook.BookName);
                    }
                    else if( Color.IsByAci )
                    {
                        colorDialog.Color = AoColor.FromColorIndex(ColorMethod.ByAci, Color.Index);
                    }
                    else
                    {
                        colorDialog.Color = AoColor.FromColor(ColorTranslator.FromHtml(Color.ColorValue));
                    }
                }
                catch( Exception )
                {
                    // If any of those conversions throws, for example on an unparsable ColorValue,
                    // the dialog falls back to the ACI index.
                    colorDialog.Color = AoColor.FromColorIndex(ColorMethod.ByAci, Color.Index);
                }

                if( colorDialog.ShowDialog() == WfColorDialogResult.OK )
                {
                    Color.Index = colorDialog.Color.ColorIndex;
                    Color.IsByAci = colorDialog.Color.IsByAci;
                    // The leading "#" lets ColorTranslator.FromHtml read this value back on the
                    // next opening.
                    Color.ColorValue = "#" + colorDialog.Color.ColorValue.Name;
                    Color.HasBookName = colorDialog.Color.HasBookName;

                    // The book entry is cleared first and rebuilt only when the chosen colour
                    // comes from a colour book.
                    if( Color.ColorBook != null )
                    {
                        Color.ColorBook = null;
                    }
                    if( Color.HasBookName )
                    {
                        Color.ColorBook = new Models.ColorBook()
                        {
                            ColorName = colorDialog.Color.ColorName,
                            BookName = colorDialog.Color.BookName,
                        };
                    }

                    // A null property name tells WPF bindings that every property has changed, so
                    // all colour-bound controls re-read their values.
                    OnPropertyChanged(null);
                }
            }
            catch( Exception ex )
            {
                Commands.GetConfiguration().ExceptionHandler.Show(ex, "Ошибка выбора цвета.");
            }
        }

        public ICommand OpenColorDialogCommand { get; }

        #endregion

    }
}
