/*
 * Runs the draw screen. Settings and the participant pool come from the Access database, a fast
 * timer keeps sampling distinct random people into label1, and the button toggles between starting
 * and stopping a draw. On stop, ZBZC puts in any pre-assigned winners for the current round, shows
 * the final list in label2 and stores their ids plus the prize name in the hidden txtZJ box,
 * from which the stop writes those ids back as winners; the next start reloads the pool. Registration
 * state comes from comparing a hash of the processor id with a value under HKLM\SOFTWARE\Lottery,
 * and an unregistered copy shows a notice around each draw.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Drawing;
using System.Data;
using Framework.Data;
using Play;
using System.Management;
using Microsoft.Win32;
using System.Security.Cryptography;

namespace LuckLottery
{
    public partial class Lottery : Form
    {
        /// <summary>
        /// Processor id read at startup; it is handed to the Set dialog together with code and
        /// bReg.
        /// </summary>
        public string TZCode;
        public string code;

        Access acc;
        string strBkMusic;
        string strLotteryMusic;
        string stroverMusic;
        string strBackImage;
        int iInterval;
        int iMusicInterval = 150;
        int iCount;
        /// <summary>
        /// Row indexes into dt chosen on the most recent timer tick, one per winner slot.
        /// </summary>
        int[] rd;
        /// <summary>
        /// Parallel arrays of length iCount holding the display line and id for each winner slot of
        /// the current draw.
        /// </summary>
        string[] strNormalStrings;
        string[] strNormalIds;
        /// <summary>
        /// Parallel arrays for pre-assigned winners: display line, id, the draw number they belong
        /// to (iTimes) and their 1-based slot (iOrders).
        /// </summary>
        string[] strZBStrings;
        string[] strZBIds;
        int[] iTimes;
        int[] iOrders;
        DataTable dt = null;
        DataTable zbdt = null;
        /// <summary>
        /// Counts draws started since launch, so the first draw is 1; a pre-assigned winner applies
        /// when its time value equals this counter.
        /// </summary>
        int iTimeCounter=0;
        string strShowText = "";

        mciMusicPlayer pl = new mciMusicPlayer();
        mciMusicPlayer plBk = new mciMusicPlayer();
        mciMusicPlayer plDone = new mciMusicPlayer();

        /// <summary>
        /// True means the next button click starts a draw, false means it stops the running draw.
        /// </summary>
        bool bBtn = true;
        /// <summary>
        /// True while F12 has paused the background music.
        /// </summary>
        bool bMusic=false;
        /// <summary>
        /// When true, people who have already won stay in the pool.
        /// </summary>
        bool bRepeatWin;
        /// <summary>
        /// Size of the pool, used as the exclusive upper bound for random row indexes.
        /// </summary>
        int iTotal = 0;

        bool bReg = false;
        
        public Lottery()
        {
            acc = new Access();

            TZCode = GetCpuID();

            // Each setting is a LotterySet row chosen by its flag, with the value in the path
            // column; Rows[0] requires that every one of these rows exists.
            strBkMusic = acc.GetDataTable("select * from LotterySet where flag = 'BackMusic'").Rows[0]["path"].ToString();
            strLotteryMusic = acc.GetDataTable("select * from LotterySet where flag = 'LotteryMusic'").Rows[0]["path"].ToString();
            stroverMusic = acc.GetDataTable("select * from LotterySet where flag = 'OverMusic'").Rows[0]["path"].ToString();
            strBackImage = acc.GetDataTable("select * from LotterySet where flag = 'BackImage'").Rows[0]["path"].ToString();

            // LotteryMore must parse as an integer, and only the value 1 enables repeat winners.
            bRepeatWin = int.Parse(acc.GetDataTable("select * from LotterySet where flag = 'LotteryMore'").Rows[0]["path"].ToString()) == 1;

            if (bRepeatWin)
            {
                iTotal = acc.GetDataTable("select * from people").Rows.Count;
            }
            else
                iTotal = acc.GetDataTable("select * from people where flag=0").Rows.Count;
            

            InitializeComponent();

        }


        #region 机器码

        #region 获取CPUID
        /// <summary>
        /// Uses the ProcessorId of the first Win32_Processor instance. It returns null when WMI
        /// lists no processor and an empty string when any exception occurs.
        /// </summary>
        public static string GetCpuID()
        {
            try
            {
                ManagementClass mc = new ManagementClass("Win32_Processor");
                ManagementObjectCollection moc = mc.GetInstances();
                string strid = null;
                foreach (ManagementObject mo in moc)
                {
                    strid = mo.Properties["ProcessorId"].Value.ToString();
                    break;
                }
                return strid;
            }
            catch
            {
                return "";
            }
        }
        #endregion
       
        #region MD5
        /// <summary>
        /// Hashes the text's bytes in the system default encoding, formats the digest as 32
        /// uppercase hex characters, and keeps the 10 characters that start at the second one.
        /// </summary>
        public static string Md5(string password)
        {
            MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
            string md5Password = BitConverter.ToString(md5.ComputeHash(Encoding.Default.GetBytes(password)))
                .Replace("-", "").Substring(1, 10);
            return md5Password;
        }
        #endregion

        #region 获取注册表信息
        private string GetRegistData(string regPath)
        {
            // Splits at the last backslash: the part before it is the key path and the part after
            // it is the value name. Registry.GetValue returns null for a missing key or value, and
            // that null becomes an empty string.
            string name = regPath.Substring(0, regPath.LastIndexOf('\\'));
            string key = regPath.Substring(regPath.LastIndexOf('\\') + 1);
            object value = Microsoft.Win32.Registry.GetValue(name, key, null);
            return value == null ? "" : value.ToString();
        }
        #endregion

        #region 注册表写
        internal static void WTRegedit(string regPath,string tovalue)
        {
            string name = regPath.Substring(0, regPath.LastIndexOf('\\'));
            string key = regPath.Substring(regPath.LastIndexOf('\\') + 1);
            // The first path segment picks the hive. Each later segment is opened or created in
            // turn through CreateSubKey, so missing keys are made before the value is written as a
            // string.
            string[] names = name.Split('\\');
            RegistryKey reigistry = null;
            switch (names[0])
            {
                case "HKEY_CLASSES_ROOT":
                    reigistry = Registry.ClassesRoot;
                    break;
                case "HKEY_CURRENT_CONFIG":
                    reigistry = Registry.CurrentConfig;
                    break;
                case "HKEY_CURRENT_USER":
                    reigistry = Registry.CurrentUser;
                    break;
                case "HKEY_LOCAL_MACHINE":
                    reigistry = Registry.LocalMachine;
                    break;
                case "HKEY_PERFORMANCE_DATA":
                    reigistry = Registry.PerformanceData;
                    break;
                case "HKEY_USERS":
                    reigistry = Registry.Users;
                    break;
            }
            if (reigistry == null) throw new NotImplementedException("配置错误,事件：注册表路径配置错误");
            for (int i = 1; i < names.Length; i++)
            {
                reigistry = reigistry.CreateSubKey(names[i]);
            }
            reigistry.SetValue(key, tovalue);
        }
        #endregion

        #region 删除注册表信息
        /// <summary>
        /// Deletes the named subkey and its whole tree under HKLM\SOFTWARE\Lottery. It expects that
        /// key to exist and opens it writable.
        /// </summary>
        private void DeleteRegist(string name) {
            string[] reg;
            RegistryKey hk = Registry.LocalMachine;
            RegistryKey regsoftWare = hk.OpenSubKey("SOFTWARE", true);
            RegistryKey regHello = regsoftWare.OpenSubKey("Lottery", true);
            reg = regHello.GetSubKeyNames();
            foreach (string p in reg)
            {
                if (p == name)
                    regHello.DeleteSubKeyTree(name);
            }
        }
        #endregion

        #region 检查注册表中是否存在某项
        /// <summary>
        /// Looks at value names, not subkey names, under HKLM\SOFTWARE\Lottery. It returns false
        /// when that key is absent.
        /// </summary>
        private bool IsRegeditExit(string name)
        {
            bool _exit = false;
            string[] subkeyNames;
            RegistryKey hkml = Registry.LocalMachine;
            RegistryKey regsoftWare = hkml.OpenSubKey("SOFTWARE", true);
            RegistryKey regHello = regsoftWare.OpenSubKey("Lottery", true);
            if (regHello == null)
                return _exit;
            subkeyNames= regHello.GetValueNames();
            foreach (string subkeyName in subkeyNames)
            {
                if (subkeyName == name)
                {
                    _exit = true;
                    return _exit;
                }
            }
            return _exit;
        }
        #endregion
     
       
        #endregion

        #region initialize
        /// <summary>
        /// Clears both display labels and makes them transparent so the background image shows
        /// through. It is called at load and whenever the prize changes.
        /// </summary>
        private void InitFirst()
        {
            label2.Font = new System.Drawing.Font("华文中宋", 48F, FontStyle.Bold);
            label2.BackColor = Color.Transparent;
            label2.Text = "";
            label1.Text = "";
            label1.BackColor = Color.Transparent;
            labelJX.BackColor = Color.Transparent;
        }
        #endregion

        #region 校验注册
        /// <summary>
        /// Hashes the processor id twice with Md5, giving 10 characters, and drops the first 3. The
        /// 7 remaining characters must equal the SN value, or the copy counts as unregistered.
        /// </summary>
        private bool JudgeReg()
        {
            string md5TZCode;
            if (IsRegeditExit("SN"))
            {
                code = GetRegistData(@"HKEY_LOCAL_MACHINE\SOFTWARE\Lottery\SN");
                md5TZCode = Md5(Md5(TZCode));
                if (md5TZCode.Substring(3, md5TZCode.Length - 3) == code)
                {
                    return true;
                }
                else
                    return false;
            }
            else 
                return false;
        }
        #endregion

        #region 加载主窗体
        private void Lottery_Load(object sender, EventArgs e)
        {
            InitFirst();
            try
            {
                timerlottery.Enabled = false;
                timerMusic.Enabled = false;

                // The pool is reloaded with the same eligibility filter as in the constructor, so
                // dt and iTotal describe the same set at startup.
                bReg = JudgeReg();

                if (bRepeatWin)
                {
                    dt = acc.GetDataTable("select * from people");
                }
                else
                    dt = acc.GetDataTable("select * from people where flag=0");
                // The non-short-circuit & reads Status even when Open fails; looped playback
                // starts only if both conditions hold.
                if (plBk.Open(strBkMusic) & plBk.Status == mciMusicPlayer.PlayStatus.Stopped)
                {
                    plBk.PlayRepeat();
                }

                panel1.BackColor = Color.Transparent;

                label2.Parent = this;
                if (strBackImage != "" && File.Exists(strBackImage))
                    this.BackgroundImage = Image.FromFile(strBackImage);

                try
                {
                    // Binding the prize list raises SelectedValueChanged, which is why that
                    // handler filters out the transient DataRowView value.
                    DataTable sdt = acc.GetDataTable("select * from Lottery order by num");
                    comboBox1.DataSource = sdt;
                    comboBox1.DisplayMember = "lname";
                    comboBox1.ValueMember = "sn";
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region 选择奖项
        /// <summary>
        /// Changing the prize clears the display and resets bBtn, so the next click starts a new
        /// draw instead of stopping one. A running draw is given up: its timers and music stop,
        /// and its draw number is used again by the next start.
        /// </summary>
        private void comboBox1_SelectedValueChanged(object sender, EventArgs e)
        {
            if (!bBtn)
            {
                timerlottery.Enabled = false;
                timerMusic.Enabled = false;
                pl.Stop();
                btnlottery.Text = "抽 奖";
                iTimeCounter--;
            }
            bBtn = true;
            InitFirst();

            // During data binding, before ValueMember takes effect, SelectedValue can briefly be
            // the row view itself; its type-name string is skipped here.
            if (comboBox1.SelectedValue != null && comboBox1.SelectedValue.ToString() != "System.Data.DataRowView")
            {
                DataTable dt = acc.GetDataTable("select * from Lottery where sn="+int.Parse(comboBox1.SelectedValue.ToString()));
                // Column index 2 of the Lottery row is shown as the prize caption.
                labelJX.Text = dt.Rows[0][2].ToString();

                if (btnlottery.Focused)
                    btnlottery.Focus();            
            }
            btnlottery.Focus();
        }
        #endregion
       
        #region 快捷键
        private void Lottery_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview lets the form see keys first; F12 toggles the background music.
            if (e.KeyCode == Keys.F12)
            {
                if (!bMusic)
                {
                    bMusic = true;
                    btnMusic.Text = ">";
                    plBk.Pause();
                }
                else
                {
                    bMusic = false;
                    btnMusic.Text = "||";
                    if (plBk.Status == mciMusicPlayer.PlayStatus.Paused)
                    {
                        plBk.PlayRepeat();
                    }
                }
            }
            // F9 opens the Set dialog. An OK result copies its registration state back, and a Yes
            // result restarts the application.
            if (e.KeyCode == Keys.F9)
            {               
                Set set = new Set();
                set.TZCode = TZCode;
                set.code = code;
                set.bReg = bReg;

                DialogResult result = set.ShowDialog();

                if (result == DialogResult.OK)
                {
                    bReg = set.bReg;
                }

                if (result == DialogResult.Yes)
                {
                    this.Close();
                    Application.Restart();
                }
            }
        }
        #endregion

        #region 播放音乐定时
        /// <summary>
        /// Fires every 150 ms during a draw and reopens and replays the draw music whenever it has
        /// stopped, so the track loops.
        /// </summary>
        private void timerMusic_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            if (pl.Open(strLotteryMusic) & pl.Status == mciMusicPlayer.PlayStatus.Stopped)
            {
                pl.Play();
            }
        }
        #endregion

        #region 随机号码列表
        /// <summary>
        /// Returns true when any two entries are equal, by comparing every pair. For example, {4,
        /// 7, 4} returns true.
        /// </summary>
        bool HasDuplicate(int[] rand)
        {
            for (int i = 0; i < rand.Length; i++)
            {
                for (int j = i + 1; j < rand.Length; j++)
                {
                    if (rand[i] == rand[j]) return true;
                }
            }
            return false;
        }
        #endregion

        #region 执行随机
        /// <summary>
        /// Runs on the UI thread because the timer's SynchronizingObject is the form. Each tick
        /// draws iCount distinct indexes in [0, iTotal), drawing again an index already taken.
        /// </summary>
        private void timerlottery_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            Random rand = new Random();
            rd = new int[iCount];
            for (int i = 0; i < iCount; i++)
            {
                do rd[i] = rand.Next(0, iTotal); while (Array.IndexOf(rd, rd[i], 0, i) >= 0);
            }

            // The indexes above are already distinct; a tick with a duplicate would be skipped,
            // so every shown set is distinct.
            if (HasDuplicate(rd))
            {
                return;
            }

            for (int i = 0; i < iCount; i++)
            {
                // Each line is id, name, phone, department and the zhu column, separated by spaces
                // and ended with a carriage return so each person gets a row in the label.
                strNormalStrings[i] = dt.Rows[rd[i]]["id"].ToString() + " " + dt.Rows[rd[i]]["name"].ToString() + " " + dt.Rows[rd[i]]["phone"] + " " + dt.Rows[rd[i]]["dep"].ToString() + " " + dt.Rows[rd[i]]["zhu"].ToString().Trim() + "\r" ;
                strNormalIds[i] = dt.Rows[rd[i]]["id"].ToString();
            }

            try
            {
                if (iTotal > 0)
                {
                    strShowText="";
                    for (int i = 0; i < rd.Length; i++)
                    {
                        strShowText += dt.Rows[rd[i]]["id"].ToString() + " " + dt.Rows[rd[i]]["name"].ToString() + " " + dt.Rows[rd[i]]["phone"] + " " + dt.Rows[rd[i]]["dep"].ToString() + " " + dt.Rows[rd[i]]["zhu"].ToString().Trim() + "\r";
                    }
                }
            }
            catch (Exception ep)
            {
                MessageBox.Show(ep.Message);
            }

            label1.Text = strShowText;
        }
        #endregion

        /// <summary>
        /// Linear search that returns the position of id in strs, or -1 when it is absent.
        /// </summary>
        private int isIncludeID(string id, string[] strs)
        {
            for (int i = 0; i < strs.Length; i++)
            {
                if (id == strs[i]) return i;
            }
            return -1;
        }

        /// <summary>
        /// Applies pre-assigned winners whose draw number matches iTimeCounter, then publishes the
        /// final list. A time of 0 never matches because the counter starts at 1, and an order of
        /// 0 or beyond iCount names no slot of this draw.
        /// </summary>
        private void ZBZC()
        {
            String oldid;
            for (int i = 0; i < iTimes.Length; i++)
            {
                if (iTimes[i] != 0 && iTimes[i] == iTimeCounter && iOrders[i] > 0 && iOrders[i] <= iCount)
                {
                    String strZBId = strZBIds[i];
                    int IdIndex = isIncludeID(strZBId, strNormalIds);
                    // Not drawn this time: the preset person overwrites slot iOrders-1 and
                    // displaces whoever the timer put there.
                    if (IdIndex < 0)
                    {
                        strNormalStrings[iOrders[i] - 1] = strZBStrings[i];
                        strNormalIds[iOrders[i] - 1] = strZBIds[i];
                    }
                    else
                    {
                        // Already drawn: the two slots are swapped so the preset person lands at
                        // the required position. For example, with order 2 and the person found at
                        // index 0, slots 0 and 1 change places; if the person is already at index
                        // 1, nothing moves.
                        if (IdIndex+1==iOrders[i]) continue;
                        oldid = strNormalStrings[iOrders[i] - 1];
                        strNormalStrings[iOrders[i] - 1] = strNormalStrings[IdIndex];
                        strNormalStrings[IdIndex] = oldid;
                        oldid = strNormalIds[iOrders[i] - 1];
                        strNormalIds[iOrders[i] - 1] = strNormalIds[IdIndex];
                        strNormalIds[IdIndex] = oldid;
                    }
                }
            }

            // txtZJ receives the winning ids separated by spaces, followed by the current prize
            // text. The stop reads this back to record the winners.
            strShowText = "";
            txtZJ.Text = "";
            for (int i = 0; i < strNormalStrings.Length; i++)
            {
                strShowText += strNormalStrings[i];
                txtZJ.Text += strNormalIds[i] + " ";
            }
            txtZJ.Text += comboBox1.Text;
            label2.Text = strShowText; 
        }

        #region 抽奖按钮
        /// <summary>
        /// The same button starts and stops a draw depending on bBtn.
        /// </summary>
        private void btnlottery_Click(object sender, EventArgs e)
        {
            try
            {
                if (bBtn)
                { 
                    NotRegMessage();
                    if (comboBox1.SelectedValue != null)
                    {
                        //当选择级别的时候 开始修改字号，调试便于观察
                        int iFont = int.Parse(acc.GetDataTable("select fontsize from lottery where sn = " + int.Parse(comboBox1.SelectedValue.ToString())).Rows[0][0].ToString());
                        label2.Font = new System.Drawing.Font("宋体", iFont, FontStyle.Bold);
                        label1.Font = new System.Drawing.Font("宋体", iFont, FontStyle.Bold);
                    }

                    string getcount;
                    if (bRepeatWin)
                    {
                        getcount = "select count(*) from people";
                    }
                    else
                        getcount = "select count(*) from people where flag = 0";
                    string getdata = "";
                    if (bRepeatWin)
                    {
                        getdata = "select * from people";
                    }
                    else
                        getdata = "select * from people where flag=0";

                    // The pool and its count are reloaded, so people marked as winners when the last
                    // draw stopped drop out unless LotteryMore is enabled.
                    dt = acc.GetDataTable(getdata);
                    iTotal = int.Parse(acc.ExecuteScalar(getcount).ToString());


                    #region 开始抽奖
                    if (iTotal == 0)
                    {
                        MessageBox.Show("没有未中奖信息！");
                        return;
                    }

                    // Count is the number of winners per draw. It must not exceed the pool,
                    // otherwise the timer could never draw enough distinct indexes.
                    iCount = int.Parse(acc.GetDataTable("select * from LotterySet where flag = 'Count'").Rows[0]["path"].ToString());
                    if (iCount > iTotal)
                    {
                        MessageBox.Show("参与抽奖名单少于中奖个数！");
                        return;
                    }
                    iInterval = int.Parse(acc.GetDataTable("select * from LotterySet where flag = 'Interval'").Rows[0]["path"].ToString());
                    strNormalStrings = new string[iCount];
                    strNormalIds = new string[iCount];

                    #region 找指定中奖信息
                    // Pre-assigned winners who have not yet won, sorted by draw number and then
                    // slot. An empty time or order becomes 0, which ZBZC ignores.
                    zbdt = acc.GetDataTable("select * from people where time <>'' and flag=0 order by [time],[order]");

                    strZBIds = new string[zbdt.Rows.Count];
                    strZBStrings = new string[zbdt.Rows.Count];
                    iTimes = new int[zbdt.Rows.Count];
                    iOrders = new int[zbdt.Rows.Count];
                    for (int i = 0; i < zbdt.Rows.Count; i++)
                    {
                        strZBIds[i] = zbdt.Rows[i]["id"].ToString();
                        strZBStrings[i] = zbdt.Rows[i]["id"].ToString() + " " + zbdt.Rows[i]["name"].ToString() + " " + zbdt.Rows[i]["phone"] + " " + zbdt.Rows[i]["dep"].ToString() + " " + zbdt.Rows[i]["zhu"].ToString().Trim() + "\r";
                        iTimes[i] = zbdt.Rows[i]["time"].ToString() == "" ? 0 : int.Parse(zbdt.Rows[i]["time"].ToString());
                        iOrders[i] = zbdt.Rows[i]["order"].ToString() == "" ? 0 : int.Parse(zbdt.Rows[i]["order"].ToString());
                    }

                    #endregion

                    bBtn = false;
                    timerlottery.Interval = iInterval;
                    timerlottery.Enabled = true;
                    timerMusic.Interval = iMusicInterval;
                    timerMusic.Enabled = true;
                    btnlottery.Text = "停 止";
                    label2.Visible = false;
                    label1.Visible = true ;
                    // Incremented at each start, so the counter matches the time value of the
                    // presets meant for this draw.
                    iTimeCounter++;
                    #endregion

                }
                else
                {
                    // Final winners are fixed before the timers stop. Both timers run on the UI
                    // thread, so no tick can overwrite the result in between.
                    ZBZC();

                    bBtn = true;
                    timerlottery.Enabled = false;
                    timerMusic.Enabled = false;
                    // The draw music is stopped and the closing music is played once through
                    // separate players, so the looped background track keeps playing.
                    if (pl.Open(strLotteryMusic))
                    {
                        pl.Stop();
                    }
                    if (plDone.Open(stroverMusic))
                    {
                        plDone.Play();
                    }
                    btnlottery.Text = "抽 奖";
                    label2.BackColor = Color.Coral;
                    label2.Visible = true;
                    label1.Visible = false;

                    // 将本次抽中的人员设置为已中奖
                    #region 设置中奖信息为已中奖
                    if (txtZJ.Text.Trim() != "")
                    {
                        string bs = "";
                        // One part an id, then the whole prize name, spaces and all.
                        string[] zjs = txtZJ.Text.Split(new char[] { ' ' }, strNormalIds.Length + 1);
                        for (int i = 0; i < zjs.Length - 1; i++)
                        {
                            // Marks the person as a winner, clears their pre-assignment and stores
                            // the prize name. Single quotes are doubled because the values are
                            // concatenated into the SQL text.
                            bs = "update people set flag=1,[time]='',[order]='', content='" + zjs[zjs.Length - 1].Replace("'", "''") + "' where id = '" + zjs[i].Replace("'", "''") + "'";
                            acc.ExecuteNonQuery(bs);
                        }                                            
                    }
                    #endregion

                    NotRegMessage();
                }
            }
            catch (Exception er)
            {
                throw er;
            }                
        }

        /// <summary>
        /// Shows the trial notice whenever the copy is unregistered. It is called both when a draw
        /// starts and when it stops.
        /// </summary>
        private void NotRegMessage()
        {
            if (!bReg)
            {
                MessageBox.Show("试用版本有使用限制，按F9进行注册，请联系作者购买注册码！ \r QQ：10000000   Mail：sales@contact.example");

            }
        }
        #endregion

    }
}
