/*
 * Runs a full-screen prize-draw form: on load it reads settings from sysdba.parm, fills the award
 * list and loads the eligible people from the rule table. The draw button starts two timers, one
 * redrawing a random set of distinct people every tick and one keeping the draw music playing.
 * Pressing the button again stops both timers and writes the last shown names back as winners of
 * the chosen award. The shared fields dt, iTotal and zjCount are set on the start click and read
 * by every timer tick, so they must stay consistent. A registry value compared with a hash of the
 * processor ID sets bReg, which only decides whether a warning message appears.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Timers;
using System.Management;
using File = System.IO.File;
using System.Security.Cryptography;
using Framework.Windows.Forms;
using System.Runtime.CompilerServices;
using Microsoft.Win32;
using Framework.Data;
using Play;

namespace LuckLottery
{
    /// <summary>
    /// The form both shows the draw and stores its results; all database access goes through the
    /// single Access instance held in acc.
    /// </summary>
    public class Lottery : Form
    {
        /// <summary>
        /// Processor ID read once in the constructor; it is the input of the double Md5 check in
        /// JudgeReg and is passed on to the Set dialog.
        /// </summary>
        public string TZCode;
        /// <summary>
        /// Value read from the registry by JudgeReg; it stays null when the registry value does not
        /// exist.
        /// </summary>
        public string code;
        private Access acc;
        private string strBkMusic;
        private string strLotteryMusic;
        private string stroverMusic;
        private string strBackImage;
        private int iInterval;
        private int iMusicInterval;
        /// <summary>
        /// Eligible rows; a timer tick indexes into it with numbers in 0..iTotal-1, so it must be
        /// loaded with the same filter as the count query.
        /// </summary>
        private DataTable dt;
        /// <summary>
        /// Incremented on each started draw.
        /// </summary>
        private int cjCount;
        /// <summary>
        /// Number of winners per draw, taken from the iCount parameter on each start click.
        /// </summary>
        private int zjCount;
        private string strShowText;
        private mciMusicPlayer pl;
        private mciMusicPlayer plBk;
        private mciMusicPlayer plDone;
        /// <summary>
        /// True while idle, so the next click starts a draw; false while the timers run, so the
        /// next click stops it.
        /// </summary>
        private bool bBtn;
        /// <summary>
        /// True while the background music is paused through F12.
        /// </summary>
        private bool bMusic;
        /// <summary>
        /// Row count of the eligible set; it is the modulus for the random picks and must be at
        /// least zjCount.
        /// </summary>
        private int iTotal;
        private bool bReg;
        private bool bIntoLottery;
        private bool bRepeatWin;
        private IContainer components = null;
        private System.Timers.Timer timerlottery;
        private Button btnlottery;
        private Panel panel1;
        private Label label1;
        private ComboBox comboBox1;
        private System.Timers.Timer timerMusic;
        private Button btnMusic;
        private Label labelJX;
        /// <summary>
        /// Hidden label holding the current names, each followed by two spaces, then the award
        /// text; the stop click parses it to record winners.
        /// </summary>
        private Label labelZJ;

        public Lottery()
        {
            // Matches the 150 ms set on timerMusic in InitializeComponent; the start click applies
            // it again.
            this.iMusicInterval = 150;
            this.dt = null;
            this.cjCount = 0;
            this.strShowText = "";
            this.pl = new mciMusicPlayer();
            this.plBk = new mciMusicPlayer();
            this.plDone = new mciMusicPlayer();
            this.bBtn = true;
            this.bMusic = false;
            this.iTotal = 0;
            this.bReg = false;
            this.acc = new Access();
            this.TZCode = GetCpuID();
            // Each parameter query takes Rows[0], so a missing parm row ends construction with an
            // exception.
            this.strBkMusic = this.acc.GetDataTable("select parm_value from sysdba.parm where parm_code='strBkMusic'").Rows[0]["parm_value"].ToString();
            this.strLotteryMusic = this.acc.GetDataTable("select parm_value from sysdba.parm where parm_code='strLotteryMusic'").Rows[0]["parm_value"].ToString();
            this.stroverMusic = this.acc.GetDataTable("select parm_value from sysdba.parm where parm_code='strOverMusic'").Rows[0]["parm_value"].ToString();
            this.strBackImage = this.acc.GetDataTable("select parm_value from sysdba.parm where parm_code='strBackImage'").Rows[0]["parm_value"].ToString();
            //是否随机抽奖
            this.bIntoLottery = int.Parse(this.acc.GetDataTable("select parm_value from sysdba.parm where parm_code='isIntoLottery'").Rows[0]["parm_value"].ToString()) == 1;
            //是否允许重复中奖
            bRepeatWin = int.Parse(this.acc.GetDataTable("select parm_value from sysdba.parm where parm_code='isReWinner'").Rows[0]["parm_value"].ToString()) == 1; 
            
            //如果允许随机抽奖
            if (bIntoLottery)
            {
                // Preliminary count only; the start click recounts with the winner filter before
                // every draw.
                iTotal = acc.GetDataTable("select *,rtrim(name) name1 from sysdba.rule where defeat='否' and personid not in (select personid from PERSON where nsyjcode='')").Rows.Count;
            }
            else
                iTotal = this.acc.GetDataTable("select *,rtrim(name) name1 from Rule where defeat='否'").Rows.Count;
            // Runs after the settings are read; the controls and timers exist only from here on.
            this.InitializeComponent();
        }

        /// <summary>
        /// Gives a 10-character slice of the uppercase hex MD5 digest, starting at its second
        /// character, from the bytes of the input in the system default encoding.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string Md5(string password)
        {
            MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
            // BitConverter gives pairs such as "AB-CD-..."; once the dashes are removed the 32 hex
            // digits are cut to characters 1 through 10.
            return BitConverter.ToString(md5.ComputeHash(Encoding.Default.GetBytes(password))).Replace("-", "").Substring(1, 10);
        }

        /// <summary>
        /// Reads ProcessorId through WMI from the first Win32_Processor instance. It returns null
        /// when there are no instances and an empty string on any exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetCpuID()
        {
            try
            {
                ManagementClass mc = new ManagementClass("Win32_Processor");
                ManagementObjectCollection moc = mc.GetInstances();
                string strCpuID = null;
                foreach (ManagementObject mo in moc)
                {
                    strCpuID = mo.Properties["ProcessorId"].Value.ToString();
                    // Only the first processor counts, so machines with several sockets give the
                    // same result as with one.
                    break;
                }
                return strCpuID;
            }
            catch
            {
                return "";
            }
        }
        /// <summary>
        /// Splits a full registry path at its last backslash into key path and value name. For
        /// example "HKEY_LOCAL_MACHINE\SOFTWARE\x\lockfile" gives the parent up to x and the value
        /// "lockfile". A missing key or value comes back as "".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string GetRegistData(string regPath)
        {
            string registData;
            // A path without any backslash makes LastIndexOf return -1, and Substring then throws.
            string parent = regPath.Substring(0, regPath.LastIndexOf('\\'));
            string key = regPath.Substring(regPath.LastIndexOf('\\') + 1);
            object ret = Registry.GetValue(parent, key, null);
            if (ret == null)
                registData = "";
            else
                registData = ret.ToString();
            return registData;

        }

        /// <summary>
        /// Writes a string value at a full registry path, creating each missing subkey from the
        /// root downwards before setting the value.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void WTRegedit(string regPath, string tovalue)
        {
            string parent = regPath.Substring(0, regPath.LastIndexOf('\\'));
            string key = regPath.Substring(regPath.LastIndexOf('\\') + 1);
            string[] subkeyNames;
            RegistryKey hkml = null;
            // The first segment names the hive, for example "HKEY_CURRENT_USER"; the remaining
            // segments are walked one by one as subkeys.
            subkeyNames = parent.Split(new char[] { '\\' });
            switch (subkeyNames[0])
            {
                case "HKEY_CLASSES_ROOT":
                    hkml = Registry.ClassesRoot;
                    break;
                case "HKEY_CURRENT_CONFIG":
                    hkml = Registry.CurrentConfig;
                    break;
                case "HKEY_CURRENT_USER":
                    hkml = Registry.CurrentUser;
                    break;
                case "HKEY_DYN_DATA":
                    hkml = Registry.DynData;
                    break;
                case "HKEY_LOCAL_MACHINE":
                    hkml = Registry.LocalMachine;
                    break;
                case "HKEY_PERFORMANCE_DATA":
                    hkml = Registry.PerformanceData;
                    break;
                case "HKEY_USERS":
                    hkml = Registry.Users;
                    break;
            }
            if (hkml == null)
                throw new NotImplementedException("不被支持的注册表根目录");
            // CreateSubKey opens an existing key or creates it, so an existing path is reused.
            for (int i = 1; i < subkeyNames.Length; i++)
            {
                hkml = hkml.CreateSubKey(subkeyNames[i]);
            }
            hkml.SetValue(key, tovalue);
        }

        /// <summary>
        /// Deletes the subkey tree with the given name under SOFTWARE\quavato in HKLM; the key is
        /// opened writable because deletion needs it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DeleteRegist(string name)
        {
            string[] names;
            RegistryKey localMachine = Registry.LocalMachine;
            RegistryKey RK = localMachine.OpenSubKey("SOFTWARE", true);
            RegistryKey RK2 = RK.OpenSubKey("quavato", true);
            names = RK2.GetSubKeyNames();
            foreach (string str in names)
            {
                if (str == name)
                    RK2.DeleteSubKeyTree(name);
            }

        }

        /// <summary>
        /// Checks value names, not subkey names, under SOFTWARE\quavato in HKLM and returns false
        /// when that key does not exist.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool IsRegeditExit(string name)
        {
            bool exit = false;
            string[] key;
            RegistryKey localMachine = Registry.LocalMachine;
            RegistryKey RK = localMachine.OpenSubKey("SOFTWARE", true);
            RegistryKey RK2 = RK.OpenSubKey("quavato", true);
            if (RK2 == null)
                return exit;
            key = RK2.GetValueNames();
            foreach (string str in key)
            {
                if (str == name)
                {
                    exit = true;
                    return exit;
                }
            }
            return exit;
        }

        /// <summary>
        /// Resets the result label to empty text at the default 48-point bold font; the start click
        /// may later change the size per award.
        /// </summary>
        private void InitFirst()
        {
            this.label1.Font = new Font("宋体", 48F, FontStyle.Bold);
            this.label1.BackColor = Color.Transparent;
            this.label1.Text = "";
            this.labelJX.BackColor = Color.Transparent;
        }

        /// <summary>
        /// Registered when the lockfile value equals characters 3 through 9 of Md5(Md5(TZCode)),
        /// which is 10 characters long. The other Md5 output in the chain comes out as the last 7
        /// characters of the 10.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool JudgeReg()
        {
            if (IsRegeditExit("lockfile"))
            {
                this.code = this.GetRegistData(@"HKEY_LOCAL_MACHINE\SOFTWARE\quavato\lockfile");
                string str2 = this.Md5(this.Md5(this.TZCode));
                if (str2.Substring(3, (str2.Length - 3)) != this.code)
                {
                    return false;
                }
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Any exception in loading is rethrown, so a failed query or missing parameter stops the
        /// form from opening.
        /// </summary>
        private void Lottery_Load(object sender, EventArgs e)
        {
            this.InitFirst();
            this.label1.BackColor = Color.Transparent;
            try
            {
                // The timers stay off until the first start click.
                this.timerlottery.Enabled = false;
                this.timerMusic.Enabled = false;
                this.bReg = this.JudgeReg();
                
                //如果允许随机抽奖
                if (bIntoLottery)
                {
                    // Initial eligible set, without the winner filter; the start click reloads it.
                    this.dt = this.acc.GetDataTable("select *,rtrim(name) name1 from sysdba.rule where defeat='否' and personid not in (select personid from PERSON where nsyjcode='')");
                }
                else
                    this.dt = this.acc.GetDataTable("select *,rtrim(name) name1 from Rule where defeat='否'");
                // The non-short-circuit & means Status is read even when Open fails; looping
                // starts only when the file opened and the player is idle.
                if (this.plBk.Open(this.strBkMusic) & (this.plBk.Status == mciMusicPlayer.PlayStatus.Stopped))
                {
                    this.plBk.PlayRepeat();
                }
                this.panel1.BackColor = Color.Transparent;
                this.label1.Parent = this;
                this.label1.BackColor = Color.Transparent;
                // An empty or missing image path leaves the default background.
                if ((this.strBackImage != "") && File.Exists(this.strBackImage))
                {
                    this.BackgroundImage = Image.FromFile(this.strBackImage);
                }
                try
                {
                    // Prepends a placeholder row with lvalue 0 to the award list; value 0 is
                    // treated everywhere as "no award chosen".
                    DataTable dataTable = this.acc.GetDataTable("select 0 as lid,0 as lvalue,'请选择奖项' as mc union all select * from sys_list where list_code='swlx' or list_code='xcjxlx' order by lvalue");
                    comboBox1.DataSource = dataTable;
                    comboBox1.DisplayMember = "mc";
                    comboBox1.ValueMember = "lvalue";
                }
                catch (Exception exception)
                {
                    throw exception;
                }
            }
            catch (Exception exception)
            {
                throw exception;
            }
        }

        /// <summary>
        /// Changing the award while a draw runs cancels it without writing any winners, then resets
        /// the display for the new award.
        /// </summary>
        private void comboBox1_SelectedValueChanged(object sender, EventArgs e)
        {
            //换奖项时放弃正在进行的抽奖
            if (!this.bBtn)
            {
                this.timerlottery.Enabled = false;
                this.timerMusic.Enabled = false;
                this.pl.Stop();
                this.btnlottery.Text = "抽奖";
            }
            this.bBtn = true;
            this.InitFirst();
            if ((this.comboBox1.SelectedValue != null) && (this.comboBox1.SelectedValue.ToString() != "0"))
            {
                // Reads the text to show for the selected award; Rows[0] requires a sys_list row
                // for that lvalue.
                DataTable dataTable = this.acc.GetDataTable("select cyxswjx from sysdba.sys_list where lvalue=" + int.Parse(this.comboBox1.SelectedValue.ToString()));
                this.labelJX.Text = dataTable.Rows[0][0].ToString();
                if (this.btnlottery.Focused)
                {
                    this.btnlottery.Focus();
                }
            }
            this.btnlottery.Focus();
        }

        /// <summary>
        /// KeyPreview is on, so these keys reach the form whichever control has focus.
        /// </summary>
        private void Lottery_KeyDown(object sender, KeyEventArgs e)
        {
            // F12 toggles pausing the looping background music.
            if (e.KeyCode == Keys.F12)
            {
                if (!this.bMusic)
                {
                    this.bMusic = true;
                    this.btnMusic.Text = "监控";
                    this.plBk.Pause();
                }
                else
                {
                    this.bMusic = false;
                    this.btnMusic.Text = "停";
                    if (this.plBk.Status == mciMusicPlayer.PlayStatus.Paused)
                    {
                        this.plBk.PlayRepeat();
                    }
                }
            }
            // F9 opens the settings dialog with the registration data. OK takes back its bReg, and
            // Yes closes the form and restarts the application.
            if (e.KeyCode == Keys.F9)
            {
                Set set = new Set();
                set.TZCode = this.TZCode;
                set.code = this.code;
                set.bReg = this.bReg;
                DialogResult result = set.ShowDialog();
                if (result == DialogResult.OK)
                {
                    this.bReg = set.bReg;
                }
                if (result == DialogResult.Yes)
                {
                    base.Close();
                    Application.Restart();
                }
            }
        }

        /// <summary>
        /// Runs on the UI thread through SynchronizingObject every 150 ms while a draw runs. It
        /// reopens the draw music and plays it only when the player is stopped, so the tune
        /// restarts after each playthrough.
        /// </summary>
        private void timerMusic_Elapsed(object sender, ElapsedEventArgs e)
        {
            if (this.pl.Open(this.strLotteryMusic) & (this.pl.Status == mciMusicPlayer.PlayStatus.Stopped))
            {
                this.pl.Play();
            }
        }

        /// <summary>
        /// Pairwise check in O(n²); with zjCount of a few names the cost is negligible.
        /// </summary>
        private bool HasDuplicate(int[] rand)
        {
            for (int i = 0; i < rand.Length; i++)
            {
                for (int j = i + 1; j < rand.Length; j++)
                {
                    if (rand[i] == rand[j])
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Each tick draws zjCount distinct row indices and shows those people. The text left on
        /// screen when the timer stops is what the stop click records.
        /// </summary>
        private void timerlottery_Elapsed(object sender, ElapsedEventArgs e)
        {
            int[] num = new int[zjCount];
            using (RNGCryptoServiceProvider random = new RNGCryptoServiceProvider())
            {
                byte[] buffer = new byte[4];
                for (int i = 0; i < zjCount; i++)
                {
                    //已抽到的序号重新抽取
                    do
                    {
                        random.GetBytes(buffer);
                        // Takes a random 32-bit unsigned value modulo iTotal; for example 1234567
                        // with iTotal 50 gives row 17.
                        num[i] = iTotal > 0 ? (int)(BitConverter.ToUInt32(buffer, 0) % (uint)iTotal) : 0;
                    } while (Array.IndexOf(num, num[i], 0, i) >= 0);
                }
            }
            if (HasDuplicate(num)) return;
            try
            {
                if (iTotal > 0)
                {
                    this.strShowText = "";
                    this.labelZJ.Text = "";

                    for (int k = 0; k < num.Length; k++)
                    {
                        // One line per winner with name, ID number and further fields of the row.
                        this.strShowText= this.strShowText+ this.dt.Rows[num[k]]["name1"].ToString() + "  " + this.dt.Rows[num[k]]["idno"].ToString() +
                            "  " + this.dt.Rows[num[k]]["dwdm"] + "  "+ this.dt.Rows[num[k]]["dutypasstatus"].ToString()+ "  " + this.dt.Rows[num[k]]["occupation"].ToString().Trim() + "\r\n";
                        this.labelZJ.Text = this.labelZJ.Text + this.dt.Rows[num[k]]["name1"].ToString() + "  ";
                    }
                    // The award text is appended last so that the stop click can split it off from
                    // the names.
                    this.labelZJ.Text = this.labelZJ.Text + this.comboBox1.Text;
                    this.label1.Text = this.strShowText;
                    
                }
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message);
            }
        }

        /// <summary>
        /// Toggles between starting and stopping a draw according to bBtn.
        /// </summary>
        private void btnlottery_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.bBtn)
                {
                    // Shows the warning when unregistered; the draw still goes ahead.
                    NotRegMessage();

                    if ((this.comboBox1.SelectedValue != null) && (this.comboBox1.SelectedValue.ToString() != "0"))
                    {
                        int iFont = int.Parse(this.acc.GetDataTable("select cyswzdx from sys_list where lvalue=" + int.Parse(this.comboBox1.SelectedValue.ToString())).Rows[0][0].ToString());
                        this.label1.Font = new Font("宋体", iFont, FontStyle.Bold);
                    }

                    //不允许重复中奖时，已中奖人员不再参与
                    string sqlNotWon = bRepeatWin ? "" : " and (wzwc is null or wzwc<>'是')";
                    string getcount = "";
                    if (bIntoLottery)
                    {
                        getcount = "select count(*) from sysdba.rule where defeat='否' and personid not in (select personid from PERSON where nsyjcode='')" + sqlNotWon;
                    }
                    else
                        getcount = "select count(1) from Rule where defeat='否'" + sqlNotWon;

                    string getdata = "";
                    //如果允许随机抽奖
                    if (bIntoLottery)
                    {
                        getdata = "select *,rtrim(name) name1 from sysdba.rule where defeat='否' and personid not in (select personid from PERSON where nsyjcode='')" + sqlNotWon;
                    }
                    else
                        getdata = "select *,rtrim(name) name1 from Rule where defeat='否'" + sqlNotWon;

                    this.dt = this.acc.GetDataTable(getdata);

                    // The count and the data query share the same filter, so iTotal matches the
                    // rows of dt unless the table changes between the two queries.
                    this.iTotal = int.Parse(this.acc.ExecuteScalar(getcount).ToString());
                    if (this.iTotal == 0)
                    {
                        MessageBox.Show("没有人中奖！");
                        return;
                    }
                    this.zjCount = int.Parse(this.acc.GetDataTable("select parm_value from sysdba.parm where parm_code='iCount'").Rows[0]["parm_value"].ToString());
                    
                    // Without this check the redraw loop in the timer could never find enough
                    // distinct indices.
                    if (zjCount > iTotal)
                    {
                        MessageBox.Show("中奖人数不能大于总人数！");
                        return;
                    }
                    
                    // System.Timers.Timer rejects an interval of zero or less, so the iInterval
                    // parameter must be positive.
                    this.iInterval = int.Parse(this.acc.GetDataTable("select parm_value from sysdba.parm where parm_code='iInterval'").Rows[0]["parm_value"].ToString());
                    this.bBtn = false;
                    this.timerlottery.Interval = this.iInterval;
                    this.timerlottery.Enabled = true;
                    this.timerMusic.Interval = this.iMusicInterval;
                    this.timerMusic.Enabled = true;
                    this.btnlottery.Text = "停止";
                    this.label1.BackColor = Color.Transparent;
                    this.cjCount++;
                    
                }
                else
                {
                    this.bBtn = true;
                    this.timerlottery.Enabled = false;
                    this.timerMusic.Enabled = false;
                    if (this.pl.Open(this.strLotteryMusic))
                    {
                        this.pl.Stop();
                    }
                    if (this.plDone.Open(this.stroverMusic))
                    {
                        this.plDone.Play();
                    }
                    this.btnlottery.Text = "抽奖";
                    this.label1.BackColor = Color.Transparent;
                    //停止时即记录本次中奖人员
                    if (this.labelZJ.Text.Trim() != "")
                    {
                        string sqlStr = "";
                        // The split is limited to zjCount+1 parts, so the award text stays in one
                        // piece. For example "Ann  Bob  First prize" with zjCount 2 gives Ann, Bob
                        // and First prize.
                        string[] items = this.labelZJ.Text.Split(new string[] { "  " }, this.zjCount + 1, StringSplitOptions.None);
                        for (int i = 0; i < items.Length - 1; i++)
                        {
                            // Marks every row whose trimmed name matches as a winner of the award;
                            // the name shown comes from rtrim(name), so trimmed values are
                            // compared on both sides. Quotes are doubled.
                            sqlStr = "update sysdba.rule set wzwc='是',cjjx = '" + items[items.Length - 1].Replace("'", "''") + "' where rtrim(name)='" + items[i].Replace("'", "''") + "'";
                            this.acc.ExecuteNonQuery(sqlStr);
                        }
                    }
                    this.NotRegMessage();
                }
            }
            catch (Exception exception)
            {
                throw exception;
            }
        }

        /// <summary>
        /// Only shows a message; the flow of the caller continues afterwards.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void NotRegMessage()
        {
            if (!this.bReg)
            {
                MessageBox.Show("该设备暂时不能使用！");
            }
            return;
        }

        /// <summary>
        /// Frees the components container when disposing from code, then lets the base form release
        /// its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Both timers use the form as SynchronizingObject, so their Elapsed handlers run on the UI
        /// thread and may touch the labels. labelZJ and btnMusic are created hidden, and KeyPreview
        /// is enabled for F9 and F12.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager manager = new ComponentResourceManager(typeof(Lottery));
            this.timerlottery = new System.Timers.Timer();
            this.btnlottery = new Button();
            this.panel1 = new Panel();
            this.btnMusic = new Button();
            this.comboBox1 = new ComboBox();
            this.label1 = new Label();
            this.timerMusic = new System.Timers.Timer();
            this.labelJX = new Label();
            this.labelZJ = new Label();
            this.timerlottery.BeginInit();
            this.panel1.SuspendLayout();
            this.timerMusic.BeginInit();
            base.SuspendLayout();
            this.timerlottery.Interval = 1.0;
            this.timerlottery.SynchronizingObject = this;
            this.timerlottery.Elapsed += new ElapsedEventHandler(this.timerlottery_Elapsed);
            this.btnlottery.Anchor = AnchorStyles.Bottom;
            this.btnlottery.AutoSize = true;
            this.btnlottery.FlatStyle = FlatStyle.System;
            this.btnlottery.Font = new Font("宋体", 36f, FontStyle.Regular, GraphicsUnit.Point, 134);
            this.btnlottery.ForeColor = SystemColors.ActiveCaption;
            this.btnlottery.Location = new Point(421, 17);
            this.btnlottery.Margin = new Padding(6);
            this.btnlottery.Name = "btnlottery";
            this.btnlottery.Size = new Size(268, 72);
            this.btnlottery.TabIndex = 1;
            this.btnlottery.Text = "抽奖";
            this.btnlottery.UseVisualStyleBackColor = true;
            this.btnlottery.Click += new EventHandler(this.btnlottery_Click);
            this.panel1.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.panel1.Controls.Add(this.btnlottery);
            this.panel1.Location = new Point(0, 622);
            this.panel1.Margin = new Padding(6);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(1110, 102);
            this.panel1.TabIndex = 2;
            this.btnMusic.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnMusic.Location = new Point(1069, 12);
            this.btnMusic.Name = "btnMusic";
            this.btnMusic.Size = new Size(29, 18);
            this.btnMusic.TabIndex = 15;
            this.btnMusic.TabStop = false;
            this.btnMusic.Text = "停";
            this.btnMusic.UseVisualStyleBackColor = true;
            this.btnMusic.Visible = false;
            this.comboBox1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom;
            this.comboBox1.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBox1.Font = new Font("宋体", 48f, FontStyle.Regular, GraphicsUnit.Point, 134);
            this.comboBox1.ForeColor = SystemColors.ActiveCaptionText;
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Location = new Point(288, 32);
            this.comboBox1.Margin = new Padding(6);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new Size(268, 72);
            this.comboBox1.TabIndex = 2;
            this.comboBox1.TabStop = false;
            this.comboBox1.SelectedValueChanged += new EventHandler(this.comboBox1_SelectedValueChanged);
            this.label1.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.label1.Font = new Font("宋体", 48f, FontStyle.Bold);
            this.label1.Location = new Point(0, 110);
            this.label1.Margin = new Padding(6, 0, 6, 0);
            this.label1.Name = "label1";
            this.label1.Size = new Size(1111, 494);
            this.label1.TabIndex = 5;
            this.label1.TextAlign = ContentAlignment.MiddleCenter;
            this.timerMusic.Interval = 150.0;
            this.timerMusic.SynchronizingObject = this;
            this.timerMusic.Elapsed += new ElapsedEventHandler(this.timerMusic_Elapsed);
            this.labelJX.Anchor = AnchorStyles.Top | AnchorStyles.Bottom;
            this.labelJX.AutoSize = true;
            this.labelJX.Font = new Font("宋体", 48f, FontStyle.Regular, GraphicsUnit.Point, 134);
            this.labelJX.Location = new Point(590, 35);
            this.labelJX.Name = "labelJX";
            this.labelJX.Size = new Size(0, 64);
            this.labelJX.TabIndex = 16;
            this.labelZJ.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.labelZJ.AutoSize = true;
            this.labelZJ.Location = new Point(843, 92);
            this.labelZJ.Name = "labelZJ";
            this.labelZJ.Size = new Size(0, 12);
            this.labelZJ.TabIndex = 17;
            this.labelZJ.Visible = false;
            this.AutoScaleDimensions = new SizeF(6f, 12f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackgroundImageLayout = ImageLayout.Stretch;
            base.ClientSize = new Size(1110, 751);
            base.Controls.Add(this.labelZJ);
            base.Controls.Add(this.labelJX);
            base.Controls.Add(this.btnMusic);
            base.Controls.Add(this.comboBox1);
            base.Controls.Add(this.label1);
            base.Controls.Add(this.panel1);
            this.Font = new Font("宋体", 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
            base.Icon = (Icon)manager.GetObject("$this.Icon");
            base.KeyPreview = true;
            base.Margin = new Padding(6);
            this.Name = "LuckLottery";
            base.StartPosition = FormStartPosition.CenterScreen;
            base.WindowState = FormWindowState.Maximized;
            base.Load += new EventHandler(this.Lottery_Load);
            base.KeyDown += new KeyEventHandler(this.Lottery_KeyDown);
            this.timerlottery.EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.timerMusic.EndInit();
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}
