using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Framework.Data;
using Xunit;

// The forms share one display and one database file.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace LuckLottery.Tests
{
    static class Db
    {
        /// <summary>
        /// Makes the test database anew from the shipped script, adds people named p1, p2, ... and
        /// runs the given statements.
        /// </summary>
        public static Access Reset(int people, params string[] sqls)
        {
            File.Delete("lottery-test.db");
            Access acc = new Access();
            string script = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Lottery.sql"));
            acc.ExecuteNonQuery(script.Split(';').Where(s => s.Trim() != "").ToArray());
            for (int i = 1; i <= people; i++)
                acc.ExecuteNonQuery("insert into people (name, phone, dep, zhu) values ('p" + i + "', '138" + i + "', 'dep', 'z')");
            if (sqls.Length > 0) acc.ExecuteNonQuery(sqls);
            return acc;
        }
    }

    static class Ui
    {
        public static Lottery Open()
        {
            Lottery form = new Lottery();
            form.Show();
            Pump(100);
            return form;
        }

        public static T Field<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(o);
        }

        /// <summary>
        /// Presses a key on the form as Windows Forms hands it on.
        /// </summary>
        public static void Key(Form form, Keys key)
        {
            typeof(Control).GetMethod("OnKeyDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { new KeyEventArgs(key) });
        }

        /// <summary>
        /// Runs the action while a timer closes each modal dialog it opens, and returns those dialogs.
        /// </summary>
        public static List<Form> Dismissing(Action action)
        {
            List<Form> shown = new List<Form>();
            using (System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 })
            {
                timer.Tick += delegate
                {
                    foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                    {
                        shown.Add(f);
                        f.Close();
                    }
                };
                timer.Start();
                action();
            }
            return shown;
        }

        /// <summary>
        /// The message of each MessageBox that the action shows.
        /// </summary>
        public static List<string> Messages(Action action)
        {
            return Dismissing(action).Select(f => Field<string>(f, "msgbox_text")).ToList();
        }

        public static void Pump(int ms)
        {
            PumpUntil(() => false, ms);
        }

        public static bool PumpUntil(Func<bool> done, int ms = 5000)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!done())
            {
                if (watch.ElapsedMilliseconds > ms) return false;
                Application.DoEvents();
                Thread.Sleep(10);
            }
            return true;
        }
    }
}
