/*
 * The F9 dialog. Registration shows the machine code and takes a registration code, which is
 * stored under HKLM\SOFTWARE\Lottery as SN once it passes Lottery.JudgeReg's rule; the dialog then
 * closes with OK. Settings lists the LotterySet rows for editing; Save writes the paths back and
 * closes with Yes, so that Lottery restarts and reads them again.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Framework.Data;

namespace LuckLottery
{
    public partial class Set : Form
    {
        /// <summary>
        /// Set by Lottery before the dialog is shown; bReg is read back after an OK result.
        /// </summary>
        public string TZCode;
        public string code;
        public bool bReg;

        Access acc;
        DataTable dt;

        public Set()
        {
            InitializeComponent();

            acc = new Access();
            dt = acc.GetDataTable("select flag, path from LotterySet");
            dgvSet.DataSource = dt;
        }

        private void Set_Load(object sender, EventArgs e)
        {
            txtTZCode.Text = TZCode;
            txtCode.Text = code;
            dgvSet.Columns["flag"].ReadOnly = true;
        }

        #region 注册
        /// <summary>
        /// The code must equal Md5(Md5(TZCode)) without its first 3 characters, as in JudgeReg.
        /// </summary>
        private void btnReg_Click(object sender, EventArgs e)
        {
            string md5TZCode = Lottery.Md5(Lottery.Md5(TZCode));
            string strCode = txtCode.Text.Trim();
            if (md5TZCode.Substring(3, md5TZCode.Length - 3) != strCode)
            {
                MessageBox.Show("注册码错误！");
                return;
            }
            Lottery.WTRegedit(@"HKEY_LOCAL_MACHINE\SOFTWARE\Lottery\SN", strCode);
            code = strCode;
            bReg = true;
            this.DialogResult = DialogResult.OK;
        }
        #endregion

        #region 保存设置
        private void btnSave_Click(object sender, EventArgs e)
        {
            dgvSet.EndEdit();
            // ODBC and OleDb bind parameters by position, to the ? markers.
            string sql = "update LotterySet set path = ? where flag = ?";
            IDbConnection cnn = acc.GetIDbConnection();
            try
            {
                acc.Open(cnn);
                foreach (DataRow row in dt.Rows)
                {
                    IDbCommand cmd = acc.NewIDbCommand(sql, cnn);
                    cmd.Parameters.Add(acc.NewIDbDataParameter(ParameterDirection.Input, acc.ParameterHeader + "path", row["path"].ToString()));
                    cmd.Parameters.Add(acc.NewIDbDataParameter(ParameterDirection.Input, acc.ParameterHeader + "flag", row["flag"].ToString()));
                    acc.ExecuteNonQuery(cmd);
                    cmd.Dispose();
                }
            }
            finally
            {
                acc.Close(cnn);
            }
            this.DialogResult = DialogResult.Yes;
        }
        #endregion
    }
}
