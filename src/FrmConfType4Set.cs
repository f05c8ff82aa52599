/*
 * Lets the user maintain check-value columns against a fixed list of definition rows and writes
 * them back into ConfValue. Grid headers are hidden, so row 0 acts as the header row: the leading
 * columns come from ClsAttribInfo.INDEF_ST1_CONFTYPE4_ITEM3 and show InDef's rows, and each later
 * column is one entry with its title in row 0 and CHECK1 values below. InDef and ConfValue must be
 * set before Load, which builds the fixed part, adds one column per stored entry or one blank
 * column, and only then wires the handlers. Confirm runs InputCheck, rebuilds ConfValue from the
 * grid and closes with OK; Cancel closes leaving ConfValue as it was.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace ZENVATRA
{
    public partial class FrmConfType4Set : Form
    {
        /// <summary>
        /// Normal look of a row 0 cell; the selection colors match the plain ones, so selecting a
        /// header cell does not change how it looks.
        /// </summary>
        private static readonly Color DATA_LIST_HEADER_FORE_COLOR = Color.Black;
        private static readonly Color DATA_LIST_HEADER_BACK_COLOR = Color.LightGray;
        private static readonly Color DATA_LIST_HEADER_SELECT_FORE_COLOR = Color.Black;
        private static readonly Color DATA_LIST_HEADER_SELECT_BACK_COLOR = Color.LightGray;
        /// <summary>
        /// Highlight for the row 0 cell of the entry column holding the current cell;
        /// Dgv_List_CurrentCellChanged swaps a header between this set and the normal set above.
        /// </summary>
        private static readonly Color DATA_LIST_HEADER_FORE_COLOR_CURRENT = Color.Black;
        private static readonly Color DATA_LIST_HEADER_BACK_COLOR_CURRENT = Color.LavenderBlush;
        private static readonly Color DATA_LIST_HEADER_SELECT_FORE_COLOR_CURRENT = Color.Black;
        private static readonly Color DATA_LIST_HEADER_SELECT_BACK_COLOR_CURRENT = Color.LavenderBlush;
        /// <summary>
        /// Painted by Dgv_List_CellPainting behind cells from column 2 onward whose own value and
        /// 項目3 value are both empty. Rows with an empty 項目3 are also the ones whose entry cells
        /// AddDataListColumn makes read-only.
        /// </summary>
        private static readonly Color DATA_LIST_DATA_BLANK_BACK_COLOR_CURRENT = SystemColors.Control;
        private const int DATA_LIST_HEADER_ROW_HEIGHT        = 50;               // データリストの見出し行の高さ
        private const int DATA_LIST_DATA_ROW_HEIGHT          = 26;               // データリストのデータ行の高さ
        /// <summary>
        /// Applied to every appended entry column; the fixed columns take their widths from the
        /// definitions instead.
        /// </summary>
        private const int DATA_LIST_ADDCOLUMN_WIDTH          = 200;              // データリストのデータ列の幅

        private ClsConfType4InDef inDef;                    // 簡易条件入力データ定義
        /// <summary>
        /// Read without a null check by Load, InitDataList, SetDataListValue, the confirm handler
        /// and InputCheck, so it must be assigned before the form is shown. Grid row r (r of 1 or
        /// more) corresponds to element r - 1 of its GetConfType4InDef list.
        /// </summary>
        public ClsConfType4InDef InDef
        {
            get { return inDef; }
            set { inDef = value; }
        }

        private ClsConfType4ConfValue confValue;            // 設定値クラス
        /// <summary>
        /// Supplies the stored entries when the form loads and is cleared and refilled only when
        /// Confirm passes its checks; a Cancel leaves it unchanged.
        /// </summary>
        public ClsConfType4ConfValue ConfValue
        {
            get { return confValue; }
            set { confValue = value; }
        }

        /// <summary>
        /// Equal to the number of entry columns after the fixed ones: AddDataListColumn appends one
        /// column and adds 1, DelDataListColumn removes the current column, which the delete button
        /// handler keeps to entry columns, and subtracts 1, so entry a sits at column index fixed
        /// count + a.
        /// </summary>
        private int dataCount;                              // 整備対象のデータ件数

        /// <summary>
        /// Column index that was current before the latest current-cell change, used to restore
        /// that column's header colors; starts at 0, a fixed column, so the first change restores
        /// nothing.
        /// </summary>
        private int dataListCurrentDataColumn;              // データリストのカレントデータ列

        private string explanation;                         // 説明文
        /// <summary>
        /// Copied into lbl_Explanation once during Load; setting it afterwards does not update the
        /// label.
        /// </summary>
        public string Explanation
        {
            get { return explanation; }
            set { explanation = value; }
        }

        /// <summary>
        /// フォームクラスのコンストラクタ
        /// </summary>
        public FrmConfType4Set()
        {
            this.InitializeComponent();

            // Both counters start at 0; loading adds the entry columns and raises dataCount from
            // here.
            dataCount = 0;
            dataListCurrentDataColumn = 0;
        }

        /// <summary>
        /// フォームロード
        /// </summary>
        private void FrmConfType4Set_Load(object sender, EventArgs e)
        {
            // 最大化指定
            this.WindowState = FormWindowState.Maximized;

            // Layout stays suspended while labels, grid rows and columns are built, and resumes
            // once at the end of this handler.
            this.SuspendLayout();

            // Title
            this.Text = inDef.GetConfType4ConfInfo();

            // 説明文
            lbl_Explanation.Text = explanation;

            // データ件数
            lbl_DataCount.Text = dataCount.ToString();

            // 列削除ボタン
            this.btn_DelCol.Enabled = false;

            // データリスト初期化
            InitDataList();

            // データリスト値設定
            SetDataListValue();

            // イベントハンドラ設定
            dgv_List.CellClick += new DataGridViewCellEventHandler(Dgv_List_CellClick);
            // Handlers are attached only after InitDataList and SetDataListValue have filled the
            // grid, so events raised while filling it do not reach them.
            dgv_List.CurrentCellChanged += new EventHandler(Dgv_List_CurrentCellChanged);
            dgv_List.CellDoubleClick += new DataGridViewCellEventHandler(Dgv_List_CellDoubleClick);
            dgv_List.CellParsing += new DataGridViewCellParsingEventHandler(Dgv_List_CellParsing);
            dgv_List.CellValidating += new DataGridViewCellValidatingEventHandler(Dgv_List_CellValidating);
            dgv_List.KeyDown += new KeyEventHandler(Dgv_List_KeyDown);
            dgv_List.CellPainting += new DataGridViewCellPaintingEventHandler(Dgv_List_CellPainting);
            btn_AddCol.Click += new EventHandler(Btn_AddColumn_Click);
            btn_DelCol.Click += new EventHandler(Btn_DelColumn_Click);
            btn_Confirm.Click += new EventHandler(Btn_Confirm_Click);
            btn_Cancel.Click += new EventHandler(Btn_Cancel_Click);

            this.ResumeLayout();
        }

        /// <summary>
        /// フォーム表示イベント処理
        /// </summary>
        private void FrmConfType4Set_Shown(object sender, EventArgs e)
        {
            // Runs after Load has filled the grid: focus goes to the grid and the current cell to
            // row 0 of column s, the first entry column, which exists because SetDataListValue
            // always adds at least one. Setting CurrentCell raises CurrentCellChanged, which
            // highlights that header.
            dgv_List.Focus();
            int s = Enumerable.Count(ClsAttribInfo.INDEF_ST1_CONFTYPE4_ITEM3);
            dgv_List.CurrentCell = dgv_List.Rows[0].Cells[s];
        }

        /// <summary>
        /// データリスト初期化
        /// </summary>
        private void InitDataList()
        {
            // Grid headers are hidden; row 0 is filled and styled by hand to act as the header
            // row, which lets entry titles be typed into it like ordinary cells.
            dgv_List.RowHeadersVisible = false; //行ヘッダを非表示にする
            dgv_List.ColumnHeadersVisible = false;//列ヘッダを非表示にする

            dgv_List.RowTemplate.Height = DATA_LIST_DATA_ROW_HEIGHT;
            // With wrapping turned on per column, DisplayedCells lets visible rows grow taller
            // than the template height when their text wraps.
            dgv_List.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.DisplayedCells;
            // After this padding, the protected DoubleBuffered property is switched on through
            // reflection, as DataGridView does not expose it publicly.
            dgv_List.RowTemplate.DefaultCellStyle.Padding = new Padding(1, 3, 1, 3);

            // ちらつき防止
            typeof(DataGridView).GetProperty("DoubleBuffered", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(dgv_List, true, null);

            // 列ヘッダ属性設定
            for (int i = 0; i < Enumerable.Count(ClsAttribInfo.INDEF_ST1_CONFTYPE4_ITEM3); i++)
            {
                // Column name and header text are both the item name, which is how the painting
                // and add-column code find columns such as 項目1 and 項目3 by name.
                string itemName = ClsAttribInfo.INDEF_ST1_CONFTYPE4_ITEM3[i].ItemName;
                bool visible = ClsAttribInfo.INDEF_ST1_CONFTYPE4_ITEM3[i].Visible;
                int w = ClsAttribInfo.INDEF_ST1_CONFTYPE4_ITEM3[i].Width;
                dgv_List.Columns.Add(itemName, itemName);
                DataGridViewColumn c = dgv_List.Columns[i];
                // Fixed columns are read-only and unsortable, so their row order keeps matching
                // the definition list.
                c.ReadOnly = true;
                c.SortMode = DataGridViewColumnSortMode.NotSortable;
                c.Visible = visible;
                // A definition width under the column's MinimumWidth is raised to it; for example,
                // width 3 with a minimum of 10 gives 10.
                c.Width = Math.Max(w, c.MinimumWidth);
                c.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
            }

            // データ件数
            List<ClsConfType4InDefData> inDefDataList = inDef.GetConfType4InDef();

            // 行数 (見出し行)
            dgv_List.Rows.Add(Enumerable.Count(inDefDataList) + 1);
            // Turning off the user-add row after Rows.Add leaves exactly list count + 1 rows: for
            // a list of 4 items, row 0 is the header and rows 1 to 4 hold items 0 to 3.
            dgv_List.AllowUserToAddRows = false;

            // 見出し行
            DataGridViewRow row = dgv_List.Rows[0];
            row.Height = DATA_LIST_HEADER_ROW_HEIGHT;
            row.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            for (int col = 0; col < Enumerable.Count(ClsAttribInfo.INDEF_ST1_CONFTYPE4_ITEM3); col++)
            {
                row.Cells[col].Style.ForeColor = DATA_LIST_HEADER_FORE_COLOR;
                row.Cells[col].Style.BackColor = DATA_LIST_HEADER_BACK_COLOR;
                row.Cells[col].Style.SelectionForeColor = DATA_LIST_HEADER_SELECT_FORE_COLOR;
                row.Cells[col].Style.SelectionBackColor = DATA_LIST_HEADER_SELECT_BACK_COLOR;
                string hdr = "";
                if (col == 0)
                {
                    // Columns 0 and 1 both take item 0's header text and are told apart only by
                    // the added second line.
                    hdr = this.inDef.GetItemHeader(ClsAttribInfo.INDEF_ST1_CONFTYPE4_ITEM3[0].ItemName) + Environment.NewLine + "(分類1)";
                }
                else if (col == 1)
                {
                    hdr = this.inDef.GetItemHeader(ClsAttribInfo.INDEF_ST1_CONFTYPE4_ITEM3[0].ItemName) + Environment.NewLine + "(分類2)";
                }
                else
                {
                    hdr = this.inDef.GetItemHeader(ClsAttribInfo.INDEF_ST1_CONFTYPE4_ITEM3[col].ItemName);
                }
                row.Cells[col].Value = hdr;
            }

            // 項目データ
            int rowIndex = 0;
            foreach (ClsConfType4InDefData confType4InDefData in inDefDataList)
            {
                // rowIndex is raised before use, so list item i lands in row i + 1; cells 0 to 4
                // are written by position, not by column name.
                rowIndex++;
                row = dgv_List.Rows[rowIndex];
                row.Cells[0].Value = confType4InDefData.DataKind1;
                row.Cells[1].Value = confType4InDefData.DataKind2;
                row.Cells[2].Value = confType4InDefData.CheckTarget;
                row.Cells[3].Value = confType4InDefData.Check;
                row.Cells[4].Value = confType4InDefData.Remarks;
            }

            // 見出し行と先頭の列を固定行/固定列にする
            dgv_List.Rows[0].Frozen = true;
            // Freezing the last fixed column freezes every column to its left too, so all fixed
            // columns stay in view while entry columns scroll; the frozen row 0 stays on top.
            dgv_List.Columns[Enumerable.Count(ClsAttribInfo.INDEF_ST1_CONFTYPE4_ITEM3) - 1].Frozen = true;
        }

        /// <summary>
        // データリスト列追加
        /// </summary>
        private void AddDataListColumn(bool isSetCurrentCell)
        {
            // Appends one entry column to the right of all others. When isSetCurrentCell is true
            // the new header becomes current so a title can be typed; loading passes false to
            // leave the current cell alone.
            dgv_List.SuspendLayout();

            // 列追加
            dgv_List.ColumnCount++;
            // Because columns are only appended or removed after the fixed ones, col equals fixed
            // count + dataCount before the increment below; with 5 fixed columns and 2 entries the
            // new column is 7.
            int col = dgv_List.ColumnCount - 1;

            // 列ヘッダ属性設定
            DataGridViewColumn c = dgv_List.Columns[col];
            c.SortMode = DataGridViewColumnSortMode.NotSortable;
            c.Width = DATA_LIST_ADDCOLUMN_WIDTH;
            c.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
            c.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            // Entry cells use a larger font than the form, while the header cell below keeps the
            // form's 9.75-point size.
            c.DefaultCellStyle.Font = new Font("MS UI Gothic", 11.25F);

            // 見出し行属性設定
            DataGridViewCell cell = dgv_List.Rows[0].Cells[col];
            cell.Style.ForeColor = DATA_LIST_HEADER_FORE_COLOR;
            cell.Style.BackColor = DATA_LIST_HEADER_BACK_COLOR;
            cell.Style.SelectionForeColor = DATA_LIST_HEADER_SELECT_FORE_COLOR;
            cell.Style.SelectionBackColor = DATA_LIST_HEADER_SELECT_BACK_COLOR;
            cell.Style.Font = new Font("MS UI Gothic", 9.75F);

            // 見出し行設定
            dgv_List.Rows[0].Cells[col].Value = "";
            // Each data row whose 項目3 value is non-empty gets its cell formatted by
            // ClsComLib.SetListItemFormat for CHECK1; otherwise the cell is made read-only.
            for (int row = 1; row < dgv_List.RowCount; row++)
            {
                if (ClsComLib.CnvObjctValueToString(dgv_List.Rows[row].Cells["項目3"].Value) != "")
                {
                    ClsComLib.SetListItemFormat(dgv_List, row, col, ClsComLib.ItemDataType.CHECK1, null);
                }
                else
                {
                    dgv_List.Rows[row].Cells[col].ReadOnly = true;
                }
            }
            if (isSetCurrentCell == true)
            {
                dgv_List.Focus();
                dgv_List.CurrentCell = dgv_List[col, 0];
            }

            dgv_List.ResumeLayout();

            // カウンタ更新
            dataCount++;
            // The counter and label change after the column exists, and the delete button is
            // enabled since at least one entry column is now present.
            lbl_DataCount.Text = dataCount.ToString();
            btn_DelCol.Enabled = true;
        }

        /// <summary>
        // データリスト列削除処理
        /// </summary>
        private void DelDataListColumn()
        {
            // Removes the column holding the current cell; Btn_DelColumn_Click calls it after
            // refusing fixed columns and asking for confirmation.
            if (dgv_List.CurrentCell == null)
            {
                return;
            }

            // データ部の場合
            int delStartIdx = dgv_List.CurrentCell.ColumnIndex;

            // The next current column is picked before removal: the column to the right when one
            // exists, else the one to the left if it is still an entry column, else column 0. With
            // 5 fixed columns and entries at 5, 6, 7: deleting 6 picks 7, which becomes 6 after
            // removal; deleting 7 picks 6; deleting 5 when it is the only entry picks 0.
            int newColIdx = 0;
            if (delStartIdx < dgv_List.ColumnCount - 1)
            {
                newColIdx = delStartIdx + 1;
            }
            else if (delStartIdx > Enumerable.Count(ClsAttribInfo.INDEF_ST1_CONFTYPE4_ITEM3))
            {
                newColIdx = delStartIdx - 1;
            }
            dgv_List.Focus();
            // Moving the current cell first means the removed column is no longer current when
            // RemoveAt runs.
            dgv_List.CurrentCell = dgv_List[newColIdx, 0];

            // データ削除処理
            dgv_List.Columns.RemoveAt(delStartIdx);

            // カウンタ更新
            dataCount--;
            lbl_DataCount.Text = dataCount.ToString();
            // The current cell lands on a fixed column only when the last entry column was
            // removed, so the delete button is disabled until AddDataListColumn enables it again.
            if (dgv_List.CurrentCell.ColumnIndex < Enumerable.Count(ClsAttribInfo.INDEF_ST1_CONFTYPE4_ITEM3))
            {
                btn_DelCol.Enabled = false;
            }
        }

        /// <summary>
        /// データリスト値設定
        /// </summary>
        private void SetDataListValue()
        {

            // Loads each stored entry into its own column in stored order; with nothing stored,
            // one blank column is added so the grid always has at least one entry column.
            if (this.ConfValue.GetConfValueDataCount() > 0)
            {

                List<ClsConfType4InDefData> inDefDataList = this.inDef.GetConfType4InDef();


                // Entry col lands in the column just appended, with its title from the stored
                // title of the same index.
                for (int col = 0; col < this.ConfValue.GetConfValueDataCount(); col++)
                {
                    // 列追加
                    AddDataListColumn(false);
                    int colIndex = dgv_List.ColumnCount - 1;
                    // 見出し
                    dgv_List.Rows[0].Cells[colIndex].Value = this.ConfValue.GetConfValueTitle(col);
                    // データ値
                    int inDefIdx = 0;
                    for (int row = 1; row < dgv_List.RowCount; row++)
                    {
                        // inDefIdx runs one behind row, pairing row r with definition r - 1 as
                        // InitDataList laid them out.
                        string itemKey = inDefDataList[inDefIdx].ConfType4Key;
                        string value = this.ConfValue.GetConfValue(col, itemKey);
                        // Only a stored value accepted as CHECK1 is written; anything else leaves
                        // the cell empty.
                        if (ClsComLib.CheckDataType(ClsComLib.ItemDataType.CHECK1, value))
                        {
                            dgv_List.Rows[row].Cells[colIndex].Value = value;
                        }
                        inDefIdx++;
                    }
                }

            }
            else
            {
                // データが未設定なら空の列を追加する
                AddDataListColumn(false);
            }

        }


        /// <summary>
        /// カレントセル変更
        /// </summary>
        private void Dgv_List_CurrentCellChanged(object sender, EventArgs e)
        {
            // Moves the header highlight from the previously current entry column to the new one;
            // a current cell in a fixed column only clears the old highlight.
            if (dgv_List.CurrentCell == null)
            {
                return;
            }

            // 見出し(前カレント)
            if (this.dataListCurrentDataColumn >= Enumerable.Count(ClsAttribInfo.INDEF_ST1_CONFTYPE4_ITEM3) &&
                this.dataListCurrentDataColumn < dgv_List.ColumnCount)
            {
                // The upper bound check skips a remembered index that no longer exists, as after
                // deleting the rightmost column.
                DataGridViewCell  cell = dgv_List.Rows[0].Cells[this.dataListCurrentDataColumn];
                cell.Style.ForeColor          = DATA_LIST_HEADER_FORE_COLOR;
                cell.Style.BackColor          = DATA_LIST_HEADER_BACK_COLOR;
                cell.Style.SelectionForeColor = DATA_LIST_HEADER_SELECT_FORE_COLOR;
                cell.Style.SelectionBackColor = DATA_LIST_HEADER_SELECT_BACK_COLOR;
            }

            // 見出し(現カレント)
            if (dgv_List.CurrentCell.ColumnIndex >= Enumerable.Count(ClsAttribInfo.INDEF_ST1_CONFTYPE4_ITEM3))
            {
                // Highlights row 0 of the new current column when it is an entry column. Its index
                // is then remembered even for a fixed column, which the next change's lower bound
                // check ignores.
                DataGridViewCell cell = dgv_List.Rows[0].Cells[dgv_List.CurrentCell.ColumnIndex];
                cell.Style.ForeColor          = DATA_LIST_HEADER_FORE_COLOR_CURRENT;
                cell.Style.BackColor          = DATA_LIST_HEADER_BACK_COLOR_CURRENT;
                cell.Style.SelectionForeColor = DATA_LIST_HEADER_SELECT_FORE_COLOR_CURRENT;
                cell.Style.SelectionBackColor = DATA_LIST_HEADER_SELECT_BACK_COLOR_CURRENT;
            }

            // 前にアクティブだったデータ項目列
            this.dataListCurrentDataColumn = dgv_List.CurrentCell.ColumnIndex;
        }

        /// <summary>
        /// マウスクリック
        /// </summary>
        private void Dgv_List_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // A click on an entry cell in a data row steps its value to the next entry of
            // COM_DATATYPE_CHECK1_ITEM; the header row, fixed columns and empty cells are left
            // untouched, so a click never fills an empty cell.
            DataGridView dgv = (DataGridView)sender;
            if (e.RowIndex < 1 || e.ColumnIndex < 0)
            {
                return;
            }

            // 転記対照
            if (e.ColumnIndex < Enumerable.Count(ClsAttribInfo.INDEF_ST1_CONFTYPE4_ITEM3))
            {
                return;
            }

            // チェック
            string val = ClsComLib.CnvObjctValueToString(dgv.Rows[e.RowIndex].Cells[e.ColumnIndex].Value);
            if (val == "")
            {
                return;
            }

            // アイテムインデックス取得
            int itemIndex = Array.IndexOf(ClsComLib.COM_DATATYPE_CHECK1_ITEM, val);

            // アイテム値セット
            if (itemIndex < 0 ||
               itemIndex == Enumerable.Count(ClsComLib.COM_DATATYPE_CHECK1_ITEM) - 1)
            {
                // A value not in the list and the last entry both wrap to the first: with three
                // entries, the third becomes the first.
                dgv.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = ClsComLib.COM_DATATYPE_CHECK1_ITEM[0];
            }
            else
            {
                // Any other listed value advances by one, so the first entry becomes the second.
                dgv.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = ClsComLib.COM_DATATYPE_CHECK1_ITEM[itemIndex + 1];
            }
        }

        /// <summary>
        /// ダブルクリック
        /// </summary>
        private void Dgv_List_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
        }

        /// <summary>
        /// セル値チェック
        /// </summary>
        private void Dgv_List_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
        }

        /// <summary>
        /// セル値取得
        /// </summary>
        private void Dgv_List_CellParsing(object sender, DataGridViewCellParsingEventArgs e)
        {
        }

        /// <summary>
        /// キー押下
        /// </summary>
        private void Dgv_List_KeyDown(object sender, KeyEventArgs e)
        {
            // Row 0 is excluded so titles can be typed freely; every other key press is passed to
            // ClsComLib.Dgv_List_KeyDown with CHECK1, the type of all entry cells.
            DataGridView dgv = (DataGridView)sender;

            // チェック
            if (dgv.CurrentCell.RowIndex < 1)
            {
                return;
            }

            // データ型取得（データ列はすべてCHECK1）
            ClsComLib.ItemDataType itemDataType = ClsComLib.ItemDataType.CHECK1;

            // 入力規則チェック
            ClsComLib.Dgv_List_KeyDown(sender, e, itemDataType);
        }

        /// <summary>
        /// セルの再描画をするときに発生
        /// </summary>
        private void Dgv_List_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            // Draws the grouping look of data rows; row 0 and the row header area keep default
            // painting.
            if (e.RowIndex < 1 || e.ColumnIndex < 0)
            {
                return;
            }
            // Bottom borders are dropped for every painted data cell, so the line between two rows
            // is only the lower row's top border; removing that top border visually joins a cell
            // with the one above.
            e.AdvancedBorderStyle.Bottom = DataGridViewAdvancedCellBorderStyle.None;
            string val  = ClsComLib.CnvObjctValueToString(e.Value);
            // Neighbor values are read by column name, not position.
            string val1 = ClsComLib.CnvObjctValueToString(dgv_List.Rows[e.RowIndex].Cells["項目1"].Value);
            string val3 = ClsComLib.CnvObjctValueToString(dgv_List.Rows[e.RowIndex].Cells["項目3"].Value);

            // 選別キー
            if (e.ColumnIndex == 0)
            {
                // Column 0 shows a separator only where a new group value starts; blank cells
                // merge into the group above.
                if (val != "")
                {
                    e.AdvancedBorderStyle.Top = dgv_List.AdvancedCellBorderStyle.Top;
                }
                else
                {
                    e.AdvancedBorderStyle.Top = DataGridViewAdvancedCellBorderStyle.None;
                }
            }

            // 対象条件値
            else if (e.ColumnIndex == 1)
            {
                // Column 1 starts a new block when it or the 項目1 cell of the same row has a value,
                // so a new outer group also draws a line here.
                if (val != "" || val1 != "")
                {
                    e.AdvancedBorderStyle.Top = dgv_List.AdvancedCellBorderStyle.Top;
                }
                else
                {
                    e.AdvancedBorderStyle.Top = DataGridViewAdvancedCellBorderStyle.None;
                }
            }

            // チェック対象
            else if (e.ColumnIndex == 2)
            {
                // In column 2 a row with an empty 項目3 always gets a line, and if column 2 is also
                // empty the cell is painted gray.
                if (val != ""  || val3 == "")
                {
                    e.AdvancedBorderStyle.Top = dgv_List.AdvancedCellBorderStyle.Top;
                    if (val == "" && val3 == "")
                    {
                        e.CellStyle.BackColor = DATA_LIST_DATA_BLANK_BACK_COLOR_CURRENT;
                    }
                }
                else
                {
                    e.AdvancedBorderStyle.Top = DataGridViewAdvancedCellBorderStyle.None;
                }
            }
            else
            {
                // Remaining fixed columns and all entry columns always draw a top border and turn
                // gray under the same empty-value rule.
                e.AdvancedBorderStyle.Top = dgv_List.AdvancedCellBorderStyle.Top;
                if (val == "" && val3 == "")
                {
                    e.CellStyle.BackColor = DATA_LIST_DATA_BLANK_BACK_COLOR_CURRENT;
                }
            }
        }

        /// <summary>
        /// 列追加ボタンクリック
        /// </summary>
        private void Btn_AddColumn_Click(object sender, EventArgs e)
        {
            // Unlike loading, this moves the current cell to the new header so a title can be
            // typed at once.
            AddDataListColumn(true);
        }

        /// <summary>
        /// 列削除ボタンクリック
        /// </summary>
        private void Btn_DelColumn_Click(object sender, EventArgs e)
        {

            // Deletion is refused while the current cell sits in a fixed column; otherwise the
            // user must answer Yes before DelDataListColumn removes the current column.
            if (dgv_List.CurrentCell.ColumnIndex < Enumerable.Count(ClsAttribInfo.INDEF_ST1_CONFTYPE4_ITEM3))
            {
                return;
            }

            // 最終確認
            if (MessageBox.Show("カレントのデータ列を削除します。" + Environment.NewLine + "よろしいですか？",
                                ClsComLib.COM_TITLE,
                                MessageBoxButtons.YesNo,
                                MessageBoxIcon.Question) != DialogResult.Yes)
            {

                return;
            }

            DelDataListColumn();
        }

        /// <summary>
        /// OKボタンクリック
        /// </summary>
        private void Btn_Confirm_Click(object sender, EventArgs e)
        {
            // Nothing is asked or changed when InputCheck fails; it has already shown a message or
            // moved the current cell.
            if (!this.InputCheck())
            {
                return;
            }

            // 簡易条件確定 (移行対象データ件数0件可の場合, 再設定で保存済の整備対象データを上書きできるようにするためにInputCheckチェックを抜ける)
            if (this.dataCount > 0)
            {
                // The prompt depends on dataCount: positive means confirming entries, zero, which
                // InputCheck lets through only when ConfValue held stored entries, means clearing
                // them.
                if (MessageBox.Show(this.inDef.GetConfType4ConfInfo() + "を確定します。" + Environment.NewLine + "よろしいですか？",
                                    ClsComLib.COM_TITLE,
                                    MessageBoxButtons.YesNo,
                                    MessageBoxIcon.Question) != DialogResult.Yes)
                {
                    return;
                }
            }
            else
            {
                if (MessageBox.Show("確定されていた" + this.inDef.GetConfType4ConfInfo() + "を解除します。" + Environment.NewLine + "よろしいですか？",
                                    ClsComLib.COM_TITLE,
                                    MessageBoxButtons.YesNo,
                                    MessageBoxIcon.Question) != DialogResult.Yes)
                {
                    return;
                }
            }

            // 簡易条件入力データ定義取得
            List<ClsConfType4InDefData> inDefDataList = this.inDef.GetConfType4InDef();

            // 簡易条件設定値クラスクリア
            this.ConfValue.ClearConfValueData();

            // 簡易条件登録
            string val;
            // ConfValue is emptied and rebuilt entry by entry; AddConfValueData must come before
            // SetConfValueTitle and SetConfValue so that index a exists, and entry a is read from
            // column fixed count + a.
            for (int a = 0; a < this.dataCount; a++)
            {
                // 見出し部から登録列取得
                int col = Enumerable.Count(ClsAttribInfo.INDEF_ST1_CONFTYPE4_ITEM3) + a;
                // InputCheck has already rejected empty titles, so this header cell is expected to
                // hold a value.
                val = dgv_List.Rows[0].Cells[col].Value.ToString();

                // 項目を追加
                this.ConfValue.AddConfValueData();

                // 見出し登録
                this.ConfValue.SetConfValueTitle(a, val);

                // 項目登録
                int rowIndex = 0;
                for (int row = 1; row < dgv_List.Rows.Count; row++)
                {
                    val = ClsComLib.CnvObjctValueToString(dgv_List.Rows[row].Cells[col].Value);

                    // Empty cells are not stored; a non-empty cell in row r is stored under the
                    // key of definition r - 1.
                    if (val != "")
                    {
                        string itemKey = inDefDataList[rowIndex].ConfType4Key;
                        this.ConfValue.SetConfValue(a, itemKey, val);
                    }
                    rowIndex++;
                }
            }

            // ダイアログを閉じる
            this.DialogResult = DialogResult.OK;
            // With DialogResult set to OK the caller can read the rebuilt ConfValue.
            this.Close();
        }

        /// <summary>
        /// 入力チェック
        /// </summary>
        private bool InputCheck()
        {

            // データ件数チェック
            if (this.dataCount == 0)
            {
                // With no entry columns, the check fails only if nothing was stored before;
                // otherwise zero entries passes so Confirm can clear the stored ones.
                if (this.ConfValue.GetConfValueDataCount() == 0)
                {
                    MessageBox.Show("データ件数が0件です。",
                                    ClsComLib.COM_TITLE,
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Error);
                    return false;
                }
            }

            DataGridViewRow row;
            // 見出しチェック
            string val;
            for (int a = 0; a < this.dataCount; a++)
            {
                // Each entry column needs a non-empty title in row 0; on failure the current cell
                // moves to it before the message.
                int col = Enumerable.Count(ClsAttribInfo.INDEF_ST1_CONFTYPE4_ITEM3) + a;
                row = dgv_List.Rows[0];
                val = ClsComLib.CnvObjctValueToString(row.Cells[col].Value);
                if (val == "")
                {
                    dgv_List.Focus();
                    dgv_List.CurrentCell = row.Cells[col];

                    MessageBox.Show("見出しが未設定です。",
                                    ClsComLib.COM_TITLE,
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Error);
                    return false;
                }

                int excludeCount = 0;
                for (int rowNo = 1; rowNo < dgv_List.Rows.Count; rowNo++)
                {
                    row = dgv_List.Rows[rowNo];
                    val = ClsComLib.CnvObjctValueToString(row.Cells[col].Value);

                    if (val != "")
                    {
                        // A non-empty cell must pass CheckConfValue as a required CHECK1 value,
                        // labelled with the name of fixed item 3; on failure the cell is made
                        // current and the check stops.
                        if (!ClsComLib.CheckConfValue(
                                ClsAttribInfo.INDEF_ST1_CONFTYPE4_ITEM3[3].ItemName,
                                ClsComLib.ItemInputClass.InputRequired,
                                ClsComLib.ItemDataType.CHECK1,
                                val, ""))
                        {

                            dgv_List.Focus();
                            dgv_List.CurrentCell = row.Cells[col];
                            return false;
                        }

                        // Cells equal to the second CHECK1 entry are counted; a column with none
                        // of them is rejected below with focus on its first data row.
                        if (val == ClsComLib.COM_DATATYPE_CHECK1_ITEM[1])
                        {
                            excludeCount++;

                        }
                    }
                }

                if (excludeCount == 0)
                {
                    // チェック無棄却
                    dgv_List.Focus();
                    dgv_List.CurrentCell = dgv_List.Rows[1].Cells[col];

                    MessageBox.Show("チェックされている" + this.inDef.GetItemHeader(ClsAttribInfo.INDEF_ST1_CONFTYPE4_ITEM3[0].ItemName) + "がありません。",
                                    ClsComLib.COM_TITLE,
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Error);
                    return false;
                }
            }
            // Reached only when every entry column has a title, valid values and at least one cell
            // equal to that second entry.
            return true;
        }

        /// <summary>
        /// キャンセルボタンクリック
        /// </summary>
        private void Btn_Cancel_Click(object sender, EventArgs e)
        {
            // ダイアログを閉じる
            this.DialogResult = DialogResult.Cancel;
            // Closing with Cancel leaves ConfValue as it was.
            this.Close();
        }
    }
}
