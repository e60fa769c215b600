/*
 * Opens date editors on the contract and billing screens, drops their calendars by pressing the
 * editor's button, and clicks a day found by hit-testing the MonthCalendar. The drop window is
 * read from PopupBaseEdit's private drop field, and the calendar is the control hosted by its
 * first item. Each test does the clicking in one OnUi call, sleeps outside it, and then reads the
 * editor's value in a second call. The forms it opened are disposed in finally.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ContractOne.UI.Contracts;
using DevExpress.XtraEditors;
using NUnit.Framework;
using static ContractOne.UI.Tests.DropDownPickKeysTests;
using static ContractOne.UI.Tests.ScreenTestHelpers;

namespace ContractOne.UI.Tests
{
    /// <summary>
    /// Contratos > Novo, Data Início's calendar grew to the drop's font as it showed (233x184) in a drop window left
    /// at its first size (170x134): the right-hand columns of days and the bottom rows were cut off, no click reached them.
    /// </summary>
    [TestFixture, NonParallelizable]
    public class DateDropCalendarTests
    {
        [Test]
        public void The_calendar_drops_whole_and_a_day_of_its_right_hand_column_clicked_is_taken()
        {
            var entry = Entry(typeof(ContractManagerForm));
            // Declared outside the lambda so the finally block can dispose whatever was opened
            // before a failure.
            Form manager = null, form = null;
            try
            {
                var (held, day) = AddOn.Instance.OnUi(() =>
                {
                    manager = Open<ContractManagerForm>(() => Obberel.UI.ApplicationSAP.GetInstance().SAPApp.ActivateMenuItem(entry));
                    form = Open<ContractForm>(() => Nav(manager, "navBarItemContractNew"));
                    var start = (DateEdit)Find(form, "txtStartDate");
                    All(start).OfType<Button>().First().PerformClick();
                    Pump(300);
                    var drop = (ToolStripDropDown)typeof(PopupBaseEdit).GetField("drop", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(start);
                    var calendar = (MonthCalendar)((ToolStripControlHost)drop.Items[0]).Control;
                    // the lowest day of the month in the calendar's right-hand column, clicked in its middle
                    var days = Enumerable.Range(0, calendar.Width / 2).SelectMany(x => Enumerable.Range(0, calendar.Height / 2).Select(y => new Point(2 * x, 2 * y)))
                        .Where(p => calendar.HitTest(p).HitArea == MonthCalendar.HitArea.Date).ToList();
                    // Hit points are sampled every 2 pixels. right is the largest x that lands on
                    // a date, and points less than 6 pixels left of it make up the right-hand
                    // column.
                    var right = days.Max(p => p.X);
                    // Of that column's points, the one with the largest Y gives the day to click.
                    var date = calendar.HitTest(days.Where(p => p.X > right - 6).OrderBy(p => p.Y).Last()).Time;
                    // Every sampled point on that day; their mean is the cell's middle, so the
                    // click does not fall on the cell's edge.
                    var cell = days.Where(p => calendar.HitTest(p).Time == date).ToList();
                    Click(calendar, (int)cell.Average(p => p.X), (int)cell.Average(p => p.Y));
                    // held is true only if the drop's screen bounds contain the calendar's whole
                    // rectangle in screen coordinates.
                    return (drop.Bounds.Contains(new Rectangle(calendar.PointToScreen(Point.Empty), calendar.Size)), date);
                });
                // The sleep happens outside OnUi, so the UI thread is free for two seconds to
                // handle the click before the value is read.
                System.Threading.Thread.Sleep(2000);
                var taken = AddOn.Instance.OnUi(() => ((DateEdit)Find(form, "txtStartDate")).EditValue);

                Assert.That(held, Is.True, "the drop window holds the whole calendar");
                Assert.That(taken, Is.EqualTo(day), "the day clicked is Data Início");
            }
            finally
            {
                AddOn.Instance.OnUi(() => { form?.Dispose(); manager?.Dispose(); return true; });
            }
        }

        /// <summary>Faturamento Padrão: a click into Data início and a day picked from its calendar left the old date in the box while it had the focus.</summary>
        [Test]
        public void A_day_picked_into_the_focused_date_box_shows_in_it_at_once()
        {
            var entry = Entry(typeof(ContractOne.UI.Billings.BillingForm));
            Form form = null;
            try
            {
                var day = AddOn.Instance.OnUi(() =>
                {
                    form = Open<ContractOne.UI.Billings.BillingForm>(() => Obberel.UI.ApplicationSAP.GetInstance().SAPApp.ActivateMenuItem(entry));
                    var start = (DateEdit)Find(form, "txtStartDate");
                    var box = All(start).OfType<TextBox>().Single();
                    // The text box is clicked near its left edge first, so it has the focus when
                    // the day is picked.
                    Click(box, 5, box.Height / 2);
                    Pump(300);
                    var button = All(start).OfType<Button>().First();
                    Click(button, button.Width / 2, button.Height / 2);
                    Pump(500);
                    var drop = (ToolStripDropDown)typeof(PopupBaseEdit).GetField("drop", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(start);
                    var calendar = (MonthCalendar)((ToolStripControlHost)drop.Items[0]).Control;
                    // Picks another day of the same month: the 16th, or the 15th when the current
                    // date is already the 16th. For example, the 3rd moves by 16 - 3 = 13 days to
                    // the 16th.
                    var date = start.DateTime.AddDays(start.DateTime.Day == 16 ? -1 : 16 - start.DateTime.Day);
                    var cell = Enumerable.Range(0, calendar.Width / 2).SelectMany(x => Enumerable.Range(0, calendar.Height / 2).Select(y => new Point(2 * x, 2 * y)))
                        .Where(p => calendar.HitTest(p).HitArea == MonthCalendar.HitArea.Date && calendar.HitTest(p).Time == date).ToList();
                    Click(calendar, (int)cell.Average(p => p.X), (int)cell.Average(p => p.Y));
                    return date;
                });
                System.Threading.Thread.Sleep(2000);
                // The value, the box's focus and the box's text are read together in one UI call,
                // after the wait.
                var shown = AddOn.Instance.OnUi(() => { var start = (DateEdit)Find(form, "txtStartDate"); var box = All(start).OfType<TextBox>().Single(); return new object[] { start.EditValue, box.Focused, box.Text }; });

                // The box's text is expected in the current culture's short date pattern ("d").
                Assert.That(shown, Is.EqualTo(new object[] { day, true, day.ToString("d") }), "Data início's value, its box focused, the box's text");
            }
            finally
            {
                AddOn.Instance.OnUi(() => { form?.Dispose(); return true; });
            }
        }
    }
}
