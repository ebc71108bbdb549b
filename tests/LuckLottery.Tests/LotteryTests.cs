/*
 * Drives the main Lottery form against a reset database, reading its private controls by
 * reflection and closing each MessageBox as it appears. The tests cover the order of the prize
 * list and its caption, how many people a draw shows, preset winners that do or don't fit a slot,
 * how winners are recorded and left out of the next pool, and the refusals when the pool is too
 * small.
 */
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace LuckLottery.Tests
{
    public class LotteryTests
    {
        /// <summary>
        /// Every click of the draw button is expected to show this notice once, so these tests pass
        /// only while the copy stays unregistered.
        /// </summary>
        const string Nag = "试用版本有使用限制，按F9进行注册，请联系作者购买注册码！ \r QQ：10000000   Mail：sales@contact.example";

        /// <summary>
        /// Starts a draw, lets the timer show a set of people, and stops it; an unregistered copy
        /// shows its notice at both clicks.
        /// </summary>
        internal static void Draw(Lottery form)
        {
            // The first click starts the draw, PumpUntil waits up to its 5 second default for
            // label1 to fill, and the second click stops it.
            Button btn = Ui.Field<Button>(form, "btnlottery");
            Assert.Equal(new[] { Nag }, Ui.Messages(btn.PerformClick));
            Assert.True(Ui.PumpUntil(() => Ui.Field<Label>(form, "label1").Text != ""));
            Assert.Equal(new[] { Nag }, Ui.Messages(btn.PerformClick));
        }

        [Fact]
        public void Start_ListsThePrizesByNumAndShowsTheCaption()
        {
            // Flipping num turns the prize list around, which shows that the list follows num
            // rather than the order of the rows.
            Db.Reset(0, "update Lottery set num = 4 - num");
            using (Lottery form = Ui.Open())
            {
                ComboBox combo = Ui.Field<ComboBox>(form, "comboBox1");
                Label labelJX = Ui.Field<Label>(form, "labelJX");
                Assert.Equal(new[] { "三等奖", "二等奖", "一等奖" }, combo.Items.Cast<DataRowView>().Select(r => r["lname"].ToString()));
                // The first item in the list is selected as soon as the form opens.
                Assert.Equal("三等奖", combo.Text);

                // Each selection rewrites labelJX with the prize name and its headcount, e.g.
                // index 0 gives "三等奖 3名".
                combo.SelectedIndex = 2;
                Assert.Equal("一等奖 1名", labelJX.Text);
                combo.SelectedIndex = 0;
                Assert.Equal("三等奖 3名", labelJX.Text);
            }
        }

        [Fact]
        public void DrawStop_ShowsCountPeopleWithThePresetWinnerInItsSlot()
        {
            // Count is 3 out of six people, and person 5 is preset with time 1 and order 2, so
            // that person must fill the second of the three slots.
            Db.Reset(6, "update LotterySet set path = '3' where flag = 'Count'", "update people set [time] = '1', [order] = '2' where id = 5");
            using (Lottery form = Ui.Open())
            {
                Draw(form);

                // label2 shows one winner per '\r'-separated line, laid out as "id name phone dep
                // zhu".
                string[] lines = Ui.Field<Label>(form, "label2").Text.Split(new[] { '\r' }, System.StringSplitOptions.RemoveEmptyEntries);
                string[] ids = lines.Select(l => l.Split(' ')[0]).ToArray();
                Assert.Equal(3, ids.Distinct().Count());
                Assert.All(ids, id => Assert.InRange(int.Parse(id), 1, 6));
                Assert.Equal("5 p5 1385 dep z", lines[1]);
                // txtZJ lists the ids in slot order, then the selected prize name.
                Assert.Equal(string.Join(" ", ids) + " 一等奖", Ui.Field<TextBox>(form, "txtZJ").Text);
            }
        }

        [Fact]
        public void DrawStop_WithAsManyWinnersAsPeopleShowsThemAllAndSkipsPresetsWithNoSuchSlot()
        {
            // Count equals the twelve people; id 11 has a time but no order, and id 12 asks for
            // slot 13, which doesn't exist, yet everyone must still appear.
            Db.Reset(12, "update LotterySet set path = '12' where flag = 'Count'", "update people set [time] = '1' where id = 11", "update people set [time] = '1', [order] = '13' where id = 12");
            using (Lottery form = Ui.Open())
            {
                Draw(form);

                // Once the stop click has run, the draw timer is no longer running.
                Assert.False(Ui.Field<System.Timers.Timer>(form, "timerlottery").Enabled);
                string[] ids = Ui.Field<TextBox>(form, "txtZJ").Text.Split(' ').Take(12).ToArray();
                // Sorted, the first twelve ids are exactly 1 to 12, so nobody is missing or shown
                // twice.
                Assert.Equal(Enumerable.Range(1, 12).Select(i => i.ToString()), ids.OrderBy(int.Parse));
            }
        }

        [Theory]
        [InlineData("0", 3)]
        [InlineData("1", 5)]
        public void DrawStop_RecordsTheWinnersAndTheNextStartLeavesThemOutUnlessLotteryMore(string lotteryMore, int pool)
        {
            // Two winners are drawn from five people; the prize name holds a space, so the test
            // checks that content stores the whole name even though txtZJ is split on spaces.
            Framework.Data.Access acc = Db.Reset(5, "update LotterySet set path = '2' where flag = 'Count'", "update LotterySet set path = '" + lotteryMore + "' where flag = 'LotteryMore'", "update Lottery set lname = '一等 大奖' where sn = 1");
            using (Lottery form = Ui.Open())
            {
                Draw(form);
                // The first two words of txtZJ are the winners' ids.
                string[] ids = Ui.Field<TextBox>(form, "txtZJ").Text.Split(' ').Take(2).OrderBy(id => id).ToArray();

                DataTable won = acc.GetDataTable("select id, content from people where flag = 1 order by id");
                Assert.Equal(ids, won.Rows.Cast<DataRow>().Select(r => r["id"].ToString()));
                Assert.All(won.Rows.Cast<DataRow>(), r => Assert.Equal("一等 大奖", r["content"]));

                // A new start reloads the pool: with LotteryMore 0 the two winners are left out,
                // giving 3, and with 1 all 5 stay in.
                Assert.Equal(new[] { Nag }, Ui.Messages(Ui.Field<Button>(form, "btnlottery").PerformClick));
                Assert.Equal(pool, Ui.Field<int>(form, "iTotal"));
                Assert.Equal(pool, Ui.Field<DataTable>(form, "dt").Rows.Count);
            }
        }

        [Theory]
        [InlineData(0, "1", "没有未中奖信息！")]
        [InlineData(2, "3", "参与抽奖名单少于中奖个数！")]
        public void DrawStart_StopsWhenThePoolIsTooSmall(int people, string count, string message)
        {
            // The first case has nobody at all; the second has two people for three places. Both
            // show the notice and then the refusal, and the timer is never started.
            Db.Reset(people, "update LotterySet set path = '" + count + "' where flag = 'Count'");
            using (Lottery form = Ui.Open())
            {
                Assert.Equal(new[] { Nag, message }, Ui.Messages(Ui.Field<Button>(form, "btnlottery").PerformClick));
                Assert.False(Ui.Field<System.Timers.Timer>(form, "timerlottery").Enabled);
            }
        }
    }
}
