/*
 * Edits a set of data records as extra columns of one grid, each record a column and each
 * definition item a row. The first columns, one per entry of
 * ClsAttribInfo.INDEF_ST1_CONFTYPE1_2_ITEM2 (N below), are read-only and describe each item; row 0
 * holds the column titles. The caller must set InDefData, ConfValueSub, ConfType1ConfValue and
 * ConfType5ConfValue before the form loads, because Load builds the grid from them. Confirm copies
 * every data column back into ConfValueSub and closes with OK; Cancel closes and leaves
 * ConfValueSub as it was.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

namespace ZENVATRA
{
    public partial class FrmConfType2Set : Form
    {
        //---Publicメンバー変数---------------------------------------------------
        private ClsConfType1_2InDefData inDefData;
        /// <summary>
        /// Item definitions and the window title text; read in Load, so it must be set before the
        /// form is shown.
        /// </summary>
        public ClsConfType1_2InDefData InDefData
        {
            get { return inDefData; }
            set { inDefData = value; }
        }

        private ClsConfType2ConfValueSub confValueSub;
        /// <summary>
        /// Holds the stored records: it fills the data columns on load and is cleared and rebuilt
        /// from the grid on confirm.
        /// </summary>
        public ClsConfType2ConfValueSub ConfValueSub
        {
            get { return confValueSub; }
            set { confValueSub = value; }
        }

        private ClsConfType1ConfValue confType1ConfValue;
        /// <summary>
        /// Source of the values prefilled into CCI_ITEM rows of each new data column, looked up by
        /// the row's "参照先" cell.
        /// </summary>
        public ClsConfType1ConfValue ConfType1ConfValue
        {
            get { return confType1ConfValue; }
            set { confType1ConfValue = value; }
        }

        private ClsConfType5ConfValue confType5ConfValue;
        /// <summary>
        /// Lookup for SSS_ITEM rows, keyed by the record's SSS_NO value and the row's "参照先" cell;
        /// only needed when a SSS_NO or SSS_ITEM row exists.
        /// </summary>
        public ClsConfType5ConfValue ConfType5ConfValue
        {
            get { return confType5ConfValue; }
            set { confType5ConfValue = value; }
        }

        //---Privateメンバー変数---------------------------------------------------
        private const int DATA_LIST_HEADER_ROW_HEIGHT = 28;
        private const int DATA_LIST_DATA_ROW_HEIGHT = 26;
        private const int DATA_LIST_ADDCOLUMN_WIDTH = 300;

        /// <summary>
        /// Number of data columns now in the grid, which is always ColumnCount minus N; confirm and
        /// input checks read data columns N to N + dataCount - 1 from it.
        /// </summary>
        private int dataCount;
        /// <summary>
        /// Column that was current before the last CurrentCellChanged, so its title cell can be
        /// restyled when the focus leaves it.
        /// </summary>
        private int dataListCurrentDataColumn;
        /// <summary>
        /// Item_ID of the SSS_NO row, or "" when there is none; with several such rows, the last
        /// one wins.
        /// </summary>
        private string sssNoItemId;
        /// <summary>
        /// Sheet numbers handed to ClsComLib.SetListItemFormat for each new data column; filled
        /// only when a SSS_NO row exists, otherwise empty.
        /// </summary>
        private List<string> confType5SheetNoList;

        private static readonly System.Drawing.Color DATA_LIST_HEADER_FORE_COLOR = System.Drawing.Color.Black;
        private static readonly System.Drawing.Color DATA_LIST_HEADER_BACK_COLOR = System.Drawing.Color.LightGray;
        private static readonly System.Drawing.Color DATA_LIST_HEADER_SELECT_FORE_COLOR = System.Drawing.Color.Black;
        private static readonly System.Drawing.Color DATA_LIST_HEADER_SELECT_BACK_COLOR = System.Drawing.Color.LightGray;
        private static readonly System.Drawing.Color DATA_LIST_HEADER_FORE_COLOR_CURRENT = System.Drawing.Color.Black;
        private static readonly System.Drawing.Color DATA_LIST_HEADER_BACK_COLOR_CURRENT = System.Drawing.Color.LavenderBlush;
        private static readonly System.Drawing.Color DATA_LIST_HEADER_SELECT_FORE_COLOR_CURRENT = System.Drawing.Color.Black;
        private static readonly System.Drawing.Color DATA_LIST_HEADER_SELECT_BACK_COLOR_CURRENT = System.Drawing.Color.LavenderBlush;

        private static readonly System.Drawing.Color DATA_LIST_DATA_INPUTTYPE_FORE_COLOR_INPUT = System.Drawing.Color.Blue;
        private static readonly System.Drawing.Color DATA_LIST_DATA_INPUTTYPE_FORE_COLOR_REQUIRED = System.Drawing.Color.Red;

        //---コンストラクター-----------------------------------------------------
        public FrmConfType2Set()
        {
            InitializeComponent();
            dataCount = 0;
            dataListCurrentDataColumn = 0;
            //
            sssNoItemId = "";
            confType5SheetNoList = new List<string>();
        }

        //---イベントメソッド-----------------------------------------------------
        private void FrmConfType2Set_Load(object sender, EventArgs e)
        {
            // Layout is suspended while the grid is built. The grid event handlers are attached
            // only after InitDataList and SetDataListValue, so filling the cells does not run
            // validation, parsing or header highlighting.
            WindowState = FormWindowState.Maximized;
            SuspendLayout();
            //
            Text = inDefData.ConfInfo;
            lbl_ChoiceTitle.Text = inDefData.Level1 + " ＿ " + inDefData.Level2;
            lbl_DataCount.Text = dataCount.ToString();
            btn_DelCol.Enabled = false;
            // InitDataList must come first: it sets sssNoItemId and confType5SheetNoList, which
            // SetDataListValue and AddDataListColumn depend on.
            InitDataList();
            // At least one data column exists after this call, which the Shown handler relies on.
            SetDataListValue();
            dgv_List.CurrentCellChanged += new EventHandler(Dgv_List_CurrentCellChanged);
            dgv_List.CellDoubleClick += new DataGridViewCellEventHandler(Dgv_List_CellDoubleClick);
            dgv_List.CellParsing += new DataGridViewCellParsingEventHandler(Dgv_List_CellParsing);
            dgv_List.CellValidating += new DataGridViewCellValidatingEventHandler(Dgv_List_CellValidating);
            dgv_List.KeyDown += new KeyEventHandler(Dgv_List_KeyDown);
            dgv_List.EditingControlShowing += new DataGridViewEditingControlShowingEventHandler(Dgv_List_EditingControlShowing);

            btn_AddCol.Click += new EventHandler(Btn_AddColumn_Click);
            btn_DelCol.Click += new EventHandler(Btn_DelColumn_Click);
            btn_Confirm.Click += new EventHandler(Btn_Confirm_Click);
            btn_Cancel.Click += new EventHandler(Btn_Cancel_Click);
            ResumeLayout();
        }

        private void FrmConfType2Set_Shown(object sender, EventArgs e)
        {
            dgv_List.Focus();
            // Index N is the first data column, so the user starts on the first record's title
            // cell.
            dgv_List.CurrentCell = dgv_List.Rows[0].Cells[ClsAttribInfo.INDEF_ST1_CONFTYPE1_2_ITEM2.Count()];
        }

        //---データリスト初期化---
        private void InitDataList()
        {
            dgv_List.RowHeadersVisible = false;
            dgv_List.ColumnHeadersVisible = false;
            dgv_List.RowTemplate.Height = DATA_LIST_DATA_ROW_HEIGHT;
            dgv_List.AlternatingRowsDefaultCellStyle.BackColor = Color.LightCyan;
            // ダブルバッファリングを有効にする
            Type dgvType = typeof(DataGridView);
            // DoubleBuffered is protected on DataGridView, so it is set through reflection to
            // reduce flicker when redrawing many cells.
            dgvType.GetProperty("DoubleBuffered", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(dgv_List, true, null);

            //---定義ファイルのチェック＆項目設定---
            for (int index = 0; index < ClsAttribInfo.INDEF_ST1_CONFTYPE1_2_ITEM2.Count(); index++)
            {
                // Each definition entry becomes one read-only, unsortable column named by its
                // ItemName. Later code looks cells up by the names "Item_ID", "項目", "データ型", "参照先"
                // and "入力区分", so those must appear among the ItemNames.
                string defItemName = ClsAttribInfo.INDEF_ST1_CONFTYPE1_2_ITEM2[index].ItemName;
                bool defItemVisible = ClsAttribInfo.INDEF_ST1_CONFTYPE1_2_ITEM2[index].Visible;
                int defItemWidth = ClsAttribInfo.INDEF_ST1_CONFTYPE1_2_ITEM2[index].Width;
                // 列を追加
                dgv_List.Columns.Add(defItemName, defItemName);
                DataGridViewColumn column = dgv_List.Columns[index];
                column.ReadOnly = true;
                column.SortMode = DataGridViewColumnSortMode.NotSortable;
                column.Visible = defItemVisible;
                // The width is never below the column's minimum width, even when the definition
                // gives 0 or less.
                column.Width = Math.Max(defItemWidth, column.MinimumWidth);
            }
            // 行を追加
            dgv_List.Rows.Add(inDefData.ItemList.Count() + 1);
            dgv_List.AllowUserToAddRows = false;

            //---見出し設定---
            DataGridViewRow row = dgv_List.Rows[0];
            row.Height = DATA_LIST_HEADER_ROW_HEIGHT;
            row.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            // 各ヘッダーセルのスタイルを設定
            for (int index = 0; index < ClsAttribInfo.INDEF_ST1_CONFTYPE1_2_ITEM2.Count(); index++)
            {
                row.Cells[index].Style.ForeColor = DATA_LIST_HEADER_FORE_COLOR;
                row.Cells[index].Style.BackColor = DATA_LIST_HEADER_BACK_COLOR;
                row.Cells[index].Style.SelectionForeColor = DATA_LIST_HEADER_SELECT_FORE_COLOR;
                row.Cells[index].Style.SelectionBackColor = DATA_LIST_HEADER_SELECT_BACK_COLOR;
                row.Cells[index].Value = ClsAttribInfo.INDEF_ST1_CONFTYPE1_2_ITEM2[index].ItemName;
            }

            //---定義データから値取得---
            int i = 0;
            bool isExistConfType5ConfValue = false;
            // ヘッダー行 + 1行スタート
            foreach (var item in inDefData.ItemList)
            {
                i++;
                // Item k goes to row k + 1, because row 0 is the title row. Cells 0 to 9 are
                // filled by position, so the definition must list these ten fields in this order.
                row = dgv_List.Rows[i];
                row.Cells[0].Value = item.Category;
                row.Cells[1].Value = item.Item;
                row.Cells[2].Value = item.ItemId;
                row.Cells[3].Value = item.Basic_Meas;
                row.Cells[4].Value = item.AnalysisInfo;
                row.Cells[5].Value = item.QualityInfo;
                row.Cells[6].Value = item.AttribTarget;
                row.Cells[7].Value = item.ItemDataType;
                row.Cells[8].Value = item.Reference;
                row.Cells[9].Value = item.ItemInputClass;
                // 必須・入力区分のスタイルを設定
                if (item.ItemInputClass == ClsComLib.ItemInputClass.InputRequired)
                {
                    row.Cells[1].Style.ForeColor = DATA_LIST_DATA_INPUTTYPE_FORE_COLOR_REQUIRED;
                }
                else
                {
                    row.Cells[1].Style.ForeColor = DATA_LIST_DATA_INPUTTYPE_FORE_COLOR_INPUT;
                }
                // 項目データのスタイルを設定
                if (item.ItemDataType == ClsComLib.ItemDataType.CCI_ITEM)
                {
                    row.DefaultCellStyle.BackColor = Color.LemonChiffon;
                }
                else if (item.ItemDataType == ClsComLib.ItemDataType.SSS_NO)
                {
                    // A SSS_NO row records its Item_ID so each record's SSS number can be read
                    // back, and it triggers loading the sheet list below.
                    row.DefaultCellStyle.BackColor = Color.Lavender;
                    sssNoItemId = item.ItemId;
                    isExistConfType5ConfValue = true;
                }
                else if (item.ItemDataType == ClsComLib.ItemDataType.SSS_ITEM)
                {
                    row.DefaultCellStyle.BackColor = Color.Lavender;
                }
                // Item_ID = CM0000001 は非表示
                if (item.ItemId == ClsComLib.COM_ITEM_ID)
                {
                    // The COM_ITEM_ID row stays in the grid and is still written out on confirm,
                    // but it is hidden and skipped by InputCheck.
                    row.Visible = false;
                }
            }
            // With the title row and the last definition column frozen, titles and item
            // descriptions stay in view while scrolling through many data columns.
            dgv_List.Rows[0].Frozen = true;
            dgv_List.Columns[ClsAttribInfo.INDEF_ST1_CONFTYPE1_2_ITEM2.Count() - 1].Frozen = true;

            if (isExistConfType5ConfValue)
            {
                confType5SheetNoList = confType5ConfValue.GetConfValueSheetNoList();
            }
        }

        //---データ列を１列追記---
        private void AddDataListColumn(bool isSetCurrentCell)
        {
            // Raising ColumnCount appends one unnamed column at index ColumnCount - 1; for N = 10
            // and two data columns, the new column is index 12.
            dgv_List.ColumnCount++;
            int column = dgv_List.ColumnCount - 1;
            dgv_List.Columns[column].Width = DATA_LIST_ADDCOLUMN_WIDTH;
            DataGridViewCell cell = dgv_List.Rows[0].Cells[column];
            cell.Style.ForeColor = DATA_LIST_HEADER_FORE_COLOR;
            cell.Style.BackColor = DATA_LIST_HEADER_BACK_COLOR;
            cell.Style.SelectionForeColor = DATA_LIST_HEADER_SELECT_FORE_COLOR;
            cell.Style.SelectionBackColor = DATA_LIST_HEADER_SELECT_BACK_COLOR;
            dgv_List.Rows[0].Cells[column].Value = "";
            // 見出し行 + 1行スタート
            for (int i = 1; i < dgv_List.RowCount; i++)
            {
                // Each item row gets its editor and format from its data type. This cast only
                // works on rows 1 and above, because row 0 holds text.
                ClsComLib.ItemDataType itemDataType = (ClsComLib.ItemDataType)dgv_List.Rows[i].Cells["データ型"].Value;
                ClsComLib.SetListItemFormat(dgv_List, i, column, itemDataType, confType5SheetNoList);
                // CCI_ITEM rows are prefilled from ConfType1ConfValue, so SetDataListValue skips
                // them and keeps this value instead of the stored one.
                if (itemDataType == ClsComLib.ItemDataType.CCI_ITEM)
                {
                    string itemId = ClsComLib.CnvObjctValueToString(dgv_List.Rows[i].Cells["参照先"].Value);
                    dgv_List.Rows[i].Cells[column].Value = confType1ConfValue.GetItemConfValue(itemId);
                }
            }
            if (isSetCurrentCell)
            {
                // Focus and current cell move only when the user added the column; during load,
                // SetDataListValue passes false and the Shown handler places the cursor.
                dgv_List.Focus();
                dgv_List.CurrentCell = dgv_List[column, 0];
            }
            dataCount++;
            lbl_DataCount.Text = dataCount.ToString();
            btn_DelCol.Enabled = true;
        }

        //---データ列を削除---
        private void DelDataListColumn()
        {
            if (dgv_List.CurrentCell == null)
            {
                return;
            }
            int column = dgv_List.CurrentCell.ColumnIndex;
            int newCurrentColumn;
            // 次の列がある場合は次
            if (column < dgv_List.ColumnCount - 1)
            {
                newCurrentColumn = column + 1;
            }
            // 前もデータ列の場合は前
            else if (column > ClsAttribInfo.INDEF_ST1_CONFTYPE1_2_ITEM2.Count())
            {
                newCurrentColumn = column - 1;
            }
            // 最初のデータ列の場合は0
            else
            {
                newCurrentColumn = 0;
            }
            dgv_List.Focus();
            // The current cell is moved before RemoveAt, so it never sits in a column that is
            // being removed.
            dgv_List.CurrentCell = dgv_List[newCurrentColumn, 0];
            dgv_List.Columns.RemoveAt(column);
            dataCount--;
            lbl_DataCount.Text = dataCount.ToString();
            // The delete button is disabled once the cursor has fallen back to a definition
            // column, which only happens after the last data column is removed.
            if (dgv_List.CurrentCell.ColumnIndex < ClsAttribInfo.INDEF_ST1_CONFTYPE1_2_ITEM2.Count())
            {
                btn_DelCol.Enabled = false;
            }
        }

        //---データリストに値を設定---
        private void SetDataListValue()
        {
            //---データ列が存在すれば---
            if (ConfValueSub.GetConfValueDataCount() > 0)
            {
                for (int i = 0; i < ConfValueSub.GetConfValueDataCount(); i++)
                {
                    AddDataListColumn(false);
                    int column = dgv_List.ColumnCount - 1;
                    dgv_List.Rows[0].Cells[column].Value = ConfValueSub.GetConfValueTitle(i);
                    string sssNoValue = "";
                    if (sssNoItemId != "")
                    {
                        // This record's SSS number; every SSS_ITEM row of the column is looked up
                        // with it.
                        sssNoValue = ConfValueSub.GetItemConfValue(i, sssNoItemId);
                    }
                    // 見出し行 + 1行スタート
                    for (int j = 1; j < dgv_List.RowCount; j++)
                    {
                        string itemId = ClsComLib.CnvObjctValueToString(dgv_List.Rows[j].Cells["Item_ID"].Value);
                        ClsComLib.ItemDataType itemDataType = (ClsComLib.ItemDataType)dgv_List.Rows[j].Cells["データ型"].Value;
                        // CCI_ITEM rows keep the value AddDataListColumn already took from
                        // ConfType1ConfValue, so any stored value is ignored.
                        if (itemDataType == ClsComLib.ItemDataType.CCI_ITEM)
                        {
                            continue;
                        }
                        else if (itemDataType == ClsComLib.ItemDataType.SSS_ITEM)
                        {
                            string reference = ClsComLib.CnvObjctValueToString(dgv_List.Rows[j].Cells["参照先"].Value);
                            dgv_List.Rows[j].Cells[column].Value = confType5ConfValue.GetConfValue(sssNoValue, reference);
                        }
                        else
                        {
                            string value = ConfValueSub.GetItemConfValue(i, itemId);
                            // データ型に合わない値はクリア
                            if (!ClsComLib.CheckDataType(itemDataType, value))
                            {
                                value = "";
                            }
                            dgv_List.Rows[j].Cells[column].Value = value;
                        }
                    }
                }
            }
            else
            {
                // With no stored records, one empty column is still added, so the Shown handler
                // and the user always have a data column to work in.
                AddDataListColumn(false);
            }
        }

        //---データリストカレントセル変更イベント---
        private void Dgv_List_CurrentCellChanged(object sender, EventArgs e)
        {
            if (dgv_List.CurrentCell == null)
            {
                return;
            }
            // 前データ列カレントの場合はスタイルをクリア
            if (dataListCurrentDataColumn >= ClsAttribInfo.INDEF_ST1_CONFTYPE1_2_ITEM2.Count()
                && dataListCurrentDataColumn < dgv_List.ColumnCount)
            {
                DataGridViewCell cell = dgv_List.Rows[0].Cells[dataListCurrentDataColumn];
                cell.Style.ForeColor = DATA_LIST_HEADER_FORE_COLOR;
                cell.Style.BackColor = DATA_LIST_HEADER_BACK_COLOR;
                cell.Style.SelectionForeColor = DATA_LIST_HEADER_SELECT_FORE_COLOR;
                cell.Style.SelectionBackColor = DATA_LIST_HEADER_SELECT_BACK_COLOR;
            }
            // データ列カレントの場合はスタイルを変更
            if (dgv_List.CurrentCell.ColumnIndex >= ClsAttribInfo.INDEF_ST1_CONFTYPE1_2_ITEM2.Count())
            {
                DataGridViewCell cell = dgv_List.Rows[0].Cells[dgv_List.CurrentCell.ColumnIndex];
                cell.Style.ForeColor = DATA_LIST_HEADER_FORE_COLOR_CURRENT;
                cell.Style.BackColor = DATA_LIST_HEADER_BACK_COLOR_CURRENT;
                cell.Style.SelectionForeColor = DATA_LIST_HEADER_SELECT_FORE_COLOR_CURRENT;
                cell.Style.SelectionBackColor = DATA_LIST_HEADER_SELECT_BACK_COLOR_CURRENT;
            }
            dataListCurrentDataColumn = dgv_List.CurrentCell.ColumnIndex;
        }

        //---データリストダブルクリック---
        private void Dgv_List_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Passes N, so the shared handler can tell definition columns from data columns, along
            // with the file from ConfValueSub.RecSheetFile.
            ClsComLib.Dgv_List_CellDoubleClick(sender, e, ClsAttribInfo.INDEF_ST1_CONFTYPE1_2_ITEM2.Count(), confValueSub.RecSheetFile, null);
        }

        //---データリスト入力チェック---
        private void Dgv_List_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            ClsComLib.Dgv_List_CellValidating(sender, e, null);
        }

        //---データリストパース---
        private void Dgv_List_CellParsing(object sender, DataGridViewCellParsingEventArgs e)
        {
            ClsComLib.Dgv_List_CellParsing(sender, e, null);
        }

        //---データリストキーイベント---
        private void Dgv_List_KeyDown(object sender, KeyEventArgs e)
        {
            DataGridView dgv = (DataGridView)sender;
            // Row 0 is skipped, because its "データ型" cell holds a title string and cannot be cast to
            // ItemDataType.
            if (dgv.CurrentCell.RowIndex < 1)
            {
                return;
            }
            ClsComLib.ItemDataType itemDataType = (ClsComLib.ItemDataType)dgv_List.Rows[dgv.CurrentCell.RowIndex].Cells["データ型"].Value;
            ClsComLib.Dgv_List_KeyDown(sender, e, itemDataType);
        }

        //---データリスト編集コントロール表示イベント---
        private void Dgv_List_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            DataGridView dgv = (DataGridView)sender;
            // The title row is skipped, for the same reason as in the key handler.
            if (dgv.CurrentCell.RowIndex < 1)
            {
                return;
            }
            ClsComLib.ItemDataType itemDataType = (ClsComLib.ItemDataType)dgv_List.Rows[dgv.CurrentCell.RowIndex].Cells["データ型"].Value;
            // For SSS_NO cells, the editing control is treated as a ComboBox so that picking a
            // number can refill the SSS_ITEM rows.
            if (itemDataType == ClsComLib.ItemDataType.SSS_NO)
            {
                ComboBox cb = (ComboBox)e.Control;
                if (cb != null)
                {
                    // The grid reuses its editing control, so removing the handler before adding
                    // it keeps exactly one subscription, however many times editing starts.
                    cb.SelectedIndexChanged -= new EventHandler(SSS_NO_SelectedIndexChanged);
                    cb.SelectedIndexChanged += new EventHandler(SSS_NO_SelectedIndexChanged);
                }
            }
        }

        //---データリスト標準調査資料番号選択変更---
        private void SSS_NO_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The combo box's text is the chosen SSS number; each SSS_ITEM row in the current data
            // column is refilled from ConfType5ConfValue with it.
            string sssNo = ((ComboBox)sender).Text;
            if (sssNo == null)
            {
                return;
            }
            for (int i = 1; i < dgv_List.RowCount; i++)
            {
                ClsComLib.ItemDataType itemDataType = (ClsComLib.ItemDataType)dgv_List.Rows[i].Cells["データ型"].Value;
                if (itemDataType == ClsComLib.ItemDataType.SSS_ITEM)
                {
                    string reference = ClsComLib.CnvObjctValueToString(dgv_List.Rows[i].Cells["参照先"].Value);
                    dgv_List.Rows[i].Cells[dgv_List.CurrentCell.ColumnIndex].Value = confType5ConfValue.GetConfValue(sssNo, reference);
                }
            }
        }

        //---データ列を追加---
        private void Btn_AddColumn_Click(object sender, EventArgs e)
        {
            AddDataListColumn(true);
        }

        //---データ列を削除---
        private void Btn_DelColumn_Click(object sender, EventArgs e)
        {
            // The request is ignored while the cursor is in a definition column, since only data
            // columns can be removed.
            if (dgv_List.CurrentCell.ColumnIndex < ClsAttribInfo.INDEF_ST1_CONFTYPE1_2_ITEM2.Count())
            {
                return;
            }
            if (MessageBox.Show("カレントのデータ列を削除します。" + Environment.NewLine +
                    "よろしいですか？", ClsComLib.COM_TITLE,
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
            {
                return;
            }
            DelDataListColumn();
        }

        //---確定---
        private void Btn_Confirm_Click(object sender, EventArgs e)
        {
            //---入力チェック---
            if (!InputCheck())
            {
                return;
            }
            //
            if (dataCount > 0)
            {
                if (MessageBox.Show(inDefData.ConfInfo + "を確定します。" + Environment.NewLine +
                    "よろしいですか？", ClsComLib.COM_TITLE,
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                {
                    return;
                }
            }
            else
            {
                if (MessageBox.Show("確定されていた" + inDefData.ConfInfo + "を解除します。" + Environment.NewLine +
                    "よろしいですか？", ClsComLib.COM_TITLE,
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                {
                    return;
                }
            }
            //---データリストの値を転送---
            ConfValueSub.ClearConfValueData();
            string itemId;
            string value;
            for (int iDataCount = 0; iDataCount < dataCount; iDataCount++)
            {
                // プロパティに値を設定
                int column = ClsAttribInfo.INDEF_ST1_CONFTYPE1_2_ITEM2.Count() + iDataCount;
                value = ClsComLib.CnvObjctValueToString(dgv_List.Rows[0].Cells[column].Value);
                ConfValueSub.AddConfValueData();
                ConfValueSub.SetConfValueTitle(iDataCount, value);
                // 見出し行 + 1行スタート
                for (int iRow = 1; iRow < dgv_List.Rows.Count; iRow++)
                {
                    itemId = ClsComLib.CnvObjctValueToString(dgv_List.Rows[iRow].Cells["Item_ID"].Value);
                    value = ClsComLib.CnvObjctValueToString(dgv_List.Rows[iRow].Cells[column].Value);
                    ConfValueSub.SetItemConfValue(iDataCount, itemId, value);
                    // 標準調査資料番号が選択されている場合は様式５を使用済みにする
                    ClsComLib.ItemDataType itemDataType = (ClsComLib.ItemDataType)dgv_List.Rows[iRow].Cells["データ型"].Value;
                    // Any record with a non-empty SSS number marks ConfValueSub as using
                    // ConfType5; the call may run more than once.
                    if (itemDataType == ClsComLib.ItemDataType.SSS_NO
                        && value != "")
                    {
                        ConfValueSub.SetUsedConfType5();
                    }
                }
            }
            //
            DialogResult = DialogResult.OK;
            Close();
        }

        //---入力チェック---
        private bool InputCheck()
        {
            //---データリスト全データの入力チェック---
            if (dataCount == 0 && ConfValueSub.GetConfValueDataCount() == 0)
            {
                MessageBox.Show("データ件数が0件です。", ClsComLib.COM_TITLE,
                    MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }
            else
            {
                DataGridViewRow row;
                string itemName;
                string itemId;
                string value;
                for (int iDataCount = 0; iDataCount < dataCount; iDataCount++)
                {
                    int column = ClsAttribInfo.INDEF_ST1_CONFTYPE1_2_ITEM2.Count() + iDataCount;
                    //---データ列チェック---
                    row = dgv_List.Rows[0];
                    value = ClsComLib.CnvObjctValueToString(row.Cells[column].Value);
                    // An empty title stops the check at the first such column and puts the cursor
                    // on its title cell.
                    if (value == "")
                    {
                        dgv_List.Focus();
                        dgv_List.CurrentCell = row.Cells[column];
                        MessageBox.Show("見出しが未設定です。", ClsComLib.COM_TITLE,
                            MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        return false;
                    }
                    //---項目列チェック---
                    for (int iRow = 1; iRow < dgv_List.Rows.Count; iRow++)
                    {
                        row = dgv_List.Rows[iRow];
                        itemName = ClsComLib.CnvObjctValueToString(row.Cells["項目"].Value);
                        itemId = ClsComLib.CnvObjctValueToString(row.Cells["Item_ID"].Value);
                        value = ClsComLib.CnvObjctValueToString(row.Cells[column].Value);
                        //
                        if (itemId == ClsComLib.COM_ITEM_ID)
                        {
                            continue;
                        }
                        ClsComLib.ItemInputClass itemInputClass = (ClsComLib.ItemInputClass)row.Cells["入力区分"].Value;
                        ClsComLib.ItemDataType itemDataType = (ClsComLib.ItemDataType)row.Cells["データ型"].Value;
                        // Each value is checked against its item name, input class, data type and
                        // the record sheet file. On the first failure, the cursor moves to that
                        // cell and the check stops.
                        if (!ClsComLib.CheckConfValue(
                                itemName, itemInputClass, itemDataType, value, confValueSub.RecSheetFile
                        ))
                        {
                            dgv_List.Focus();
                            dgv_List.CurrentCell = row.Cells[column];
                            return false;
                        }
                    }
                }
            }
            return true;
        }

        //---キャンセル---
        private void Btn_Cancel_Click(object sender, EventArgs e)
        {
            // Closing with Cancel leaves ConfValueSub as it was, since only Confirm writes to it.
            DialogResult = DialogResult.Cancel;
            Close();
        }
    }
}
