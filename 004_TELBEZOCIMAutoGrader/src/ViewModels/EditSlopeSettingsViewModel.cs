/*
 * Holds a start slope and an end slope, in percent, for the slope settings dialog and shows each
 * as text with a percent sign. Text written back through the setters is parsed by
 * ConvertAndValidateSlopeValue, which accepts plain numbers or ratios. The window's code-behind
 * separately checks ranges and signs and may write the double properties directly.
 */
using TELBEZO.C3D.Shared.ViewModels;
using TELBEZO.Wpf.Shared.Commands;
using TELBEZO.Wpf.Shared.ViewModels;
using System;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;

namespace TELBEZO.CIM.AutoGrader.ViewModels
{
    internal class EditSlopeSettingsViewModel : CivilViewModelBase
    {      
        private string _slopeFromStartCellValue;
        private string _slopeFromEndCellValue;

        public EditSlopeSettingsViewModel(double slopeFromStart, double slopeFromEnd) : base(Commands.CivilAddIn, "Slope Settings", new TELBEZO.Wpf.Shared.Handles.Win32WinFormWrapper(MainWindow.Instance))
        {
            SlopeFromStart = slopeFromStart;
            SlopeFromEnd = slopeFromEnd;            
        }       

        public double SlopeFromStart { get; set; }
        /// <summary>
        /// The first read caches SlopeFromStart as text in the current culture; after that the text
        /// changes only through this setter, not through direct writes to SlopeFromStart. The
        /// getter returns the cached text plus "%", e.g. 2.5 shows as "2.5%".
        /// </summary>
        public string SlopeFromStartCellValue
        {
            get
            {
                if (_slopeFromStartCellValue == null)
                {
                    _slopeFromStartCellValue = SlopeFromStart.ToString();
                }

                return string.Format("{0:f2}", _slopeFromStartCellValue) + "%";
            }

            set
            {
                // The parsed number updates both the slope and its cached text, so a ratio entered
                // as "4:1" is afterwards shown as "25%".
                double newCellValue = ConvertAndValidateSlopeValue(value, "Start");
                SlopeFromStart = newCellValue;
                _slopeFromStartCellValue = newCellValue.ToString();                
                RaisePropertyChanged(nameof(SlopeFromStartCellValue));
            }
        }

        public double SlopeFromEnd { get; set; }
        public string SlopeFromEndCellValue
        {
            get
            {
                if (_slopeFromEndCellValue == null)
                {
                    _slopeFromEndCellValue = SlopeFromEnd.ToString();
                }

                return string.Format("{0:f2}", _slopeFromEndCellValue) + "%" ;
            }

            set
            {
                double newCellValue = ConvertAndValidateSlopeValue(value, "End");
                SlopeFromEnd = newCellValue;
                _slopeFromEndCellValue = newCellValue.ToString();                
                RaisePropertyChanged(nameof(SlopeFromEndCellValue));                
            }
        }
        
        /// <summary>
        /// Returns 0 for empty input or for text with no readable digits, e.g. "abc"; a minus sign
        /// anywhere in the input flips the sign at the end, because the cleanup strips it.
        /// </summary>
        private double ConvertAndValidateSlopeValue(string inputValue, string startOrEnd)
        {
            double value = 0;
            bool isNegative = inputValue.Contains("-");

            if (string.IsNullOrEmpty(inputValue))
            {
                return value;
            }

            var tempValue1 = string.Empty;
            if (startOrEnd.Equals("Start"))
            {
                // Ratio input divides the second number by the first after commas become dots:
                // "4:1" gives 1 / 4 * 100 = 25.
                if (inputValue.Contains(":"))
                {
                    tempValue1 = Regex.Replace(inputValue, ",", ".");
                    tempValue1 = Regex.Replace(tempValue1, "[^0-9.:]", "");
                    string[] splitInput = tempValue1.Split(':');
                    double colon = double.Parse(splitInput[0], CultureInfo.InvariantCulture);
                    value = double.Parse(splitInput[1], CultureInfo.InvariantCulture) / colon * 100;
                }
                else
                {
                    tempValue1 = Regex.Replace(inputValue, ",", ".");
                    // Only digits and dots survive, so "2.5%" becomes "2.5" and "-3" becomes "3"
                    // before parsing.
                    tempValue1 = Regex.Replace(tempValue1, "[^0-9.]", "");

                    if (double.TryParse(tempValue1, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out value))
                    {
                        value = double.Parse(tempValue1, CultureInfo.InvariantCulture);
                    }
                    else
                    {
                        return 0;
                    }
                }
            }
            else if (startOrEnd.Equals("End"))
            {
                // The end slope is parsed the same way as the start slope above.
                if (inputValue.Contains(":"))
                {
                    tempValue1 = Regex.Replace(inputValue, ",", ".");
                    tempValue1 = Regex.Replace(tempValue1, "[^0-9.:]", "");
                    string[] splitInput = tempValue1.Split(':');
                    double colon = double.Parse(splitInput[0], CultureInfo.InvariantCulture);
                    value = double.Parse(splitInput[1], CultureInfo.InvariantCulture) / colon * 100;
                }
                else
                {
                    tempValue1 = Regex.Replace(inputValue, ",", ".");
                    tempValue1 = Regex.Replace(tempValue1, "[^0-9.]", "");

                    if (double.TryParse(tempValue1, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out value))
                    {
                        value = double.Parse(tempValue1, CultureInfo.InvariantCulture);
                    }
                    else
                    {
                        return 0;
                    }
                }
            }

            // Example: "-50:1" strips to "50:1", gives 1 / 50 * 100 = 2, and is returned as -2.
            if (isNegative)
            {
                value *= -1;
            }

            return value;
        }        
    }
}
