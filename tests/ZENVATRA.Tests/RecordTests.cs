/*
 * Runs record sheet files through the real main form from end to end. SetAll fills every setting
 * type in menu order through Jobs. Save sets the backup checkbox and presses btn_Save, answering
 * two message boxes. The round-trip test then reopens the saved file in a fresh form and reads
 * each stored value back from the private attribute info. The other tests cover New and Open
 * file-name checks, a file name passed alone on the command line with its _prj.txt link file,
 * backup file naming, blocking before basic info is set, and the unsaved-changes prompt on exit.
 * Every test closes its form in finally.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace ZENVATRA.Tests
{
    /// <summary>
    /// 記録シートファイル：新規作成、開く、登録、終了、起動時の引数
    /// </summary>
    public class RecordTests
    {
        /// <summary>
        /// The keys are Item_IDs in the basic-info grid. CM0000003 is also expected to reappear as
        /// entry 1 of type 8 after reopening.
        /// </summary>
        private static readonly Dictionary<string, string> TYPE1_VALUES = new Dictionary<string, string>
        {
            { "CM0000003", "テスト業務" }, { "CM0000005", "テスト建設" }, { "CM0000008", "2026/01/05" }, { "CM0000009", "2026/03/31" },
        };

        /// <summary>全種類を設定する</summary>
        private static void SetAll(FrmMain frm)
        {
            // Selections 1 and 1 pick each combo's second entry; they are read back with
            // GetInDefDataSelIndex(1) and (2).
            Jobs.SetType1(frm, TYPE1_VALUES, 1, 1);
            // Level 1 index 0 and level 2 index 1 are read back later as GetConfValueSub("地質調査",
            // 1), with "測線1" as title 0.
            Jobs.SetType2(frm, Jobs.TYPE2_1, 0, 1, "測線1", new Dictionary<string, string> { { "SV0000001", "物理探査A" }, { "SV0000008", "120.5" } });
            // The three choices plus rank B are read back as "B" under type-3 key "1-1-2-1".
            Jobs.SetType3(frm, "B", "Geology_0", "Survey1_1", "Survey2_0");
            // Column 5 of row 0 takes the title. Row 1 takes a check mark, which is stored under
            // the key of the first type-4 definition.
            Jobs.Open(frm, Jobs.TYPE4, Ui.Dialog<FrmConfType4Set>(f =>
            {
                DataGridView dgv = Ui.Find<DataGridView>(f, "dgv_List");
                dgv.Rows[0].Cells[5].Value = "第1回";
                dgv.Rows[1].Cells[5].Value = "☑";
            }), Ui.Answer("Yes"));
            // Only the first tab's txt_ItemValue_3 is filled; it comes back as the Name of type-5
            // data 0.
            Jobs.Open(frm, Jobs.TYPE5, Ui.Dialog<FrmConfType5Set>(f => Ui.Get<TextBox>(Jobs.Type5Sheet(f, 0), "txt_ItemValue_3").Text = "地質モデルA"), Ui.Answer("Yes"));
            // Type 6 uses VALUE_COL_6 (6), not the column 10 used for types 1 and 2.
            Jobs.Open(frm, Jobs.TYPE6, Ui.Dialog<FrmConfType6Set>(f =>
            {
                DataGridView dgv = Ui.Find<DataGridView>(f, "dgv_List");
                dgv.Rows[0].Cells[Jobs.VALUE_COL_6].Value = "検査1";
                Jobs.SetGrid(dgv, Jobs.VALUE_COL_6, new Dictionary<string, string> { { "IN0000001", "ボーリングデータ" }, { "IN0000003", "12" } });
            }), Ui.Answer("Yes"));
            Jobs.Open(frm, Jobs.TYPE7, Jobs.Type7("照査 太郎", "2026/02/01"), Ui.Answer("Yes"));
            // Only textBoxes[3] is typed here; entry 1 is still expected to carry the basic-info
            // CM0000003 value after reopening.
            Jobs.Open(frm, Jobs.TYPE8, Ui.Dialog<FrmConfType8Set>(f => Ui.Get<TextBox[]>(f, "textBoxes")[3].Text = "発注機関A"), Ui.Answer("Yes"));
        }

        /// <summary>登録（バックアップの有無を指定）</summary>
        private static void Save(FrmMain frm, bool backup)
        {
            // The checkbox is set before pressing save, so the save reads the chosen backup mode.
            Ui.Find<CheckBox>(frm, "chk_Back").Checked = backup;
            // The first box is answered Yes and the second OK; the OK box must carry the success
            // text.
            Ui.Run(() => Ui.Find<Button>(frm, "btn_Save").PerformClick(), Ui.Answer("Yes"), Ui.Answer());
            Assert.Equal("記録シートファイルに登録しました。", Ui.Messages.Last());
        }

        [Fact]
        public void 登録した記録シートファイルを開くと全種類の設定値を復元する()
        {
            // TempDir gives a new empty folder, so the record file does not exist before the first
            // save.
            string rec = Path.Combine(Ui.TempDir(), "継承シート.xlsx");
            FrmMain frm = Ui.StartMain(rec);
            try
            {
                SetAll(frm);
                Save(frm, false);
            }
            finally
            {
                // Ui.Close sets discardChanges, so closing never stops at the unsaved prompt even
                // if the save failed.
                Ui.Close(frm);
            }

            // The second form starts without arguments, so the file is loaded only through
            // btn_Open and the file dialog.
            frm = Ui.StartMain();
            try
            {
                Ui.Run(() => Ui.Find<Button>(frm, "btn_Open").PerformClick(), Ui.Choose(rec));
                ClsAttribInfo attribInfo = Jobs.Attrib(frm);

                ClsConfType1ConfValue v1 = (ClsConfType1ConfValue)attribInfo.GetConfValue("UI0001");
                Assert.True(v1.GetSetStatus());
                // CM0000001 was never typed by SetAll, yet it must come back as a 22-character
                // value.
                Assert.Equal(22, v1.GetItemConfValue("CM0000001").Length);
                Assert.Equal("テスト業務", v1.GetItemConfValue("CM0000003"));
                Assert.Equal("2026/03/31", v1.GetItemConfValue("CM0000009"));
                Assert.Equal(1, v1.GetInDefDataSelIndex(1));
                Assert.Equal(1, v1.GetInDefDataSelIndex(2));

                ClsConfType2ConfValueSub v2 = ((ClsConfType2ConfValue)attribInfo.GetConfValue("UI0002")).GetConfValueSub("地質調査", 1);
                Assert.Equal("測線1", v2.GetConfValueTitle(0));
                Assert.Equal("物理探査A", v2.GetItemConfValue(0, "SV0000001"));
                Assert.Equal("120.5", v2.GetItemConfValue(0, "SV0000008"));

                // Types 1 and 2 are looked up by Conf_ID string, while types 3 to 8 use the
                // ConfType enum.
                Assert.Equal("B", ((ClsConfType3ConfValue)attribInfo.GetConfValue(ClsComLib.ConfType.Type3)).GetConfValue("1-1-2-1"));

                ClsConfType4ConfValue v4 = (ClsConfType4ConfValue)attribInfo.GetConfValue(ClsComLib.ConfType.Type4);
                Assert.Equal("第1回", v4.GetConfValueTitle(0));
                // The row-1 check mark set in SetAll is stored under the key of the first type-4
                // definition entry.
                Assert.Equal("☑", v4.GetConfValue(0, ((ClsConfType4InDef)attribInfo.GetConfInfoData(Jobs.TYPE4).InDefObj).GetConfType4InDef()[0].ConfType4Key));

                Assert.Equal("地質モデルA", ((ClsConfType5ConfValue)attribInfo.GetConfValue(ClsComLib.ConfType.Type5)).GetConfValueData(0).Name);

                ClsConfType6ConfValue v6 = (ClsConfType6ConfValue)attribInfo.GetConfValue(ClsComLib.ConfType.Type6);
                Assert.Equal("検査1", v6.GetConfValueTitle(0));
                Assert.Equal("ボーリングデータ", v6.GetItemConfValue(0, "IN0000001"));

                ClsConfType7ConfValue v7 = (ClsConfType7ConfValue)attribInfo.GetConfValue(ClsComLib.ConfType.Type7);
                Assert.Equal("照査 太郎", v7.GetConfValueVerifyPerson());
                Assert.Equal("2026/02/01", v7.GetConfValueVerifyPersonDate());

                ClsConfType8ConfValue v8 = (ClsConfType8ConfValue)attribInfo.GetConfValue(ClsComLib.ConfType.Type8);
                Assert.Equal("発注機関A", v8.GetConfValue(3));
                Assert.Equal("テスト業務", v8.GetConfValue(1));
            }
            finally
            {
                Ui.Close(frm);
            }
        }

        [Fact]
        public void 起動時の引数がファイル名だけなら実行ファイルのフォルダの記録シートとプロジェクト情報連携ファイルを読む()
        {
            // The file is created in BaseDir, which every test shares, so a GUID keeps the name
            // unique; it is removed in the outer finally.
            string name = "継承シート_" + Guid.NewGuid().ToString("N") + ".xlsx";
            string rec = Path.Combine(Ui.BaseDir, name);
            // The link file name is the record path without ".xlsx" plus "_prj.txt";
            // "継承シート_x.xlsx" gives "継承シート_x_prj.txt".
            string link = rec.Substring(0, rec.Length - ".xlsx".Length) + "_prj.txt";
            try
            {
                // Only a bare file name is passed; the assertion below checks that the file was
                // created in BaseDir.
                FrmMain frm = Ui.StartMain(name);
                try
                {
                    Jobs.SetType1(frm, TYPE1_VALUES);
                    Save(frm, false);
                }
                finally
                {
                    Ui.Close(frm);
                }
                Assert.True(File.Exists(rec));

                // Writes ten placeholder lines and then three more, in Shift_JIS. The coordinate
                // value asserted later is the twelfth line.
                File.WriteAllLines(link, Enumerable.Range(1, 10).Select(i => "項目" + i).Concat(new[] { "日本測地系２０１１", "平面直角座標系Ⅸ系", "東京湾平均海面" }),
                                   Encoding.GetEncoding("Shift_JIS"));
                // The second start uses the same bare name, now with both the record and the link
                // file present.
                frm = Ui.StartMain(name);
                try
                {
                    Assert.Equal("テスト業務", ((ClsConfType1ConfValue)Jobs.Attrib(frm).GetConfValue("UI0001")).GetItemConfValue("CM0000003"));
                    Assert.True(Ui.Get<ClsProjectInfo>(frm, "projectInfo").IsProjectInfoLink());
                    Assert.Equal("平面直角座標系Ⅸ系", Ui.Get<ClsProjectInfo>(frm, "projectInfo").GetProjectInfoLinkValue(ClsProjectInfo.COM_ITEM_ID_COORDINATE));
                    // Opening an existing record starts with the backup checkbox ticked and the
                    // TYPE1 panel enabled.
                    Assert.True(Ui.Find<CheckBox>(frm, "chk_Back").Checked);
                    Assert.True(Jobs.Usr(frm, Jobs.TYPE1).Enabled);
                }
                finally
                {
                    Ui.Close(frm);
                }
            }
            finally
            {
                // These files sit in BaseDir rather than a temp folder, so they are deleted here
                // whether or not the asserts pass.
                File.Delete(rec);
                File.Delete(link);
            }
        }

        [Fact]
        public void 新規作成と開くはxlsx以外と既存のファイル名を受け付けない()
        {
            string dir = Ui.TempDir();
            string exists = Path.Combine(dir, "既存.xlsx");
            // Only the existence of this empty file matters; its content is never read.
            File.WriteAllText(exists, "");
            FrmMain frm = Ui.StartMain();
            try
            {
                // Each rejected name is expected to show one message box, answered OK. The form's
                // recSheetFile stays "".
                Ui.Run(() => Ui.Find<Button>(frm, "btn_New").PerformClick(), Ui.Choose(Path.Combine(dir, "記録.txt")), Ui.Answer());
                Ui.Run(() => Ui.Find<Button>(frm, "btn_New").PerformClick(), Ui.Choose(exists), Ui.Answer());
                Ui.Run(() => Ui.Find<Button>(frm, "btn_Open").PerformClick(), Ui.Choose(Path.Combine(dir, "記録.csv")), Ui.Answer());
                // The messages must appear in the same order as the three attempts.
                Assert.Equal(new[]
                {
                    "記録シートファイルはExcelファイル(*.xlsx)を指定してください。",
                    "指定されたファイル名 ( 既存.xlsx ) は既に存在します。" + Environment.NewLine + "別のファイル名を指定してください。",
                    "記録シートファイルはExcelファイル(*.xlsx)を指定してください。",
                }, Ui.Messages);
                Assert.Equal("", Ui.Get<string>(frm, "recSheetFile"));

                // No Answer handler is given: a valid new name must show no message, or Ui.Run
                // fails on an unexpected form.
                Ui.Run(() => Ui.Find<Button>(frm, "btn_New").PerformClick(), Ui.Choose(Path.Combine(dir, "新規.xlsx")));
                Assert.Equal(Path.Combine(dir, "新規.xlsx"), Ui.Get<string>(frm, "recSheetFile"));
                // The backup checkbox is hidden for a newly created file.
                Assert.False(Ui.Find<CheckBox>(frm, "chk_Back").Visible);
            }
            finally
            {
                Ui.Close(frm);
            }
        }

        [Fact]
        public void 登録はバックアップを作ってから記録シートファイルを書き込む()
        {
            string dir = Ui.TempDir();
            string rec = Path.Combine(dir, "記録.xlsx");
            FrmMain frm = Ui.StartMain(rec);
            try
            {
                Jobs.SetType1(frm, TYPE1_VALUES);
                Save(frm, false);
                // After the first save without backup, the folder holds only the record itself.
                Assert.Single(Directory.GetFiles(dir));
                Assert.True(Ui.Find<CheckBox>(frm, "chk_Back").Checked);

                Save(frm, true);
                // The pattern needs the underscore, so the record 記録.xlsx is not counted; the
                // single match must end in 17 digits.
                string[] backups = Directory.GetFiles(dir, "記録_*.xlsx");
                Assert.Single(backups);
                Assert.Matches(@"記録_\d{17}\.xlsx$", backups[0]);
            }
            finally
            {
                Ui.Close(frm);
            }
        }

        [Fact]
        public void 基本情報が未設定なら登録も他の設定も受け付けない()
        {
            string rec = Path.Combine(Ui.TempDir(), "記録.xlsx");
            FrmMain frm = Ui.StartMain(rec);
            try
            {
                // With basic info unset, save shows one message and nothing else. Pressing the
                // TYPE4 menu button shows the same text.
                Ui.Run(() => Ui.Find<Button>(frm, "btn_Save").PerformClick(), Ui.Answer());
                Ui.Run(() => Jobs.Menu(frm, Jobs.TYPE4), Ui.Answer());
                Assert.Equal(new[] { "基本情報が設定されていません。", "基本情報が設定されていません。" }, Ui.Messages);
                // The record file was never written.
                Assert.False(File.Exists(rec));
            }
            finally
            {
                Ui.Close(frm);
            }
        }

        [Fact]
        public void 確定後に登録せず終了すると確認する()
        {
            string rec = Path.Combine(Ui.TempDir(), "記録.xlsx");
            FrmMain frm = Ui.StartMain(rec);
            try
            {
                Jobs.SetType1(frm, TYPE1_VALUES);
                // Drops the message recorded by SetType1's Yes answer, so only the exit prompts
                // are counted.
                Ui.Messages.Clear();
                // Answering No to the End button keeps the form open. Closing the form directly at
                // 427 must show the same prompt.
                Ui.Run(() => Ui.Find<Button>(frm, "btn_End").PerformClick(), Ui.Answer("No"));
                Assert.True(frm.Visible);
                Ui.Run(() => frm.Close(), Ui.Answer("No"));
                Assert.True(frm.Visible);
                Assert.Equal(2, Ui.Messages.Count);
                Assert.All(Ui.Messages, m => Assert.Equal("確定後の設定内容が記録シートファイルに登録されていません。" + Environment.NewLine + "終了してよろしいですか？", m));

                Ui.Run(() => Ui.Find<Button>(frm, "btn_End").PerformClick(), Ui.Answer("Yes"));
                // After Yes, either a disposed or a hidden form is accepted.
                Assert.True(frm.IsDisposed || !frm.Visible);
            }
            finally
            {
                Ui.Close(frm);
            }
        }
    }
}
