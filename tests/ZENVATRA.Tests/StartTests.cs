/*
 * Checks startup: the menu buttons built from the definition file, and how edits to that file
 * change loading. Edits go through Jobs.StartWithDefinition, which restores the file after the
 * form has started. The Answer handlers passed in are the message boxes expected during startup,
 * and each test then asserts on the recorded messages and the form's state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ClosedXML.Excel;
using Xunit;

namespace ZENVATRA.Tests
{
    /// <summary>
    /// 起動：設定ファイルと属性情報定義ファイルを読み込み、メニューを作る
    /// </summary>
    public class StartTests
    {
        [Fact]
        public void 起動すると属性情報定義ファイルの設定情報ごとにメニューを作る()
        {
            FrmMain frm = Ui.StartMain();
            try
            {
                Button[] menu = Ui.Get<Button[]>(frm, "btn_Menu");
                // Nine buttons are expected. Their text numbering starts at 1 while the Jobs TYPE
                // constants start at 0; TYPE3 (3) is "4．品質評価".
                Assert.Equal(new[] { "1．基本情報", "2．調査情報", "3．解析情報", "4．品質評価", "5．成果チェック",
                                     "6．モデル情報", "7．検査情報", "8．照査", "9．プロジェクト情報" },
                             menu.Select(b => b.Text));
                // With no arguments, both New and Open are visible.
                Assert.True(Ui.Find<Button>(frm, "btn_New").Visible);
                Assert.True(Ui.Find<Button>(frm, "btn_Open").Visible);
            }
            finally
            {
                Ui.Close(frm);
            }
        }

        [Fact]
        public void 属性情報定義ファイルのレイアウト不正で起動を中止する()
        {
            // Writes "設定名" into row 3, column 2 of the 設定情報定義 sheet. Two OK answers are queued:
            // one for the layout error and one for the initialisation error.
            FrmMain frm = Jobs.StartWithDefinition(book => book.Worksheet("設定情報定義").Cell(3, 2).SetValue("設定名"), null,
                                                   Ui.Answer(), Ui.Answer());
            try
            {
                Assert.Equal("属性情報定義ファイル" + Environment.NewLine + Environment.NewLine +
                             "設定情報定義シートのレイアウトが不正です。", Ui.Messages[0]);
                Assert.StartsWith("初期処理でエラーが発生しました。", Ui.Messages[1]);
                // Startup was aborted, so the form is disposed or hidden.
                Assert.True(frm.IsDisposed || !frm.Visible);
            }
            finally
            {
                Ui.Close(frm);
            }
        }

        [Fact]
        public void 全角のConf_IDとItem_IDを半角として読み込む()
        {
            FrmMain frm = Jobs.StartWithDefinition(book =>
            {
                // Lowercase full-width input at row 4, column 1 is expected to come back as
                // uppercase half-width "UI0001".
                book.Worksheet("設定情報定義").Cell(4, 1).SetValue("ｕｉ０００１");
                book.Worksheet("入力定義_種類1_2").Cell(6, 4).SetValue("ＣＭ００００００１");
            });
            try
            {
                ClsAttribInfo attribInfo = Jobs.Attrib(frm);
                Assert.Equal("UI0001", attribInfo.GetConfInfoData(0).ConfId);
                Assert.Equal("CM0000001", ((ClsConfType1_2InDef)attribInfo.GetConfInfoData(0).InDefObj).GetConfType1_2InDefList(0)[0].ItemList[0].ItemId);
                // All nine setting definitions still load, matching the nine menu buttons.
                Assert.Equal(9, attribInfo.GetConfInfoDataCount());
            }
            finally
            {
                Ui.Close(frm);
            }
        }

        [Fact]
        public void 参照先の丸数字7と1文字のItem_IDを受け付ける()
        {
            FrmMain frm = Jobs.StartWithDefinition(book =>
            {
                // Row 30 is the row whose Reference becomes "⑦" for SV0000004. Row 27's Item_ID is
                // replaced by the single letter "S". No message may appear.
                book.Worksheet("入力定義_種類1_2").Cell(30, 10).SetValue("⑦");
                book.Worksheet("入力定義_種類1_2").Cell(27, 4).SetValue("S");
            });
            try
            {
                Assert.Empty(Ui.Messages);
                List<ClsConfType1_2InDefItemData> items = ((ClsConfType1_2InDef)Jobs.Attrib(frm).GetConfInfoData(Jobs.TYPE2_1).InDefObj).GetConfType1_2InDefList(0)[0].ItemList;
                Assert.Equal("⑦", items.First(item => item.ItemId == "SV0000004").Reference);
                Assert.Contains(items, item => item.ItemId == "S");
            }
            finally
            {
                Ui.Close(frm);
            }
        }

        [Fact]
        public void 照査内容のない行の後の照査項目は起動を中止する()
        {
            FrmMain frm = Jobs.StartWithDefinition(book =>
            {
                IXLWorksheet sheet = book.Worksheet("入力定義1_種類7");
                // Blanking B6:D6 of the 入力定義1_種類7 sheet must make the loader report row 6 as unset
                // and then abort startup.
                sheet.Range("B6:D6").Clear();
            }, null, Ui.Answer(), Ui.Answer());
            try
            {
                Assert.Equal(2, Ui.Messages.Count);
                Assert.EndsWith("が未設定です。(6行目)", Ui.Messages[0]);
                Assert.StartsWith("初期処理でエラーが発生しました。", Ui.Messages[1]);
                Assert.True(frm.IsDisposed || !frm.Visible);
            }
            finally
            {
                Ui.Close(frm);
            }
        }
    }
}
