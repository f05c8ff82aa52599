/*
 * Drives the main form's setting screens for tests by reaching into its private controls and
 * fields. Usr and Menu locate a menu entry by the same index the TYPE constants hold. Choose ticks
 * a checkbox and raises its link. The Type builders return handlers that fill a dialog's grid by
 * Item_ID and press its confirm button. Each Set or Open method passes Ui.Run a triggering action
 * plus these handlers, usually followed by a "Yes" answer to the message box that comes after.
 * StartWithDefinition edits the definition workbook in place, starts the form, and restores the
 * file from a copy afterwards.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ClosedXML.Excel;

namespace ZENVATRA.Tests
{
    /// <summary>
    /// 各設定タイプの画面操作（メニューの設定UIから設定画面を開き、入力して確定する）
    /// </summary>
    internal static class Jobs
    {
        //  メニュー位置（属性情報定義ファイルの設定情報定義の順）
        public const int TYPE1 = 0, TYPE2_1 = 1, TYPE2_2 = 2, TYPE3 = 3, TYPE4 = 4, TYPE5 = 5, TYPE6 = 6, TYPE7 = 7, TYPE8 = 8;

        /// <summary>設定値の列（項目定義の列の次）</summary>
        public const int VALUE_COL_1_2 = 10, VALUE_COL_6 = 6;

        /// <summary>本体の属性情報</summary>
        public static ClsAttribInfo Attrib(FrmMain frm)
        {
            // Reads the private attribInfo field by reflection; Ui.Get also searches base types.
            return Ui.Get<ClsAttribInfo>(frm, "attribInfo");
        }

        /// <summary>属性情報定義ファイルを書き換えて起動し（記録シートファイルの指定は任意）、元に戻す</summary>
        public static FrmMain StartWithDefinition(Action<XLWorkbook> edit, string rec = null, params Action<Form>[] handlers)
        {
            // The definition file is the one the form loads from the test output folder, so it is
            // copied before being edited in place.
            string defFile = Path.Combine(Ui.BaseDir, "AttribInfoDef.xlsx");
            string saved = defFile + ".bak";
            // Overwrite is true so a .bak left by an interrupted run does not block the copy.
            File.Copy(defFile, saved, true);
            FrmMain frm = null;
            try
            {
                using (var book = new XLWorkbook(defFile))
                {
                    // The edit is saved before the form starts, because the form reads this file
                    // during startup.
                    edit(book);
                    book.Save();
                }
                // The handlers process message boxes shown during startup, such as layout errors.
                // A null rec uses the argument-less overload, so the form gets an empty argument
                // array.
                Ui.Run(() => frm = rec == null ? Ui.StartMain() : Ui.StartMain(rec), handlers);
                // The form is returned even if startup aborted; callers check IsDisposed or
                // Visible.
                return frm;
            }
            finally
            {
                // Restoring in finally keeps later tests on the unmodified definition even when
                // startup or a handler assertion throws. The form already loaded the edited
                // content by then.
                File.Copy(saved, defFile, true);
                File.Delete(saved);
            }
        }

        /// <summary>記録シートファイルを指定して起動し、基本情報を設定する</summary>
        public static FrmMain StartWithType1(string rec, IDictionary<string, string> values = null)
        {
            FrmMain frm = Ui.StartMain(rec);
            // With no values given, only CM0000003 is filled in.
            SetType1(frm, values ?? new Dictionary<string, string> { { "CM0000003", "テスト業務" } });
            // Drops the messages recorded while confirming, so later assertions see only the
            // caller's own steps.
            Ui.Messages.Clear();
            return frm;
        }

        /// <summary>メニューの設定UI</summary>
        public static Control Usr(FrmMain frm, int menuIndex)
        {
            // The panel for menu i sits in column 0, row 2*i+1 of pnl_Menu; for example TYPE3 (3)
            // is row 7. GetControlFromPosition returns null when that cell is empty.
            return Ui.Get<TableLayoutPanel>(frm, "pnl_Menu").GetControlFromPosition(0, menuIndex * 2 + 1);
        }

        /// <summary>メニューボタンを押す</summary>
        public static void Menu(FrmMain frm, int menuIndex)
        {
            // The private btn_Menu array uses the same zero-based order as the TYPE constants.
            Ui.Get<Button[]>(frm, "btn_Menu")[menuIndex].PerformClick();
        }

        /// <summary>設定UIのチェックボックスをオンにしてリンクを押す</summary>
        public static void Choose(Control usr, string name)
        {
            // The checkbox is set before the link is raised, so the link handler runs with the
            // choice already ticked.
            Ui.Find<CheckBox>(usr, "chk_" + name).Checked = true;
            LinkLabel lnk = Ui.Find<LinkLabel>(usr, "lnk_" + name);
            // OnLinkClicked is protected, so it is invoked by reflection with the first link,
            // raising LinkClicked the way a real click would.
            Ui.Call(lnk, "OnLinkClicked", new LinkLabelLinkClickedEventArgs(lnk.Links[0]));
        }

        /// <summary>グリッドの Item_ID の行に値を入れる</summary>
        public static void SetGrid(DataGridView dgv, int col, IDictionary<string, string> values)
        {
            // Rows whose Item_ID is missing, not a string, or not a key are left untouched. Keys
            // with no matching row are ignored.
            foreach (DataGridViewRow row in dgv.Rows)
            {
                string id = row.Cells["Item_ID"].Value as string;
                if (id != null && values.ContainsKey(id))
                {
                    // If two rows share an Item_ID, both receive the value.
                    row.Cells[col].Value = values[id];
                }
            }
        }

        /// <summary>グリッドの Item_ID の行</summary>
        public static DataGridViewRow GridRow(DataGridView dgv, string itemId)
        {
            // First throws InvalidOperationException when no row has that Item_ID.
            return dgv.Rows.Cast<DataGridViewRow>().First(r => (r.Cells["Item_ID"].Value as string) == itemId);
        }

        /// <summary>グリッドの Item_ID の行の値</summary>
        public static string GridValue(DataGridView dgv, int col, string itemId)
        {
            // The cell object goes through the main program's own conversion instead of a cast, so
            // non-string cells can be compared as text.
            return ClsComLib.CnvObjctValueToString(GridRow(dgv, itemId).Cells[col].Value);
        }

        /// <summary>種類1：基本情報の設定画面で値を入れる</summary>
        public static Action<Form> Type1(IDictionary<string, string> values, int sel1 = 0, int sel2 = 0)
        {
            // Ui.Dialog checks that the form is FrmConfType1Set, runs this edit, then presses
            // btn_Confirm.
            return Ui.Dialog<FrmConfType1Set>(f =>
            {
                // Both combo boxes are set before the grid is filled. The default 0 selects each
                // combo's first entry.
                Ui.Find<ComboBox>(f, "cmb_Level1_1").SelectedIndex = sel1;
                Ui.Find<ComboBox>(f, "cmb_Level1_2").SelectedIndex = sel2;
                SetGrid(Ui.Find<DataGridView>(f, "dgv_List"), VALUE_COL_1_2, values);
            });
        }

        /// <summary>種類1を設定して確定する（記録シートファイル指定後）</summary>
        public static void SetType1(FrmMain frm, IDictionary<string, string> values, int sel1 = 0, int sel2 = 0)
        {
            // Three steps run in order: press btn_SetValue on the TYPE1 panel, fill and confirm
            // the dialog, then answer Yes. Ui.Run fails if any of these is not used.
            Ui.Run(() => Ui.Find<Button>(Usr(frm, TYPE1), "btn_SetValue").PerformClick(), Type1(values, sel1, sel2), Ui.Answer("Yes"));
        }

        /// <summary>種類2：データ列の見出しと値を入れる</summary>
        public static Action<Form> Type2(string title, IDictionary<string, string> values)
        {
            return Ui.Dialog<FrmConfType2Set>(f =>
            {
                DataGridView dgv = Ui.Find<DataGridView>(f, "dgv_List");
                // Row 0's value cell holds the data column title. SetGrid runs afterwards, so it
                // would overwrite row 0 if that row's Item_ID were in values.
                dgv.Rows[0].Cells[VALUE_COL_1_2].Value = title;
                SetGrid(dgv, VALUE_COL_1_2, values);
            });
        }

        /// <summary>種類2の設定UIで階層1・階層2を選び、設定画面で確定する</summary>
        public static void SetType2(FrmMain frm, int menuIndex, int level1, int level2, string title, IDictionary<string, string> values)
        {
            Menu(frm, menuIndex);
            Control usr = Usr(frm, menuIndex);
            // The level-1 choice is made outside Ui.Run because it opens no dialog; only the
            // level-2 link is expected to open FrmConfType2Set. For example, level1 0 and level2 1
            // give chk_Level1_0 and then chk_Level2_1.
            Choose(usr, "Level1_" + level1);
            Ui.Run(() => Choose(usr, "Level2_" + level2), Type2(title, values), Ui.Answer("Yes"));
        }

        /// <summary>種類3の設定UIで対象地質・調査基準を選び、ランクを確定する</summary>
        public static void SetType3(FrmMain frm, string rank, params string[] choices)
        {
            Menu(frm, TYPE3);
            Control usr = Usr(frm, TYPE3);
            // Every choice but the last is made without handlers; only the last one opens the rank
            // dialog. An empty choices array makes the index -1 and throws.
            for (int i = 0; i < choices.Length - 1; i++)
            {
                Choose(usr, choices[i]);
            }
            // The rank selects radio button rdo_Rank_<rank>; for example "B" gives rdo_Rank_B.
            Ui.Run(() => Choose(usr, choices[choices.Length - 1]),
                Ui.Dialog<FrmConfType3Set>(f => Ui.Find<RadioButton>(f, "rdo_Rank_" + rank).PerformClick()), Ui.Answer("Yes"));
        }

        /// <summary>種類5：シート（タブ）の入力UI</summary>
        public static UsrConfType5SetValue Type5Sheet(FrmConfType5Set f, int index)
        {
            // Searches the tab page at index recursively; First throws if that page holds no
            // UsrConfType5SetValue.
            return Ui.Find<TabControl>(f, "tab_ValuePageFrm").TabPages[index].Controls.Find("UsrConfType5SetValue", true).OfType<UsrConfType5SetValue>().First();
        }

        /// <summary>種類7：照査者・照査日を入れ、照査対象の項目をすべてチェックする</summary>
        public static Action<Form> Type7(string person, string date)
        {
            return Ui.Dialog<FrmConfType7Set>(f =>
            {
                // Fields are read with Ui.Get rather than found by control name, so these must be
                // private fields of the dialog.
                Ui.Get<TextBox>(f, "txt_VerifyPerson").Text = person;
                Ui.Get<TextBox>(f, "txt_VerifyPersonDate").Text = date;
                // The check, source and date arrays are indexed in parallel. Null entries and
                // entries showing "－" are skipped. Every other entry is marked "☑" and given "資料"
                // plus its index (index 2 gives "資料2") and the same date.
                TextBox[] check = Ui.Get<TextBox[]>(f, "txt_VerifyCheck");
                for (int i = 0; i < check.Length; i++)
                {
                    if (check[i] != null && check[i].Text != "－")
                    {
                        check[i].Text = "☑";
                        Ui.Get<TextBox[]>(f, "txt_VerifySource")[i].Text = "資料" + i;
                        Ui.Get<TextBox[]>(f, "txt_VerifyDate")[i].Text = date;
                    }
                }
            });
        }

        /// <summary>設定ボタンのある種類（4～8）の設定画面を開いて処理する</summary>
        public static void Open(FrmMain frm, int menuIndex, params Action<Form>[] handlers)
        {
            // For these types the menu button press itself opens the dialog, so it is the action
            // whose dialogs the handlers process.
            Ui.Run(() => Menu(frm, menuIndex), handlers);
        }
    }
}
