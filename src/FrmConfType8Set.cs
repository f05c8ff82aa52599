/*
 * Builds a settings dialog at load time with one row per item in inDef: header labels on the left
 * and an input control on the right. Item 0 gets a date picker, item 2 gets a pair of text boxes
 * joined by " ～ ", and every other item gets one text box. The text boxes live in textBoxes,
 * indexed by item number. SetConfValue fills the controls from confValue. Confirm writes them
 * back, and Update copies project-linked values into selected boxes. InDef, ConfValue and
 * ProjectInfo must be set before the form loads, because the Load handler dereferences all three.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.Eventing.Reader;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ZENVATRA;

namespace ZENVATRA
{
    public class FrmConfType8Set : Form
    {

        // --- 定数 ---
        private static readonly Color ITEM_HEADER_FORE_COLOR = Color.Black;
        /// <summary>
        /// Background shared by every header label, including the 基本情報 banner and nested parent
        /// headers.
        /// </summary>
        private static readonly Color ITEM_HEADER_BACK_COLOR = ColorTranslator.FromHtml("#DCD3B2");
        private static readonly Color ITEM_DATA_FORE_COLOR = Color.Black;
        private static readonly Color ITEM_DATA_BACK_COLOR = Color.White;
        /// <summary>
        /// Focus highlight for an editable text box and its panel; Txt_Enter applies it and
        /// Txt_Leave puts ITEM_DATA_BACK_COLOR back.
        /// </summary>
        private static readonly Color ITEM_DATA_BACK_COLOR_CURRENT = Color.FloralWhite;

        /// <summary>
        /// Height of every row; each row advances marginTop by this plus ITEM_SPACING, i.e. 27 px.
        /// </summary>
        private const int ITEM_ROW_HEIGHT = 25;
        private const int ITEM_TEXT_ROW_HEIGHT = 28;
        private const int ITEM_COL_WIDTH = 300;

        /// <summary>
        /// Width of one nested header column; a nested row shows a parent column and a child column
        /// of this width each.
        /// </summary>
        private const int ITEM_HEADER_COL_WIDTH1 = 150;
        /// <summary>
        /// 150 + 150 + 2 = 302, the width of an unnested header, equal to both nested columns plus
        /// spacing; data controls start at marginLeft + 302 + ITEM_SPACING.
        /// </summary>
        private const int ITEM_HEADER_COL_WIDTH2 = ITEM_HEADER_COL_WIDTH1 + 150 + 2;
        /// <summary>
        /// 302 + 270 + 2 = 574, the full row width, used only for the 基本情報 banner.
        /// </summary>
        private const int ITEM_HEADER_COL_WIDTH3 = ITEM_HEADER_COL_WIDTH2 + 270 + 2;
        private const int ITEM_SPACING = 2;
        /// <summary>
        /// Width of a single data control; also used to size the form.
        /// </summary>
        private const int ITEM_DATA_COL_WIDTH = 270;

        /// <summary>
        /// Width of each half of item 2's pair: 120 + a 30 px " ～ " label + 120.
        /// </summary>
        private const int ITEM_DATA_COL_WIDTH2 = 120;

        // --- 変数 ---
        private ClsConfType8InDef inDef;
        /// <summary>
        /// Values read by SetConfValue and overwritten in place by Btn_Confirm_Click, so the caller
        /// sees the edits through ConfValue after an OK result.
        /// </summary>
        private ClsConfType8ConfValue confValue;
        private string explanation;
        /// <summary>
        /// Indexed by item number and sized to the item count. Slot 0 stays null because item 0 is
        /// the date picker, and slot 2 holds only the first half of item 2.
        /// </summary>
        private TextBox[] textBoxes;
        /// <summary>
        /// Second half of item 2; it is joined to textBoxes[2] on confirm and filled from the split
        /// value on load.
        /// </summary>
        private TextBox additionalTextBox;
        /// <summary>
        /// Date control for item 0, created in the Load handler; SetConfValue and Btn_Confirm_Click
        /// both use it, so neither may run before Load.
        /// </summary>
        private DateTimePicker datePicker;

        // --- get/set用 ---
        public ClsConfType8InDef InDef
        {
            get { return inDef; }
            set { inDef = value; }
        }
        public ClsConfType8ConfValue ConfValue
        {
            get { return confValue; }
            set { confValue = value; }
        }
        public string Explanation
        {
            get { return explanation; }
            set { explanation = value; }
        }

        /// <summary>
        /// Write-only from outside; read by the Load handler to decide whether the update button
        /// appears, and by Btn_Update_Click for the linked values.
        /// </summary>
        ClsProjectInfo projectInfo;
        public ClsProjectInfo ProjectInfo
        { set { projectInfo = value; } }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public FrmConfType8Set()
        {
            // Creates only the fixed controls (buttons, explanation label); all item rows are
            // added later in the Load handler.
            InitializeComponent();
        }

        /// <summary>
        /// Item numbers whose text box is read-only and shown gray.
        /// </summary>
        readonly int[] READONLY_TEXTBOX_INDEX = new int[] { 7, 8 };
        /// <summary>
        /// Text box positions filled by Btn_Update_Click, paired by position with
        /// confValue.LINK_PROJ_VALUE_INDEX; the loop runs over that other array's length, so it
        /// must not hold more than these 11 entries.
        /// </summary>
        readonly int[] LINK_TEXTBOX_INDEX = new int[] { 11, 12, 13, 14, 15, 17, 18, 19, 21, 22, 23 };

        /// <summary>
        /// Load時
        /// </summary>
        private void FrmConfType8Set_Load(object sender, EventArgs e)
        {
            // Paired with ResumeLayout at the end so the many controls added below are laid out
            // once.
            SuspendLayout();

            // フォームにテキストをセット
            Text = inDef.GetConfType8ConfInfo();
            lbl_Explanation.Text = explanation;

            // One slot per item, so textBoxes[i] always refers to item i.
            textBoxes = new TextBox[inDef.GetItemCount()];

            //フォームにコントロールを追加していく
            ClsNestedPos prevNestedPos = null;
            // Rows line up under the explanation label's left edge and start 4 px below it.
            int marginLeft = lbl_Explanation.Location.X;
            int marginTop = lbl_Explanation.Location.Y + lbl_Explanation.Height + 4;

            // Each pass adds a header and a data control at the current marginTop, then moves down
            // one row.
            for (int i = 0; i < inDef.GetItemCount(); i++)
            {
                // The banner is inserted after the date row and before item 1, pushing item 1 and
                // everything after it down by one row.
                if (i == 1)
                {
                    Label lbl_header = new Label();
                    lbl_header.Name = "lbl_item_baseinfo_header";
                    lbl_header.Text = "基本情報";
                    lbl_header.Font = new Font("MS UI Gothic", 9.75f);
                    lbl_header.TextAlign = ContentAlignment.MiddleCenter;
                    lbl_header.Location = new Point(marginLeft, marginTop);
                    lbl_header.Size = new Size(ITEM_HEADER_COL_WIDTH3, ITEM_ROW_HEIGHT);
                    lbl_header.ForeColor = ITEM_HEADER_FORE_COLOR;
                    lbl_header.BackColor = ITEM_HEADER_BACK_COLOR;
                    lbl_header.Padding = new Padding(0, 0, 0, 0);
                    lbl_header.Margin = new Padding(0, 0, 0, 0);
                    lbl_header.AutoSize = false;
                    lbl_header.BorderStyle = BorderStyle.FixedSingle;
                    lbl_header.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
                    Controls.Add(lbl_header);
                    marginTop += ITEM_ROW_HEIGHT + ITEM_SPACING;
                }

                // ヘッダを追加
                ClsPos itemHeaderPos = inDef.GetItemHeaderPos(i);
                string itemHeader = inDef.GetItemHeader(i);
                // For a nested item the header text must hold "parent,child"; index 1 is read
                // below, so a header without a comma cannot be split into two parts.
                if (itemHeaderPos.HasParent) // ネストあり
                {
                    ClsNestedPos currentNestedPos = (ClsNestedPos)itemHeaderPos;
                    string[] nestedHeaders = itemHeader.Split(',');

                    // A parent label is emitted only for the first item of a group; later items
                    // with the same ParentRow and ParentCol reuse it and add only their child
                    // label.
                    if (prevNestedPos == null ||
                        currentNestedPos.ParentRow != prevNestedPos.ParentRow ||
                        currentNestedPos.ParentCol != prevNestedPos.ParentCol)
                    {
                        // 親ネストヘッダを追加
                        int count = 1;
                        // Counts how many consecutive items share this parent, stopping at the
                        // first unnested item or different parent. Example: three items sharing
                        // one parent give count 3 and a height of 25*3 + 2*2 = 79, covering three
                        // rows and the two gaps between them.
                        for (int j = i + 1; j < inDef.GetItemCount(); j++)
                        {
                            ClsPos itemHeaderPos2 = inDef.GetItemHeaderPos(j);
                            if (!itemHeaderPos2.HasParent)
                            {
                                break;
                            }
                            ClsNestedPos nestedPos = (ClsNestedPos)itemHeaderPos2;
                            if (currentNestedPos.ParentRow != nestedPos.ParentRow ||
                                currentNestedPos.ParentCol != nestedPos.ParentCol)
                            {
                                break;
                            }
                            count++;
                        }
                        Label lbl_pHeader = new Label();
                        lbl_pHeader.Name = "lbl_pitem_" + i.ToString();
                        lbl_pHeader.Text = nestedHeaders[0];
                        lbl_pHeader.Font = new Font("MS UI Gothic", 9.75f);
                        lbl_pHeader.TextAlign = ContentAlignment.MiddleLeft;
                        lbl_pHeader.Location = new Point(marginLeft, marginTop);
                        lbl_pHeader.Size = new Size(ITEM_HEADER_COL_WIDTH1, ITEM_ROW_HEIGHT * count + (count - 1) * 2);
                        lbl_pHeader.ForeColor = ITEM_HEADER_FORE_COLOR;
                        lbl_pHeader.BackColor = ITEM_HEADER_BACK_COLOR;
                        lbl_pHeader.Padding = new Padding(0, 0, 0, 0);
                        lbl_pHeader.Margin = new Padding(0, 0, 0, 0);
                        lbl_pHeader.AutoSize = false;
                        lbl_pHeader.BorderStyle = BorderStyle.FixedSingle;
                        Controls.Add(lbl_pHeader);
                        // Recording the parent here lets the check above skip the parent label for
                        // the rest of this group.
                        prevNestedPos = currentNestedPos;
                    }
                    Label lbl_Header = new Label();
                    lbl_Header.Name = "lbl_item_" + i.ToString();
                    lbl_Header.Text = nestedHeaders[1];
                    lbl_Header.Font = new Font("MS UI Gothic", 9.75f);
                    lbl_Header.TextAlign = ContentAlignment.MiddleLeft;
                    // The child label sits right of the parent column, offset by 150 + 2.
                    lbl_Header.Location = new Point(marginLeft + ITEM_HEADER_COL_WIDTH1 + ITEM_SPACING, marginTop);
                    lbl_Header.Size = new Size(ITEM_HEADER_COL_WIDTH1, ITEM_ROW_HEIGHT);
                    lbl_Header.ForeColor = ITEM_HEADER_FORE_COLOR;
                    lbl_Header.BackColor = ITEM_HEADER_BACK_COLOR;
                    lbl_Header.Padding = new Padding(0, 0, 0, 0);
                    lbl_Header.Margin = new Padding(0, 0, 0, 0);
                    lbl_Header.AutoSize = false;
                    lbl_Header.BorderStyle = BorderStyle.FixedSingle;
                    Controls.Add(lbl_Header);
                }
                else // ネストなし
                {
                    Label lbl_Header = new Label();
                    lbl_Header.Name = "lbl_item_" + i.ToString();
                    lbl_Header.Text = itemHeader;
                    lbl_Header.Font = new Font("MS UI Gothic", 9.75f);
                    lbl_Header.TextAlign = ContentAlignment.MiddleLeft;
                    lbl_Header.Location = new Point(marginLeft, marginTop);
                    // With no parent, the header spans both header columns at 302 px.
                    lbl_Header.Size = new Size(ITEM_HEADER_COL_WIDTH2, ITEM_ROW_HEIGHT);
                    lbl_Header.ForeColor = ITEM_HEADER_FORE_COLOR;
                    lbl_Header.BackColor = ITEM_HEADER_BACK_COLOR;
                    lbl_Header.Padding = new Padding(0, 0, 0, 0);
                    lbl_Header.Margin = new Padding(0, 0, 0, 0);
                    lbl_Header.AutoSize = false;
                    lbl_Header.BorderStyle = BorderStyle.FixedSingle;
                    Controls.Add(lbl_Header);
                }

                // データ列を追加
                bool is_readonly_col = false;
                // Only items 7 and 8 can be read-only, and both go through the generic branch
                // below.
                if (READONLY_TEXTBOX_INDEX.Contains(i))
                {
                    is_readonly_col = true;
                }

                // Item 0 is a date picker in yyyy/MM/dd format, the same format Btn_Confirm_Click
                // writes and SetConfValue parses.
                if (i == 0)
                {
                    datePicker = new DateTimePicker();
                    datePicker.Name = "dtp_" + i.ToString();
                    datePicker.Width = ITEM_DATA_COL_WIDTH;
                    datePicker.Height = ITEM_ROW_HEIGHT;
                    datePicker.Font = new Font("MS UI Gothic", 9.75f);
                    datePicker.Format = DateTimePickerFormat.Custom;
                    datePicker.CustomFormat = "yyyy/MM/dd";
                    datePicker.Location = new Point(marginLeft + 302 + ITEM_SPACING, marginTop);
                    datePicker.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
                    Controls.Add(datePicker);
                }
                else if (i == 2)
                {
                    // A bordered panel with 5 px padding around a borderless, docked text box
                    // forms the cell; the panel copies the box's background so the focus colour
                    // fills the whole cell.
                    Panel pnl_Data1 = new Panel();
                    pnl_Data1.Name = "pnl_" + i.ToString() + "_1";
                    pnl_Data1.BorderStyle = BorderStyle.FixedSingle;
                    pnl_Data1.Width = ITEM_DATA_COL_WIDTH2;
                    pnl_Data1.Height = ITEM_ROW_HEIGHT;
                    pnl_Data1.Padding = new Padding(5, 5, 5, 5);
                    pnl_Data1.Location = new Point(marginLeft + 302 + ITEM_SPACING, marginTop);
                    pnl_Data1.Anchor = AnchorStyles.Top | AnchorStyles.Left;

                    TextBox txt_Data1 = new TextBox();
                    txt_Data1.Name = "txt_" + i.ToString() + "_1";
                    txt_Data1.Text = "";
                    txt_Data1.Font = new Font("MS UI Gothic", 9.75f);
                    txt_Data1.TextAlign = HorizontalAlignment.Left;
                    txt_Data1.ForeColor = ITEM_DATA_FORE_COLOR;
                    txt_Data1.BackColor = ITEM_DATA_BACK_COLOR;
                    txt_Data1.Multiline = false;
                    txt_Data1.WordWrap = true;
                    txt_Data1.Padding = new Padding(0, 0, 0, 0);
                    txt_Data1.Margin = new Padding(0, 0, 0, 0);
                    txt_Data1.BorderStyle = BorderStyle.None;
                    txt_Data1.Dock = DockStyle.Fill;
                    txt_Data1.Width = 0;
                    txt_Data1.Height = 0;
                    txt_Data1.Location = new Point(0, 0);
                    // The first half goes into the normal slot; the second half is kept apart in
                    // additionalTextBox.
                    textBoxes[i] = txt_Data1;
                    pnl_Data1.BackColor = txt_Data1.BackColor;
                    pnl_Data1.Controls.Add(txt_Data1);
                    txt_Data1.Enter += Txt_Enter;
                    txt_Data1.Leave += Txt_Leave;
                    txt_Data1.KeyDown += Txt_KeyDown;
                    txt_Data1.KeyPress += Txt_KeyPress;
                    Controls.Add(pnl_Data1);

                    Label lbl_Data1 = new Label();
                    lbl_Data1.Name = "lbl_item_" + i.ToString();
                    lbl_Data1.Text = " ～ ";
                    lbl_Data1.Font = new Font("MS UI Gothic", 9.75f);
                    lbl_Data1.TextAlign = ContentAlignment.MiddleCenter;
                    lbl_Data1.Location = new Point(marginLeft + 302 + ITEM_SPACING + ITEM_DATA_COL_WIDTH2, marginTop);
                    lbl_Data1.Size = new Size(30, ITEM_ROW_HEIGHT);
                    lbl_Data1.Padding = new Padding(0, 0, 0, 0);
                    lbl_Data1.Margin = new Padding(0, 0, 0, 0);
                    lbl_Data1.AutoSize = false;
                    lbl_Data1.BorderStyle = BorderStyle.None;
                    Controls.Add(lbl_Data1);

                    Panel pnl_Data2 = new Panel();
                    pnl_Data2.Name = "pnl_" + i.ToString() + "_2";
                    pnl_Data2.BorderStyle = BorderStyle.FixedSingle;
                    pnl_Data2.Width = ITEM_DATA_COL_WIDTH2;
                    pnl_Data2.Height = ITEM_ROW_HEIGHT;
                    pnl_Data2.Padding = new Padding(5, 5, 5, 5);
                    // Second cell sits after the first cell (120) and the " ～ " label (30).
                    pnl_Data2.Location = new Point(marginLeft + 302 + ITEM_SPACING + ITEM_DATA_COL_WIDTH2 + 30, marginTop);
                    // Only the second half anchors right, so it stretches when the form widens
                    // while the first half stays 120 px.
                    pnl_Data2.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;

                    TextBox txt_Data2 = new TextBox();
                    txt_Data2.Name = "txt_" + i.ToString() + "_2";
                    txt_Data2.Text = "";
                    txt_Data2.Font = new Font("MS UI Gothic", 9.75f);
                    txt_Data2.TextAlign = HorizontalAlignment.Left;
                    txt_Data2.ForeColor = ITEM_DATA_FORE_COLOR;
                    txt_Data2.BackColor = ITEM_DATA_BACK_COLOR;
                    txt_Data2.Multiline = false;
                    txt_Data2.WordWrap = true;
                    txt_Data2.Padding = new Padding(0, 0, 0, 0);
                    txt_Data2.Margin = new Padding(0, 0, 0, 0);
                    txt_Data2.BorderStyle = BorderStyle.None;
                    txt_Data2.Dock = DockStyle.Fill;
                    txt_Data2.Width = 0;
                    txt_Data2.Height = 0;
                    txt_Data2.Location = new Point(0, 0);
                    additionalTextBox = txt_Data2;
                    pnl_Data2.BackColor = txt_Data2.BackColor;
                    pnl_Data2.Controls.Add(txt_Data2);
                    txt_Data2.Enter += Txt_Enter;
                    txt_Data2.Leave += Txt_Leave;
                    txt_Data2.KeyDown += Txt_KeyDown;
                    txt_Data2.KeyPress += Txt_KeyPress;
                    Controls.Add(pnl_Data2);
                }
                else
                {
                    Panel pnl_Data = new Panel();
                    pnl_Data.Name = "pnl_" + i.ToString();
                    pnl_Data.BorderStyle = BorderStyle.FixedSingle;
                    pnl_Data.Width = ITEM_DATA_COL_WIDTH;
                    pnl_Data.Height = ITEM_ROW_HEIGHT;
                    pnl_Data.Padding = new Padding(5, 5, 5, 5);
                    pnl_Data.Location = new Point(marginLeft + 302 + ITEM_SPACING, marginTop);
                    pnl_Data.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;

                    TextBox txt_Data = new TextBox();
                    txt_Data.Name = "txt_" + i.ToString();
                    txt_Data.Text = "";
                    txt_Data.Font = new Font("MS UI Gothic", 9.75f);
                    txt_Data.TextAlign = HorizontalAlignment.Left;
                    txt_Data.ForeColor = ITEM_DATA_FORE_COLOR;
                    txt_Data.BackColor = ITEM_DATA_BACK_COLOR;
                    txt_Data.Multiline = false;
                    txt_Data.WordWrap = true;
                    txt_Data.Padding = new Padding(0, 0, 0, 0);
                    txt_Data.Margin = new Padding(0, 0, 0, 0);
                    txt_Data.BorderStyle = BorderStyle.None;
                    txt_Data.Dock = DockStyle.Fill;
                    txt_Data.Width = 0;
                    txt_Data.Height = 0;
                    txt_Data.Location = new Point(0, 0);
                    // Read-only boxes turn light gray; because the panel copies BackColor on the
                    // next lines, the whole cell is gray, and Txt_Enter/Txt_Leave leave it that
                    // way.
                    if (is_readonly_col)
                    {
                        txt_Data.ReadOnly = is_readonly_col;
                        txt_Data.BackColor = Color.LightGray;
                    }
                    textBoxes[i] = txt_Data;
                    pnl_Data.BackColor = txt_Data.BackColor;
                    pnl_Data.Controls.Add(txt_Data);

                    txt_Data.Enter += Txt_Enter;
                    txt_Data.Leave += Txt_Leave;
                    txt_Data.KeyDown += Txt_KeyDown;
                    txt_Data.KeyPress += Txt_KeyPress;

                    Controls.Add(pnl_Data);
                }

                // Each row takes 25 px plus 2 px spacing.
                marginTop += ITEM_ROW_HEIGHT + ITEM_SPACING;
            }

            // フォームのサイズを変更
            Width = marginLeft + 302 + ITEM_DATA_COL_WIDTH + 24;
            // Adds room for one more row, the confirm button and 36 px; setting MinimumSize to the
            // same size means the window can grow but not shrink past the built layout.
            Height = marginTop + ITEM_ROW_HEIGHT + btn_Confirm.Height + 36;
            this.MinimumSize = new Size(Width, Height);

            // Must run after the loop, since it writes into datePicker, textBoxes and
            // additionalTextBox.
            SetConfValue();

            // The update button is shown, and its handler attached, only when project linking is
            // on.
            if (!projectInfo.IsProjectInfoLink())
            {
                btn_Update.Visible = false;
            }
            else
            {
                btn_Update.Visible = true;
                btn_Update.Click += Btn_Update_Click;
            }

            // Handlers are attached here rather than in the designer, once per load.
            btn_Confirm.Click += Btn_Confirm_Click;
            btn_Cancel.Click += Btn_Cancel_Click;

            ResumeLayout();
        }

        private void FrmConfType8Set_Shown(object sender, EventArgs e)
        {
        }

        // 設定値をセットするよ
        private void SetConfValue()
        {
            // An empty value leaves the picker at its default; any other value goes to
            // DateTime.Parse, which throws if the text is not a date.
            if (ConfValue.GetConfValue(0) != "")
            {
                DateTime dt = DateTime.Parse(ConfValue.GetConfValue(0));
                datePicker.Value = dt;
            }

            // Starts at 1 because item 0 was handled above; the count comes from ConfValue, while
            // textBoxes was sized from inDef, so ConfValue must not report more values than inDef
            // has items.
            for (int i = 1; i < ConfValue.GetConfValueDataCount(); i++)
            {
                if (i == 2)
                {
                    string originalValue = ConfValue.GetConfValue(i);
                    // Splits on the exact " ～ " separator. "10:00 ～ 12:00" gives two parts, one
                    // per box; an empty string or a value with no separator gives one part, and
                    // one with two separators gives three, and in both cases the whole text goes
                    // into the first box.
                    string[] values1 = originalValue.Split(new[] { " ～ " }, StringSplitOptions.None);
                    if (values1.Length == 2)
                    {
                        textBoxes[i].Text = values1[0];
                        additionalTextBox.Text = values1[1];
                    }
                    else
                    {
                        textBoxes[i].Text = originalValue;
                    }
                }
                else
                {
                    textBoxes[i].Text = ConfValue.GetConfValue(i);
                }
            }
        }

        private void Btn_Confirm_Click(object sender, EventArgs e)
        {
            // Writes nothing unless InputCheck passes and the user answers Yes; any other answer
            // returns with the form still open.
            if (InputCheck())
            {
                // 確認
                if (MessageBox.Show(inDef.GetConfType8ConfInfo() + "を確定します。" + Environment.NewLine +
                    "よろしいですか？",
                    ClsComLib.COM_TITLE,
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question) != DialogResult.Yes)
                {
                    return;
                }

                // Saved in the same yyyy/MM/dd form that SetConfValue can parse back.
                ConfValue.SetConfValue(0, datePicker.Value.ToString("yyyy/MM/dd"));

                // 設定値再アップしてくよ
                for (int i = 1; i < InDef.GetItemCount(); i++)
                {
                    string inputText;
                    if (i == 2)
                    {
                        // The separator is always added, so two empty boxes save " ～ ", which
                        // reloads as two empty halves.
                        inputText = textBoxes[i].Text + " ～ " + additionalTextBox.Text;
                    }
                    else
                    {
                        inputText = textBoxes[i].Text;
                    }
                    ConfValue.SetConfValue(i, inputText);
                }

                // 正常時 各種設定ツールに戻る
                DialogResult = DialogResult.OK;
                Close();
            }
        }

        // 入力チェック
        private bool InputCheck()
        {
            return true;
        }

        private void Btn_Cancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// テキストボックス上キー押下時の挙動
        /// </summary>
        private void Txt_KeyDown(object sender, KeyEventArgs e)
        {
            TextBox textBox = (TextBox)sender;

            // SelectNextControl arguments are forward, tab stops only, include nested, wrap; the
            // nested flag is what lets it reach text boxes inside the panels.
            switch (e.KeyData)
            {
                // Enter moves to the next field; SuppressKeyPress stops the key from also reaching
                // the box as a character.
                case Keys.Return:
                    if (!e.Shift)
                    {
                        SelectNextControl(ActiveControl, true, true, true, true);
                        e.Handled = true;
                        e.SuppressKeyPress = true;
                    }
                    break;
                case Keys.Down:
                    SelectNextControl(ActiveControl, true, true, true, true);
                    e.Handled = true;
                    break;
                case Keys.Up:
                    SelectNextControl(ActiveControl, false, true, true, true);
                    e.Handled = true;
                    break;
                case Keys.Left:
                    // Left leaves the box only when the caret is already at the start; otherwise
                    // the caret moves as usual.
                    if (textBox.SelectionStart == 0)
                    {
                        SelectNextControl(ActiveControl, false, true, true, true);
                        e.Handled = true;
                    }
                    break;
                case Keys.Right:
                    // Right leaves only when the caret is at the end of the text.
                    if (textBox.SelectionStart == textBox.Text.Length)
                    {
                        SelectNextControl(ActiveControl, true, true, true, true);
                        e.Handled = true;
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// テキストボックスがEnterされとる時に呼ばれるよ
        /// </summary>
        private void Txt_Enter(object sender, EventArgs e)
        {
            TextBox txt = (TextBox)sender;

            // Selecting all on entry means typing replaces the whole value.
            txt.SelectAll();
            if (!txt.ReadOnly)
            {
                txt.BackColor = ITEM_DATA_BACK_COLOR_CURRENT;
                // The parent panel is recoloured only when its name matches the box's with txt_
                // replaced by pnl_, e.g. txt_2_1 and pnl_2_1, so only a box's own cell panel
                // changes colour.
                if (txt.Parent.Name == txt.Name.Replace("txt_", "pnl_"))
                {
                    txt.Parent.BackColor = ITEM_DATA_BACK_COLOR_CURRENT;
                }
            }
        }

        /// <summary>
        /// テキストボックスがLeaveされた時に呼ばれるよ
        /// </summary>
        private void Txt_Leave(object sender, EventArgs e)
        {
            TextBox txt = (TextBox)sender;

            if (!txt.ReadOnly)
            {
                // Text made only of line breaks is treated as empty and cleared.
                if (txt.Text.Replace(Environment.NewLine, "").Length == 0)
                {
                    txt.Text = "";
                }
                txt.BackColor = ITEM_DATA_BACK_COLOR;
                if (txt.Parent.Name == txt.Name.Replace("txt_", "pnl_"))
                {
                    txt.Parent.BackColor = ITEM_DATA_BACK_COLOR;
                }
            }
        }

        /// <summary>
        /// テキストボックス押下時の挙動
        /// </summary>
        private void Txt_KeyPress(object sender, KeyPressEventArgs e)
        {
            char c = e.KeyChar;
            // Swallows carriage-return and Escape characters so they are never inserted into the
            // box.
            if (c == '\r' || c == (char)Keys.Escape)
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// 更新ボタン押下時の挙動
        /// </summary>
        private void Btn_Update_Click(object sender, EventArgs e)
        {
            // Rechecked here even though the button exists only when linking is on.
            if (projectInfo.IsProjectInfoLink())
            {
                // 更新ボタンでセットする値のうち、プロジェクト情報から取得して更新するものを指定
                for (int i = 0; i < confValue.LINK_PROJ_VALUE_INDEX.Length; i++)
                {
                    // For position i, LINK_PROJ_VALUE_INDEX[i] picks the project value and
                    // LINK_TEXTBOX_INDEX[i] picks the box; existing text is overwritten, and
                    // nothing reaches ConfValue until Confirm.
                    textBoxes[LINK_TEXTBOX_INDEX[i]].Text = projectInfo.GetProjectInfoLinkValue(confValue.LINK_PROJ_VALUE_INDEX[i]);
                }
            }
        }


        #region "デザイナ"

        /// <summary>
        /// Disposes the designer's component container, then the form and its child controls,
        /// including those added in the Load handler.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button btn_Cancel;
        private System.Windows.Forms.Button btn_Confirm;
        private System.Windows.Forms.Label lbl_Explanation;
        private Button btn_Update;

        /// <summary>
        /// The bottom buttons are anchored bottom-left, so they follow the height the Load handler
        /// sets; the Load handler is wired here, and the others are attached in it.
        /// </summary>
        private void InitializeComponent()
        {
            this.btn_Cancel = new System.Windows.Forms.Button();
            this.btn_Confirm = new System.Windows.Forms.Button();
            this.lbl_Explanation = new System.Windows.Forms.Label();
            this.btn_Update = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // btn_Cancel
            // 
            this.btn_Cancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btn_Cancel.BackColor = System.Drawing.SystemColors.Control;
            this.btn_Cancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btn_Cancel.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btn_Cancel.ForeColor = System.Drawing.Color.Black;
            this.btn_Cancel.Location = new System.Drawing.Point(124, 434);
            this.btn_Cancel.Name = "btn_Cancel";
            this.btn_Cancel.Size = new System.Drawing.Size(100, 30);
            this.btn_Cancel.TabIndex = 24;
            this.btn_Cancel.Text = "キャンセル";
            this.btn_Cancel.UseVisualStyleBackColor = false;
            // 
            // btn_Confirm
            // 
            this.btn_Confirm.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btn_Confirm.BackColor = System.Drawing.SystemColors.Control;
            this.btn_Confirm.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btn_Confirm.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btn_Confirm.ForeColor = System.Drawing.Color.Black;
            this.btn_Confirm.Location = new System.Drawing.Point(14, 434);
            this.btn_Confirm.Name = "btn_Confirm";
            this.btn_Confirm.Size = new System.Drawing.Size(100, 30);
            this.btn_Confirm.TabIndex = 23;
            this.btn_Confirm.Text = "確 定";
            this.btn_Confirm.UseVisualStyleBackColor = false;
            // 
            // lbl_Explanation
            // 
            this.lbl_Explanation.AutoSize = true;
            this.lbl_Explanation.Location = new System.Drawing.Point(12, 7);
            this.lbl_Explanation.Name = "lbl_Explanation";
            this.lbl_Explanation.Size = new System.Drawing.Size(41, 12);
            this.lbl_Explanation.TabIndex = 25;
            this.lbl_Explanation.Text = "説明文";
            // 
            // btn_Update
            // 
            this.btn_Update.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btn_Update.BackColor = System.Drawing.SystemColors.Control;
            this.btn_Update.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btn_Update.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btn_Update.ForeColor = System.Drawing.Color.Black;
            this.btn_Update.Location = new System.Drawing.Point(274, 434);
            this.btn_Update.Name = "btn_Update";
            this.btn_Update.Size = new System.Drawing.Size(100, 30);
            this.btn_Update.TabIndex = 26;
            this.btn_Update.Text = "更 新";
            this.btn_Update.UseVisualStyleBackColor = false;
            // 
            // FrmConfType8Set
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(608, 476);
            this.Controls.Add(this.btn_Update);
            this.Controls.Add(this.lbl_Explanation);
            this.Controls.Add(this.btn_Cancel);
            this.Controls.Add(this.btn_Confirm);
            this.Name = "FrmConfType8Set";
            this.Text = "FrmConfType8Set";
            this.Load += new System.EventHandler(this.FrmConfType8Set_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

    }
}
