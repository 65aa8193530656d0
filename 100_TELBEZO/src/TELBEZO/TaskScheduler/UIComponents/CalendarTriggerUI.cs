// Written from its caller (TELBEZO.Util.ScheduledTaskTools' ctlEditScheduledTask): the editor of a task's calendar
// trigger: once, daily, weekly or monthly from a start date and time. Trigger gives a new trigger built from the
// editor's settings, and setting it shows that trigger's settings.
using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32.TaskScheduler;

namespace TELBEZO.TaskScheduler.UIComponents
{
    public class CalendarTriggerUI : UserControl
    {
        private static readonly DaysOfTheWeek[] WeekDays =
        {
            DaysOfTheWeek.Sunday, DaysOfTheWeek.Monday, DaysOfTheWeek.Tuesday, DaysOfTheWeek.Wednesday,
            DaysOfTheWeek.Thursday, DaysOfTheWeek.Friday, DaysOfTheWeek.Saturday
        };

        private readonly RadioButton onceRadio = new RadioButton { Text = "One time", Checked = true };
        private readonly RadioButton dailyRadio = new RadioButton { Text = "Daily" };
        private readonly RadioButton weeklyRadio = new RadioButton { Text = "Weekly" };
        private readonly RadioButton monthlyRadio = new RadioButton { Text = "Monthly" };
        private readonly FullDateTimePicker startPicker = new FullDateTimePicker();
        private readonly NumericUpDown intervalBox = new NumericUpDown { Minimum = 1, Maximum = 365, Value = 1, Width = 60 };
        private readonly NumericUpDown dayOfMonthBox = new NumericUpDown { Minimum = 1, Maximum = 31, Value = 1, Width = 60 };
        private readonly CheckBox[] weekDayBoxes = new CheckBox[7];

        public CalendarTriggerUI()
        {
            var kinds = new[] { onceRadio, dailyRadio, weeklyRadio, monthlyRadio };
            for (int i = 0; i < kinds.Length; i++)
            {
                kinds[i].Location = new Point(6, 6 + i * 26);
                kinds[i].CheckedChanged += (s, e) => ShowSettings();
            }
            Controls.AddRange(kinds);
            Controls.Add(new Label { Text = "Start:", Location = new Point(120, 9), AutoSize = true });
            startPicker.Location = new Point(180, 6);
            startPicker.Width = 200;
            Controls.Add(startPicker);
            Controls.Add(new Label { Text = "Recur every (days, weeks):", Location = new Point(120, 41), AutoSize = true });
            intervalBox.Location = new Point(300, 38);
            Controls.Add(intervalBox);
            for (int i = 0; i < weekDayBoxes.Length; i++)
            {
                weekDayBoxes[i] = new CheckBox { Text = WeekDays[i].ToString().Substring(0, 3), Width = 55, Location = new Point(120 + i * 58, 70) };
            }
            Controls.AddRange(weekDayBoxes);
            Controls.Add(new Label { Text = "Day of the month:", Location = new Point(120, 103), AutoSize = true });
            dayOfMonthBox.Location = new Point(300, 100);
            Controls.Add(dayOfMonthBox);
            startPicker.Value = DateTime.Now;
            ShowSettings();
        }

        /// <summary>
        /// A new trigger of the chosen kind; a weekly trigger with no day chosen is refused.
        /// </summary>
        public Trigger Trigger
        {
            get
            {
                Trigger trigger;
                if (dailyRadio.Checked)
                {
                    trigger = new DailyTrigger((short)intervalBox.Value);
                }
                else if (weeklyRadio.Checked)
                {
                    DaysOfTheWeek days = 0;
                    for (int i = 0; i < WeekDays.Length; i++) if (weekDayBoxes[i].Checked) days |= WeekDays[i];
                    if (days == 0)
                    {
                        throw new InvalidOperationException("A weekly trigger needs at least one day of the week.");
                    }
                    trigger = new WeeklyTrigger(days, (short)intervalBox.Value);
                }
                else if (monthlyRadio.Checked)
                {
                    trigger = new MonthlyTrigger((int)dayOfMonthBox.Value);
                }
                else
                {
                    trigger = new TimeTrigger();
                }
                trigger.StartBoundary = startPicker.Value;
                return trigger;
            }
            set
            {
                // Another kind of trigger is shown as a one-time trigger at its start.
                startPicker.Value = value.StartBoundary < startPicker.MinDate ? DateTime.Now : value.StartBoundary;
                onceRadio.Checked = true;
                if (value is DailyTrigger daily)
                {
                    dailyRadio.Checked = true;
                    intervalBox.Value = Math.Max(1, (int)daily.DaysInterval);
                }
                else if (value is WeeklyTrigger weekly)
                {
                    weeklyRadio.Checked = true;
                    intervalBox.Value = Math.Max(1, (int)weekly.WeeksInterval);
                    for (int i = 0; i < WeekDays.Length; i++) weekDayBoxes[i].Checked = (weekly.DaysOfWeek & WeekDays[i]) != 0;
                }
                else if (value is MonthlyTrigger monthly && monthly.DaysOfMonth.Length > 0)
                {
                    monthlyRadio.Checked = true;
                    dayOfMonthBox.Value = monthly.DaysOfMonth[0];
                }
            }
        }

        private void ShowSettings()
        {
            intervalBox.Enabled = dailyRadio.Checked || weeklyRadio.Checked;
            foreach (var box in weekDayBoxes) box.Enabled = weeklyRadio.Checked;
            dayOfMonthBox.Enabled = monthlyRadio.Checked;
        }
    }
}
