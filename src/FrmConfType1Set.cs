/*
 * Shows a dialog that edits one set of item values, where the set of items depends on what is
 * picked in two combo boxes. Load requires exactly two level-1 definitions in inDef. It then works
 * on editConfValue, built from confValue, and seeds a management number and project-link values if
 * nothing has been set yet. The grid uses row 0 as its header, one data row per merged item, the
 * definition columns from ClsAttribInfo.INDEF_ST1_CONFTYPE1_2_ITEM2, and one value column appended
 * after them. Changing a combo saves the grid into editConfValue and rebuilds the grid. Confirm
 * validates the grid and only then writes it into confValue.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace ZENVATRA
{
    public partial class FrmConfType1Set : Form
    {
        /// <summary>
        /// リストヘッダー前景色
        /// </summary>
        private static readonly Color DATA_LIST_HEADER_FORE_COLOR = Color.Black;

        /// <summary>
        /// リストヘッダー背景色
        /// </summary>
        private static readonly Color DATA_LIST_HEADER_BACK_COLOR = Color.LightGray;

        /// <summary>
        /// リストヘッダー選択行前景色
        /// </summary>
        private static readonly Color DATA_LIST_HEADER_SELECT_FORE_COLOR = Color.Black;

        /// <summary>
        /// リストヘッダー選択行背景色
        /// </summary>
        private static readonly Color DATA_LIST_HEADER_SELECT_BACK_COLOR = Color.LightGray;

        /// <summary>
        /// リストヘッダー前景色（カレント）
        /// </summary>
        private static readonly Color DATA_LIST_HEADER_FORE_COLOR_CURRENT = Color.Black;
        /// <summary>
        /// リストヘッダー背景色（カレント）
        /// </summary>
        private static readonly Color DATA_LIST_HEADER_BACK_COLOR_CURRENT = Color.LavenderBlush;
        /// <summary>
        /// リストヘッダー選択行前景色（カレント）
        /// </summary>
        private static readonly Color DATA_LIST_HEADER_SELECT_FORE_COLOR_CURRENT = Color.Black;
        /// <summary>
        /// リストヘッダー選択行背景色（カレント）
        /// </summary>
        private static readonly Color DATA_LIST_HEADER_SELECT_BACK_COLOR_CURRENT = Color.LavenderBlush;

        /// <summary>
        /// リストデータ前景色
        /// </summary>
        private static readonly Color DATA_LIST_DATA_FORE_COLOR = Color.Black;

        /// <summary>
        /// リストデータ背景色
        /// </summary>
        private static readonly Color DATA_LIST_DATA_BACK_COLOR = Color.White;

        /// <summary>
        /// リストデータ背景色（カレント）
        /// </summary>
        private static readonly Color DATA_LIST_DATA_BACK_COLOR_CURRENT = Color.FloralWhite;

        /// <summary>
        /// リストデータ入力区分 前景色 INPUT
        /// </summary>
        private static readonly Color DATA_LIST_DATA_INPUTTYPE_FORE_COLOR_INPUT = Color.Blue;

        /// <summary>
        /// リストデータ入力区分 前景色 INPUT_REQUIRED
        /// </summary>
        private static readonly Color DATA_LIST_DATA_INPUTTYPE_FORE_COLOR_REQUIRED = Color.Red;

        // データリスト設定行の高さ
        private const int DATA_LIST_HEADER_ROW_HEIGHT = 28;

        // データリスト設定行の高さ（データ行）
        private const int DATA_LIST_DATA_ROW_HEIGHT = 26;

        // データリスト追加列の幅
        private const int DATA_LIST_ADDCOLUMN_WIDTH = 300;

        /// <summary>
        /// 継承シート設定情報（入力定義）
        /// </summary>
        private ClsConfType1_2InDef inDef;

        /// <summary>
        /// 継承シート設定値
        /// </summary>
        private ClsConfType1ConfValue confValue;

        /// <summary>
        /// 継承シート設定値（編集用）
        /// </summary>
        private ClsConfType1ConfValue editConfValue;

        /// <summary>
        /// カレント列（列の書式変更用）
        /// </summary>
        private int dataListCurrentDataColumn;

        /// <summary>
        /// セットする行番号
        /// </summary>
        private int dataListCurrentSetRow;

        /// <summary>
        /// プロジェクト情報連携クラス
        /// </summary>
        private ClsProjectInfo projectInfo;

        /// <summary>
        /// 継承シート設定情報（入力定義）
        /// </summary>
        public ClsConfType1_2InDef InDef
        {
            // Must be assigned before the form is shown, because Load dereferences inDef without a
            // null check.
            set { inDef = value; }
            get { return inDef; }
        }

        /// <summary>
        /// 継承シート設定値
        /// </summary>
        public ClsConfType1ConfValue ConfValue
        {
            // Load builds the working copy from this object, Confirm writes the accepted values
            // and combo indices back into it, and double-click and input checks read its
            // RecSheetFile.
            set { confValue = value; }
            get { return confValue; }
        }

        /// <summary>
        /// プロジェクト情報
        /// </summary>
        public ClsProjectInfo ProjectInfo
        {
            // Write-only, and must be set before showing: Load and the Update button call it
            // without a null check.
            set { projectInfo = value; }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public FrmConfType1Set()
        {
            // Besides creating the controls, this wires the Load and Shown handlers that build the
            // grid.
            InitializeComponent();

            // The value 0 counts as "no value column highlighted yet" only while it is below the
            // definition column count, so the first CurrentCellChanged resets nothing.
            dataListCurrentDataColumn = 0;
            // -1 marks "no focus row picked yet". InitDataList replaces it with the first data row
            // other than the management row. Nothing sets it back to -1, so later rebuilds keep
            // the row chosen by the first build.
            dataListCurrentSetRow = -1;
        }

        /// <summary>
        /// フォームロードイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmConfType1Set_Load(object sender, EventArgs e)
        {
            StartPosition = FormStartPosition.CenterScreen;

            // The definition's info string is used both as the window title and in the error and
            // confirmation messages.
            Text = inDef.GetConfInfo();
            // The form has exactly two combo/label pairs. Any other definition count stops here,
            // before editConfValue exists and before any grid or button handler is attached.
            if (inDef.GetConfType1_2InDefCount() != 2)
            {
                // 継承シート毎の設定不備のため中止
                MessageBox.Show(inDef.GetConfInfo() + "の入力定義に不備があります。", ClsComLib.COM_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Closing from inside Load ends the dialog. The return is still needed so that
                // setup does not run against the aborted state.
                this.Close();
                return;
            }

            // The early return above happens before this call, so every SuspendLayout is matched
            // by the ResumeLayout at the end of Load.
            SuspendLayout();

            // 編集用設定値クラスをインスタンス化して読み込む
            editConfValue = new ClsConfType1ConfValue(confValue);

            // 「設定状態」の設定がない＝未設定
            if (!editConfValue.GetSetStatus())
            {
                // 管理No.の初期値設定　※既存の値がない場合はGuidを設定

                string guid = ClsComLib.GuidToString64(Guid.NewGuid());

                // Runs only when nothing has been set yet, so an existing management number is
                // never replaced. The new value reaches confValue only through its grid row when
                // Confirm is pressed.
                editConfValue.SetItemConfValue(ClsComLib.COM_ITEM_ID, guid);

                // When project information is linked, these three items start with the link file's
                // values. The Update button later refreshes the same three IDs.
                if (projectInfo.IsProjectInfoLink())
                {
                    // Each ID is read from the project link and stored under the same ID in the
                    // working copy.
                    editConfValue.SetItemConfValue("CM0000010", projectInfo.GetProjectInfoLinkValue("CM0000010"));
                    editConfValue.SetItemConfValue("CM0000011", projectInfo.GetProjectInfoLinkValue("CM0000011"));
                    editConfValue.SetItemConfValue("CM0000012", projectInfo.GetProjectInfoLinkValue("CM0000012"));
                }
            }

            // 事業定義コンボボックス初期化
            InitBusinessCombo();

            // データリスト初期化
            InitDataList(true);

            // データリスト列追加
            AddDataListColumn();

            // データリスト表示
            SetDataListValue(false);

            // 事業定義コンボボックス選択変更
            cmb_Level1_1.SelectedIndexChanged += new EventHandler(Cmb_Level1_SelectedIndexChanged);
            // The combo handlers are attached only after InitBusinessCombo has set SelectedIndex.
            // Those assignments therefore do not trigger a rebuild before the grid exists.
            cmb_Level1_2.SelectedIndexChanged += new EventHandler(Cmb_Level1_SelectedIndexChanged);

            // データグリッド関連
            dgv_List.CurrentCellChanged += new EventHandler(Dgv_List_CurrentCellChanged);
            // The grid handlers are attached after the grid is fully built, so the programmatic
            // cell writes during setup do not go through them.
            dgv_List.CellDoubleClick += new DataGridViewCellEventHandler(Dgv_List_CellDoubleClick);
            dgv_List.CellValidating += new DataGridViewCellValidatingEventHandler(Dgv_List_CellValidating);
            dgv_List.CellParsing += new DataGridViewCellParsingEventHandler(Dgv_List_CellParsing);
            dgv_List.KeyDown += new KeyEventHandler(Dgv_List_KeyDown);

            // 「確定」ボタンクリック
            btn_Confirm.Click += new EventHandler(Btn_Confirm_Click);

            // 「キャンセル」ボタンクリック
            btn_Cancel.Click += new EventHandler(Btn_Cancel_Click);

            // プロジェクト情報が連携ありの場合「更新」ボタン活性化
            if (projectInfo.IsProjectInfoLink())
            {
                // Update is wired only when a project link exists, because its handler reads the
                // link file.
                btn_Update.Click += new EventHandler(Btn_Update_Click);
            }
            else
            {
                // Without a project link the button is hidden instead of left unwired and visible.
                btn_Update.Visible = false;
            }

            ResumeLayout();
        }

        /// <summary>
        /// フォーム表示
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmConfType1Set_Shown(object sender, EventArgs e)
        {
            // The grid must have focus before the current cell is set so the cursor shows on the
            // first open.
            dgv_List.Focus();
            // The value column's index equals the definition column count because
            // AddDataListColumn appends it directly after those columns.
            dgv_List.CurrentCell = dgv_List.Rows[dataListCurrentSetRow].Cells[ClsAttribInfo.INDEF_ST1_CONFTYPE1_2_ITEM2.Count()];
        }

        /// <summary>
        /// 事業定義コンボボックス初期化
        /// </summary>
        private void InitBusinessCombo()
        {
            // Index 0 and 1 map to the control names with suffix _1 and _2. GetLevel1 and the
            // combo order share this index.
            for (int index = 0; index < 2; index++)
            {
                // Controls are found by name through the form's control collection, which returns
                // null when no control has that name.
                Label lbl_Level1 = (Label)Controls["lbl_Level1_" + (index + 1)];
                ComboBox cmb_Level1 = (ComboBox)Controls["cmb_Level1_" + (index + 1)];

                // If either control is missing, that slot is skipped and its combo stays empty.
                if (lbl_Level1 != null && cmb_Level1 != null)
                {
                    string level1 = inDef.GetLevel1(index);
                    // The combo entries are the level-2 definitions listed under this level-1
                    // name.
                    List<ClsConfType1_2InDefData> dataList = inDef.GetConfType1_2InDefList(level1);

                    lbl_Level1.Text = level1;

                    foreach (ClsConfType1_2InDefData itemData in dataList)
                    {
                        // Each entry shows Level2 and carries the whole definition object.
                        // InitDataList reads it back through SelectedItem.Data to get the item
                        // list.
                        cmb_Level1.Items.Add(new ClsComboItem(itemData.Level2, itemData, 0));
                    }

                    // Selects the first entry as the default. An empty definition list makes this
                    // assignment throw, because index 0 does not exist.
                    cmb_Level1.SelectedIndex = 0;
                }
            }

            // 「設定状態」の設定がある＝設定済み
            if (editConfValue.GetSetStatus())
            {
                // Restores the selections saved by Confirm. Slots are keyed 1 and 2, matching
                // SetInDefDataSelIndex.
                cmb_Level1_1.SelectedIndex = editConfValue.GetInDefDataSelIndex(1);
                cmb_Level1_2.SelectedIndex = editConfValue.GetInDefDataSelIndex(2);
            }
        }

        /// <summary>
        /// 事業定義コンボボックス選択
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Cmb_Level1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // ★ 現在のデータを編集用設定値クラスに格納する
            int dataIndex = ClsAttribInfo.INDEF_ST1_CONFTYPE1_2_ITEM2.Count();
            // Row 0 is the header row, so saving starts at row 1. Values are stored by Item_ID
            // before the rows are cleared, so entries survive switching back and forth. Items that
            // leave the grid stay in editConfValue.
            for (int rowIndex = 1; rowIndex < dgv_List.Rows.Count; rowIndex++)
            {
                DataGridViewRow row = dgv_List.Rows[rowIndex];

                string itemId = ClsComLib.CnvObjctValueToString(row.Cells["Item_ID"].Value);
                // dataIndex is the appended value column, not one of the definition columns.
                string itemValue = ClsComLib.CnvObjctValueToString(row.Cells[dataIndex].Value);

                editConfValue.SetItemConfValue(itemId, itemValue);
            }

            // データリスト再構築（削除する設定値列のカレントセルを解除する）
            dgv_List.CurrentCell = null;
            // Only the value column is removed. InitDataList(false) then clears and rebuilds the
            // rows, and AddDataListColumn appends the value column again at this same index. With
            // N definition columns, it is always column N.
            dgv_List.Columns.RemoveAt(ClsAttribInfo.INDEF_ST1_CONFTYPE1_2_ITEM2.Count());
            // false keeps the definition columns and only rebuilds the rows.
            InitDataList(false);
            // Re-adding the column after the rows exist lets it format every new data row by that
            // row's data type.
            AddDataListColumn();

            // データリストに編集用設定値をセットする
            SetDataListValue(true);

        }

        /// <summary>
        /// データリスト初期化
        /// </summary>
        /// <param name="isSetHeader"></param>
        private void InitDataList(bool isSetHeader)
        {
            // ヘッダーの設定：初回のみ
            if (isSetHeader)
            {
                // ヘッダー非表示
                dgv_List.RowHeadersVisible = false;
                // Built-in headers are hidden because row 0 of the grid plays the header role and
                // holds the captions.
                dgv_List.ColumnHeadersVisible = false;

                // ダブルバッファ
                typeof(DataGridView).GetProperty("DoubleBuffered", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                    .SetValue(dgv_List, true, null);

                // データセットの行の高さ
                dgv_List.RowTemplate.Height = DATA_LIST_DATA_ROW_HEIGHT;

                // データセットの色
                dgv_List.RowsDefaultCellStyle.ForeColor = DATA_LIST_DATA_FORE_COLOR;
                // Data rows default to white. Row 0 and the management row override this with
                // their own cell styles.
                dgv_List.RowsDefaultCellStyle.BackColor = DATA_LIST_DATA_BACK_COLOR;
                // Odd-indexed rows get a light cyan background, and this takes precedence over the
                // white default for those rows.
                dgv_List.AlternatingRowsDefaultCellStyle.BackColor = System.Drawing.Color.LightCyan;

                // 列の追加・設定
                for (int i = 0; i < ClsAttribInfo.INDEF_ST1_CONFTYPE1_2_ITEM2.Count(); i++)
                {
                    // ItemName is both the column name and its caption. The lookups "Item_ID",
                    // "データ型", "項目" and "入力区分" elsewhere depend on these names.
                    string itemName = ClsAttribInfo.INDEF_ST1_CONFTYPE1_2_ITEM2[i].ItemName;
                    bool itemVisible = ClsAttribInfo.INDEF_ST1_CONFTYPE1_2_ITEM2[i].Visible;
                    int itemWidth = ClsAttribInfo.INDEF_ST1_CONFTYPE1_2_ITEM2[i].Width;

                    // The returned index is discarded. Columns[i] below assumes the grid had no
                    // columns before this loop.
                    _ = dgv_List.Columns.Add(itemName, itemName);
                    DataGridViewColumn column = dgv_List.Columns[i];
                    // Definition columns are display only. The value column added later is the one
                    // meant for editing.
                    column.ReadOnly = true; // 読み取り専用
                    column.SortMode = DataGridViewColumnSortMode.NotSortable; // ソート無効
                    column.Visible = itemVisible; // 表示/非表示
                    // The width is raised to the column's minimum if the definition asks for less.
                    column.Width = Math.Max(itemWidth, column.MinimumWidth); // 列幅
                }
            }
            else
            {
                // On rebuild only the rows go. The definition columns and their settings stay in
                // place.
                dgv_List.Rows.Clear();
            }

            // 選択された事業定義の項目リスト
            List<ClsConfType1_2InDefItemData> itemList = new List<ClsConfType1_2InDefItemData>();

            {
                // 事業定義数
                int inDefCount = inDef.GetConfType1_2InDefCount();

                // After the check in Load this count is 2, and it matches the two combos looked up
                // by name.
                for (int index = 0; index < inDefCount; index++)
                {
                    ComboBox cmb = (ComboBox)Controls["cmb_Level1_" + (index + 1)];
                    if (cmb != null)
                    {
                        // Takes the item list of the definition object carried by each combo's
                        // current selection.
                        foreach (ClsConfType1_2InDefItemData item in ((ClsConfType1_2InDefData)((ClsComboItem)cmb.SelectedItem).Data).ItemList)
                        {
                            // Merging by ItemId keeps the first occurrence, with one exception. If
                            // combo 1 gives item X as Input and combo 2 gives X as InputRequired,
                            // the list ends up with combo 2's X. If both give X as Input, combo
                            // 1's X stays.
                            ClsConfType1_2InDefItemData findItem = itemList.Find(target => target.ItemId == item.ItemId);

                            // 項目IDで検索して、対象があれば、入力区分で必須ならはリストに追加しない
                            if (findItem != null)
                            {
                                // 既存がINPUT、追加がINPUT_REQUIREDの場合は追加の項目（INPUT_REQUIRED）に置き換える（定義は共有のため書き換えない）
                                if (findItem.ItemInputClass == ClsComLib.ItemInputClass.Input)
                                {
                                    // Only an upgrade to InputRequired replaces an existing entry.
                                    // An InputRequired entry is never downgraded.
                                    if (item.ItemInputClass == ClsComLib.ItemInputClass.InputRequired)
                                    {
                                        // The entry is swapped in place rather than edited, so the
                                        // shared definition objects are left unchanged. Position
                                        // does not matter because the list is sorted next.
                                        itemList[itemList.IndexOf(findItem)] = item;
                                    }
                                }
                            }
                            else
                            {
                                // A first occurrence of an ID is added as given.
                                itemList.Add(item);
                            }
                        }
                    }
                }
            }

            // 選択された事業定義の項目でソートする
            ClsConfType1_2InDefItemDataComparer comparer = new ClsConfType1_2InDefItemDataComparer();

            // The final row order comes from this comparer, not from the combo order or the
            // definition order.
            itemList.Sort(comparer);

            // データリストの行数
            dgv_List.Rows.Add(itemList.Count() + 1);

            // 行の追加を不可にする
            dgv_List.AllowUserToAddRows = false;

            // ヘッダー行
            DataGridViewRow headerRow = dgv_List.Rows[0];

            // ヘッダー行の設定
            headerRow.Height = DATA_LIST_HEADER_ROW_HEIGHT;
            // Row 0's captions are centred, unlike the data rows.
            headerRow.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

            for (int i = 0; i < ClsAttribInfo.INDEF_ST1_CONFTYPE1_2_ITEM2.Count(); i++)
            {
                // Header cells use the same colour whether or not they are selected, so clicking
                // row 0 does not highlight it.
                headerRow.Cells[i].Style.ForeColor = DATA_LIST_HEADER_FORE_COLOR;
                headerRow.Cells[i].Style.BackColor = DATA_LIST_HEADER_BACK_COLOR;

                headerRow.Cells[i].Style.SelectionForeColor = DATA_LIST_HEADER_SELECT_FORE_COLOR;
                headerRow.Cells[i].Style.SelectionBackColor = DATA_LIST_HEADER_SELECT_BACK_COLOR;

                // Captions repeat the column names, because the real column headers are hidden.
                headerRow.Cells[i].Value = ClsAttribInfo.INDEF_ST1_CONFTYPE1_2_ITEM2[i].ItemName;
            }

            // 取得した項目定義のデータをセット
            int dataRowIndex = 0;
            // dataRowIndex starts at 0 and is incremented before use, so the first item lands in
            // row 1, below the header row.
            foreach (ClsConfType1_2InDefItemData data in itemList)
            {
                dataRowIndex++;

                DataGridViewRow row = dgv_List.Rows[dataRowIndex];

                // 情報を書き込む
                row.Cells[0].Value = data.Category;
                // Cells are filled by position. This assumes the definition columns come in this
                // order and number at least ten.
                row.Cells[1].Value = data.Item;
                row.Cells[2].Value = data.ItemId;
                row.Cells[3].Value = data.Basic_Meas;
                row.Cells[4].Value = data.AnalysisInfo;
                row.Cells[5].Value = data.QualityInfo;
                row.Cells[6].Value = data.AttribTarget;
                // This stores the enum itself. Later code casts the "データ型" cell straight back to
                // ClsComLib.ItemDataType.
                row.Cells[7].Value = data.ItemDataType;
                row.Cells[8].Value = data.Reference;
                // This is also an enum, read back by the "入力区分" cast in InputCheck.
                row.Cells[9].Value = data.ItemInputClass;

                // 入力区分「必須」の色付け
                if (data.ItemInputClass == ClsComLib.ItemInputClass.InputRequired)
                {
                    // Required items show their name in red.
                    row.Cells[1].Style.ForeColor = DATA_LIST_DATA_INPUTTYPE_FORE_COLOR_REQUIRED;
                }
                else
                {
                    // Every other input class shows its name in blue.
                    row.Cells[1].Style.ForeColor = DATA_LIST_DATA_INPUTTYPE_FORE_COLOR_INPUT;
                }

                // 管理No.
                if (data.ItemId == ClsComLib.COM_ITEM_ID)
                {
                    // 編集不可、背景色を変更
                    row.ReadOnly = true;
                    // The management number row is locked for editing and given its own
                    // background.
                    row.DefaultCellStyle.BackColor = Color.LemonChiffon;
                }
                else
                {
                    // Only the first row other than the management row is remembered, and only
                    // while the field is still -1.
                    if (dataListCurrentSetRow == -1)
                    {
                        // Shown and SetDataListValue(true) later place the cursor in this row's
                        // value cell.
                        dataListCurrentSetRow = dataRowIndex;
                    }
                }
            }

            // ヘッダー行の固定
            dgv_List.Rows[0].Frozen = true;

            // 列の固定
            dgv_List.Columns[ClsAttribInfo.INDEF_ST1_CONFTYPE1_2_ITEM2.Count() - 1].Frozen = true;
        }

        /// <summary>
        /// データリスト列追加
        /// </summary>
        private void AddDataListColumn()
        {
            // Increasing ColumnCount by one appends a single column at the end, so the new index
            // is the old count.
            dgv_List.ColumnCount++;
            int index = dgv_List.ColumnCount - 1;
            // The value column gets the fixed width, not a width from the definitions.
            dgv_List.Columns[index].Width = DATA_LIST_ADDCOLUMN_WIDTH;

            // Row 0 of the new column becomes its caption cell, styled like the other header
            // cells.
            DataGridViewCell cell = dgv_List.Rows[0].Cells[index];

            // ヘッダー行
            cell.Style.ForeColor = DATA_LIST_HEADER_FORE_COLOR;
            cell.Style.BackColor = DATA_LIST_HEADER_BACK_COLOR;

            cell.Style.SelectionForeColor = DATA_LIST_HEADER_SELECT_FORE_COLOR;
            cell.Style.SelectionBackColor = DATA_LIST_HEADER_SELECT_BACK_COLOR;

            // The caption is set by hand, because this column has no entry in the definition list.
            cell.Value = "設定値";

            // ヘッダーは書換不可
            cell.ReadOnly = true;

            // 1行目以降はデータ行
            for (int i = 1; i < dgv_List.RowCount; i++)
            {
                // Each data row's cell in the new column is formatted by that row's data type,
                // which is read from the enum stored in InitDataList.
                ClsComLib.ItemDataType itemDataType = (ClsComLib.ItemDataType)dgv_List.Rows[i].Cells["データ型"].Value;

                // Row and column indexes are passed, so the helper formats just this one cell.
                ClsComLib.SetListItemFormat(dgv_List, i, index, itemDataType);
            }
        }

        /// <summary>
        /// データリストに編集用設定値をセットする
        /// </summary>
        /// <param name="isSetCurrentCell"></param>
        private void SetDataListValue(bool isSetCurrentCell)
        {
            // With N definition columns, values go into column N.
            int valueColumnIndex = ClsAttribInfo.INDEF_ST1_CONFTYPE1_2_ITEM2.Count();
            for (int index = 1; index < dgv_List.RowCount; index++)
            {
                // Values are looked up by item ID, so a different row order after a rebuild does
                // not misplace them.
                string itemId = ClsComLib.CnvObjctValueToString(dgv_List.Rows[index].Cells["Item_ID"].Value);
                ClsComLib.ItemDataType itemDataType = (ClsComLib.ItemDataType)dgv_List.Rows[index].Cells["データ型"].Value;

                // 設定値取得
                string itemValue = editConfValue.GetItemConfValue(itemId);

                // データ型チェック NG:""
                if (!ClsComLib.CheckDataType(itemDataType, itemValue))
                {
                    // A stored value that does not fit the row's data type is shown blank.
                    // editConfValue itself is left as it was until the grid is saved back.
                    itemValue = "";
                }

                // This is the only column that is not read-only, so it is where the user edits.
                dgv_List.Rows[index].Cells[valueColumnIndex].Value = itemValue;
            }

            // Only rebuilds move the cursor here. On the first load, Shown does it after the form
            // is visible.
            if (isSetCurrentCell)
            {
                dgv_List.Focus();
                // This assignment raises CurrentCellChanged, which highlights the value column's
                // caption.
                dgv_List.CurrentCell = dgv_List.Rows[dataListCurrentSetRow].Cells[ClsAttribInfo.INDEF_ST1_CONFTYPE1_2_ITEM2.Count()];
            }
        }

        /// <summary>
        /// データリスト カレントセル変更イベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Dgv_List_CurrentCellChanged(object sender, EventArgs e)
        {
            // 前回のカレント列の書式リセット
            if (dataListCurrentDataColumn >= ClsAttribInfo.INDEF_ST1_CONFTYPE1_2_ITEM2.Count() &&
                dataListCurrentDataColumn < dgv_List.ColumnCount)
            {
                // The range check skips definition columns and stale indexes. With 10 definition
                // columns, the value column is 10, and after RemoveAt ColumnCount is 10, so 10 <
                // 10 fails and no cell is touched.
                DataGridViewCell hcell = dgv_List.Rows[0].Cells[dataListCurrentDataColumn];
                // This returns the previous value column's caption to the normal header colours.
                hcell.Style.ForeColor = DATA_LIST_HEADER_FORE_COLOR;
                hcell.Style.BackColor = DATA_LIST_HEADER_BACK_COLOR;

                hcell.Style.SelectionForeColor = DATA_LIST_HEADER_SELECT_FORE_COLOR;
                hcell.Style.SelectionBackColor = DATA_LIST_HEADER_SELECT_BACK_COLOR;
            }

            // CurrentCell is null while the grid is being rebuilt. In that case only the reset
            // above runs.
            if (dgv_List.CurrentCell != null)
            {
                // 現在のカレント列の書式設定

                // 入力データ列の場合
                if (dgv_List.CurrentCell.ColumnIndex >= ClsAttribInfo.INDEF_ST1_CONFTYPE1_2_ITEM2.Count())
                {
                    // Only value-column captions are highlighted. Definition columns keep their
                    // normal header style.
                    DataGridViewCell hcell = dgv_List.Rows[0].Cells[dgv_List.CurrentCell.ColumnIndex];
                    hcell.Style.ForeColor = DATA_LIST_HEADER_FORE_COLOR_CURRENT;
                    hcell.Style.BackColor = DATA_LIST_HEADER_BACK_COLOR_CURRENT;

                    hcell.Style.SelectionForeColor = DATA_LIST_HEADER_SELECT_FORE_COLOR_CURRENT;
                    hcell.Style.SelectionBackColor = DATA_LIST_HEADER_SELECT_BACK_COLOR_CURRENT;
                }

                // The index is recorded for every column. Definition column indexes then fail the
                // range check on the next change, so nothing is reset for them.
                dataListCurrentDataColumn = dgv_List.CurrentCell.ColumnIndex;
            }
        }

        /// <summary>
        /// データリストのダブルクリックイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Dgv_List_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Passes the value column index and the record file from confValue to the shared
            // handler.
            ClsComLib.Dgv_List_CellDoubleClick(sender, e, ClsAttribInfo.INDEF_ST1_CONFTYPE1_2_ITEM2.Count(), confValue.RecSheetFile);
        }

        /// <summary>
        /// セル値が確定する時のイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Dgv_List_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            // Validation is entirely delegated to the shared helper.
            ClsComLib.Dgv_List_CellValidating(sender, e);
        }

        /// <summary>
        /// ユーザによるセル編集により値が変更し解析するイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Dgv_List_CellParsing(object sender, DataGridViewCellParsingEventArgs e)
        {
            // Parsing of edited text is also delegated unchanged.
            ClsComLib.Dgv_List_CellParsing(sender, e);
        }

        /// <summary>
        /// データリストのキー押下イベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Dgv_List_KeyDown(object sender, KeyEventArgs e)
        {
            // The grid is read from sender, but the data type below is taken from dgv_List, which
            // is the same grid.
            DataGridView dgv = (DataGridView)sender;

            var rowIndex = dgv.CurrentCell.RowIndex;

            // Row 0 is the caption row and has no data type, so keys there are passed through
            // unhandled.
            if (rowIndex < 1)
            {
                //表示の作業列ののみの場合はスルー
                return;
            }

            // データ型取得
            ClsComLib.ItemDataType itemDataType = (ClsComLib.ItemDataType)dgv_List.Rows[rowIndex].Cells["データ型"].Value;
            
            // The shared handler receives the current row's data type so it can act per type.
            ClsComLib.Dgv_List_KeyDown(sender, e, itemDataType);
        }

        /// <summary>
        /// 確定ボタンのクリックイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Btn_Confirm_Click(object sender, EventArgs e)
        {
            // If validation fails, the bad cell is already focused and confValue stays untouched.
            if (InputCheck())
            {
                // システムの確認ダイアログを表示する
                DialogResult result = MessageBox.Show(inDef.GetConfInfo() + "を確定します。" + Environment.NewLine + "よろしいですか？", ClsComLib.COM_TITLE, MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                // 「はい」が押されたときの処理
                if (result != DialogResult.Yes)
                {
                    // Answering No leaves both the grid and confValue as they are.
                    return;
                }

                // ★ 現在のデータを設定値クラスに格納する
                int dataIndex = ClsAttribInfo.INDEF_ST1_CONFTYPE1_2_ITEM2.Count();
                // Writes go straight into confValue. Only items currently in the grid are copied,
                // so values that exist only in editConfValue from other combo choices are not
                // carried over.
                for (int rowIndex = 1; rowIndex < dgv_List.Rows.Count; rowIndex++)
                {
                    DataGridViewRow row = dgv_List.Rows[rowIndex];

                    string itemId = ClsComLib.CnvObjctValueToString(row.Cells["Item_ID"].Value);
                    string itemValue = ClsComLib.CnvObjctValueToString(row.Cells[dataIndex].Value);

                    // The management number row is included, so the ID seeded in Load is saved
                    // here.
                    confValue.SetItemConfValue(itemId, itemValue);
                }

                // These indices are what InitBusinessCombo restores when the form is opened again.
                confValue.SetInDefDataSelIndex(1, cmb_Level1_1.SelectedIndex);
                confValue.SetInDefDataSelIndex(2, cmb_Level1_2.SelectedIndex);

                // Marking the value as set makes the next Load skip seeding and restore the saved
                // combos.
                confValue.ConfSetStatus();

                // The caller can tell a confirmed close from a cancelled one by this result.
                DialogResult = DialogResult.OK;

                Close();
            }
        }

        /// <summary>
        /// 入力チェック
        /// </summary>
        /// <returns></returns>
        private bool InputCheck()
        {
            int dataIndex = ClsAttribInfo.INDEF_ST1_CONFTYPE1_2_ITEM2.Count();

            for (int index = 1; index < dgv_List.Rows.Count; index++)
            {
                DataGridViewRow row = dgv_List.Rows[index];

                // The item name is passed to the check.
                string itemName = ClsComLib.CnvObjctValueToString(row.Cells["項目"].Value);
                string itemValue = ClsComLib.CnvObjctValueToString(row.Cells[dataIndex].Value);
                // Both casts read the enum values that InitDataList stored in these named columns.
                ClsComLib.ItemInputClass itemInputClass = (ClsComLib.ItemInputClass)row.Cells["入力区分"].Value;
                ClsComLib.ItemDataType itemDataType = (ClsComLib.ItemDataType)row.Cells["データ型"].Value;

                // Rows are checked from top to bottom, and the first failure stops the loop.
                if (!ClsComLib.CheckConfValue(itemName, itemInputClass, itemDataType, itemValue, confValue.RecSheetFile))
                {
                    // 確定ボタン押下時に不正な値があった場合に対象のセルにフォーカスする

                    dgv_List.Focus();
                    // The failing cell becomes current so the user lands on the value to fix.
                    dgv_List.CurrentCell = row.Cells[dataIndex];
                    return false;
                }
            }

            // Reached only when every data row passes, including a grid with no data rows.
            return true;
        }

        /// <summary>
        /// キャンセルボタンのクリックイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Btn_Cancel_Click(object sender, EventArgs e)
        {
            // Cancelling writes nothing back. Combo switches only ever wrote into editConfValue.
            DialogResult = DialogResult.Cancel;

            Close();
        }

        /// <summary>
        /// 更新ボタンクリック（プロジェクト情報が連携ありの場合のみ）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Btn_Update_Click(object sender, EventArgs e)
        {
            // 編集中の設定がある場合は情報更新するか確認する
            if (projectInfo.IsUpdateConf())
            {
                // システムの確認ダイアログを表示する
                DialogResult result = MessageBox.Show("プロジェクト情報連携ファイルの内容で" + inDef.GetConfInfo() + "を更新します。" + Environment.NewLine + "よろしいですか？", ClsComLib.COM_TITLE, MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                // 「はい」が押されたときの処理
                if (result != DialogResult.Yes)
                {
                    // Declining the prompt leaves the grid unchanged. If IsUpdateConf is false,
                    // the update runs without asking.
                    return;
                }
            }

            // プロジェクト情報連携ファイル情報を更新する
            if (!projectInfo.ReadProjectInfoLinkFile())
            {
                // プロジェクト情報連携ファイルの読み込みに失敗
                return;
            }

            // Only grid cells change here. editConfValue and confValue take the new values when a
            // combo changes or Confirm is pressed.
            int dataIndex = ClsAttribInfo.INDEF_ST1_CONFTYPE1_2_ITEM2.Count();

            // Row 0 is skipped because it is the caption row.
            for (int index = 1; index < dgv_List.RowCount; index++)
            {
                // Only the three project-linked IDs seeded in Load are refreshed. All other rows
                // keep what the user entered.
                string itemId = ClsComLib.CnvObjctValueToString(dgv_List.Rows[index].Cells["Item_ID"].Value);

                // プロジェクト情報部分を更新する
                if (itemId == "CM0000010" ||
                    itemId == "CM0000011" ||
                    itemId == "CM0000012")
                {
                    // The row's data type decides whether the link value can be shown.
                    ClsComLib.ItemDataType itemDataType = (ClsComLib.ItemDataType)dgv_List.Rows[index].Cells["データ型"].Value;

                    // プロジェクト情報連携データを取得
                    string itemValue = projectInfo.GetProjectInfoLinkValue(itemId);

                    // A link value that fails the type check is shown blank, the same rule
                    // SetDataListValue applies.
                    if (!ClsComLib.CheckDataType(itemDataType, itemValue))
                    {
                        itemValue = "";
                    }

                    // This overwrites whatever the user had typed for the item.
                    dgv_List.Rows[index].Cells[dataIndex].Value = itemValue;
                }
            }
        }
    }
}
