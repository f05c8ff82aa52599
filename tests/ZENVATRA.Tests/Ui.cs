/*
 * Drives the Windows Forms program from xUnit by reflection: reading and writing private fields,
 * invoking non-public methods, and finding controls by name. Run executes an action while a 50 ms
 * timer watches Application.OpenForms for newly visible forms and passes each one to the next
 * queued handler. Forms that are unmatched or left open are recorded and fail the test. Answer,
 * Choose and Dialog build these handlers. Answer and Dialog log into the shared Messages list that
 * tests assert on, which is one reason the assembly turns off test parallelization.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ZENVATRA.Tests
{
    /// <summary>
    /// 画面操作の補助：本体の画面を開き、表示されたダイアログ・メッセージを順に処理して閉じる
    /// </summary>
    internal static class Ui
    {
        /// <summary>
        /// Includes public, non-public, instance and static members, so one lookup covers private
        /// fields and static members alike.
        /// </summary>
        private const BindingFlags ANY = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;

        /// <summary>実行ファイル（テスト）のフォルダ</summary>
        public static string BaseDir => AppDomain.CurrentDomain.BaseDirectory;

        /// <summary>表示されたメッセージ（本文）</summary>
        public static readonly List<string> Messages = new List<string>();

        /// <summary>非公開フィールドの取得</summary>
        public static T Get<T>(object obj, string name)
        {
            // Walks up the base types because reflection does not return private fields declared
            // in a base class.
            for (Type t = obj.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo fi = t.GetField(name, ANY);
                if (fi != null) return (T)fi.GetValue(obj);
            }
            throw new MissingFieldException(obj.GetType().Name, name);
        }

        /// <summary>非公開メソッドの呼び出し</summary>
        public static object Call(object obj, string name, params object[] args)
        {
            // Looks only at the runtime type; if no method has that name, Invoke is called on null
            // and throws.
            return obj.GetType().GetMethod(name, ANY).Invoke(obj, args);
        }

        /// <summary>名前でコントロールを探す</summary>
        public static T Find<T>(Control parent, string name) where T : Control
        {
            // Searches all descendants; First throws when no control of type T has that name.
            return parent.Controls.Find(name, true).OfType<T>().First();
        }

        /// <summary>メッセージループを回す</summary>
        public static void Pump(int ms = 300)
        {
            // Spins DoEvents for the given time with 10 ms sleeps, so timer ticks and BeginInvoke
            // callbacks run on this thread.
            DateTime until = DateTime.Now.AddMilliseconds(ms);
            while (DateTime.Now < until)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }
        }

        /// <summary>
        /// 操作を行い、その間に開いた画面を順に handlers で処理する。
        /// 処理後も開いたままの画面（入力エラーのメッセージの後など）には、次の handler を渡す。
        /// 想定外の画面は閉じて、テストを失敗にする。
        /// </summary>
        public static void Run(Action action, params Action<Form>[] handlers)
        {
            Queue<Action<Form>> queue = new Queue<Action<Form>>(handlers);
            // seen grows as forms are handled, while before stays a fixed snapshot, so forms
            // already open never receive a handler.
            HashSet<Form> seen = new HashSet<Form>(Application.OpenForms.Cast<Form>());
            HashSet<Form> before = new HashSet<Form>(seen);
            List<string> unexpected = new List<string>();
            // last records the latest activity and feeds the 30-second check for stuck forms.
            DateTime last = DateTime.Now;
            // Counts handlers still running; while any are, a form already handled is not given
            // another handler.
            int running = 0;
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                // Picks the most recently opened visible form that was not open before and is not
                // the main form.
                Form f = Application.OpenForms.Cast<Form>().LastOrDefault(x => x.Visible && !before.Contains(x) && !(x is FrmMain));
                // A form already handled gets the next handler only when none is running and the
                // queue is not empty. For example, an input dialog still open after its error
                // message receives a second handler.
                if (f == null || (seen.Contains(f) && (running > 0 || queue.Count == 0)))
                {
                    //  処理されずに残った画面は閉じる
                    if (f != null && (DateTime.Now - last).TotalSeconds > 30)
                    {
                        last = DateTime.Now;
                        foreach (Form open in Application.OpenForms.Cast<Form>().Where(x => x.Modal).ToArray())
                        {
                            unexpected.Add("閉じられない画面：" + Describe(open));
                            open.Close();
                        }
                    }
                    return;
                }
                seen.Add(f);
                last = DateTime.Now;
                // The handler is taken off the queue when the form is detected, so handler order
                // must match the order in which forms appear.
                Action<Form> handler = queue.Count > 0 ? queue.Dequeue() : null;
                if (handler == null)
                {
                    unexpected.Add("想定外の画面：" + Describe(f));
                    // The close is deferred through BeginInvoke, so it runs after this tick
                    // returns.
                    f.BeginInvoke((Action)f.Close);
                    return;
                }
                running++;
                // The handler is queued onto the form's message loop. Its exceptions are caught
                // and recorded, so they fail the test through unexpected rather than escaping the
                // loop.
                f.BeginInvoke((Action)(() =>
                {
                    try
                    {
                        handler(f);
                    }
                    catch (Exception ex)
                    {
                        unexpected.Add("画面の処理で例外：" + ex.Message);
                    }
                    finally
                    {
                        running--;
                        last = DateTime.Now;
                    }
                }));
            };
            timer.Start();
            try
            {
                // When the action opens a modal dialog, it returns only after that dialog closes;
                // Pump(100) then lets pending callbacks finish.
                action();
                Pump(100);
            }
            finally
            {
                // The timer stops first, so no handler is given a form that is being closed here.
                timer.Stop();
                timer.Dispose();
                //  例外で残った画面を閉じる
                foreach (Form open in Application.OpenForms.Cast<Form>().Where(x => x.Modal).ToArray())
                {
                    open.Close();
                }
                //  閉じた画面を破棄する（Mono は未破棄のフォームを終了時のファイナライザで破棄し、失敗する）
                foreach (Form done in seen.Where(x => !before.Contains(x) && !x.Visible).ToArray())
                {
                    done.Dispose();
                }
            }
            // Fails on any unexpected form or handler exception, and on any handler that was never
            // used.
            Assert.Empty(unexpected);
            Assert.Empty(queue);
        }

        /// <summary>画面の説明（種類とメッセージ）</summary>
        public static string Describe(Form f)
        {
            // For example, the type name, the title in 「」 brackets, and then the message body, if
            // any.
            return f.GetType().Name + "「" + f.Text + "」" + MessageText(f);
        }

        /// <summary>メッセージボックスの本文</summary>
        public static string MessageText(Form f)
        {
            // Reads a private msgbox_text field; forms without that field give "".
            FieldInfo fi = f.GetType().GetField("msgbox_text", ANY);
            return fi == null ? "" : (string)fi.GetValue(f);
        }

        /// <summary>メッセージボックスを記録して、ボタン（OK, Yes, No, Cancel）で閉じる</summary>
        public static Action<Form> Answer(string button = "OK")
        {
            return f =>
            {
                // Records the message body, or the Describe string when the form is the main form
                // or has no body.
                Messages.Add(f is FrmMain || MessageText(f) == "" ? Describe(f) : MessageText(f));
                // The button is matched by its shown text; if none matches, the form is simply
                // closed without error.
                Button btn = f.Controls.OfType<Button>().FirstOrDefault(b => b.Text == button);
                if (btn != null) btn.PerformClick(); else f.Close();
            };
        }

        /// <summary>ファイル選択ダイアログでファイル名を指定して開く</summary>
        public static Action<Form> Choose(string path)
        {
            return f =>
            {
                // The handled form's private owner field holds the file dialog, whose private name
                // box and open button are used.
                object dialog = Get<object>(f, "owner");
                Get<ComboBox>(dialog, "fileNameComboBox").Text = path;
                Get<Button>(dialog, "openSaveButton").PerformClick();
            };
        }

        /// <summary>ダイアログの操作を行い、名前のボタンを押す</summary>
        public static Action<Form> Dialog<T>(Action<T> edit, string button = "btn_Confirm") where T : Form
        {
            return f =>
            {
                // A form of the wrong type is logged to Messages and closed, so the caller's
                // message assertions catch it rather than Run.
                if (!(f is T))
                {
                    Messages.Add("想定外の画面：" + Describe(f));
                    f.Close();
                    return;
                }
                edit?.Invoke((T)f);
                // A null button leaves the dialog open after the edit.
                if (button != null) Find<Button>(f, button).PerformClick();
            };
        }

        /// <summary>
        /// 本体（FrmMain）を起動し、初期処理の終了まで待つ
        /// </summary>
        public static FrmMain StartMain(params string[] args)
        {
            // Messages are cleared on every start, so each test counts its startup messages from
            // zero.
            Messages.Clear();
            FrmMain frm = new FrmMain(args);
            frm.Show();
            DateTime until = DateTime.Now.AddSeconds(60);
            // Waits until the status bar shows the ready text, the form is hidden or disposed by
            // an aborted startup, or 60 seconds pass.
            while (frm.Visible && !frm.IsDisposed && Get<ToolStripStatusLabel>(frm, "sts_Mess").Text != "各属性情報を設定してください。" && DateTime.Now < until)
            {
                // Pumping lets a surrounding Run's timer handle message boxes shown during
                // startup.
                Pump(50);
            }
            return frm;
        }

        /// <summary>本体を閉じる（未登録の確認は「はい」）</summary>
        public static void Close(FrmMain frm)
        {
            if (frm.IsDisposed) return;
            // Set by reflection before Close, so the form's closing check sees it.
            SetField(frm, "discardChanges", true);
            frm.Close();
            frm.Dispose();
        }

        /// <summary>非公開フィールドの設定</summary>
        public static void SetField(object obj, string name, object value)
        {
            // Unlike Get, this looks only at the runtime type, not its base types.
            obj.GetType().GetField(name, ANY).SetValue(obj, value);
        }

        /// <summary>テスト用の作業フォルダ</summary>
        public static string TempDir()
        {
            // The GUID makes each folder new; these helpers never delete it.
            string dir = Path.Combine(Path.GetTempPath(), "zenvatra_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }
    }
}
