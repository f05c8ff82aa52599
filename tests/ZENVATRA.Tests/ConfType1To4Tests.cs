/*
 * UI-driven xUnit tests for the setting types 1 to 4. Each test starts the main form, opens the
 * matching setting dialog, enters data and confirms. The first assertions check the values stored
 * in the attribute object and the shared confStatus. The other assertions check the ordered list
 * of messages shown for each rejected attempt. Inputs are often cumulative: each retry repairs the
 * last error and brings in the next one, so each message appears exactly once and in a fixed
 * order. Every test closes the main form in finally, so a failing assertion does not leave it
 * open.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace ZENVATRA.Tests
{
    /// <summary>
    /// 設定：種類1（基本情報）～種類4（成果チェック）
    /// </summary>
    public class ConfType1To4Tests
    {
        /// <summary>
        /// This is the 64-character alphabet of IFC compressed GUIDs. Twenty-two characters of 6
        /// bits each hold 132 bits, which is enough for a 128-bit GUID. The assertions below check
        /// that shape.
        /// </summary>
        private const string IFC_CHARS = "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz_$";

        [Fact]
        public void 種類1_新規作成した記録シートで確定すると管理Noを採番して値を記録する()
        {
            string dir = Ui.TempDir();
            // The file sits in the same folder as the record sheet, so the later existence check
            // on BS0000006 finds it. The next test shows a missing file being rejected.
            File.WriteAllText(Path.Combine(dir, "設計.xml"), "<a/>");
            FrmMain frm = Ui.StartMain();
            try
            {
                Ui.Run(() => Ui.Find<Button>(frm, "btn_New").PerformClick(), Ui.Choose(Path.Combine(dir, "記録.xlsx")));
                // The values cover full-width digits, decimals, a choice label and a check mark.
                // "１２３" goes into the same item that rejects "12a" in the next test, so full-width
                // digits pass its integer check.
                Jobs.SetType1(frm, new Dictionary<string, string>
                {
                    { "CM0000003", "テスト業務" }, { "BS0000003", "１２３" }, { "BS0000004", "60.5" }, { "BS0000005", "12.345" },
                    { "BS0000006", "設計.xml" }, { "BS0000010", "高い(High)" }, { "BS0000011", "☑" },
                });
                // UI0001 is the key under which the type-1 value is stored in the attribute
                // object.
                ClsConfType1ConfValue value = (ClsConfType1ConfValue)Jobs.Attrib(frm).GetConfValue("UI0001");
                string id = value.GetItemConfValue("CM0000001");
                Assert.Equal(22, id.Length);
                Assert.All(id, c => Assert.Contains(c, IFC_CHARS));
                Assert.True(value.GetSetStatus());
                // The full-width digits are stored exactly as typed, not converted to half-width.
                Assert.Equal("１２３", value.GetItemConfValue("BS0000003"));
                Assert.Equal("設計.xml", value.GetItemConfValue("BS0000006"));
                // This is the flag the type-1 control's OK handler sets.
                Assert.True(Ui.Get<ClsConfStatus>(frm, "confStatus").ConfFlag);

                //  別の新規の記録シートでは別の管理No.
                Ui.Run(() => Ui.Find<Button>(frm, "btn_New").PerformClick(), Ui.Answer("Yes"), Ui.Choose(Path.Combine(dir, "記録2.xlsx")));
                // Only the business name is set this time. That is enough for a confirm, because
                // the name is the required item shown in the next test.
                Jobs.SetType1(frm, new Dictionary<string, string> { { "CM0000003", "別業務" } });
                string id2 = ((ClsConfType1ConfValue)Jobs.Attrib(frm).GetConfValue("UI0001")).GetItemConfValue("CM0000001");
                Assert.Equal(22, id2.Length);
                // Each new record sheet gets its own management number, not a reused one.
                Assert.NotEqual(id, id2);
            }
            finally
            {
                Ui.Close(frm);
            }
        }

        [Fact]
        public void 種類1_必須の未入力と型の誤りは確定時に知らせる()
        {
            string dir = Ui.TempDir();
            FrmMain frm = Ui.StartMain(Path.Combine(dir, "記録.xlsx"));
            try
            {
                // The four attempts build on each other. The first, with nothing entered, fails on
                // the business name. The second sets the name but puts "12a" in an integer item.
                // The third clears that item and enters a date with an invalid month and day. The
                // fourth clears the date and points BS0000006 at a file that does not exist. Each
                // attempt draws exactly one message, and the dialog is then cancelled.
                Ui.Run(() => Ui.Find<Button>(Jobs.Usr(frm, Jobs.TYPE1), "btn_SetValue").PerformClick(),
                    Jobs.Type1(new Dictionary<string, string>()), Ui.Answer(),
                    Jobs.Type1(new Dictionary<string, string> { { "CM0000003", "業務" }, { "BS0000003", "12a" } }), Ui.Answer(),
                    Jobs.Type1(new Dictionary<string, string> { { "BS0000003", "" }, { "CM0000008", "2026/13/40" } }), Ui.Answer(),
                    Jobs.Type1(new Dictionary<string, string> { { "CM0000008", "" }, { "BS0000006", "無い.xml" } }), Ui.Answer(),
                    Ui.Dialog<Form>(null, "btn_Cancel"));
                // The comparison is exact, including the blank line and the two format hints in
                // the date message.
                Assert.Equal(new[]
                {
                    "業務名が未設定です。",
                    "延長(m)は整数の値を入力してください。",
                    "業務期間（開始）は日付又は日時を入力してください。" + Environment.NewLine + Environment.NewLine + "日付 : yyyy/MM/dd形式" + Environment.NewLine + "日時 : yyyy/MM/dd HH:mm:ss形式",
                    "設計図書のファイルが存在しません。",
                }, Ui.Messages);
                // After the rejected confirms and the cancel, nothing counts as set.
                Assert.False(((ClsConfType1ConfValue)Jobs.Attrib(frm).GetConfValue("UI0001")).GetSetStatus());
            }
            finally
            {
                Ui.Close(frm);
            }
        }

        [Fact]
        public void 種類1_プロジェクト情報連携ファイルの測地系などを初期値にし更新ボタンで読み直す()
        {
            string dir = Ui.TempDir();
            string link = Path.Combine(dir, "記録_prj.txt");
            // The link file has 13 lines. Index 10 becomes the initial value of CM0000010, and
            // index 11 becomes the initial value of CM0000011.
            string[] lines = Enumerable.Range(1, 10).Select(i => "項目" + i).Concat(new[] { "日本測地系２０１１", "平面直角座標系Ⅸ系", "東京湾平均海面" }).ToArray();
            File.WriteAllLines(link, lines, Encoding.GetEncoding("Shift_JIS"));
            FrmMain frm = Ui.StartMain(Path.Combine(dir, "記録.xlsx"));
            try
            {
                string before = null, after = null;
                Ui.Run(() => Ui.Find<Button>(Jobs.Usr(frm, Jobs.TYPE1), "btn_SetValue").PerformClick(), Ui.Dialog<FrmConfType1Set>(f =>
                {
                    DataGridView dgv = Ui.Find<DataGridView>(f, "dgv_List");
                    before = Jobs.GridValue(dgv, Jobs.VALUE_COL_1_2, "CM0000010");
                    Assert.True(Ui.Find<Button>(f, "btn_Update").Visible);
                    // Index 11 is the 12th line. After it is rewritten, Update must reread the
                    // file so that CM0000011 shows the new text.
                    lines[11] = "平面直角座標系Ⅷ系";
                    File.WriteAllLines(link, lines, Encoding.GetEncoding("Shift_JIS"));
                    Ui.Find<Button>(f, "btn_Update").PerformClick();
                    after = Jobs.GridValue(dgv, Jobs.VALUE_COL_1_2, "CM0000011");
                }, "btn_Cancel"));
                Assert.Equal("日本測地系２０１１", before);
                // The earlier read checks the initial value and this one checks the value after
                // the update, so both the first load and the reload are covered.
                Assert.Equal("平面直角座標系Ⅷ系", after);
            }
            finally
            {
                Ui.Close(frm);
            }
        }

        [Fact]
        public void 種類1_事業定義を切り替えると入力区分を選んだ定義から決める()
        {
            // Only the definition workbook cell at row 8, column 15 is changed to InputRequired.
            // This makes the two selectable definitions differ for CM0000005.
            FrmMain frm = Jobs.StartWithDefinition(book => book.Worksheet("入力定義_種類1_2").Cell(8, 15).SetValue("InputRequired"),
                                                   Path.Combine(Ui.TempDir(), "記録.xlsx"));
            try
            {
                object required = null, input = null;
                Ui.Run(() => Ui.Find<Button>(Jobs.Usr(frm, Jobs.TYPE1), "btn_SetValue").PerformClick(), Ui.Dialog<FrmConfType1Set>(f =>
                {
                    DataGridView dgv = Ui.Find<DataGridView>(f, "dgv_List");
                    Ui.Find<ComboBox>(f, "cmb_Level1_2").SelectedIndex = 1;
                    // Column 9 of the grid holds the item's input class. It is read after each
                    // combo change to show that it follows the selected definition.
                    required = Jobs.GridRow(dgv, "CM0000005").Cells[9].Value;
                    Ui.Find<ComboBox>(f, "cmb_Level1_2").SelectedIndex = 0;
                    input = Jobs.GridRow(dgv, "CM0000005").Cells[9].Value;
                }, "btn_Cancel"));
                // Index 1 picks the edited definition, so CM0000005 becomes required. Going back
                // to index 0 restores plain Input.
                Assert.Equal(ClsComLib.ItemInputClass.InputRequired, required);
                Assert.Equal(ClsComLib.ItemInputClass.Input, input);
            }
            finally
            {
                Ui.Close(frm);
            }
        }

        [Fact]
        public void 種類2_階層を選び複数のデータ列を確定すると参照項目も記録する()
        {
            string dir = Ui.TempDir();
            FrmMain frm = Jobs.StartWithType1(Path.Combine(dir, "記録.xlsx"));
            try
            {
                // A type-5 sheet is confirmed first with one model value. This gives the type-2
                // data a sheet to refer to, which IsUsedConfType5 checks below.
                Jobs.Open(frm, Jobs.TYPE5, Ui.Dialog<FrmConfType5Set>(f => Ui.Get<TextBox>(Jobs.Type5Sheet(f, 0), "txt_ItemValue_3").Text = "地質モデルA"), Ui.Answer("Yes"));
                Jobs.Menu(frm, Jobs.TYPE2_1);
                Control usr = Jobs.Usr(frm, Jobs.TYPE2_1);
                // The level-1 choice comes first. Choosing the level-2 entry is what opens the
                // type-2 dialog.
                Jobs.Choose(usr, "Level1_0");
                Ui.Run(() => Jobs.Choose(usr, "Level2_0"), Ui.Dialog<FrmConfType2Set>(f =>
                {
                    DataGridView dgv = Ui.Find<DataGridView>(f, "dgv_List");
                    // SV0000002 arrives prefilled with the business name from the type-1 setup.
                    // That is the referenced item recorded later.
                    Assert.Equal("テスト業務", Jobs.GridValue(dgv, Jobs.VALUE_COL_1_2, "SV0000002"));
                    Ui.Find<Button>(f, "btn_AddCol").PerformClick();
                    // After AddCol there are two data columns, VALUE_COL_1_2 and the one next to
                    // it. Each gets a title and the same set of items.
                    for (int col = Jobs.VALUE_COL_1_2; col <= Jobs.VALUE_COL_1_2 + 1; col++)
                    {
                        dgv.Rows[0].Cells[col].Value = "B-" + col;
                        Jobs.SetGrid(dgv, col, new Dictionary<string, string>
                        {
                            { "SV0000001", "調査" + col }, { "SV0000003", "1" }, { "SV0000005", "2026/04/01" }, { "SV0000006", "3" },
                            { "SV0000007", "25.5" }, { "SV0000011", "https://example.jp/b" },
                        });
                    }
                }), Ui.Answer("Yes"));

                ClsConfType2ConfValueSub sub = ((ClsConfType2ConfValue)Jobs.Attrib(frm).GetConfValue("UI0002")).GetConfValueSub("地質調査", 0);
                Assert.Equal(2, sub.GetConfValueDataCount());
                // Index 1 reads "B-11" and "調査11", which shows that the second data column is grid
                // column 11. Data index 0 is therefore column 10.
                Assert.Equal("B-11", sub.GetConfValueTitle(1));
                Assert.Equal("調査11", sub.GetItemConfValue(1, "SV0000001"));
                // The referenced business name is recorded for data column 0 even though the test
                // never typed it.
                Assert.Equal("テスト業務", sub.GetItemConfValue(0, "SV0000002"));
                Assert.True(((ClsConfType2ConfValue)Jobs.Attrib(frm).GetConfValue("UI0002")).IsUsedConfType5());
                // Confirming type 2 replaces the status type set by the type-1 setup with Type2.
                Assert.Equal(ClsComLib.ConfType.Type2, Ui.Get<ClsConfStatus>(frm, "confStatus").ConfType);
            }
            finally
            {
                Ui.Close(frm);
            }
        }

        [Fact]
        public void 種類2_見出しと必須の未入力とURLの誤りは確定時に知らせる()
        {
            string dir = Ui.TempDir();
            FrmMain frm = Jobs.StartWithType1(Path.Combine(dir, "記録.xlsx"));
            try
            {
                Jobs.Menu(frm, Jobs.TYPE2_1);
                Control usr = Jobs.Usr(frm, Jobs.TYPE2_1);
                Jobs.Choose(usr, "Level1_0");
                // There are three cumulative attempts. An empty title fails on the heading. Title
                // B-1 fails on the missing SV0000001. Filling SV0000001 with an ftp address in
                // SV0000011 fails on the URL. The dialog is then cancelled.
                Ui.Run(() => Jobs.Choose(usr, "Level2_0"),
                    Jobs.Type2("", new Dictionary<string, string>()), Ui.Answer(),
                    Jobs.Type2("B-1", new Dictionary<string, string>()), Ui.Answer(),
                    Jobs.Type2("B-1", new Dictionary<string, string> { { "SV0000001", "調査" }, { "SV0000011", "ftp://example.jp" } }), Ui.Answer(),
                    Ui.Dialog<Form>(null, "btn_Cancel"));
                // An https address passes in the previous test, while the ftp one here is rejected
                // with the URL message.
                Assert.Equal(new[] { "見出しが未設定です。", "調査件名が未設定です。", "公開サイトはURLを入力してください。" }, Ui.Messages);
                // Cancelling after the failed confirms leaves this level-2 entry unconfigured.
                Assert.False(((ClsConfType2ConfValue)Jobs.Attrib(frm).GetConfValue("UI0002")).IsLevel2Configured("地質調査", 0));
            }
            finally
            {
                Ui.Close(frm);
            }
        }

        [Fact]
        public void 種類3_調査基準を選びランクを確定し再度押すと解除する()
        {
            string dir = Ui.TempDir();
            FrmMain frm = Jobs.StartWithType1(Path.Combine(dir, "記録.xlsx"));
            try
            {
                Jobs.Menu(frm, Jobs.TYPE3);
                Control usr = Jobs.Usr(frm, Jobs.TYPE3);
                Jobs.Choose(usr, "Geology_1");
                // The first confirm with no rank chosen is refused. In the reopened dialog, A and
                // then C are clicked, so C is the rank in effect at the Yes confirm.
                Ui.Run(() => Jobs.Choose(usr, "Survey1_0"), Ui.Dialog<FrmConfType3Set>(null), Ui.Answer(),
                    Ui.Dialog<FrmConfType3Set>(f =>
                    {
                        Ui.Find<RadioButton>(f, "rdo_Rank_A").PerformClick();
                        Ui.Find<RadioButton>(f, "rdo_Rank_C").PerformClick();
                    }), Ui.Answer("Yes"));
                ClsConfType3ConfValue value = (ClsConfType3ConfValue)Jobs.Attrib(frm).GetConfValue(ClsComLib.ConfType.Type3);
                // Key "2-1-1" belongs to the Survey1_0 item chosen under Geology_1.
                Assert.Equal("C", value.GetConfValue("2-1-1"));

                LinkLabel lnk = Ui.Find<LinkLabel>(usr, "lnk_Survey1_0");
                // The same item's link is raised again. Clicking the already-chosen rank C and
                // answering Yes clears the stored rank.
                Ui.Run(() => Ui.Call(lnk, "OnLinkClicked", new LinkLabelLinkClickedEventArgs(lnk.Links[0])),
                    Ui.Dialog<FrmConfType3Set>(f => Ui.Find<RadioButton>(f, "rdo_Rank_C").PerformClick()), Ui.Answer("Yes"));
                Assert.Equal(new[] { "性能基準ランクを選択してください。", "品質評価を確定します。" + Environment.NewLine + "よろしいですか？",
                                     "確定されていた品質評価を解除します。" + Environment.NewLine + "よろしいですか？" }, Ui.Messages);
                // The release leaves an empty string, not null. This is the same object read
                // earlier, now cleared.
                Assert.Equal("", value.GetConfValue("2-1-1"));

                //  下の階層のチェックを付けて外すと、設定のない上の階層は赤のまま（設定済みの青にしない）
                Jobs.Choose(usr, "Geology_0");
                // Checking and then unchecking a child leaves its parent with no setting. The
                // parent link must stay red and not turn to the configured colour.
                Ui.Find<CheckBox>(usr, "chk_Survey1_0").Checked = true;
                Ui.Find<CheckBox>(usr, "chk_Survey1_0").Checked = false;
                Assert.Equal(Color.Red, Ui.Find<LinkLabel>(usr, "lnk_Geology_0").LinkColor);
                Jobs.Choose(usr, "Survey1_1");
                Ui.Find<CheckBox>(usr, "chk_Survey2_0").Checked = true;
                Ui.Find<CheckBox>(usr, "chk_Survey2_0").Checked = false;
                Assert.Equal(Color.Red, Ui.Find<LinkLabel>(usr, "lnk_Survey1_1").LinkColor);
            }
            finally
            {
                Ui.Close(frm);
            }
        }

        [Fact]
        public void 種類4_データ列を追加削除しチェックを確定する()
        {
            string dir = Ui.TempDir();
            FrmMain frm = Jobs.StartWithType1(Path.Combine(dir, "記録.xlsx"));
            try
            {
                Jobs.Open(frm, Jobs.TYPE4, Ui.Dialog<FrmConfType4Set>(f =>
                {
                    DataGridView dgv = Ui.Find<DataGridView>(f, "dgv_List");
                    // Two AddCol clicks leave three data columns, grid columns 5 to 7. Deleting
                    // the current column 7 leaves two, as the count asserted below shows.
                    Ui.Find<Button>(f, "btn_AddCol").PerformClick();
                    Ui.Find<Button>(f, "btn_AddCol").PerformClick();
                    dgv.CurrentCell = dgv.Rows[0].Cells[7];
                }, "btn_DelCol"), Ui.Answer("Yes"), Ui.Dialog<FrmConfType4Set>(f =>
                {
                    DataGridView dgv = Ui.Find<DataGridView>(f, "dgv_List");
                    dgv.Rows[0].Cells[5].Value = "第1回";
                    dgv.Rows[0].Cells[6].Value = "第2回";
                    //  データ行のキー操作（CHECK1）
                    dgv.CurrentCell = dgv.Rows[1].Cells[5];
                    Ui.Call(f, "Dgv_List_KeyDown", dgv, new KeyEventArgs(Keys.Delete));
                    //  クリックで ☐ → ☑ → －
                    Ui.Call(f, "Dgv_List_CellClick", dgv, new DataGridViewCellEventArgs(5, 1));
                    Ui.Call(f, "Dgv_List_CellClick", dgv, new DataGridViewCellEventArgs(6, 2));
                    Ui.Call(f, "Dgv_List_CellClick", dgv, new DataGridViewCellEventArgs(6, 2));
                    // Setting the cell value directly also counts. It gives data column 1 its own
                    // ☑ on the first definition row.
                    dgv.Rows[1].Cells[6].Value = "☑";
                }), Ui.Answer("Yes"));
                ClsConfType4ConfValue value = (ClsConfType4ConfValue)Jobs.Attrib(frm).GetConfValue(ClsComLib.ConfType.Type4);
                List<ClsConfType4InDefData> inDef = ((ClsConfType4InDef)Jobs.Attrib(frm).GetConfInfoData(Jobs.TYPE4).InDefObj).GetConfType4InDef();
                Assert.Equal(2, value.GetConfValueDataCount());
                Assert.Equal("第2回", value.GetConfValueTitle(1));
                // Grid row r maps to inDef[r - 1] and grid column c maps to data column c - 5. So
                // cell (5, 1) is data 0, inDef[0], and cell (6, 2) is data 1, inDef[1].
                Assert.Equal("☑", value.GetConfValue(0, inDef[0].ConfType4Key));
                Assert.Equal("－", value.GetConfValue(1, inDef[1].ConfType4Key));
                Assert.Equal(new[] { "カレントのデータ列を削除します。" + Environment.NewLine + "よろしいですか？", "成果チェックを確定します。" + Environment.NewLine + "よろしいですか？" }, Ui.Messages);
            }
            finally
            {
                Ui.Close(frm);
            }
        }

        [Fact]
        public void 種類4_見出しの未入力とチェックなしは確定時に知らせる()
        {
            string dir = Ui.TempDir();
            FrmMain frm = Jobs.StartWithType1(Path.Combine(dir, "記録.xlsx"));
            try
            {
                // The first confirm, with nothing entered, fails on the heading. The second has a
                // title but no checks and fails on the check rule. The dialog is then cancelled.
                Jobs.Open(frm, Jobs.TYPE4, Ui.Dialog<FrmConfType4Set>(null), Ui.Answer(),
                    Ui.Dialog<FrmConfType4Set>(f => Ui.Find<DataGridView>(f, "dgv_List").Rows[0].Cells[5].Value = "第1回"), Ui.Answer(),
                    Ui.Dialog<Form>(null, "btn_Cancel"));
                Assert.Equal(new[] { "見出しが未設定です。", "チェックされているデータ種類がありません。" }, Ui.Messages);
                // The rejected confirms store no data column.
                Assert.Equal(0, ((ClsConfType4ConfValue)Jobs.Attrib(frm).GetConfValue(ClsComLib.ConfType.Type4)).GetConfValueDataCount());
            }
            finally
            {
                Ui.Close(frm);
            }
        }
    }
}
