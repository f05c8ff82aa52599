/*
 * UI-driven xUnit tests for setting types 5 to 8 and their link with the type-1 basic information.
 * The tests drive the type-5 sheet editor through adding and deleting sheets, image import, saving
 * and reloading. They check per-sheet validation messages and refuse to delete a sheet that type 2
 * refers to. The type-6 and type-7 tests walk through cumulative retries until the confirm is
 * accepted. The type-8 test checks that type-1 values are copied into type 8 and that edits made
 * in type 8 are written back to type 1.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace ZENVATRA.Tests
{
    /// <summary>
    /// 設定：種類5（モデル情報）～種類8（プロジェクト情報）と基本情報との連携
    /// </summary>
    public class ConfType5To8Tests
    {
        [Fact]
        public void 種類5_シートの追加削除と概要図とその他を確定し登録後に開くと復元する()
        {
            string dir = Ui.TempDir();
            string rec = Path.Combine(dir, "記録.xlsx");
            string image = Path.Combine(dir, "概要図.png");
            // The 120×80 bitmap becomes the overview image. Its width is checked after the import.
            using (Bitmap bmp = new Bitmap(120, 80))
            {
                Graphics.FromImage(bmp).Clear(Color.SteelBlue);
                bmp.Save(image, System.Drawing.Imaging.ImageFormat.Png);
            }
            FrmMain frm = Jobs.StartWithType1(rec);
            try
            {
                Jobs.Open(frm, Jobs.TYPE5,
                    Ui.Dialog<FrmConfType5Set>(f =>
                    {
                        UsrConfType5SetValue sheet = Jobs.Type5Sheet(f, 0);
                        Ui.Get<TextBox>(sheet, "txt_ItemValue_1").Text = "地層";
                        // The full-width, unpadded date is stored as half-width, zero-padded
                        // yyyy/MM/dd, as the CreatedDate assertion shows.
                        Ui.Get<TextBox>(sheet, "txt_ItemValue_4").Text = "２０２６/５/１";
                        Ui.Get<TextBox>(sheet, "txt_ItemValue_8").Text = "0.5";
                        // Option index 1 of item 11 maps to WithProcessing.
                        Ui.Get<RadioButton[]>(sheet, "rdo_ItemValue_11")[1].PerformClick();
                        Ui.Get<RadioButton[]>(sheet, "rdo_ItemValue_13")[0].PerformClick();
                        // Picking option 3 after option 0 leaves ModelType.other selected. This
                        // enables the free-text box for the other model type.
                        Ui.Get<RadioButton[]>(sheet, "rdo_ItemValue_13")[3].PerformClick();
                        Assert.True(Ui.Get<TextBox>(sheet, "txt_ItemValue_13other").Enabled);
                        Ui.Get<TextBox>(sheet, "txt_ItemValue_13other").Text = "ボクセル";
                        Ui.Get<Button>(sheet, "btn_ImageSelect").PerformClick();
                    }, "btn_AddSheet"),
                    Ui.Choose(image),
                    Ui.Dialog<FrmConfType5Set>(f => Ui.Get<TextBox>(Jobs.Type5Sheet(f, 1), "txt_ItemValue_1").Text = "削除するシート", "btn_DelSheet"),
                    Ui.Answer("Yes"),
                    Ui.Dialog<FrmConfType5Set>(f => Assert.Equal(1, Ui.Find<TabControl>(f, "tab_ValuePageFrm").TabCount)),
                    Ui.Answer("Yes"));
                ClsConfType5ConfValue value = (ClsConfType5ConfValue)Jobs.Attrib(frm).GetConfValue(ClsComLib.ConfType.Type5);
                Assert.Equal(1, value.GetConfValueSheetNoCount());
                ClsConfType5ConfValueData data = value.GetConfValueData(0);
                Assert.Equal("2026/05/01", data.CreatedDate);
                Assert.Equal(ClsConfType5Com.Processing.WithProcessing, data.Processing);
                Assert.Equal(ClsConfType5Com.ModelType.other, data.ModelType);
                Assert.Equal("ボクセル", data.ModelTypeOther);
                Assert.Equal(120, data.ModelOverview.Width);
                // The delete prompt numbers sheets from 1, so the sheet at index 1 is called sheet
                // No 2.
                Assert.Equal("表示しているシート(シートNo : 2)を削除します。" + Environment.NewLine + "よろしいですか？", Ui.Messages[0]);

                Ui.Find<CheckBox>(frm, "chk_Back").Checked = false;
                // With chk_Back cleared, the save is followed by the check that no
                // ModelOverview_1.jpg file is left in the base folder.
                Ui.Run(() => Ui.Find<Button>(frm, "btn_Save").PerformClick(), Ui.Answer("Yes"), Ui.Answer());
                Assert.False(File.Exists(Path.Combine(Ui.BaseDir, "ModelOverview\\ModelOverview_1.jpg")));
            }
            finally
            {
                Ui.Close(frm);
            }

            // The record is reopened in a fresh main form. Target and the overview image come back
            // without a ModelOverview folder in the base folder.
            frm = Ui.StartMain(rec);
            try
            {
                ClsConfType5ConfValueData data = ((ClsConfType5ConfValue)Jobs.Attrib(frm).GetConfValue(ClsComLib.ConfType.Type5)).GetConfValueData(0);
                Assert.Equal("地層", data.Target);
                Assert.NotNull(data.ModelOverview);
                Assert.False(Directory.Exists(Path.Combine(Ui.BaseDir, "ModelOverview")));
                Jobs.Open(frm, Jobs.TYPE5, Ui.Dialog<FrmConfType5Set>(f =>
                {
                    TextBox other = Ui.Get<TextBox>(Jobs.Type5Sheet(f, 0), "txt_ItemValue_13other");
                    Assert.Equal("ボクセル", other.Text);
                    // The other-type text box is enabled again because the restored model type is
                    // other.
                    Assert.True(other.Enabled);
                }, "btn_Cancel"));
            }
            finally
            {
                Ui.Close(frm);
            }
        }

        [Fact]
        public void 種類5_日付の誤りと空のシートと参照中のシートの削除を知らせる()
        {
            string dir = Ui.TempDir();
            string image = Path.Combine(dir, "壊れた.png");
            // The file has a .png name but text content, so the image import is refused with the
            // message checked first.
            File.WriteAllText(image, "PNG ではない");
            FrmMain frm = Jobs.StartWithType1(Path.Combine(dir, "記録.xlsx"));
            try
            {
                Jobs.Open(frm, Jobs.TYPE5,
                    Ui.Dialog<FrmConfType5Set>(f =>
                    {
                        Ui.Get<Button>(Jobs.Type5Sheet(f, 0), "btn_ImageSelect").PerformClick();
                        Ui.Get<TextBox>(Jobs.Type5Sheet(f, 0), "txt_ItemValue_4").Text = "2026/13/01";
                    }), Ui.Choose(image), Ui.Answer(), Ui.Answer(),
                    Ui.Dialog<FrmConfType5Set>(f => Ui.Get<TextBox>(Jobs.Type5Sheet(f, 0), "txt_ItemValue_4").Text = ""), Ui.Answer(),
                    Ui.Dialog<FrmConfType5Set>(f => Ui.Get<TextBox>(Jobs.Type5Sheet(f, 0), "txt_ItemValue_3").Text = "モデルA"), Ui.Answer("Yes"));
                // Type 2 is confirmed here, and the only type-5 sheet then counts as referenced.
                Jobs.SetType2(frm, Jobs.TYPE2_1, 0, 0, "B-1", new Dictionary<string, string> { { "SV0000001", "調査" }, { "SV0000003", "1" } });
                Jobs.Open(frm, Jobs.TYPE5, Ui.Dialog<FrmConfType5Set>(null, "btn_DelSheet"), Ui.Answer(), Ui.Dialog<FrmConfType5Set>(null, "btn_Cancel"));
                Assert.Equal("指定されたファイル ( 壊れた.png ) は画像として読み込めません。", Ui.Messages[0]);
                Assert.StartsWith("■シートNo : 1" + Environment.NewLine + Environment.NewLine + "日付又は日時を入力してください。", Ui.Messages[1]);
                Assert.Equal("■シートNo : 1" + Environment.NewLine + Environment.NewLine + "設定されている項目がありません。", Ui.Messages[2]);
                // The delete is refused, so the sheet count stays at 1.
                Assert.Equal("属性情報にて参照先として設定されているシートの為、削除できません。", Ui.Messages.Last());
                Assert.Equal(1, ((ClsConfType5ConfValue)Jobs.Attrib(frm).GetConfValue(ClsComLib.ConfType.Type5)).GetConfValueSheetNoCount());
            }
            finally
            {
                Ui.Close(frm);
            }
        }

        [Fact]
        public void 種類6_データ列の各項目を確定し必須と型の誤りを知らせる()
        {
            FrmMain frm = Jobs.StartWithType1(Path.Combine(Ui.TempDir(), "記録.xlsx"));
            try
            {
                Dictionary<string, string> values = new Dictionary<string, string>
                {
                    { "IN0000001", "" }, { "IN0000002", "2026/06/01" }, { "IN0000003", "1.5" }, { "IN0000004", "0.25" },
                    { "IN0000008", "https://example.jp/data" }, { "IN0000010", "中程度(Medium)" },
                };
                // The closure reads the values dictionary each time it runs. Changing an entry
                // between rounds therefore changes what the next round enters.
                Action<Form> edit = Ui.Dialog<FrmConfType6Set>(f =>
                {
                    DataGridView dgv = Ui.Find<DataGridView>(f, "dgv_List");
                    dgv.Rows[0].Cells[Jobs.VALUE_COL_6].Value = "検査1";
                    Jobs.SetGrid(dgv, Jobs.VALUE_COL_6, values);
                });
                Action<Form> first = f =>
                {
                    edit(f);
                    DataGridView dgv = Ui.Find<DataGridView>(f, "dgv_List");
                    // A double-click on the IN0000011 value cell makes it ☑. This happens only in
                    // the first round, but the ☑ is still there at the final confirm.
                    Ui.Call(dgv, "OnCellDoubleClick", new DataGridViewCellEventArgs(Jobs.VALUE_COL_6, Jobs.GridRow(dgv, "IN0000011").Index));
                };
                // There are three rounds. An empty name fails. Then "1.5" fails the integer check
                // for the point count. Finally the full-width "１２０" is accepted and the confirm is
                // answered Yes.
                Jobs.Open(frm, Jobs.TYPE6, first, Ui.Answer(), f => { values["IN0000001"] = "点群"; edit(f); }, Ui.Answer(),
                    f => { values["IN0000003"] = "１２０"; edit(f); }, Ui.Answer("Yes"));
                Assert.Equal(new[] { "データ名称が未設定です。", "点数は整数の値を入力してください。", "検査情報を確定します。" + Environment.NewLine + "よろしいですか？" }, Ui.Messages);
                ClsConfType6ConfValue value = (ClsConfType6ConfValue)Jobs.Attrib(frm).GetConfValue(ClsComLib.ConfType.Type6);
                Assert.Equal("検査1", value.GetConfValueTitle(0));
                Assert.Equal("点群", value.GetItemConfValue(0, "IN0000001"));
                Assert.Equal("中程度(Medium)", value.GetItemConfValue(0, "IN0000010"));
                Assert.Equal("☑", value.GetItemConfValue(0, "IN0000011"));
            }
            finally
            {
                Ui.Close(frm);
            }
        }

        [Fact]
        public void 種類7_照査者と照査結果を確定し未入力とチェック漏れを知らせる()
        {
            FrmMain frm = Jobs.StartWithType1(Path.Combine(Ui.TempDir(), "記録.xlsx"));
            try
            {
                // Each round adds one thing: nothing, then the verifier name, then the date, then
                // two checks. The last round without supporting material fails on that material.
                // Jobs.Type7 then completes the form.
                Jobs.Open(frm, Jobs.TYPE7,
                    Ui.Dialog<FrmConfType7Set>(null), Ui.Answer(),
                    Ui.Dialog<FrmConfType7Set>(f => Ui.Get<TextBox>(f, "txt_VerifyPerson").Text = "照査 太郎"), Ui.Answer(),
                    Ui.Dialog<FrmConfType7Set>(f => Ui.Get<TextBox>(f, "txt_VerifyPersonDate").Text = "2026/02/01"), Ui.Answer(),
                    Ui.Dialog<FrmConfType7Set>(f =>
                    {
                        TextBox[] check = Ui.Get<TextBox[]>(f, "txt_VerifyCheck");
                        Ui.Call(f, "Txt_VerifyCheck_Click", check[0], EventArgs.Empty);
                        Ui.Call(f, "Txt_VerifyCheck_Click", check[2], EventArgs.Empty);
                    }), Ui.Answer(),
                    Jobs.Type7("照査 太郎", "2026/02/01"), Ui.Answer("Yes"));
                // There are five messages, one for each round, and the last is the confirm prompt.
                Assert.Equal(new[] { "照査者が未設定です。", "照査日が未設定です。", "チェックが未設定です。", "確認資料が未設定です。",
                                     "照査を確定します。" + Environment.NewLine + "よろしいですか？" }, Ui.Messages);
                ClsConfType7ConfValue value = (ClsConfType7ConfValue)Jobs.Attrib(frm).GetConfValue(ClsComLib.ConfType.Type7);
                Assert.Equal("照査 太郎", value.GetConfValueVerifyPerson());
                Assert.Equal("2026/02/01", value.GetConfValueVerifyPersonDate());
            }
            finally
            {
                Ui.Close(frm);
            }
        }

        [Fact]
        public void 種類8_基本情報の確定で連携項目を写し種類8の確定で基本情報へ戻す()
        {
            FrmMain frm = Jobs.StartWithType1(Path.Combine(Ui.TempDir(), "記録.xlsx"), new Dictionary<string, string>
            {
                { "CM0000003", "テスト業務" }, { "CM0000005", "テスト建設" }, { "CM0000008", "2026/01/05" }, { "CM0000009", "2026/03/31" },
                { "CM0000010", "JGD2011" }, { "CM0000011", "Ⅸ系" }, { "CM0000012", "T.P." }, { "CM0000013", "東京都" },
            });
            try
            {
                ClsConfType8ConfValue type8 = (ClsConfType8ConfValue)Jobs.Attrib(frm).GetConfValue(ClsComLib.ConfType.Type8);
                // Index 1 copies CM0000003. Index 2 joins CM0000008 and CM0000009 with " ～ ".
                // Index 7 joins CM0000010 and CM0000011 with a space, for example "JGD2011" and
                // "Ⅸ系" give "JGD2011 Ⅸ系".
                Assert.Equal("テスト業務", type8.GetConfValue(1));
                Assert.Equal("2026/01/05 ～ 2026/03/31", type8.GetConfValue(2));
                Assert.Equal("JGD2011 Ⅸ系", type8.GetConfValue(7));

                Jobs.Open(frm, Jobs.TYPE8, Ui.Dialog<FrmConfType8Set>(f =>
                {
                    TextBox[] text = Ui.Get<TextBox[]>(f, "textBoxes");
                    Assert.Equal("テスト建設", text[5].Text);
                    // Box 7 holds the combined geodetic text, and the dialog makes it read-only.
                    Assert.True(text[7].ReadOnly);
                    // Boxes 1, 2 and 9 write back to CM0000003, CM0000008 and CM0000013. The date
                    // picker sets type-8 index 0.
                    text[1].Text = "変更後の業務";
                    text[2].Text = "2026/02/01";
                    text[9].Text = "神奈川県";
                    Ui.Get<DateTimePicker>(f, "datePicker").Value = new DateTime(2026, 12, 1);
                }), Ui.Answer("Yes"));
                Assert.Equal("2026/12/01", type8.GetConfValue(0));
                ClsConfType1ConfValue type1 = (ClsConfType1ConfValue)Jobs.Attrib(frm).GetConfValue("UI0001");
                Assert.Equal("変更後の業務", type1.GetItemConfValue("CM0000003"));
                Assert.Equal("2026/02/01", type1.GetItemConfValue("CM0000008"));
                Assert.Equal("神奈川県", type1.GetItemConfValue("CM0000013"));
                Assert.Equal(ClsComLib.ConfType.Type8, Ui.Get<ClsConfStatus>(frm, "confStatus").ConfType);

                //  空白を含む期間は、開き直して確定しても変わらない
                Jobs.Open(frm, Jobs.TYPE8, Ui.Dialog<FrmConfType8Set>(f =>
                {
                    // Both halves of the period contain a space. Reopening the dialog must return
                    // the end part whole, so that a second confirm does not change the stored
                    // period.
                    Ui.Get<TextBox[]>(f, "textBoxes")[2].Text = "令和8年 2月";
                    Ui.Get<TextBox>(f, "additionalTextBox").Text = "令和8年 3月";
                }), Ui.Answer("Yes"));
                string end = null;
                Jobs.Open(frm, Jobs.TYPE8, Ui.Dialog<FrmConfType8Set>(f => end = Ui.Get<TextBox>(f, "additionalTextBox").Text), Ui.Answer("Yes"));
                Assert.Equal("令和8年 3月", end);
                Assert.Equal("令和8年 2月 ～ 令和8年 3月", type8.GetConfValue(2));
            }
            finally
            {
                Ui.Close(frm);
            }
        }
    }
}
