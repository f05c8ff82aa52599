/*
 * Builds and runs a dialog for entering verification results. The person, the person's date and
 * one table row per definition from inDef's GetConfType7InDef list are built at runtime. Load
 * creates the controls, fills them from confValue, and wires the buttons. The per-row arrays and
 * the definition list share one index, which the key handlers also recover from each text box's
 * Name. Confirm runs InputCheck, asks for confirmation, writes every non-blank row back into
 * confValue and closes with OK; Cancel closes without writing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using ClosedXML.Excel;
using Microsoft.VisualBasic;

namespace ZENVATRA
{
    public partial class FrmConfType7Set : Form
    {
        /// <summary>
        /// Supplies the window title, every header text and the row definitions. Load reads it with
        /// no null check, so it has to be assigned before the form is shown.
        /// </summary>
        private ClsConfType7InDef inDef = null;
        /// <summary>
        /// Both the source of the initial values in SetInputListValue and the target that
        /// Btn_Confirm_Click writes into. Changes reach it only after a confirmed, valid submit.
        /// </summary>
        private ClsConfType7ConfValue confValue = null;
        /// <summary>
        /// Copied into lbl_Explanation during Load; setting it after Load has no visible effect.
        /// </summary>
        private string explanation = "";

        /// <summary>
        /// These plain accessors are how the caller injects the collaborators, since the
        /// constructor takes no arguments.
        /// </summary>
        public ClsConfType7InDef InDef { get { return inDef; } set { inDef = value; } }
        public ClsConfType7ConfValue ConfValue { get { return confValue; } set { confValue = value; } }
        public string Explanation { get { return explanation; } set { explanation = value; } }

        #region テキストボックス
        /// <summary>
        /// Created in CreateVerifyPerson rather than by the designer, so it stays null until Load
        /// has run; Shown and several key handlers focus it directly.
        /// </summary>
        private TextBox txt_VerifyPerson;
        /// <summary>
        /// Also created at runtime and checked by Txt_Date_Validating, so a committed value is
        /// either empty or a normalized date string.
        /// </summary>
        private TextBox txt_VerifyPersonDate;

        #endregion

        #region 入力一覧データ

        /// <summary>
        /// Instantiated in the constructor but configured, filled and added to pnl_InputListDataFrm
        /// only in CreateInputList. It auto-sizes to its content while the outer panel supplies the
        /// scrolling.
        /// </summary>
        private UsrTableLayoutPanelDB pnl_InputListData;

        /// <summary>
        /// These two arrays are used twice. First they hold the header labels, sized by column
        /// count. Then CreateInputList reallocates them with one label per data row, so after Load
        /// they index data rows.
        /// </summary>
        private System.Windows.Forms.Label[] lbl_VerifyItem1;		//照査項目(親)
        private System.Windows.Forms.Label[] lbl_VerifyItem2;		//照査項目(親)
        /// <summary>
        /// Holds one label per data row. An empty Text here marks a blank row, and the navigation
        /// handlers test it to skip that row.
        /// </summary>
        private System.Windows.Forms.Label[] lbl_VerifyContents;	//照査内容
        private System.Windows.Forms.Label[] lbl_VerifyTarget;		//照査内容
        /// <summary>
        /// Each of these four arrays has one box per data row, blank rows included. Boxes in blank
        /// rows are disabled, but they keep the arrays aligned with the definition list.
        /// </summary>
        private System.Windows.Forms.TextBox[] txt_VerifySource;	//照査根拠
        private System.Windows.Forms.TextBox[] txt_VerifyCheck;		//照査結果
        private System.Windows.Forms.TextBox[] txt_VerifyDate;		//照査日付
        private System.Windows.Forms.TextBox[] txt_Remarks;			//摘要

        /// <summary>
        /// Colors for the two header rows at the top of the table.
        /// </summary>
        private static readonly Color INPUT_LIST_HEADER_FORE_COLOR = Color.Black;
        private static readonly Color INPUT_LIST_HEADER_BACK_COLOR = Color.LightGray;

        private static readonly Color INPUT_LIST_ROW_HEADER_FORE_COLOR = Color.Black;
        private static readonly Color INPUT_LIST_ROW_HEADER_BACK_COLOR = Color.White;
        /// <summary>
        /// Used for the verify-target cell of rows whose VerifyContents is empty, so those rows
        /// read as inactive.
        /// </summary>
        private static readonly Color INPUT_LIST_ROW_HEADER_BLANK_BACK_COLOR = SystemColors.Control;

        /// <summary>
        /// Default text color of the verify-target label.
        /// </summary>
        private static readonly Color INPUT_LIST_ROW_HEADER_INPUTTYPE_FORE_COLOR_INPUT = Color.Blue;
        /// <summary>
        /// Used instead of blue when a row's VerifyTarget equals the third entry of
        /// COM_ITEM_INPUT_CLASS_ITEM. That same comparison makes InputCheck stricter and changes
        /// the click cycle.
        /// </summary>
        private static readonly Color INPUT_LIST_ROW_HEADER_INPUTTYPE_FORE_COLOR_REQUIRED = Color.Red;

        private static readonly Color INPUT_LIST_DATA_FORE_COLOR = Color.Black;
        private static readonly Color INPUT_LIST_DATA_BACK_COLOR = Color.White;
        /// <summary>
        /// Applied by Txt_Enter to the focused box; Txt_Leave restores INPUT_LIST_DATA_BACK_COLOR.
        /// </summary>
        private static readonly Color INPUT_LIST_DATA_BACK_COLOR_CURRENT = Color.FloralWhite;
        /// <summary>
        /// Background and border-less look for the disabled text boxes of blank rows.
        /// </summary>
        private static readonly Color INPUT_LIST_DATA_BLANK_BACK_COLOR = SystemColors.Control;

        #endregion

        #region コンストラクタ

        /// <summary>
        /// Only creates controls. Nothing that depends on inDef or confValue runs here, because the
        /// properties are assigned after construction.
        /// </summary>
        public FrmConfType7Set()
        {
            InitializeComponent();

            // Created here so CreateInputList can configure it; it is not part of the form's
            // control tree until then.
            pnl_InputListData = new UsrTableLayoutPanelDB();
        }

        private void FrmConfType7Set_Load(object sender, EventArgs e)
        {
            // Maximizing lets the anchored table frame stretch with the window, since
            // pnl_InputListDataFrm is anchored on all four sides.
            this.WindowState = FormWindowState.Maximized;

            // Holds layout while dozens of controls are added, so the form lays out once at
            // ResumeLayout instead of after each addition.
            this.SuspendLayout();

            this.Text = inDef.GetConfType7ConfInfo();
            this.lbl_Explanation.Text = explanation;

            // Order matters: SetInputListValue writes into txt_VerifyPerson and the per-row
            // arrays, which exist only after these two calls.
            CreateVerifyPerson();
            CreateInputList();

            SetInputListValue();

            // The button handlers are attached at runtime rather than in the designer, so the
            // buttons do nothing before Load completes.
            btn_Confirm.Click += new EventHandler(Btn_Confirm_Click);
            btn_Cancel.Click += new EventHandler(Btn_Cancel_Click);

            this.ResumeLayout();
        }

        /// <summary>
        /// Focus is set on Shown rather than Load, because a control cannot take focus before the
        /// form is visible.
        /// </summary>
        private void FrmConfType7Set_Shown(object sender, EventArgs e)
        {
            //カーソル位置
            txt_VerifyPerson.Focus();
        }

        /// <summary>
        /// Fills the designer panel pnl_VerifyPerson with the person and date boxes. Each box sits
        /// to the right of its label and takes the header text from inDef.
        /// </summary>
        private void CreateVerifyPerson()
        {
            //照査担当
            lbl_VerifyPerson.Text = inDef.GetItemHeader(ClsAttribInfo.INDEF_ST1_CONFTYPE7_ITEM3[1].ItemName);

            //照査担当
            this.txt_VerifyPerson = new System.Windows.Forms.TextBox();
            // The Name is only informational for this box; unlike the table boxes, no handler
            // parses it.
            this.txt_VerifyPerson.Name = "txt_VerifyPerson";
            this.txt_VerifyPerson.Text = "";
            this.txt_VerifyPerson.Font = new Font("MS UI Gothic", 9.75F);
            this.txt_VerifyPerson.TextAlign = HorizontalAlignment.Left;
            this.txt_VerifyPerson.ForeColor = INPUT_LIST_DATA_FORE_COLOR;
            this.txt_VerifyPerson.BackColor = INPUT_LIST_DATA_BACK_COLOR;
            this.txt_VerifyPerson.BorderStyle = BorderStyle.FixedSingle;
            // The margin has no effect here because the panel does not lay out its children;
            // Location below places the box.
            this.txt_VerifyPerson.Margin = new System.Windows.Forms.Padding(7, 7, 7, 7);
            this.txt_VerifyPerson.Padding = new System.Windows.Forms.Padding(3, 3, 3, 3);
            this.txt_VerifyPerson.Size = new System.Drawing.Size(150, 20);
            this.txt_VerifyPerson.Anchor = AnchorStyles.Top | AnchorStyles.Left;

            // Places the box 5 pixels after the label's right edge. With the designer values (X 5,
            // width 59) it starts at X 69, but the label is AutoSize and its width follows the
            // header text set above.
            int x = lbl_VerifyPerson.Location.X + lbl_VerifyPerson.Width + 5;
            this.txt_VerifyPerson.Location = new Point(x, 3);

            pnl_VerifyPerson.Controls.Add(this.txt_VerifyPerson);

            // Enter/Leave give the focus highlight, KeyDown handles arrow navigation, and KeyPress
            // drops Enter and Escape characters.
            this.txt_VerifyPerson.Enter += new EventHandler(this.Txt_Enter);
            this.txt_VerifyPerson.Leave += new EventHandler(this.Txt_Leave);
            this.txt_VerifyPerson.KeyDown += new KeyEventHandler(this.Txt_VerifyPerson_KeyDown);
            this.txt_VerifyPerson.KeyPress += new KeyPressEventHandler(this.Txt_KeyPress);

            //照査担当日付
            lbl_VerifyPersonDate.Text = inDef.GetItemHeader(ClsAttribInfo.INDEF_ST1_CONFTYPE7_ITEM3[3].ItemName);

            //照査担当日付
            this.txt_VerifyPersonDate = new System.Windows.Forms.TextBox();
            this.txt_VerifyPersonDate.Name = "txt_VerifyPerson";
            this.txt_VerifyPersonDate.Text = "";
            this.txt_VerifyPersonDate.Font = new Font("MS UI Gothic", 9.75F);
            // The date box is centered because Txt_Date_Validating rewrites its text to a
            // fixed-width date format.
            this.txt_VerifyPersonDate.TextAlign = HorizontalAlignment.Center;
            this.txt_VerifyPersonDate.ForeColor = INPUT_LIST_DATA_FORE_COLOR;
            this.txt_VerifyPersonDate.BackColor = INPUT_LIST_DATA_BACK_COLOR;
            this.txt_VerifyPersonDate.BorderStyle = BorderStyle.FixedSingle;
            this.txt_VerifyPersonDate.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            this.txt_VerifyPersonDate.Size = new System.Drawing.Size(140, 20);
            this.txt_VerifyPersonDate.Anchor = AnchorStyles.Top | AnchorStyles.Left;

            // Same placement rule as the person box: with the designer's X 270 and width 85, the
            // box starts at 360.
            int x1 = lbl_VerifyPersonDate.Location.X + lbl_VerifyPersonDate.Width + 5;
            this.txt_VerifyPersonDate.Location = new Point(x1, 3);

            pnl_VerifyPerson.Controls.Add(this.txt_VerifyPersonDate);

            this.txt_VerifyPersonDate.Enter += new System.EventHandler(this.Txt_Enter);
            this.txt_VerifyPersonDate.Leave += new System.EventHandler(this.Txt_Leave);
            this.txt_VerifyPersonDate.KeyDown += new KeyEventHandler(this.Txt_VerifyPersonDate_KeyDown);
            this.txt_VerifyPersonDate.KeyPress += new KeyPressEventHandler(this.Txt_KeyPress);
            // Validating rejects unparsable input and reformats valid input before focus leaves
            // the box.
            this.txt_VerifyPersonDate.Validating += new System.ComponentModel.CancelEventHandler(this.Txt_Date_Validating);
        }

        /// <summary>
        /// Builds the whole table in pnl_InputListData: two header rows from the column
        /// definitions, then one row per definition. Columns 0–2 are merged by span where text is
        /// empty. Each row is a verify-target label plus four text boxes in columns 3 to 7.
        /// </summary>
        private void CreateInputList()
        {
            // Both header loops index the two definition arrays with the same i. When their
            // lengths differ the method returns before building anything, and the table stays
            // empty.
            if (ClsAttribInfo.INDEF_ST1_CONFTYPE7_ITEM2_1.Count() != ClsAttribInfo.INDEF_ST1_CONFTYPE7_ITEM2_2.Count())
            {
                return;
            }

            // Its order fixes the row order, and the same list order is relied on by
            // SetInputListValue, InputCheck and Btn_Confirm_Click.
            List<ClsConfType7InDefData> inDefDataList = inDef.GetConfType7InDef();

            this.pnl_InputListData.SuspendLayout();

            // GrowAndShrink makes the table take exactly its content size; the AutoScroll frame
            // around it scrolls when the content is larger than the window.
            this.pnl_InputListData.AutoSize = true;
            this.pnl_InputListData.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pnl_InputListData.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Single;
            // Column count comes from the first header definition; the data loop places controls
            // in columns 0 through 7.
            this.pnl_InputListData.ColumnCount = ClsAttribInfo.INDEF_ST1_CONFTYPE7_ITEM2_1.Count();
            // Two header rows plus one per definition; for example 10 definitions give 12 rows.
            this.pnl_InputListData.RowCount = inDefDataList.Count + 2;
            this.pnl_InputListData.BackColor = INPUT_LIST_DATA_BACK_COLOR;

            #region CreateLayout

            for (int i = 0; i < ClsAttribInfo.INDEF_ST1_CONFTYPE7_ITEM2_1.Count(); i++)
            {
                // Column widths are fixed in pixels from the definitions, so text wraps inside
                // cells instead of widening columns.
                this.pnl_InputListData.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, ClsAttribInfo.INDEF_ST1_CONFTYPE7_ITEM2_1[i].Width));
            }
            // The two header rows size to their tallest label.
            this.pnl_InputListData.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.pnl_InputListData.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));

            for (int i = 0; i < inDefDataList.Count; i++)
            {
                this.pnl_InputListData.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            }

            // 部分見出し
            int lbl_OldIndex = 0;
            // Counts how many columns the current header label covers. An empty header text means
            // the column belongs to the header on its left.
            int lbl_ColSpan = 1;
            // Sized by column count for the header pass; reallocated per data row further down.
            this.lbl_VerifyItem1 = new System.Windows.Forms.Label[ClsAttribInfo.INDEF_ST1_CONFTYPE7_ITEM2_1.Count()];
            this.lbl_VerifyItem2 = new System.Windows.Forms.Label[ClsAttribInfo.INDEF_ST1_CONFTYPE7_ITEM2_2.Count()];
            for (int i = 0; i < ClsAttribInfo.INDEF_ST1_CONFTYPE7_ITEM2_1.Count(); i++)
            {
                this.lbl_VerifyItem1[i] = new System.Windows.Forms.Label();
                string lblHdr = inDef.GetItemHeader(ClsAttribInfo.INDEF_ST1_CONFTYPE7_ITEM2_1[i].ItemName);
                // Worked case: headers "A", "", "", "B". At i=0 A is placed. At i=1 and i=2 the
                // span grows to 3. At i=3 label 0 gets column span 3 before B is placed, so A
                // covers columns 0–2.
                if (lblHdr != "")
                {
                    if (lbl_ColSpan > 1)
                    {
                        this.pnl_InputListData.SetColumnSpan(this.lbl_VerifyItem1[lbl_OldIndex], lbl_ColSpan);
                    }

                    this.lbl_VerifyItem1[i].Name = "lbl_Header1_" + i;
                    this.lbl_VerifyItem1[i].Text = lblHdr;
                    this.lbl_VerifyItem1[i].Font = new System.Drawing.Font("MS UI Gothic", 9.75F);
                    this.lbl_VerifyItem1[i].TextAlign = ContentAlignment.MiddleCenter;
                    this.lbl_VerifyItem1[i].ForeColor = INPUT_LIST_HEADER_FORE_COLOR;
                    this.lbl_VerifyItem1[i].BackColor = INPUT_LIST_HEADER_BACK_COLOR;
                    this.lbl_VerifyItem1[i].Padding = new System.Windows.Forms.Padding(1, 7, 1, 7);
                    this.lbl_VerifyItem1[i].Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
                    this.lbl_VerifyItem1[i].AutoSize = true;
                    this.lbl_VerifyItem1[i].Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom |
                                                    System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);

                    this.pnl_InputListData.Controls.Add(this.lbl_VerifyItem1[i], i, 0);

                    lbl_OldIndex = i;
                    lbl_ColSpan = 1;
                }
                else
                {
                    // An empty header adds no label and only widens the preceding header's span.
                    lbl_ColSpan++;
                }

                // Second header row, same column index i.
                this.lbl_VerifyItem2[i] = new System.Windows.Forms.Label();
                string lblHdr2 = inDef.GetItemHeader(ClsAttribInfo.INDEF_ST1_CONFTYPE7_ITEM2_2[i].ItemName);
                if (lblHdr2 != "")
                {
                    this.lbl_VerifyItem2[i].Name = "lbl_Header2_" + i;
                    this.lbl_VerifyItem2[i].Text = lblHdr2;
                    this.lbl_VerifyItem2[i].Font = new System.Drawing.Font("MS UI Gothic", 9.75F);
                    this.lbl_VerifyItem2[i].TextAlign = ContentAlignment.MiddleCenter;
                    this.lbl_VerifyItem2[i].ForeColor = INPUT_LIST_HEADER_FORE_COLOR;
                    this.lbl_VerifyItem2[i].BackColor = INPUT_LIST_HEADER_BACK_COLOR;
                    this.lbl_VerifyItem2[i].Padding = new System.Windows.Forms.Padding(1, 7, 1, 7);
                    this.lbl_VerifyItem2[i].Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
                    this.lbl_VerifyItem2[i].AutoSize = true;
                    this.lbl_VerifyItem2[i].Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom |
                                                    System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);

                    this.pnl_InputListData.Controls.Add(this.lbl_VerifyItem2[i], i, 1);
                }
                else
                {
                    // With no second-row text, the first-row label for this column extends down
                    // over both header rows.
                    this.pnl_InputListData.SetRowSpan(this.lbl_VerifyItem1[i], 2);
                }
            }

            // データ部
            this.lbl_VerifyItem1 = new System.Windows.Forms.Label [inDefDataList.Count];
            // From here the label arrays are reallocated per data row. The header labels stay in
            // the table; only these references are replaced.
            this.lbl_VerifyItem2 = new System.Windows.Forms.Label[inDefDataList.Count];
            this.lbl_VerifyContents = new System.Windows.Forms.Label[inDefDataList.Count];
            this.lbl_VerifyTarget = new System.Windows.Forms.Label[inDefDataList.Count];
            this.txt_VerifySource = new System.Windows.Forms.TextBox[inDefDataList.Count];
            this.txt_VerifyCheck = new System.Windows.Forms.TextBox[inDefDataList.Count];
            this.txt_VerifyDate = new System.Windows.Forms.TextBox[inDefDataList.Count];
            this.txt_Remarks = new System.Windows.Forms.TextBox[inDefDataList.Count];

            // Data rows start at row 2, below the two header rows.
            int dataRow = 2;
            // Reused for vertical merging: in the data pass lbl_ColSpan counts rows, not columns,
            // for the first-column label.
            lbl_OldIndex = 0;
            lbl_ColSpan = 1;
            for (int i = 0; i < inDefDataList.Count; i++)
            {
                this.lbl_VerifyItem1[i] = new System.Windows.Forms.Label();
                this.lbl_VerifyItem2[i] = new System.Windows.Forms.Label();
                this.lbl_VerifyContents[i] = new System.Windows.Forms.Label();
                this.lbl_VerifyTarget[i] = new System.Windows.Forms.Label();
                this.txt_VerifySource[i] = new System.Windows.Forms.TextBox();
                this.txt_VerifyCheck[i] = new System.Windows.Forms.TextBox();
                this.txt_VerifyDate[i] = new System.Windows.Forms.TextBox();
                this.txt_Remarks[i] = new System.Windows.Forms.TextBox();

                string item1 = inDefDataList[i].VerifyItem1;
                string item2 = inDefDataList[i].VerifyItem2;
                string wkVerifyContents = inDefDataList[i].VerifyContents;
                string wkVerifyTarget = inDefDataList[i].VerifyTarget;
                string wkVerifyCheck = inDefDataList[i].VerifyCheck;

                // Vertical grouping of the first column. Worked case for rows "A", "", "", "",
                // "B": A goes to row 2. The first empty row places an empty label at row 3 and
                // becomes the anchor. The next two empties raise the count to 3, and when B
                // arrives that anchor gets row span 3 over rows 3–5.
                if (item1 != "")
                {
                    if (lbl_ColSpan > 1)
                    {
                        this.pnl_InputListData.SetRowSpan(this.lbl_VerifyItem1[lbl_OldIndex], lbl_ColSpan);
                    }

                    this.lbl_VerifyItem1[i].Name = "lbl_VerifyItem1_" + i;
                    this.lbl_VerifyItem1[i].Text = item1;
                    this.lbl_VerifyItem1[i].Font = new System.Drawing.Font("MS UI Gothic", 9.75F, FontStyle.Bold);
                    this.lbl_VerifyItem1[i].TextAlign = ContentAlignment.TopLeft;
                    this.lbl_VerifyItem1[i].ForeColor = INPUT_LIST_ROW_HEADER_FORE_COLOR;
                    this.lbl_VerifyItem1[i].BackColor = INPUT_LIST_ROW_HEADER_BACK_COLOR;
                    this.lbl_VerifyItem1[i].Padding = new System.Windows.Forms.Padding(1, 7, 1, 7);
                    this.lbl_VerifyItem1[i].Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
                    this.lbl_VerifyItem1[i].AutoSize = true;
                    this.lbl_VerifyItem1[i].Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom |
                                                    System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);

                    this.pnl_InputListData.Controls.Add(this.lbl_VerifyItem1[i], 0, dataRow);

                    // Resetting to 0 lets the next empty row become a new anchor through the
                    // branch below.
                    lbl_OldIndex = 0;
                }
                else
                {
                    // lbl_OldIndex is 0 right after a non-empty item, so this empty row gets its
                    // own blank label as the start of a merge group.
                    if (lbl_OldIndex == 0)
                    {
                        this.lbl_VerifyItem1[i].Name = "lbl_VerifyItem1_" + i;
                        this.lbl_VerifyItem1[i].Text = item1;
                        this.lbl_VerifyItem1[i].Font = new System.Drawing.Font("MS UI Gothic", 9.75F, FontStyle.Bold);
                        this.lbl_VerifyItem1[i].TextAlign = ContentAlignment.TopLeft;
                        this.lbl_VerifyItem1[i].ForeColor = INPUT_LIST_ROW_HEADER_FORE_COLOR;
                        this.lbl_VerifyItem1[i].BackColor = INPUT_LIST_ROW_HEADER_BACK_COLOR;
                        this.lbl_VerifyItem1[i].Padding = new System.Windows.Forms.Padding(1, 7, 1, 7);
                        this.lbl_VerifyItem1[i].Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
                        this.lbl_VerifyItem1[i].AutoSize = true;
                        this.lbl_VerifyItem1[i].Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom |
                                                        System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);

                        this.pnl_InputListData.Controls.Add(this.lbl_VerifyItem1[i], 0, dataRow);

                        lbl_OldIndex = i;
                        lbl_ColSpan = 1;
                    }
                    else
                    {
                        // Later empty rows add no label and only extend the anchor's row span.
                        lbl_ColSpan++;
                    }
                }

                // Second-level item goes in column 1. When it is empty but the row has contents,
                // the first-column label widens across columns 0–1.
                if (item2 != "")
                {
                    this.lbl_VerifyItem2[i].Name = "lbl_VerifyItem2_" + i;
                    this.lbl_VerifyItem2[i].Text = item2;
                    this.lbl_VerifyItem2[i].Font = new System.Drawing.Font("MS UI Gothic", 9.75F);
                    this.lbl_VerifyItem2[i].TextAlign = ContentAlignment.TopLeft;
                    this.lbl_VerifyItem2[i].ForeColor = INPUT_LIST_ROW_HEADER_FORE_COLOR;
                    this.lbl_VerifyItem2[i].BackColor = INPUT_LIST_ROW_HEADER_BACK_COLOR;
                    this.lbl_VerifyItem2[i].Padding = new System.Windows.Forms.Padding(1, 7, 1, 7);
                    this.lbl_VerifyItem2[i].Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
                    this.lbl_VerifyItem2[i].AutoSize = true;
                    this.lbl_VerifyItem2[i].Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom |
                                                    System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);

                    this.pnl_InputListData.Controls.Add(this.lbl_VerifyItem2[i], 1, dataRow);
                }
                else
                {
                    if ( wkVerifyContents != "")
                    {
                        this.pnl_InputListData.SetColumnSpan(this.lbl_VerifyItem1[i], 2);
                    }
                }

                // Contents go in column 2. A row without contents is a blank row: its first-column
                // label spans columns 0–2 and its inputs are disabled below.
                if (wkVerifyContents != "")
                {
                    this.lbl_VerifyContents[i].Name = "lbl_VerifyContents_" + i;
                    this.lbl_VerifyContents[i].Text = wkVerifyContents;
                    this.lbl_VerifyContents[i].Font = new System.Drawing.Font("MS UI Gothic", 9.75F);
                    this.lbl_VerifyContents[i].TextAlign = ContentAlignment.TopLeft;
                    this.lbl_VerifyContents[i].ForeColor = INPUT_LIST_ROW_HEADER_FORE_COLOR;
                    this.lbl_VerifyContents[i].BackColor = INPUT_LIST_ROW_HEADER_BACK_COLOR;
                    this.lbl_VerifyContents[i].Padding = new System.Windows.Forms.Padding(1, 7, 1, 7);
                    this.lbl_VerifyContents[i].Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
                    this.lbl_VerifyContents[i].AutoSize = true;
                    this.lbl_VerifyContents[i].Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom |
                                                    System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);

                    this.pnl_InputListData.Controls.Add(this.lbl_VerifyContents[i], 2, dataRow);
                }
                else
                {
                    this.pnl_InputListData.SetColumnSpan(this.lbl_VerifyItem1[i], 3);
                }

                // Defaults for an input row; a blank row overrides all six below.
                bool cntrlTextBox = true;
                Color headerForeColor = INPUT_LIST_ROW_HEADER_INPUTTYPE_FORE_COLOR_INPUT;
                Color rowHeaderBackColor = INPUT_LIST_ROW_HEADER_BACK_COLOR;
                Color listDataBackColor = INPUT_LIST_DATA_BACK_COLOR;
                BorderStyle listTextBoxBorderStyle = BorderStyle.FixedSingle;
                Padding listTextBoxPadding = new Padding(3, 3, 3, 3);
                ScrollBars listTextBoxScroll = ScrollBars.Vertical;
                if (wkVerifyContents == "")
                {
                    cntrlTextBox = false;
                    rowHeaderBackColor = INPUT_LIST_ROW_HEADER_BLANK_BACK_COLOR;
                    listDataBackColor = INPUT_LIST_DATA_BLANK_BACK_COLOR;
                    listTextBoxBorderStyle = BorderStyle.None;
                    listTextBoxPadding = new Padding(0, 0, 0, 0);
                    listTextBoxScroll = ScrollBars.None;
                }
                else
                {
                    // Rows with this special VerifyTarget show their target in red. InputCheck
                    // demands exactly the second CHECK1 value for them, and the click cycle uses
                    // only the first two values.
                    if (wkVerifyTarget == ClsComLib.COM_ITEM_INPUT_CLASS_ITEM[2])
                    {
                        headerForeColor = INPUT_LIST_ROW_HEADER_INPUTTYPE_FORE_COLOR_REQUIRED;
                    }
                    // Three trailing line breaks make the auto-sized label, and so the auto-sized
                    // row, about four text lines tall. The anchored multiline boxes in the same
                    // row get that height to type in.
                    wkVerifyTarget = wkVerifyTarget + Environment.NewLine + Environment.NewLine + Environment.NewLine;
                }

                this.lbl_VerifyTarget[i].Name = "lbl_VerifyTarget_" + i;
                this.lbl_VerifyTarget[i].Text = wkVerifyTarget;
                this.lbl_VerifyTarget[i].Font = new System.Drawing.Font("MS UI Gothic", 9.75F);
                this.lbl_VerifyTarget[i].TextAlign = ContentAlignment.TopCenter;
                this.lbl_VerifyTarget[i].ForeColor = headerForeColor;
                this.lbl_VerifyTarget[i].BackColor = rowHeaderBackColor;
                this.lbl_VerifyTarget[i].Padding = new System.Windows.Forms.Padding(1, 7, 1, 7);
                this.lbl_VerifyTarget[i].Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
                this.lbl_VerifyTarget[i].AutoSize = true;
                this.lbl_VerifyTarget[i].Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom |
                                                System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);

                // Column 3 is the verify-target label, placed for every row, blank or not.
                this.pnl_InputListData.Controls.Add(this.lbl_VerifyTarget[i], 3, dataRow);

                // Column 4: free-text basis. It is multiline, so its KeyDown moves between boxes
                // only at the first or last line.
                this.txt_VerifySource[i].Name = "txt_VerifySource_" + i;
                this.txt_VerifySource[i].Text = "";
                this.txt_VerifySource[i].Font = new Font("MS UI Gothic", 9.75F);
                this.txt_VerifySource[i].TextAlign = HorizontalAlignment.Left;
                this.txt_VerifySource[i].Multiline = true;
                this.txt_VerifySource[i].ForeColor = INPUT_LIST_DATA_FORE_COLOR;
                this.txt_VerifySource[i].BackColor = listDataBackColor;
                this.txt_VerifySource[i].BorderStyle = listTextBoxBorderStyle;
                this.txt_VerifySource[i].Padding = new System.Windows.Forms.Padding(0, 0, 0, 0);
                // The row's margin set (3 for input rows, 0 for blank rows) is applied as Margin,
                // the gap between the box and its cell border.
                this.txt_VerifySource[i].Margin = listTextBoxPadding;
                this.txt_VerifySource[i].ScrollBars = listTextBoxScroll;
                this.txt_VerifySource[i].WordWrap = true;
                this.txt_VerifySource[i].AutoSize = false;
                this.txt_VerifySource[i].Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom |
                                                System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
                // Disabled boxes in blank rows cannot be selected, so SelectNextControl skips
                // them.
                this.txt_VerifySource[i].Enabled = cntrlTextBox;

                this.pnl_InputListData.Controls.Add(this.txt_VerifySource[i], 4, dataRow);

                this.txt_VerifySource[i].Enter += new System.EventHandler(this.Txt_Enter);
                this.txt_VerifySource[i].Leave += new System.EventHandler(this.Txt_Leave);
                this.txt_VerifySource[i].KeyDown += new KeyEventHandler(this.Txt_VerifySource_KeyDown);

                // Column 5: the check value. It starts from the definition's VerifyCheck and may
                // be replaced by SetInputListValue.
                this.txt_VerifyCheck[i].Name = "txt_VerifyCheck_" + i;
                this.txt_VerifyCheck[i].Text = wkVerifyCheck;
                this.txt_VerifyCheck[i].Font = new Font("MS UI Gothic", 11.25F);
                this.txt_VerifyCheck[i].TextAlign = HorizontalAlignment.Center;
                // Read-only, so the value changes only through Txt_VerifyCheck_Click's cycling,
                // not by typing.
                this.txt_VerifyCheck[i].ReadOnly = true;
                this.txt_VerifyCheck[i].Multiline = false;
                this.txt_VerifyCheck[i].ForeColor = INPUT_LIST_DATA_FORE_COLOR;
                this.txt_VerifyCheck[i].BackColor = listDataBackColor;
                this.txt_VerifyCheck[i].BorderStyle = listTextBoxBorderStyle;
                this.txt_VerifyCheck[i].Padding = new System.Windows.Forms.Padding(0, 0, 0, 0);
                this.txt_VerifyCheck[i].Margin = listTextBoxPadding;
                this.txt_VerifyCheck[i].WordWrap = true;
                this.txt_VerifyCheck[i].AutoSize = false;
                this.txt_VerifyCheck[i].Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom |
                                                System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
                this.txt_VerifyCheck[i].Enabled = cntrlTextBox;

                this.pnl_InputListData.Controls.Add(this.txt_VerifyCheck[i], 5, dataRow);

                this.txt_VerifyCheck[i].Enter += new System.EventHandler(this.Txt_Enter);
                this.txt_VerifyCheck[i].Leave += new System.EventHandler(this.Txt_Leave);
                this.txt_VerifyCheck[i].KeyDown += new KeyEventHandler(this.Txt_VerifyCheck_KeyDown);
                // Clicking cycles the value; see Txt_VerifyCheck_Click.
                this.txt_VerifyCheck[i].Click += new EventHandler(this.Txt_VerifyCheck_Click);

                // Column 6: the row's date, single-line and validated like the person date.
                this.txt_VerifyDate[i].Name = "txt_VerifyDate_" + i;
                this.txt_VerifyDate[i].Text = "";
                this.txt_VerifyDate[i].Font = new Font("MS UI Gothic", 9.75F);
                this.txt_VerifyDate[i].TextAlign = HorizontalAlignment.Center;
                this.txt_VerifyDate[i].Multiline = false;
                this.txt_VerifyDate[i].ForeColor = INPUT_LIST_DATA_FORE_COLOR;
                this.txt_VerifyDate[i].BackColor = listDataBackColor;
                this.txt_VerifyDate[i].BorderStyle = listTextBoxBorderStyle;
                this.txt_VerifyDate[i].Padding = new System.Windows.Forms.Padding(0, 0, 0, 0);
                this.txt_VerifyDate[i].Margin = listTextBoxPadding;
                this.txt_VerifyDate[i].WordWrap = true;
                this.txt_VerifyDate[i].AutoSize = false;
                this.txt_VerifyDate[i].Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom |
                                                System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
                this.txt_VerifyDate[i].Enabled = cntrlTextBox;

                this.pnl_InputListData.Controls.Add(this.txt_VerifyDate[i], 6, dataRow);

                this.txt_VerifyDate[i].Enter += new System.EventHandler(this.Txt_Enter);
                this.txt_VerifyDate[i].Leave += new System.EventHandler(this.Txt_Leave);
                this.txt_VerifyDate[i].KeyDown += new KeyEventHandler(this.Txt_VerifyDate_KeyDown);
                this.txt_VerifyDate[i].KeyPress += new KeyPressEventHandler(this.Txt_KeyPress);
                // The same validator as the person date, so every date cell is normalized on
                // leave.
                this.txt_VerifyDate[i].Validating += new System.ComponentModel.CancelEventHandler(this.Txt_Date_Validating);

                // Column 7: remarks, multiline, with its own KeyDown that wraps to
                // txt_VerifyPerson at the end of the table.
                this.txt_Remarks[i].Name = "txt_Remarks_" + i;
                this.txt_Remarks[i].Text = "";
                this.txt_Remarks[i].Font = new Font("MS UI Gothic", 9.75F);
                this.txt_Remarks[i].TextAlign = HorizontalAlignment.Left;
                this.txt_Remarks[i].Multiline = true;
                this.txt_Remarks[i].ForeColor = INPUT_LIST_DATA_FORE_COLOR;
                this.txt_Remarks[i].BackColor = listDataBackColor;
                this.txt_Remarks[i].BorderStyle = listTextBoxBorderStyle;
                this.txt_Remarks[i].Padding = new System.Windows.Forms.Padding(0, 0, 0, 0);
                this.txt_Remarks[i].Margin = listTextBoxPadding;
                this.txt_Remarks[i].ScrollBars = listTextBoxScroll;
                this.txt_Remarks[i].WordWrap = true;
                this.txt_Remarks[i].AutoSize = false;
                this.txt_Remarks[i].Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom |
                                                System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
                this.txt_Remarks[i].Enabled = cntrlTextBox;

                this.pnl_InputListData.Controls.Add(this.txt_Remarks[i], 7, dataRow);

                this.txt_Remarks[i].Enter += new System.EventHandler(this.Txt_Enter);
                this.txt_Remarks[i].Leave += new System.EventHandler(this.Txt_Leave);
                this.txt_Remarks[i].KeyDown += new KeyEventHandler(this.Txt_Remarks_KeyDown);

                dataRow++;
            }

            // The loop closes a merge group only when the next non-empty item arrives, so a group
            // still open at the last row gets its span here.
            if (lbl_ColSpan > 1)
            {
                this.pnl_InputListData.SetRowSpan(this.lbl_VerifyItem1[lbl_OldIndex], lbl_ColSpan);
            }
            #endregion

            // Top-left of the scrolling frame. The designer's header panel inside the frame is
            // hidden, so this table is what shows there.
            this.pnl_InputListData.Location = new System.Drawing.Point(0, 0);

            this.pnl_InputListDataFrm.Controls.Add(this.pnl_InputListData);

            // Layout is applied once, after all rows have been added.
            this.pnl_InputListData.ResumeLayout();
        }

        /// <summary>
        /// 入力一覧値設定
        /// </summary>
        private void SetInputListValue()
        {
            // Loads the person and the person's date, then the saved values of each non-blank row,
            // matched by ConfType7Key.
            txt_VerifyPerson.Text = confValue.GetConfValueVerifyPerson();
            txt_VerifyPersonDate.Text = confValue.GetConfValueVerifyPersonDate();

            // Index i matches the arrays built in CreateInputList only if this call returns the
            // definitions in the same order.
            List <ClsConfType7InDefData> inDefDataList = inDef.GetConfType7InDef();
            for (int i = 0; i < inDefDataList.Count; i++)
            {
                // Blank rows have no saved value and keep their empty, disabled boxes.
                if (inDefDataList[i].VerifyContents != "")
                {
                    var wkConfValue = confValue.GetConfValue(inDefDataList[i].ConfType7Key);

                    txt_VerifySource[i].Text = wkConfValue.ConfSource;

                    // Only a value that passes the CHECK1 data-type check is shown. For the
                    // special target, a saved first CHECK1 value is also left out, so the box
                    // keeps the definition's text.
                    if (ClsComLib.CheckDataType(ClsComLib.ItemDataType.CHECK1, wkConfValue.VerifyCheck ))
                    { 
                        if (inDefDataList[i].VerifyTarget != ClsComLib.COM_ITEM_INPUT_CLASS_ITEM[2])
                        {
                            txt_VerifyCheck[i].Text = wkConfValue.VerifyCheck;
                        }
                        else
                        {
                            if (wkConfValue.VerifyCheck != ClsComLib.COM_DATATYPE_CHECK1_ITEM[0])
                            {
                                txt_VerifyCheck[i].Text = wkConfValue.VerifyCheck;
                            }
                        }
                    }

                    // The date is shown as stored; Txt_Date_Validating reformats it only after the
                    // user edits and leaves the box.
                    txt_VerifyDate[i].Text = wkConfValue.ConfDate;

                    txt_Remarks[i].Text = wkConfValue.Remarks;
                }
            }
        }

        #endregion

        #region 照査担当

        /// <summary>
        /// Arrow and Enter navigation for the person box. Forward keys follow tab order. Up, and
        /// Left at the start of the text, jump to the last remarks box, so the table and header
        /// form a loop.
        /// </summary>
        private void Txt_VerifyPerson_KeyDown(object sender, KeyEventArgs e)
        {
            TextBox wktxt = (TextBox)sender;
            switch (e.KeyData)
            {
                case Keys.Return:
                    {
                        // The arguments mean forward, tab stops only, nested containers included,
                        // and wrap at the end.
                        SelectNextControl(this.ActiveControl, true, true, true, true);
                        e.Handled = true;
                        break;
                    }
                case Keys.Down:
                    {
                        SelectNextControl(this.ActiveControl, true, true, true, true);
                        e.Handled = true;
                        break;
                    }
                case Keys.Up:
                    {
                        // Count() - 1 is the last data row's remarks box; that box may be disabled
                        // if the last row is blank.
                        this.txt_Remarks[txt_Remarks.Count() - 1].Focus();
                        e.Handled = true;
                        break;
                    }
                case Keys.Left:
                    {
                        // Left leaves the box only when the caret is already at position 0;
                        // otherwise the key moves the caret as usual.
                        if (wktxt.SelectionStart == 0)
                        {
                            this.txt_Remarks[txt_Remarks.Count() - 1].Focus();
                            e.Handled = true;
                        }
                        break;
                    }
                case Keys.Right:
                    {
                        // Right leaves only from the end of the text, so the caret can still move
                        // inside the name.
                        if (wktxt.SelectionStart == wktxt.Text.Length)
                        {
                            SelectNextControl(this.ActiveControl, true, true, true, true);
                            e.Handled = true;
                        }
                        break;
                    }
            }
        }

        /// <summary>
        /// The person's date box moves through tab order in both directions, with no jump into the
        /// table.
        /// </summary>
        private void Txt_VerifyPersonDate_KeyDown(object sender, KeyEventArgs e)
        {
            TextBox wktxt = (TextBox)sender;
            switch (e.KeyData)
            {
                case Keys.Return:
                    {
                        SelectNextControl(this.ActiveControl, true, true, true, true);
                        e.Handled = true;
                        break;
                    }
                case Keys.Down:
                    {
                        SelectNextControl(this.ActiveControl, true, true, true, true);
                        e.Handled = true;
                        break;
                    }
                case Keys.Up:
                    {
                        // Passing false as the second argument selects the previous control in tab
                        // order.
                        SelectNextControl(this.ActiveControl, false, true, true, true);
                        e.Handled = true;
                        break;
                    }
                case Keys.Left:
                    {
                        if (wktxt.SelectionStart == 0)
                        {
                            SelectNextControl(this.ActiveControl, false, true, true, true);
                            e.Handled = true;
                        }
                        break;
                    }
                case Keys.Right:
                    {
                        if (wktxt.SelectionStart == wktxt.Text.Length)
                        {
                            SelectNextControl(this.ActiveControl, true, true, true, true);
                            e.Handled = true;
                        }
                        break;
                    }
            }
        }

        #endregion

        #region 入力一覧データ

        /// <summary>
        /// Arrow and Enter navigation inside the basis column. The row index comes from the Name
        /// suffix; for example "txt_VerifySource_3" yields 3.
        /// </summary>
        private void Txt_VerifySource_KeyDown(object sender, KeyEventArgs e)
        {
            TextBox wktxt = (TextBox)sender;
            int currentTxtbox;
            // A name whose suffix is not an integer leaves every key to the default behavior.
            if (!int.TryParse(wktxt.Name.Replace("txt_VerifySource_", ""), out currentTxtbox))
            {
                return;
            }

            switch (e.KeyData)
            {
                // Shift+Enter carries the Shift flag in KeyData and does not match this case. The
                // multiline box then inserts the line break itself.
                case Keys.Return:
                    {
                        // <Shift>+<Enter>押下時、改行を行う
                        // <Enter>押下時、次のテキストボックスに移動
                        if (!e.Shift)
                        {
                            SelectNextControl(this.ActiveControl, true, true, true, true);
                            e.Handled = true;
                            // Without SuppressKeyPress the Enter character would still be typed
                            // into the multiline box after focus moves.
                            e.SuppressKeyPress = true;
                        }
                        break;
                    }
                case Keys.Down:
                    {
                        // カーソル位置が末尾行にある場合、次のテキストボックスに移動
                        int maxLine = 1;
                        for (int i = 0; i < wktxt.Text.Length; i++)
                        {
                            if (wktxt.Text[i] == '\n') maxLine++;
                        }

                        int current_Line = 1;
                        int selStart = wktxt.SelectionStart;
                        for (int i = 0; i < selStart; i++)
                        {
                            if (wktxt.Text[i] == '\n') current_Line++;
                        }

                        // Down leaves only from the last line; on earlier lines the caret moves
                        // normally, because Handled stays false.
                        if (maxLine == current_Line)
                        {
                            // From the last row, Down wraps to the top of the next column: row 0's
                            // check box, or row 1's if row 0 is blank.
                            if (currentTxtbox == txt_VerifySource.Count() - 1)
                            {
                                if (this.lbl_VerifyContents[0].Text != "")
                                {
                                    txt_VerifyCheck[0].Focus();
                                }
                                else
                                {
                                    txt_VerifyCheck[1].Focus();
                                }
                            }
                            else
                            {
                                // Moving to the next row skips a single blank row by going to i +
                                // 2; the contents labels of those rows decide.
                                if (this.lbl_VerifyContents[currentTxtbox + 1].Text != "")
                                {
                                    this.txt_VerifySource[currentTxtbox + 1].Focus();
                                }
                                else
                                {
                                    this.txt_VerifySource[currentTxtbox + 2].Focus();
                                }
                            }
                            // Handled is set only when focus moved, leaving normal caret movement
                            // otherwise.
                            e.Handled = true;
                        }
                        break;
                    }
                // Up leaves only from the first line, using the same '\n' count up to the caret.
                case Keys.Up:
                    {
                        // カーソル位置が先頭行にある場合、前のテキストボックスに移動
                        int current_Line = 1;
                        int selStart = wktxt.SelectionStart;
                        for (int i = 0; i < selStart; i++)
                        {
                            if (wktxt.Text[i] == '\n') current_Line++;
                        }

                        if (current_Line == 1)
                        {
                            // Row 0 has no box above it in this column, so focus goes back in tab
                            // order.
                            if (currentTxtbox == 0)
                            {
                                this.SelectNextControl(this.ActiveControl, false, true, true, true);
                            }
                            else
                            {
                                if (this.lbl_VerifyContents[currentTxtbox - 1].Text != "")
                                {
                                    this.txt_VerifySource[currentTxtbox - 1 ].Focus();
                                }
                                else
                                {
                                    // Row 1 with a blank row 0 above it also falls back to tab
                                    // order, since no box above is enabled.
                                    if (currentTxtbox == 1)
                                    {
                                        this.SelectNextControl(this.ActiveControl, false, true, true, true);
                                    }
                                    else
                                    {
                                        this.txt_VerifySource[currentTxtbox - 2].Focus();
                                    }
                                }
                            }
                            e.Handled = true;
                        }
                        break;
                    }
                // At caret 0, Left goes back in tab order.
                case Keys.Left:
                    {
                        int selStart = wktxt.SelectionStart;
                        if (selStart == 0)
                        {
                            SelectNextControl(this.ActiveControl, false, true, true, true);
                            e.Handled = true;
                        }
                        break;
                    }
                case Keys.Right:
                    {
                        int selStart = wktxt.SelectionStart;
                        if (selStart == wktxt.Text.Length)
                        {
                            SelectNextControl(this.ActiveControl, true, true, true, true);
                            e.Handled = true;
                        }
                        break;
                    }
            }
        }

        /// <summary>
        /// Navigation for the read-only check column. It has no caret positions to respect, so
        /// every arrow moves focus. Down from the last row wraps to the first date box; Up from the
        /// first row goes to the last basis box.
        /// </summary>
        private void Txt_VerifyCheck_KeyDown(object sender, KeyEventArgs e)
        {
            TextBox wktxt = (TextBox)sender;
            int currentTxtbox;
            if (!int.TryParse(wktxt.Name.Replace("txt_VerifyCheck_", ""), out currentTxtbox))
            {
                return;
            }

            switch (e.KeyData)
            {
                case Keys.Return:
                    {
                        SelectNextControl(this.ActiveControl, true, true, true, true);
                        e.Handled = true;
                        break;
                    }
                case Keys.Down:
                    {
                        // The last row wraps into the date column, skipping row 0 when it is
                        // blank.
                        if (currentTxtbox == txt_VerifyCheck.Count() - 1)
                        {
                            if (this.lbl_VerifyContents[0].Text != "")
                            {
                                txt_VerifyDate[0].Focus();
                            }
                            else
                            {
                                txt_VerifyDate[1].Focus();
                            }
                        }
                        else
                        {
                            // The next row, or the one after it when the next row is blank.
                            if (this.lbl_VerifyContents[currentTxtbox + 1].Text != "")
                            {
                                this.txt_VerifyCheck[currentTxtbox + 1].Focus();
                            }
                            else
                            {
                                this.txt_VerifyCheck[currentTxtbox + 2].Focus();
                            }
                        }
                        e.Handled = true;
                        break;
                    }
                case Keys.Up:
                    {
                        if (currentTxtbox == 0)
                        {
                            // Up from row 0 continues at the bottom of the column to the left.
                            this.txt_VerifySource[txt_VerifySource.Count() - 1].Focus();
                        }
                        else
                        {
                            if (this.lbl_VerifyContents[currentTxtbox - 1].Text != "")
                            {
                                this.txt_VerifyCheck[currentTxtbox - 1].Focus();
                            }
                            else
                            {
                                if (currentTxtbox == 1)
                                {
                                    this.txt_VerifySource[txt_VerifySource.Count() - 1].Focus();
                                }
                                else
                                {
                                    this.txt_VerifyCheck[currentTxtbox - 2].Focus();
                                }
                            }
                        }
                        e.Handled = true;
                        break;
                    }
                // The box is read-only, so Left and Right move focus without regard to the caret.
                case Keys.Left:
                    {
                        SelectNextControl(this.ActiveControl, false, true, true, true);
                        e.Handled = true;
                        break;
                    }
                case Keys.Right:
                    {
                        SelectNextControl(this.ActiveControl, true, true, true, true);
                        e.Handled = true;
                        break;
                    }
            }
        }

        /// <summary>
        /// Cycles the check value by click. An empty box is left alone, which keeps boxes without
        /// an initial value empty.
        /// </summary>
        private void Txt_VerifyCheck_Click(object sender, EventArgs e)
        {
            TextBox wktxt = (TextBox)sender;

            if (wktxt.Text == "")
            {
                return;
            }

            int currentTxtbox;
            if (!int.TryParse(wktxt.Name.Replace("txt_VerifyCheck_", ""), out currentTxtbox))
            {
                return;
            }

            bool lclTargetFlag = false;
            // The index parsed from the Name addresses the same list used to build the rows.
            List<ClsConfType7InDefData> indefDataList = inDef.GetConfType7InDef();
            if (indefDataList[currentTxtbox].VerifyTarget == ClsComLib.COM_ITEM_INPUT_CLASS_ITEM[2])
            {
                lclTargetFlag = true;
            }

            // Normal rows cycle first → second → third → first. Special-target rows alternate
            // between the first two values. Any unlisted text resets to the first value.
            if (wktxt.Text == ClsComLib.COM_DATATYPE_CHECK1_ITEM[0])
            {
                wktxt.Text = ClsComLib.COM_DATATYPE_CHECK1_ITEM[1];
            }
            else if (wktxt.Text == ClsComLib.COM_DATATYPE_CHECK1_ITEM[1])
            {
                if (lclTargetFlag)
                {
                    wktxt.Text = ClsComLib.COM_DATATYPE_CHECK1_ITEM[0];
                }
                else
                {
                    wktxt.Text = ClsComLib.COM_DATATYPE_CHECK1_ITEM[2];
                }
            }
            else
            {
                wktxt.Text = ClsComLib.COM_DATATYPE_CHECK1_ITEM[0];
            }

            // Selecting all keeps the short value visibly highlighted after it changes.
            wktxt.SelectAll();
        }

        /// <summary>
        /// Navigation for the date column. Down from the last row wraps to the first remarks box;
        /// Up from the first row goes to the last check box. Left and Right leave only at the text
        /// edges.
        /// </summary>
        private void Txt_VerifyDate_KeyDown(object sender, KeyEventArgs e)
        {
            TextBox wktxt = (TextBox)sender;
            int currentTxtbox;
            if (!int.TryParse(wktxt.Name.Replace("txt_VerifyDate_", ""), out currentTxtbox))
            {
                return;
            }

            switch (e.KeyData)
            {
                case Keys.Return:
                    {
                        SelectNextControl(this.ActiveControl, true, true, true, true);
                        e.Handled = true;
                        break;
                    }
                case Keys.Down:
                    {
                        // The last row wraps to the remarks column, skipping row 0 when it is
                        // blank.
                        if (currentTxtbox == txt_VerifyDate.Count() - 1)
                        {
                            if (this.lbl_VerifyContents[0].Text != "")
                            {
                                txt_Remarks[0].Focus();
                            }
                            else
                            {
                                txt_Remarks[1].Focus();
                            }
                        }
                        else
                        {
                            if (this.lbl_VerifyContents[currentTxtbox + 1].Text != "")
                            {
                                this.txt_VerifyDate[currentTxtbox + 1].Focus();
                            }
                            else
                            {
                                this.txt_VerifyDate[currentTxtbox + 2].Focus();
                            }
                        }
                        e.Handled = true;
                        break;
                    }
                case Keys.Up:
                    {
                        if (currentTxtbox == 0)
                        {
                            // From row 0, Up continues at the bottom of the check column.
                            this.txt_VerifyCheck[txt_VerifyCheck.Count() - 1].Focus();
                        }
                        else
                        {
                            if (this.lbl_VerifyContents[currentTxtbox - 1].Text != "")
                            {
                                this.txt_VerifyDate[currentTxtbox - 1].Focus();
                            }
                            else
                            {
                                if (currentTxtbox == 1)
                                {
                                    this.txt_VerifyCheck[txt_VerifyCheck.Count() - 1].Focus();
                                }
                                else
                                {
                                    this.txt_VerifyDate[currentTxtbox - 2].Focus();
                                }
                            }
                        }
                        e.Handled = true;
                        break;
                    }
                case Keys.Left:
                    {
                        if (wktxt.SelectionStart == 0)
                        {
                            SelectNextControl(this.ActiveControl, false, true, true, true);
                            e.Handled = true;
                        }
                        break;
                    }
                case Keys.Right:
                    {
                        if (wktxt.SelectionStart == wktxt.Text.Length)
                        {
                            SelectNextControl(this.ActiveControl, true, true, true, true);
                            e.Handled = true;
                        }
                        break;
                    }
            }
        }

        /// <summary>
        /// Navigation for the last column. Enter, Down and Right past the final row wrap to
        /// txt_VerifyPerson instead of moving on to the buttons.
        /// </summary>
        private void Txt_Remarks_KeyDown(object sender, KeyEventArgs e)
        {
            TextBox wktxt = (TextBox)sender;
            int currentTxtbox;

            if (!int.TryParse(wktxt.Name.Replace("txt_Remarks_", ""), out currentTxtbox))
            {
                return;
            }

            switch (e.KeyData)
            {
                case Keys.Return:
                    {
                        // <Shift>+<Enter>押下時、改行を行う
                        // <Enter>押下時、次のテキストボックスに移動
                        if (!e.Shift)
                        {
                            // On the last row, Enter returns to the person box so data entry can
                            // continue around the loop.
                            if (currentTxtbox == txt_Remarks.Count() - 1)
                            {
                                this.txt_VerifyPerson.Focus();
                            }
                            else
                            {
                                SelectNextControl(this.ActiveControl, true, true, true, true);
                            }
                            e.Handled = true;
                            // Keeps the Enter character out of the multiline box once focus has
                            // moved.
                            e.SuppressKeyPress = true;
                        }
                        break;
                    }
                case Keys.Down:
                    {
                        int maxLine = 1;
                        for (int i = 0; i < wktxt.Text.Length; i++)
                        {
                            if (wktxt.Text[i] == '\n') maxLine++;
                        }

                        int current_Line = 1;
                        int selStart = wktxt.SelectionStart;
                        for (int i = 0; i < selStart; i++)
                        {
                            if (wktxt.Text[i] == '\n') current_Line++;
                        }

                        // Leaves only from the last line, as in the basis column.
                        if (maxLine == current_Line)
                        {
                            if (currentTxtbox == txt_Remarks.Count() - 1)
                            {
                                // The table's final box wraps to the header person box.
                                this.txt_VerifyPerson.Focus();
                            }
                            else
                            {
                                // Skips one blank row below, as the other columns do.
                                if (this.lbl_VerifyContents[currentTxtbox + 1].Text != "")
                                {
                                    this.txt_Remarks[currentTxtbox + 1].Focus();
                                }
                                else
                                {
                                    this.txt_Remarks[currentTxtbox + 2].Focus();
                                }
                            }
                            e.Handled = true;
                        }
                        break;
                    }
                case Keys.Up:
                    {
                        int current_Line = 1;
                        int selStart = wktxt.SelectionStart;
                        for (int i = 0; i < selStart; i++)
                        {
                            if (wktxt.Text[i] == '\n') current_Line++;
                        }

                        if (current_Line == 1)
                        {
                            // From row 0, Up continues at the bottom of the date column.
                            if (currentTxtbox == 0)
                            {
                                this.txt_VerifyDate[txt_VerifyDate.Count() - 1].Focus();
                            }
                            else
                            {
                                if (this.lbl_VerifyContents[currentTxtbox - 1].Text != "")
                                {
                                    this.txt_Remarks[currentTxtbox - 1].Focus();
                                }
                                else
                                {
                                    if (currentTxtbox == 1)
                                    {
                                        this.txt_VerifyDate[txt_VerifyDate.Count() - 1].Focus();
                                    }
                                    else
                                    {
                                        this.txt_Remarks[currentTxtbox - 2].Focus();
                                    }
                                }
                            }
                            e.Handled = true;
                        }
                        break;
                    }
                case Keys.Left:
                    {
                        int selStart = wktxt.SelectionStart;
                        if (selStart == 0)
                        {
                            // Unlike the other columns, Left at caret 0 goes straight to the same
                            // row's date box, not through tab order.
                            this.txt_VerifyDate[currentTxtbox].Focus();
                            e.Handled = true;
                        }
                        break;
                    }
                case Keys.Right:
                    {
                        int selStart = wktxt.SelectionStart;
                        if (selStart == wktxt.Text.Length)
                        {
                            // Right at the end of the last row's text also wraps to the person
                            // box.
                            if (currentTxtbox == txt_Remarks.Count() - 1)
                            {
                                txt_VerifyPerson.Focus();
                            }
                            else
                            {
                                SelectNextControl(this.ActiveControl, true, true, true, true);
                            }
                            e.Handled = true;
                        }
                        break;
                    }
            }
        }

        #endregion

        #region テキストボックス共通 イベント

        /// <summary>
        /// Selecting all on entry lets typing replace the whole value; the tint marks the focused
        /// box.
        /// </summary>
        private void Txt_Enter(object sender, EventArgs e)
        {
            TextBox txt = (TextBox)sender;
            txt.SelectAll();
            txt.BackColor = INPUT_LIST_DATA_BACK_COLOR_CURRENT;
        }

        /// <summary>
        /// A value made up only of line breaks counts as empty. For example "\r\n\r\n" becomes "",
        /// so InputCheck's empty tests treat it as unset.
        /// </summary>
        private void Txt_Leave(object sender, EventArgs e)
        {
            TextBox txt = (TextBox)sender;
            if (txt.Text.Replace(Environment.NewLine, "").Length == 0)
            {
               txt.Text = "";
            }
            // Restores the normal input background. Blank-row boxes are disabled and never receive
            // focus, so their background is left untouched.
            txt.BackColor = INPUT_LIST_DATA_BACK_COLOR;
        }

        /// <summary>
        /// Drops Enter and Escape characters so the single-line boxes do not process them as text
        /// input.
        /// </summary>
        private void Txt_KeyPress(object sender, KeyPressEventArgs e)
        {
            char pressedKey = e.KeyChar;

            if (pressedKey == (char)Keys.Enter || pressedKey == (char)Keys.Escape)
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// データ検証イベントハンドラ
        /// </summary>
        private void Txt_Date_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Normalizes a date cell or rejects it. An empty value is accepted, since InputCheck
            // decides whether a date is required.
            TextBox wktxt = (TextBox)sender;
            string lclValue = wktxt.Text;
            if (lclValue == "")
            {
                return;
            }

            // 半角文字へ変換
            lclValue = Strings.StrConv(lclValue, VbStrConv.Narrow);

            DateTime dtValue;
            // Parsing follows the current culture after full-width digits and separators have been
            // narrowed to half-width.
            if (!DateTime.TryParse(lclValue, out dtValue))
            {
                MessageBox.Show("日付又は日時を入力してください。" + Environment.NewLine + Environment.NewLine +
                                "日付 : yyyy/MM/dd形式" + Environment.NewLine +
                                "日時 : yyyy/MM/dd HH:mm:ss形式",
                                ClsComLib.COM_TITLE,
                                MessageBoxButtons.OK, MessageBoxIcon.Error);

                // Cancel keeps focus in the box until the value parses or is cleared.
                e.Cancel = true;
                return;
            }
            else
            {
                // Any time marker (':', or the characters 時, 分 or 秒) selects the date-time format.
                // Otherwise only the date part is kept and any parsed time is dropped.
                if(lclValue.IndexOf(":") >= 0 || lclValue.IndexOf("時") >= 0 ||
                    lclValue.IndexOf("分") >= 0 || lclValue.IndexOf("秒") >= 0)
                {
                    wktxt.Text = dtValue.ToString("yyyy/MM/dd HH:mm:ss");
                }
                else
                {
                    wktxt.Text = dtValue.ToString("yyyy/MM/dd");
                }                
            }
        }

        #endregion

        #region ボタン イベント

        /// <summary>
        /// 「確定」ボタン押下時の処理
        /// </summary>
        private void Btn_Confirm_Click(object sender, EventArgs e)
        {
            // Nothing is written unless every check passes and the user answers Yes.
            if (this.InputCheck())
            {
                // The prompt names the same information shown in the title. Any answer other than
                // Yes leaves the form open with its input intact.
                if (MessageBox.Show(inDef.GetConfType7ConfInfo() + "を確定します。" + Environment.NewLine +
                    "よろしいですか？", ClsComLib.COM_TITLE,
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                {
                    return;
                }

                // Person and date are stored together in one call.
                confValue.SetConfValueVerifyPerson( this.txt_VerifyPerson.Text, this.txt_VerifyPersonDate.Text);

                List<ClsConfType7InDefData> inDefDataList = inDef.GetConfType7InDef();
                // Only non-blank rows are written, keyed by ConfType7Key. Array index i aligns
                // with the definition list built in CreateInputList.
                for (int i = 0; i < inDefDataList.Count; i++)
                {
                    if (inDefDataList[i].VerifyContents != "")
                    {
                        confValue.SetConfValue(inDefDataList[i].ConfType7Key, txt_VerifySource[i].Text, txt_VerifyCheck[i].Text, txt_VerifyDate[i].Text, txt_Remarks[i].Text);
                    }
                }

                // Setting DialogResult to OK tells the caller that confValue was updated.
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
        }

        /// <summary>
        /// 入力チェック
        /// </summary>
        /// <returns></returns>
        private bool InputCheck()
        {
            // Stops at the first missing item, focuses the offending box and names it from the
            // same header definitions used for the labels.
            if (this.txt_VerifyPerson.Text == "")
            {
                txt_VerifyPerson.Focus();
                MessageBox.Show( inDef.GetItemHeader(ClsAttribInfo.INDEF_ST1_CONFTYPE7_ITEM3[1].ItemName) + "が未設定です。",
                    ClsComLib.COM_TITLE,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            if (this.txt_VerifyPersonDate.Text == "")
            {
                txt_VerifyPersonDate.Focus();
                MessageBox.Show(inDef.GetItemHeader(ClsAttribInfo.INDEF_ST1_CONFTYPE7_ITEM3[3].ItemName) + "が未設定です。",
                     ClsComLib.COM_TITLE,
                     MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            List<ClsConfType7InDefData> inDefDataList = inDef.GetConfType7InDef();
            for (int i = 0; i < inDefDataList.Count; i++)
            {
                if (inDefDataList[i].VerifyContents != "")
                {
                    // For special-target rows the check must be exactly the second CHECK1 value.
                    // For other rows any value except the first passes, an empty box included.
                    if (inDefDataList[i].VerifyTarget == ClsComLib.COM_ITEM_INPUT_CLASS_ITEM[2])
                    {
                        if (txt_VerifyCheck[i].Text != ClsComLib.COM_DATATYPE_CHECK1_ITEM[1])
                        {
                            // The fifth-index second-row header is the check column's. Only its
                            // first line is used; for a header "X" + newline + "Y" the message
                            // names "X".
                            string lblName = inDef.GetItemHeader(ClsAttribInfo.INDEF_ST1_CONFTYPE7_ITEM2_2[5].ItemName);
                            int pos = lblName.IndexOf(Environment.NewLine);
                            // pos > 0 means a header that starts with a line break is used whole.
                            if (pos > 0)
                            {
                                lblName = lblName.Substring(0, pos);
                            }

                            txt_VerifyCheck[i].Focus();
                            MessageBox.Show(lblName + "が未設定です。",
                                ClsComLib.COM_TITLE,
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return false;
                        }
                    }
                    else
                    {
                        if (txt_VerifyCheck[i].Text == ClsComLib.COM_DATATYPE_CHECK1_ITEM[0])
                        {
                            string lblName = inDef.GetItemHeader(ClsAttribInfo.INDEF_ST1_CONFTYPE7_ITEM2_2[5].ItemName);
                            int pos = lblName.IndexOf(Environment.NewLine);
                            if (pos > 0)
                            {
                                lblName = lblName.Substring(0, pos);
                            }

                            txt_VerifyCheck[i].Focus();
                            MessageBox.Show(lblName + "が未設定です。",
                                ClsComLib.COM_TITLE,
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return false;
                        }
                    }

                    // A check equal to the second CHECK1 value also requires the row's basis text
                    // and date.
                    if (txt_VerifyCheck[i].Text == ClsComLib.COM_DATATYPE_CHECK1_ITEM[1])
                    {
                        // チェック欄が○なら
                        if (txt_VerifySource[i].Text == "")
                        {
                            // Index 4 of the second header row names the basis column (column 4),
                            // trimmed to its first line.
                            string lblName = inDef.GetItemHeader(ClsAttribInfo.INDEF_ST1_CONFTYPE7_ITEM2_2[4].ItemName);
                            int pos = lblName.IndexOf(Environment.NewLine);
                            if (pos > 0)
                            {
                                lblName = lblName.Substring(0, pos);
                            }

                            txt_VerifySource[i].Focus();
                            MessageBox.Show(lblName + "が未設定です。",
                                ClsComLib.COM_TITLE,
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return false;
                        }

                        if (txt_VerifyDate[i].Text == "")
                        {
                            // Index 6 names the date column (column 6). The date text has already
                            // passed Txt_Date_Validating when non-empty.
                            string lblName = inDef.GetItemHeader(ClsAttribInfo.INDEF_ST1_CONFTYPE7_ITEM2_2[6].ItemName);
                            int pos = lblName.IndexOf(Environment.NewLine);
                            if (pos > 0)
                            {
                                lblName = lblName.Substring(0, pos);
                            }

                            txt_VerifyDate[i].Focus();
                            MessageBox.Show(lblName + "が未設定です。",
                                ClsComLib.COM_TITLE,
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return false;
                        }
                    }
                }
            }

            // Reached only when the person, the person's date and every non-blank row pass.
            return true;
        }

        /// <summary>
        /// 「キャンセル」ボタン押下時の処理
        /// </summary>
        private void Btn_Cancel_Click(object sender, EventArgs e)
        {
            // Closes with Cancel and writes nothing back, so confValue keeps the values it had
            // before the dialog opened.
            DialogResult = DialogResult.Cancel;
            Close();
        }

        #endregion
    }
}
