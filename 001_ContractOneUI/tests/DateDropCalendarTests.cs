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
    /// Issue 71.1: Contratos > Novo, Data Início's calendar grew to the drop's font as it showed (233x184) in a drop window left
    /// at its first size (170x134): the right-hand columns of days and the bottom rows were cut off, no click reached them.
    /// </summary>
    [TestFixture, NonParallelizable]
    public class DateDropCalendarTests
    {
        [Test]
        public void The_calendar_drops_whole_and_a_day_of_its_right_hand_column_clicked_is_taken()
        {
            var entry = Entry(typeof(ContractManagerForm));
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
                    var right = days.Max(p => p.X);
                    var date = calendar.HitTest(days.Where(p => p.X > right - 6).OrderBy(p => p.Y).Last()).Time;
                    var cell = days.Where(p => calendar.HitTest(p).Time == date).ToList();
                    Click(calendar, (int)cell.Average(p => p.X), (int)cell.Average(p => p.Y));
                    return (drop.Bounds.Contains(new Rectangle(calendar.PointToScreen(Point.Empty), calendar.Size)), date);
                });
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
    }
}
