/*
 * Tests the Set dialog: F9 on the main form opens it showing the machine code, a wrong
 * registration code is refused with no result and no registry change, and Save writes edited paths
 * back and answers Yes.
 */
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace LuckLottery.Tests
{
    public class SetTests
    {
        [Fact]
        public void F9OpensTheSetDialogWithTheMachineCode()
        {
            Db.Reset(0);
            using (Lottery form = Ui.Open())
            {
                // Dismissing closes the modal dialog so that the F9 handler returns; exactly one
                // modal form must appear, and it must be a Set.
                Set set = Assert.IsType<Set>(Assert.Single(Ui.Dismissing(() => Ui.Key(form, Keys.F9))));
                Assert.Equal(form.TZCode, set.TZCode);
                Assert.Equal(form.TZCode, Ui.Field<TextBox>(set, "txtTZCode").Text);
            }
        }

        [Fact]
        public void AWrongCodeIsRefusedAndNotStored()
        {
            Db.Reset(0);
            // The SN value is read before and after; the null default covers a machine where it
            // was never written.
            object before = Registry.GetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\Lottery", "SN", null);
            using (Set set = new Set())
            {
                set.TZCode = Lottery.GetCpuID();
                set.Show();
                Ui.Pump(100);
                // "wrong" can't equal the digest suffix that btnReg_Click compares against, so the
                // check must fail.
                Ui.Field<TextBox>(set, "txtCode").Text = "wrong";

                Assert.Equal(new[] { "注册码错误！" }, Ui.Messages(Ui.Field<Button>(set, "btnReg").PerformClick));
                Assert.False(set.bReg);
                // DialogResult stays None, so the dialog would stay open for another try.
                Assert.Equal(DialogResult.None, set.DialogResult);
                Assert.Equal(before, Registry.GetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\Lottery", "SN", null));
            }
        }

        [Fact]
        public void SaveWritesAnEditedPathAndAnswersYes()
        {
            Framework.Data.Access acc = Db.Reset(0);
            using (Set set = new Set())
            {
                set.Show();
                Ui.Pump(100);
                DataGridView grid = Ui.Field<DataGridView>(set, "dgvSet");
                // Only the Interval row's path cell is edited in the grid; Save's EndEdit commits
                // it to the bound table.
                grid.Rows.Cast<DataGridViewRow>().Single(r => r.Cells["flag"].Value.ToString() == "Interval").Cells["path"].Value = "80";

                Ui.Field<Button>(set, "btnSave").PerformClick();
                Assert.Equal(DialogResult.Yes, set.DialogResult);
                // The edited row reaches the database, and Count keeps the script's "1", so rows
                // written back unchanged keep their values.
                Assert.Equal("80", acc.ExecuteScalar("select path from LotterySet where flag = 'Interval'"));
                Assert.Equal("1", acc.ExecuteScalar("select path from LotterySet where flag = 'Count'"));
            }
        }
    }
}
