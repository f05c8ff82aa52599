/*
 * Lets a user edit data records in a grid whose fixed item columns describe each input item, while
 * every column added to their right holds one record, with row 0 acting as a header row whose
 * cells in the data columns carry each record's title. The caller assigns InDef and ConfValue
 * before showing the form. Load builds the item rows from InDef, turns each stored record into a
 * data column, and only then attaches the grid and button handlers. dataCount must equal the
 * number of columns after the item columns, because validation and saving address data column k as
 * item count plus k. On confirm, after InputCheck passes, ConfValue is cleared and refilled column
 * by column and the form closes with OK; cancel closes without writing to ConfValue.
 */
using ClosedXML.Excel;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace ZENVATRA
{
    public partial class FrmConfType6Set : Form
    {
        #region 定数(データ一覧関連)
        /// <summary>
        /// Header-row colors for data columns that do not hold the current cell;
        /// Dgv_List_CurrentCellChanged swaps in the _CURRENT set below for the data column that
        /// does hold it, and restores these when the current cell moves away.
        /// </summary>
        private static readonly Color DATA_LIST_HEADER_FORE_COLOR = Color.Black;
        private static readonly Color DATA_LIST_HEADER_BACK_COLOR = Color.LightGray;
        private static readonly Color DATA_LIST_HEADER_SELECT_FORE_COLOR = Color.Black;
        private static readonly Color DATA_LIST_HEADER_SELECT_BACK_COLOR = Color.LightGray;
        private static readonly Color DATA_LIST_HEADER_FORE_COLOR_CURRENT = Color.Black;
        private static readonly Color DATA_LIST_HEADER_BACK_COLOR_CURRENT = Color.LavenderBlush;
        private static readonly Color DATA_LIST_HEADER_SELECT_FORE_COLOR_CURRENT = Color.Black;
        private static readonly Color DATA_LIST_HEADER_SELECT_BACK_COLOR_CURRENT = Color.LavenderBlush;

        /// <summary>
        /// Item name colors in column 1: red for rows whose input class is InputRequired, blue for
        /// every other row.
        /// </summary>
        private static readonly Color DATA_LIST_DATA_INPUTTYPE_FORE_COLOR_INPUT = Color.Blue;
        private static readonly Color DATA_LIST_DATA_INPUTTYPE_FORE_COLOR_REQUIRED = Color.Red;

        /// <summary>
        /// Row 0 stands in for the grid's hidden column headers, so it gets its own height, two
        /// pixels taller than data rows.
        /// </summary>
        private const int DATA_LIST_HEADER_ROW_HEIGHT = 28;
        private const int DATA_LIST_DATA_ROW_HEIGHT = 26;
        #endregion

        #region 定数(入力項目関連)
        /// <summary>
        /// Starting width of every data column added by AddDataListColumn, whether it comes from
        /// ConfValue or from the add button.
        /// </summary>
        private const int DATA_LIST_ADDCOLUMN_WIDTH = 300;
        #endregion

        #region 変数(プロパティ関連)
        /// <summary>
        /// Both are dereferenced in Load without null checks, so the caller must assign InDef and
        /// ConfValue before the form is shown.
        /// </summary>
        private ClsConfType6InDef inDef;
        private ClsConfType6ConfValue confValue;
        #endregion

        #region 変数(入力項目関連)
        /// <summary>
        /// Count of data columns in the grid; raised in AddDataListColumn, lowered in
        /// DelDataListColumn, and used as the loop bound when validating and saving.
        /// </summary>
        private int dataCount;
        #endregion

        #region 変数(データ一覧関連)
        /// <summary>
        /// Column index of the previous current cell, kept so that column's header color can be
        /// reset when the current cell moves.
        /// </summary>
        private int dataListCurrentDataColumn;
        #endregion

        #region プロパティ(定義情報)
        public ClsConfType6InDef InDef
        {
            set { inDef = value; }
            get { return inDef; }
        }
        #endregion

        #region プロパティ(定義情報を更新した場合の出力)
        /// <summary>
        /// The caller supplies this object; Btn_Confirm_Click clears and refills it through these
        /// calls, so after an OK result the caller reads the edited records from the same object.
        /// </summary>
        public ClsConfType6ConfValue ConfValue
        {
            set { confValue = value; }
            get { return confValue; }
        }
        #endregion

        #region プロパティ(説明文)
        /// <summary>
        /// Copied into lbl_Explanation only during Load, so changing it afterwards does not update
        /// the label.
        /// </summary>
        private string explanation;
        public string Explanation
        {
            set { explanation = value; }
            get { return explanation; }
        }
        #endregion

        #region コンストラクタ
        /// <summary>
        /// InitializeComponent attaches only Load and Shown; the grid and button handlers are
        /// attached later in Load, after the grid is filled.
        /// </summary>
        public FrmConfType6Set()
        {
            InitializeComponent();

            dataCount = 0;
            dataListCurrentDataColumn = 0;
        }
        #endregion

        #region フォームのロード
        private void FrmConfType6Set_Load(object sender, EventArgs e)
        {
            // フォームを最大化
            this.WindowState = FormWindowState.Maximized;

            // 画面表示更新を抑止
            this.SuspendLayout();

            // ラベルにデータを設定
            this.Text = inDef.GetConfType6ConfInfo();
            lbl_Explanation.Text = explanation;
            // Shows 0 at this point; AddDataListColumn rewrites the label as SetDataListValue adds
            // columns.
            lbl_DataCount.Text = dataCount.ToString();

            // 列削除ボタンは非活性
            this.btn_DelCol.Enabled = false;

            // データ一覧
            InitDataList();
            // Must run after InitDataList, because it reads the "Item_ID" and "データ型" cells of the
            // rows that InitDataList creates.
            SetDataListValue();
            // Attached only after the grid is filled, so the column additions and cell writes made
            // while loading do not run these handlers.
            this.dgv_List.CurrentCellChanged += new EventHandler(Dgv_List_CurrentCellChanged);
            this.dgv_List.CellDoubleClick += new DataGridViewCellEventHandler(Dgv_List_CellDoubleClick);
            this.dgv_List.CellParsing += new DataGridViewCellParsingEventHandler(Dgv_List_CellParsing);
            this.dgv_List.CellValidating += new DataGridViewCellValidatingEventHandler(Dgv_List_CellValidating);
            this.dgv_List.KeyDown += new KeyEventHandler(Dgv_List_KeyDown);

            // ボタンクリック
            this.btn_AddCol.Click += new EventHandler(Btn_AddColumn_Click);
            this.btn_DelCol.Click += new EventHandler(Btn_DelColumn_Click);
            this.btn_Confirm.Click += new EventHandler(Btn_Confirm_Click);
            this.btn_Cancel.Click += new EventHandler(Btn_Cancel_Click);

            // 画面表示更新を再開
            this.ResumeLayout();
        }
        #endregion

        #region フォームのシェーン
        /// <summary>
        /// Selects the header cell of the first data column, whose index equals the item column
        /// count; SetDataListValue always leaves at least one data column, so that index exists,
        /// and the assignment runs Dgv_List_CurrentCellChanged, which gives that header the current
        /// color.
        /// </summary>
        private void FrmConfType6Set_Shown(object sender, EventArgs e)
        {
            dgv_List.Focus();
            // データ1カラムの0行目をカレントにする
            dgv_List.CurrentCell =
                dgv_List.Rows[0].Cells[ClsAttribInfo.INDEF_ST1_CONFTYPE6_ITEM.Count()];
        }
        #endregion

        #region データ一覧：初期化処理
        /// <summary>
        /// Creates the item columns from ClsAttribInfo.INDEF_ST1_CONFTYPE6_ITEM, plus header row 0
        /// and one row per input definition; it adds no data columns.
        /// </summary>
        private void InitDataList()
        {
            // rowHeaders、columnHeadersを非表示
            this.dgv_List.RowHeadersVisible = false;
            this.dgv_List.ColumnHeadersVisible = false;

            // 各行テンプレートの高さ
            dgv_List.RowTemplate.Height = DATA_LIST_DATA_ROW_HEIGHT;

            // 偶数行の背景色を設定
            dgv_List.AlternatingRowsDefaultCellStyle.BackColor = Color.LightCyan;

            // ダブルバッファリング
            typeof(DataGridView).GetProperty("DoubleBuffered",
                BindingFlags.Instance | BindingFlags.NonPublic).SetValue(dgv_List, true, null);

            // 列のスタイルを設定(ここでのスタイル設定は、設定変更が反映されないため、Load時に設定するように変更)
            for (int i = 0; i < ClsAttribInfo.INDEF_ST1_CONFTYPE6_ITEM.Count(); i++)
            {
                // 列追加
                string itemKey = ClsAttribInfo.INDEF_ST1_CONFTYPE6_ITEM[i].ItemName;
                bool visible = ClsAttribInfo.INDEF_ST1_CONFTYPE6_ITEM[i].Visible;
                int width = ClsAttribInfo.INDEF_ST1_CONFTYPE6_ITEM[i].Width;
                // Name and header text are both the item name, which is how later code finds cells
                // by name such as "Item_ID", "データ型", "項目" and "入力区分".
                dgv_List.Columns.Add(itemKey, itemKey);

                DataGridViewColumn column = dgv_List.Columns[i];
                // Item columns are made read-only here; AddDataListColumn does not set this on the
                // data columns.
                column.ReadOnly = true;
                column.SortMode = DataGridViewColumnSortMode.NotSortable;
                column.Visible = visible;
                // Raises any configured width below MinimumWidth to that minimum, since the Width
                // setter rejects smaller values.
                column.Width = Math.Max(width, column.MinimumWidth);
            }

            // インプット定義情報
            List<ClsConfType6InDefData> inDef2nd = this.inDef.GetConfType6InDef();

            // 行追加
            this.dgv_List.Rows.Add(inDef2nd.Count() + 1);
            // Turning off the new-row placeholder keeps RowCount equal to the definition count
            // plus one, which every row loop in this form assumes.
            this.dgv_List.AllowUserToAddRows = false;

            // ヘッダ設定
            DataGridViewRow rowHeader = this.dgv_List.Rows[0];
            rowHeader.Height = DATA_LIST_HEADER_ROW_HEIGHT;
            rowHeader.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

            for (int i = 0; i < ClsAttribInfo.INDEF_ST1_CONFTYPE6_ITEM.Count(); i++)
            {
                DataGridViewCell cell = rowHeader.Cells[i];
                cell.Style.ForeColor =
                    DATA_LIST_HEADER_FORE_COLOR;
                cell.Style.BackColor =
                    DATA_LIST_HEADER_BACK_COLOR;
                cell.Style.SelectionForeColor =
                    DATA_LIST_HEADER_SELECT_FORE_COLOR;
                cell.Style.SelectionBackColor =
                    DATA_LIST_HEADER_SELECT_BACK_COLOR;
                // Header row cells of item columns show the item name, the same text the grid's
                // hidden column headers would show.
                cell.Value = ClsAttribInfo.INDEF_ST1_CONFTYPE6_ITEM[i].ItemName;
            }

            // データを表示
            int rowIndex = 0;
            foreach (ClsConfType6InDefData data in inDef2nd)
            {
                // Incremented before use so the first definition lands in row 1; for example,
                // three definitions fill rows 1 to 3 of the four rows added.
                rowIndex++;
                DataGridViewRow rowData = this.dgv_List.Rows[rowIndex];

                // データ列
                rowData.Cells[0].Value = data.ItemId;
                // Later code reads these cells back by column name and casts the "データ型" and "入力区分"
                // cells directly to ItemDataType and ItemInputClass, so these cells hold the enum
                // values themselves rather than text.
                rowData.Cells[1].Value = data.Item;
                rowData.Cells[2].Value = data.ItemDataType;
                rowData.Cells[3].Value = data.ItemInputClass;
                rowData.Cells[4].Value = data.Commentary;
                rowData.Cells[5].Value = data.Remarks;

                // 項目色
                if (data.ItemInputClass == ClsComLib.ItemInputClass.InputRequired)
                {
                    rowData.Cells[1].Style.ForeColor =
                        DATA_LIST_DATA_INPUTTYPE_FORE_COLOR_REQUIRED;
                }
                else
                {
                    rowData.Cells[1].Style.ForeColor =
                        DATA_LIST_DATA_INPUTTYPE_FORE_COLOR_INPUT;
                }

                // 改ページフラグ
                if (data.ItemId == ClsComLib.COM_ITEM_ID)
                {
                    // Rows whose ItemId equals COM_ITEM_ID are hidden but stay in the grid, so
                    // saving still writes their cell and InputCheck skips them explicitly.
                    rowData.Visible = false;
                }
            }

            // Freezing row 0 keeps the titles visible when scrolling down; freezing the last item
            // column also freezes every column to its left, so the item columns stay in view while
            // data columns scroll.
            this.dgv_List.Rows[0].Frozen = true;
            this.dgv_List.Columns[ClsAttribInfo.INDEF_ST1_CONFTYPE6_ITEM.Count() - 1].Frozen = true;
        }
        #endregion

        #region データ一覧：データ列追加
        /// <summary>
        /// Appends one empty data column at the right end and counts it; isSetCurrentCell is true
        /// only from the add button, placing the cursor on the new column's header so a title can
        /// be typed.
        /// </summary>
        private void AddDataListColumn(bool isSetCurrentCell)
        {
            // Raising ColumnCount appends the column, so the new column is always the last one.
            this.dgv_List.ColumnCount++;
            int addColumnIndex = dgv_List.ColumnCount - 1;

            // カラム幅を設定
            dgv_List.Columns[addColumnIndex].Width = DATA_LIST_ADDCOLUMN_WIDTH;

            // ヘッダをフォーマットに合わせて書式設定
            DataGridViewCell cellHeader = dgv_List.Rows[0].Cells[addColumnIndex];
            cellHeader.Style.ForeColor =
                DATA_LIST_HEADER_FORE_COLOR;
            cellHeader.Style.BackColor =
                DATA_LIST_HEADER_BACK_COLOR;
            cellHeader.Style.SelectionForeColor =
                DATA_LIST_HEADER_SELECT_FORE_COLOR;
            cellHeader.Style.SelectionBackColor =
                DATA_LIST_HEADER_SELECT_BACK_COLOR;
            // The title starts empty; InputCheck refuses to confirm while any data column title
            // stays empty.
            dgv_List.Rows[0].Cells[addColumnIndex].Value = "";

            for (int i = 1; i < dgv_List.RowCount; i++)
            {
                // インプットデータを元に、データ一覧の項目を書式設定
                ClsComLib.ItemDataType inputDataType =
                    (ClsComLib.ItemDataType)dgv_List.Rows[i].Cells["データ型"].Value;

                // Each data row's new cell is formatted through ClsComLib.SetListItemFormat using
                // that row's data type; row 0 is skipped because it holds the title, not a value.
                ClsComLib.SetListItemFormat(dgv_List, i, addColumnIndex, inputDataType, null);
            }

            if (isSetCurrentCell)
            {
                dgv_List.Focus();
                dgv_List.CurrentCell = dgv_List[addColumnIndex, 0];
            }

            // Keeps dataCount matching the columns after the item columns, and enables deletion
            // since at least one data column now exists.
            dataCount++;
            lbl_DataCount.Text = dataCount.ToString();
            btn_DelCol.Enabled = true;
        }
        #endregion

        #region データ一覧：データ列削除
        /// <summary>
        /// Removes the data column holding the current cell, moving the current cell off that
        /// column before the column is removed.
        /// </summary>
        private void DelDataListColumn()
        {
            // カレントが非NULLであることを前提とする
            if (dgv_List.CurrentCell == null)
            {
                return;
            }

            int selectedColumnIndex = dgv_List.CurrentCell.ColumnIndex;

            // 削除後のカレント列を決定
            int specifyIndex;

            // Picks the new current column; with six item columns and data columns 6, 7 and 8,
            // removing 7 selects 8 (which shifts into index 7 after removal), removing 8 selects
            // 7, and removing 6 when it is the only data column selects column 0.
            if (selectedColumnIndex < dgv_List.ColumnCount - 1)
            {
                specifyIndex = selectedColumnIndex + 1;
            }
            else if (selectedColumnIndex > ClsAttribInfo.INDEF_ST1_CONFTYPE6_ITEM.Count())
            {
                specifyIndex = selectedColumnIndex - 1;
            }
            else
            {
                // 項目列が指定された場合
                specifyIndex = 0;
            }

            dgv_List.Focus();
            dgv_List.CurrentCell = dgv_List[specifyIndex, 0];
            dgv_List.Columns.RemoveAt(selectedColumnIndex);

            // dataCount can reach 0 here; Btn_Confirm_Click then treats confirmation as clearing
            // the stored records.
            dataCount--;
            lbl_DataCount.Text = dataCount.ToString();

            // 項目列にカレントがあるとき、データ列削除ボタンを非活性にする
            if (dgv_List.CurrentCell.ColumnIndex < ClsAttribInfo.INDEF_ST1_CONFTYPE6_ITEM.Count())
            {
                // Deletion is disabled only when the new current cell is in an item column, as in
                // the single-data-column case where column 0 becomes current.
                btn_DelCol.Enabled = false;
            }
        }
        #endregion

        #region データ一覧の値を格納する
        /// <summary>
        /// Builds one data column per stored record, in order, so column item count plus i holds
        /// record i; the titles go into row 0.
        /// </summary>
        private void SetDataListValue()
        {
            // 定義値が作成されていなかったら項目(1データ)列を追加
            if (ConfValue.GetConfValueDataCount() <= 0)
            {
                // With no stored records one empty column is still added, which
                // FrmConfType6Set_Shown relies on when it selects the first data column.
                AddDataListColumn(false);
                return;
            }

            // 定義値をデータ一覧に反映
            for (int i = 0; i < ConfValue.GetConfValueDataCount(); i++)
            {
                // 1データ列をデータリストに追加(カレントセルは追加しない)
                AddDataListColumn(false);
                int addColumnIndex = dgv_List.ColumnCount - 1;

                dgv_List.Rows[0].Cells[addColumnIndex].Value = ConfValue.GetConfValueTitle(i);

                for (int j = 1; j < dgv_List.RowCount; j++)
                {
                    // Each value is looked up by the row's item ID, not by row position, so row
                    // order in InDef need not match ConfValue.
                    string itemId =
                        ClsComLib.CnvObjctValueToString(
                            dgv_List.Rows[j].Cells["Item_ID"].Value);

                    ClsComLib.ItemDataType inputType =
                        (ClsComLib.ItemDataType)dgv_List.Rows[j].Cells["データ型"].Value;

                    // 定義値を取得
                    string value =
                        ConfValue.GetItemConfValue(i, itemId);

                    // データタイプに沿っていない場合、空欄にする。
                    if (!ClsComLib.CheckDataType(inputType, value))
                    {
                        // A stored value that fails CheckDataType for the row's data type is shown
                        // as empty, so the old value is dropped if the user then confirms.
                        value = "";
                    }

                    dgv_List.Rows[j].Cells[addColumnIndex].Value = value;
                }
            }
        }
        #endregion

        #region データ一覧：カレントセル変更
        private void Dgv_List_CurrentCellChanged(object sender, EventArgs e)
        {
            if (dgv_List.CurrentCell == null)
            {
                return;
            }

            // 対象カラムが入力項目のときのみ色付け
            if (dataListCurrentDataColumn >= ClsAttribInfo.INDEF_ST1_CONFTYPE6_ITEM.Count()
                && dataListCurrentDataColumn < dgv_List.ColumnCount)
            {
                // 現在のヘッダ色を変更
                DataGridViewCell cellHeader = dgv_List.Rows[0].Cells[dataListCurrentDataColumn];
                // Reached only when the remembered column is a data column still below
                // ColumnCount, which covers an index left behind by a column deletion.
                cellHeader.Style.ForeColor =
                    DATA_LIST_HEADER_FORE_COLOR;
                cellHeader.Style.BackColor =
                    DATA_LIST_HEADER_BACK_COLOR;
                cellHeader.Style.SelectionForeColor =
                    DATA_LIST_HEADER_SELECT_FORE_COLOR;
                cellHeader.Style.SelectionBackColor =
                    DATA_LIST_HEADER_SELECT_BACK_COLOR;
            }

            // 対象カラムが入力項目のときのみ色付け
            if (dgv_List.CurrentCell.ColumnIndex >= ClsAttribInfo.INDEF_ST1_CONFTYPE6_ITEM.Count())
            {
                // カレントヘッダ色を変更
                DataGridViewCell cellHeader = dgv_List.Rows[0].Cells[dgv_List.CurrentCell.ColumnIndex];
                // Only data column headers receive the current color; moving into an item column
                // just resets the previous data header.
                cellHeader.Style.ForeColor =
                    DATA_LIST_HEADER_FORE_COLOR_CURRENT;
                cellHeader.Style.BackColor =
                    DATA_LIST_HEADER_BACK_COLOR_CURRENT;
                cellHeader.Style.SelectionForeColor =
                    DATA_LIST_HEADER_SELECT_FORE_COLOR_CURRENT;
                cellHeader.Style.SelectionBackColor =
                    DATA_LIST_HEADER_SELECT_BACK_COLOR_CURRENT;
            }

            // Remembered after recoloring so the next change can restore this header.
            dataListCurrentDataColumn = dgv_List.CurrentCell.ColumnIndex;
        }
        #endregion

        #region データ一覧：ダブルクリック
        private void Dgv_List_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Passes the item column count, which marks where data columns start, and the record
            // sheet file from ConfValue to the shared handler.
            ClsComLib.Dgv_List_CellDoubleClick(
                sender, e, ClsAttribInfo.INDEF_ST1_CONFTYPE6_ITEM.Count(), confValue.RecSheetFile, null);
        }
        #endregion

        #region データ一覧：入力チェック
        private void Dgv_List_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            ClsComLib.Dgv_List_CellValidating(sender, e, null);
        }
        #endregion

        #region データ一覧：セル値の変換
        private void Dgv_List_CellParsing(object sender, DataGridViewCellParsingEventArgs e)
        {
            ClsComLib.Dgv_List_CellParsing(sender, e, null);
        }
        #endregion

        #region データ一覧：キー押下
        /// <summary>
        /// Passes the current row's data type to the shared key handler; header row 0 has no data
        /// type, so keys there are left to the grid.
        /// </summary>
        private void Dgv_List_KeyDown(object sender, KeyEventArgs e)
        {
            DataGridView dgv = (DataGridView)sender;

            // カレントセルがヘッダ行の場合、処理終了
            if (dgv.CurrentCell.RowIndex < 1)
            {
                return;
            }

            ClsComLib.ItemDataType dataType = (ClsComLib.ItemDataType)dgv_List.Rows[dgv.CurrentCell.RowIndex].Cells["データ型"].Value;

            ClsComLib.Dgv_List_KeyDown(sender, e, dataType);
        }
        #endregion

        #region データ列：データ列追加
        private void Btn_AddColumn_Click(object sender, EventArgs e)
        {
            // True puts the current cell on the new column's header, ready for a title.
            AddDataListColumn(true);
        }
        #endregion

        #region データ列：データ列削除
        private void Btn_DelColumn_Click(object sender, EventArgs e)
        {
            // The button can still be enabled while the current cell sits in an item column, since
            // only AddDataListColumn and DelDataListColumn change it; this check keeps item
            // columns from being removed.
            if (dgv_List.CurrentCell.ColumnIndex < ClsAttribInfo.INDEF_ST1_CONFTYPE6_ITEM.Count())
            {
                return;
            }

            if (MessageBox.Show(
                "カレントのデータ列を削除します。" + Environment.NewLine
                + "よろしいですか？",
                ClsComLib.COM_TITLE,
                MessageBoxButtons.YesNo,
                MessageBoxIcon.Question) != DialogResult.Yes)
            {
                return;
            }

            DelDataListColumn();
        }
        #endregion

        #region 確定ボタン：クリック
        /// <summary>
        /// Writes the grid back into ConfValue only after InputCheck passes and the user confirms;
        /// the prompt changes when no data columns remain, because saving then clears every stored
        /// record.
        /// </summary>
        private void Btn_Confirm_Click(object sender, EventArgs e)
        {
            // 入力チェック
            if (InputCheck() == false)
            {
                return;
            }

            if (dataCount > 0)
            {
                // 確認メッセージ
                if (MessageBox.Show(
                this.inDef.GetConfType6ConfInfo() + "を確定します。" + Environment.NewLine
                + "よろしいですか？",
                ClsComLib.COM_TITLE,
                MessageBoxButtons.YesNo,
                MessageBoxIcon.Question) != DialogResult.Yes)
                {
                    return;
                }
            }
            else
            {
                // データが0件のときは確認メッセージを変更して、解除確認する。
                if (MessageBox.Show(
                "確定されていた" + this.inDef.GetConfType6ConfInfo() + "を解除します。" + Environment.NewLine
                + "よろしいですか？",
                ClsComLib.COM_TITLE,
                MessageBoxButtons.YesNo,
                MessageBoxIcon.Question) != DialogResult.Yes)
                {
                    return;
                }
            }

            //
            // 定義値クリアしてから設定する。
            //
            ConfValue.ClearConfValueData();

            for (int addColum = 0; addColum < dataCount; addColum++)
            {
                // ConfValue is emptied above and rebuilt in column order; with six item columns
                // and two data columns, records 0 and 1 come from columns 6 and 7.
                int addColumIndex = ClsAttribInfo.INDEF_ST1_CONFTYPE6_ITEM.Count() + addColum;

                // タイトル取得
                string title = dgv_List.Rows[0].Cells[addColumIndex].Value.ToString();

                // データ列を追加する。
                ConfValue.AddConfValueData();

                // タイトル設定
                ConfValue.SetConfValueTitle(addColum, title);

                // Every data row, including hidden page-break rows, is stored under its item ID;
                // the variable title is reused to hold each cell value.
                for (int row = 1; row < dgv_List.Rows.Count; row++)
                {
                    DataGridViewRow dataRow = dgv_List.Rows[row];

                    // 項目ID
                    string itemId =
                        ClsComLib.CnvObjctValueToString(dataRow.Cells["Item_ID"].Value);

                    // データ取得
                    title =
                        ClsComLib.CnvObjctValueToString(dataRow.Cells[addColumIndex].Value);

                    // 定義値に格納
                    ConfValue.SetItemConfValue(addColum, itemId, title);
                }
            }

            // ダイアログの戻り値を成功にして閉じる
            this.DialogResult = DialogResult.OK;
            // The OK result tells the caller that ConfValue now holds the grid's contents.
            Close();
        }
        #endregion

        #region 入力チェック
        /// <summary>
        /// Stops at the first problem, moving the current cell onto the offending cell; each data
        /// column's title is checked before its values.
        /// </summary>
        private bool InputCheck()
        {
            // データ数のチェック
            if (dataCount == 0
                && ConfValue.GetConfValueDataCount() == 0)
            {
                // Zero data columns is rejected only when ConfValue also holds no records; with
                // stored records it passes and means clearing them.
                MessageBox.Show(
                    "データ件数が0件です。", ClsComLib.COM_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            // 整数や、日付などのチェックを行う
            for (int addColum = 0; addColum < dataCount; addColum++)
            {
                int addColumIndex = ClsAttribInfo.INDEF_ST1_CONFTYPE6_ITEM.Count() + addColum;
                DataGridViewRow rowHeader = dgv_List.Rows[0];

                // 見出しが未入力
                string title = ClsComLib.CnvObjctValueToString(rowHeader.Cells[addColumIndex].Value);
                // CnvObjctValueToString turns the cell value into text before the comparison, so a
                // null title is caught here too.
                if (title == "")
                {
                    dgv_List.Focus();
                    dgv_List.CurrentCell = rowHeader.Cells[addColumIndex];

                    MessageBox.Show(
                        "見出しが未設定です。", ClsComLib.COM_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }

                // 入力チェック
                for (int row = 1; row < dgv_List.Rows.Count; row++)
                {
                    // データ取得
                    DataGridViewRow dataRow = dgv_List.Rows[row];

                    // 項目
                    string item = ClsComLib.CnvObjctValueToString(dataRow.Cells["項目"].Value);

                    // 項目ID
                    string itemId = ClsComLib.CnvObjctValueToString(dataRow.Cells["Item_ID"].Value);

                    // データ値
                    string value = ClsComLib.CnvObjctValueToString(dataRow.Cells[addColumIndex].Value);

                    // 改頁フラグはチェックしない
                    if (itemId == ClsComLib.COM_ITEM_ID)
                    {
                        // Page-break rows carry no user value, so they take no part in validation.
                        continue;
                    }

                    // 入力区分
                    ClsComLib.ItemInputClass itemInputType =
                        (ClsComLib.ItemInputClass)dataRow.Cells["入力区分"].Value;

                    // データタイプ
                    ClsComLib.ItemDataType itemDataType =
                        (ClsComLib.ItemDataType)dataRow.Cells["データ型"].Value;

                    // Checks the value against the row's input class and data type, with the item
                    // name and the record sheet file; this method itself shows no message on
                    // failure and only moves the current cell.
                    if (ClsComLib.CheckConfValue(
                        item, itemInputType, itemDataType, value, confValue.RecSheetFile) == false)
                    {
                        dgv_List.Focus();
                        dgv_List.CurrentCell = dataRow.Cells[addColumIndex];
                        return false;
                    }
                }
            }

            // Also reached when dataCount is 0 but ConfValue holds records, because the column
            // loop then does not run.
            return true;
        }
        #endregion

        #region キャンセルボタン：クリック
        private void Btn_Cancel_Click(object sender, EventArgs e)
        {
            // ConfValue is left as it was, since only Btn_Confirm_Click writes to it.
            this.DialogResult = DialogResult.Cancel;
            Close();
        }
        #endregion
    }
}
