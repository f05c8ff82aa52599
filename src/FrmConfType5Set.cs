/*
 * Edits a set of numbered sheets, each shown as a tab page holding one UsrConfType5SetValue
 * editor, next to a legend table built from the input definition. Before the form is shown, the
 * caller must set InDef, ConfValue, Explanation and both ConfType2 values: Load reads InDef and
 * ConfValue, and sheet deletion reads the two ConfType2 values. Load builds one tab per stored
 * sheet, or one empty tab if none are stored, then sizes the form around the editor and the
 * legend. Add and delete change only the tabs. Confirm validates every tab, rewrites ConfValue
 * from the tabs, and closes with DialogResult.OK.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;

namespace ZENVATRA
{
    public partial class FrmConfType5Set : Form
    {
        /// <summary>
        /// Height of the legend header row; CreateLegend also uses it as the table's vertical
        /// offset inside pnl_LegendFrm.
        /// </summary>
        private const int LEGEND_LIST_HEADER_ROW_HEIGHT = 25;
        private static readonly Color LEGEND_LIST_HEADER_FORE_COLOR = Color.White;
        private static readonly Color LEGEND_LIST_HEADER_BACK_COLOR = Color.CornflowerBlue;
        private static readonly Color LEGEND_LIST_DATA_FORE_COLOR_NO = Color.Black;
        /// <summary>
        /// Background of the legend's number column, parsed from HTML hex notation.
        /// </summary>
        private static readonly Color LEGEND_LIST_DATA_BACK_COLOR_NO = ColorTranslator.FromHtml("#DCD3B2");
        private static readonly Color LEGEND_LIST_DATA_FORE_COLOR_COMMENTARY = Color.Black;
        private static readonly Color LEGEND_LIST_DATA_BACK_COLOR_COMMENTARY = SystemColors.Control;

        /// <summary>
        /// Set through InDef before Load; supplies the window title, the legend rows and the
        /// definition each sheet editor is built from.
        /// </summary>
        private ClsConfType5InDef inDef;
        /// <summary>
        /// Read in Load to rebuild the tabs, and cleared and rewritten in Btn_Confirm_Click; it is
        /// changed only after a confirmed, valid submit.
        /// </summary>
        private ClsConfType5ConfValue confValue;
        private string explanation;

        /// <summary>
        /// Created in the constructor, filled and added to pnl_LegendFrm in CreateLegend.
        /// </summary>
        private UsrTableLayoutPanelDB pnl_Legend;
        /// <summary>
        /// Width of the most recently created sheet editor, set in AddSheet; Load uses it to size
        /// the tab control.
        /// </summary>
        private int confType5SetValueWidth;

        /// <summary>
        /// Read only in Btn_DelSheet_Click, whose result decides whether any sheet may be deleted.
        /// </summary>
        private ClsConfType2ConfValue confType2_1ConfValue;
        private ClsConfType2ConfValue confType2_2ConfValue;

        public ClsConfType5InDef InDef { get => inDef; set => inDef = value; }
        public ClsConfType5ConfValue ConfValue { get => confValue; set => confValue = value; }
        public string Explanation { get => explanation; set => explanation = value; }
        public ClsConfType2ConfValue ConfType2_1ConfValue { get => confType2_1ConfValue; set => confType2_1ConfValue = value; }
        public ClsConfType2ConfValue ConfType2_2ConfValue { get => confType2_2ConfValue; set => confType2_2ConfValue = value; }

        public FrmConfType5Set()
        {
            InitializeComponent();

            // The legend table is created in code, not in the designer, so it has to exist before
            // Load fills it.
            pnl_Legend = new UsrTableLayoutPanelDB();
        }

        private void FrmConfType5Set_Load(object sender, EventArgs e)
        {
            // Layout stays suspended while tabs and the legend are built and the form is resized,
            // then resumes once at the end.
            this.SuspendLayout();

            // ラベルテキスト設定
            this.Text = inDef.GetConfType5ConfInfo();
            lbl_Explanation.Text = explanation;

            // Removes the designer's placeholder pages so that only real sheets remain; AddSheet
            // numbers new sheets from the pages already present.
            tab_ValuePageFrm.TabPages.Clear();

            // Stays disabled until AddSheet runs; after Load at least one sheet always exists,
            // because SetConfValue adds an empty one when nothing is stored.
            btn_DelSheet.Enabled = false;

            // 凡例を作成する
            SetConfValue();
            // Runs after SetConfValue; the two calls share no state, and only the width step below
            // needs both.
            CreateLegend();

            // フォームの幅設定
            tab_ValuePageFrm.Width = confType5SetValueWidth + 40;
            // Places the legend frame 5 px right of the tab control, whose width is the editor
            // width plus 40; e.g. an editor 600 wide gives tabs 640 wide starting at x 10, so the
            // legend starts at x 655.
            pnl_LegendFrm.Location = new Point(tab_ValuePageFrm.Location.X + tab_ValuePageFrm.Width + 5, pnl_LegendFrm.Location.Y);
            // Form width is the legend's right edge plus a 20 px margin, so its final value
            // depends on the width CreateLegend assigns to pnl_LegendFrm.
            this.Width = pnl_LegendFrm.Location.X + pnl_LegendFrm.Width + 20;

            // イベント追加
            btn_AddSheet.Click += Btn_AddSheet_Click;
            // Handlers are attached only after the initial tabs exist, so adding those tabs during
            // Load does not run the focus handler.
            btn_DelSheet.Click += Btn_DelSheet_Click;

            btn_Confirm.Click += Btn_Confirm_Click;
            btn_Cancel.Click += Btn_Cancel_Click;
            tab_ValuePageFrm.SelectedIndexChanged += tab_ValuePageFrm_SelectedIndexChanged;

            this.ResumeLayout();
        }

        private void FrmConfType5Set_Shown(object sender, EventArgs e)
        {
            //(#70558)タブやチェックリストなど複数のコントロールが存在する機能のフレームを前面に表示する際は、最初に表示しているタブに設定しているコントロールにフォーカスを設定する様に対応
            tab_ValuePageFrm.SelectedIndex = 0;
            // Load always leaves at least one tab, so index 0 exists here; the editor is searched
            // by control name, including nested controls.
            Control[] findControl = tab_ValuePageFrm.TabPages[tab_ValuePageFrm.SelectedIndex].Controls.Find("UsrConfType5SetValue", true);
            if (findControl.Count() >= 0)
            {
                ((UsrConfType5SetValue)findControl[0]).SetCurrentCtlFocus();
            }
        }

        /// <summary>
        /// 設定値情報を基に画面を設定する
        /// </summary>
        private void SetConfValue()
        {
            if (ConfValue.GetConfValueSheetNoCount() > 0)
            {
                // Sheets are loaded by index i, but AddSheet renumbers them 1, 2, 3… in load
                // order; the stored sheet numbers are not carried into the tab names.
                for (int i = 0; i < ConfValue.GetConfValueSheetNoCount(); i++)
                {
                    ClsConfType5ConfValueData confType5ConfValueData = ConfValue.GetConfValueData(i);
                    AddSheet(confType5ConfValueData);
                }
            }
            else
            {
                AddSheet();
            }
        }

        /// <summary>
        /// 凡例を作成する
        /// </summary>
        private void CreateLegend()
        {
            // Each legend entry becomes one data row; the columns come from
            // ClsAttribInfo.INDEF_ST2_CONFTYPE5_ITEM, not from the legend data.
            List<ClsConfType5LegendData> confType5LegendDatas = inDef.GetLegendList();

            pnl_Legend.SuspendLayout();
            pnl_Legend.AutoSize = true;
            pnl_Legend.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            pnl_Legend.CellBorderStyle = TableLayoutPanelCellBorderStyle.Single;
            pnl_Legend.ColumnCount = ClsAttribInfo.INDEF_ST2_CONFTYPE5_ITEM.Count();
            // One extra row for the header; e.g. 4 legend entries give 5 rows.
            pnl_Legend.RowCount = confType5LegendDatas.Count + 1;

            for (int i = 0; i < ClsAttribInfo.INDEF_ST2_CONFTYPE5_ITEM.Count(); i++)
            {
                pnl_Legend.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, ClsAttribInfo.INDEF_ST2_CONFTYPE5_ITEM[i].Width));
            }

            // Row 0 is the header with a fixed height; the data rows added below size themselves
            // to their text.
            pnl_Legend.RowStyles.Add(new RowStyle(SizeType.Absolute, LEGEND_LIST_HEADER_ROW_HEIGHT));

            for (int i = 0; i < confType5LegendDatas.Count; i++)
            {
                pnl_Legend.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            }

            // ヘッダ部追加
            var labels = new Label[ClsAttribInfo.INDEF_ST2_CONFTYPE5_ITEM.Count()];
            for (int i = 0; i < ClsAttribInfo.INDEF_ST2_CONFTYPE5_ITEM.Count(); i++)
            {
                labels[i] = new Label();
                labels[i].Name = "lbl_Header_" + i;
                labels[i].Text = ClsAttribInfo.INDEF_ST2_CONFTYPE5_ITEM[i].ItemName;
                labels[i].Font = new Font("MS UI Gothic", 9.75F);
                labels[i].TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                labels[i].ForeColor = LEGEND_LIST_HEADER_FORE_COLOR;
                labels[i].BackColor = LEGEND_LIST_HEADER_BACK_COLOR;
                labels[i].Padding = new Padding(1, 7, 1, 7);
                labels[i].Margin = new Padding(0, 0, 0, 0);
                labels[i].AutoSize = true;
                labels[i].Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
                // Header cells fill row 0 in column order, each taking its caption from the item
                // definition.
                pnl_Legend.Controls.Add(labels[i], i, 0);
            }

            // 各行No, コメント部追加
            var lblNos = new Label[confType5LegendDatas.Count];
            var lblCommentarys = new Label[confType5LegendDatas.Count];
            int row = 1;
            for (int i = 0; i < confType5LegendDatas.Count(); i++)
            {
                lblNos[i] = new Label();
                lblCommentarys[i] = new Label();

                lblNos[i].Name = "lbl_No_" + i;
                lblNos[i].Text = confType5LegendDatas[i].No;
                lblNos[i].Font = new Font("MS UI Gothic", 9.75F);
                lblNos[i].TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                lblNos[i].ForeColor = LEGEND_LIST_DATA_FORE_COLOR_NO;
                lblNos[i].BackColor = LEGEND_LIST_DATA_BACK_COLOR_NO;
                lblNos[i].Padding = new Padding(1, 7, 1, 7);
                lblNos[i].Margin = new Padding(0, 0, 0, 0);
                lblNos[i].AutoSize = true;
                lblNos[i].Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
                // Each entry's number goes in column 0 and its commentary in column 1 of the same
                // row; data rows start at 1, below the header.
                pnl_Legend.Controls.Add(lblNos[i], 0, row);

                lblCommentarys[i].Name = "lbl_Commentary_" + i;
                lblCommentarys[i].Text = confType5LegendDatas[i].Commentary;
                lblCommentarys[i].Font = new Font("MS UI Gothic", 9.75F);
                lblCommentarys[i].TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
                lblCommentarys[i].ForeColor = LEGEND_LIST_DATA_FORE_COLOR_COMMENTARY;
                lblCommentarys[i].BackColor = LEGEND_LIST_DATA_BACK_COLOR_COMMENTARY;
                lblCommentarys[i].Padding = new Padding(1, 7, 1, 7);
                lblCommentarys[i].Margin = new Padding(0, 0, 0, 0);
                lblCommentarys[i].AutoSize = true;
                lblCommentarys[i].Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
                pnl_Legend.Controls.Add(lblCommentarys[i], 1, row);

                row++; // 次行へ
            }

            // Offsets the table inside pnl_LegendFrm by the header row height.
            pnl_Legend.Location = new Point(0, LEGEND_LIST_HEADER_ROW_HEIGHT); // ヘッダラベルの分だけずらす
            pnl_LegendFrm.Controls.Add(pnl_Legend);
            pnl_Legend.ResumeLayout();

            // Read after ResumeLayout, so the auto-sized table width is current; adds 20 px,
            // presumably room for the frame's scroll bar.
            pnl_LegendFrm.Width = pnl_Legend.Width + 20;
        }

        /// <summary>
        /// シート追加ボタンをクリック
        /// </summary>
        private void Btn_AddSheet_Click(object sender, EventArgs e)
        {
            AddSheet();
            // Selects the new sheet, which AddSheet always appends as the last tab.
            tab_ValuePageFrm.SelectedIndex = tab_ValuePageFrm.TabCount - 1;
        }

        /// <summary>
        /// シート削除ボタンをクリック
        /// </summary>
        private void Btn_DelSheet_Click(object sender, EventArgs e)
        {
            // With no tabs the delete button is disabled by DelSheet, so this only guards against
            // a click when nothing is left.
            if (tab_ValuePageFrm.TabPages.Count == 0)
            {
                return;
            }

            // 属性情報、品質情報で継承シートが参照されているかチェック
            bool isUsedConfType2_1 = ConfType2_1ConfValue.IsUsedConfType5();
            bool isUsedConfType2_2 = ConfType2_2ConfValue.IsUsedConfType5();

            // The check asks each ConfType2 value as a whole, not about the selected sheet; while
            // either reports true, no sheet can be deleted.
            if (isUsedConfType2_1 | isUsedConfType2_2)
            {
                // Builds the message from one or both sources, joined with 及び when both apply.
                string errMes = "";
                if (isUsedConfType2_1)
                {
                    errMes = $"属性情報";
                }
                if (isUsedConfType2_2)
                {
                    if ((errMes != ""))
                    {
                        errMes += "及び";
                    }
                    errMes += "品質情報";
                }
                errMes += $"にて参照先として設定されているシートの為、削除できません。";
                MessageBox.Show(errMes, ClsComLib.COM_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);

                return;
            }

            // 表示しているモデル記録シートを削除してよいか確認
            var sheetNoStr = tab_ValuePageFrm.TabPages[tab_ValuePageFrm.SelectedIndex].Name;
            if (MessageBox.Show($"表示しているシート({sheetNoStr})を削除します。{Environment.NewLine}よろしいですか？", ClsComLib.COM_TITLE, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
            {
                return;
            }

            DelSheet();
        }

        /// <summary>
        /// シートを追加する
        /// </summary>
        private void AddSheet(ClsConfType5ConfValueData confType5ConfValueData = null)
        {
            // New sheet number is one more than the highest number among the existing tab names;
            // e.g. tabs 1 and 3 give 4, and no tabs give 1. A freed number below the maximum is
            // not reused.
            int sheetNo = 0;
            for (int i = 0; tab_ValuePageFrm.TabPages.Count > i; i++)
            {
                // Relies on every tab Name having the exact "シートNo : " prefix this method writes;
                // any other name would make int.Parse throw.
                int tabSheetNo = int.Parse(tab_ValuePageFrm.TabPages[i].Name.Replace("シートNo : ", ""));
                if (tabSheetNo > sheetNo)
                {
                    sheetNo = tabSheetNo;
                }
            }

            var addSheetNo = $"シートNo : {sheetNo + 1}";
            TabPage tabPage = new TabPage();
            tabPage.Name = $"{addSheetNo}";
            tabPage.Text = $"{addSheetNo}";
            tabPage.AutoScroll = true;
            // Every sheet gets its own editor built from the same inDef; a new sheet stays empty
            // unless stored data is passed in.
            UsrConfType5SetValue confType5SetValue = new UsrConfType5SetValue(inDef);
            if (confType5ConfValueData != null)
            {
                confType5SetValue.SetValue(confType5ConfValueData);
            }
            // Overwritten on each add, so after Load it holds the width of the last editor
            // created.
            confType5SetValueWidth = confType5SetValue.Width;
            confType5SetValue.Location = new Point(10, 10);
            tabPage.Controls.Add(confType5SetValue);
            tab_ValuePageFrm.TabPages.Add(tabPage);

            btn_DelSheet.Enabled = true;
        }

        /// <summary>
        /// シートを削除する
        /// </summary>
        private void DelSheet()
        {
            // Removes whichever tab is selected, the one named in the confirmation prompt.
            tab_ValuePageFrm.TabPages.Remove(tab_ValuePageFrm.SelectedTab);

            // Disables deletion once the last tab is gone; AddSheet enables it again.
            if (tab_ValuePageFrm.TabPages.Count == 0)
            {
                btn_DelSheet.Enabled = false;
            }
        }

        /// <summary>
        /// 確定ボタンクリック
        /// </summary>
        private void Btn_Confirm_Click(object sender, System.EventArgs e)
        {
            // Validation comes first; an invalid sheet stops the submit before any prompt appears
            // and leaves ConfValue unchanged.
            if (InputCheck())
            {
                // No tabs can only get past InputCheck when ConfValue already holds sheets, so
                // this branch asks to release the confirmed setting instead.
                if (tab_ValuePageFrm.TabPages.Count > 0)
                {
                    if (MessageBox.Show($"{inDef.GetConfType5ConfInfo()}を確定します。{Environment.NewLine}よろしいですか？", ClsComLib.COM_TITLE, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                    {
                        return;
                    }
                }
                else
                {
                    if (MessageBox.Show($"確定されていた{inDef.GetConfType5ConfInfo()}を解除します。{Environment.NewLine}よろしいですか？", ClsComLib.COM_TITLE, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                    {
                        return;
                    }
                }

                // Clears the stored data before rewriting it from the tabs, so deleted sheets do
                // not remain; with no tabs, ConfValue ends up empty.
                ConfValue.ClearConfValue();
                for (int i = 0; tab_ValuePageFrm.TabPages.Count > i; i++)
                {
                    Control[] findControl = tab_ValuePageFrm.TabPages[i].Controls.Find("UsrConfType5SetValue", true);
                    if (findControl.Count() >= 0)
                    {
                        var confType5ConfValueData = ((UsrConfType5SetValue)findControl[0]).GetValue();
                        // Stores each sheet under the number shown in its tab name, not under its
                        // tab position; e.g. tabs 1 and 4 keep keys 1 and 4.
                        var sheetNo = int.Parse(tab_ValuePageFrm.TabPages[i].Name.Replace("シートNo : ", ""));
                        ConfValue.SetConfValueData(sheetNo, confType5ConfValueData);
                    }
                }

                // OK(確定)
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
        }

        /// <summary>
        /// 入力チェック
        /// </summary>
        private bool InputCheck()
        {
            // Rejects an empty submit only when nothing was stored before; removing every stored
            // sheet is handled as a release in Btn_Confirm_Click.
            if ((tab_ValuePageFrm.TabPages.Count == 0) && (ConfValue.GetConfValueSheetNoCount() == 0))
            {
                MessageBox.Show($"シート数が0件です。", ClsComLib.COM_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            // Stops at the first invalid sheet, selects its tab and shows its name together with
            // the editor's message.
            for (int i = 0; tab_ValuePageFrm.TabPages.Count > i; i++)
            {
                Control[] findControl = tab_ValuePageFrm.TabPages[i].Controls.Find("UsrConfType5SetValue", true);
                if (findControl.Count() >= 0)
                {
                    var errMes = "";
                    if (((UsrConfType5SetValue)findControl[0]).CheckValue(ref errMes) == false)
                    {
                        tab_ValuePageFrm.SelectedIndex = i;
                        var sheetNo = tab_ValuePageFrm.TabPages[i].Name;
                        MessageBox.Show($"■{sheetNo}{Environment.NewLine}{Environment.NewLine}{errMes}", ClsComLib.COM_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// キャンセルボタンクリック
        /// </summary>
        private void Btn_Cancel_Click(object sender, EventArgs e)
        {
            // Leaves ConfValue unchanged; all edits live only in the tab editors until Confirm.
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// Moves focus into the editor of the newly selected tab.
        /// </summary>
        private void tab_ValuePageFrm_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedChangedはタブの高さ修正等でも呼ばれているようなので
            // 表示されているコントロールがある場合のみ、フォーカスを設定する様に対応
            if (tab_ValuePageFrm.SelectedIndex < 0)
            {
                // The index is -1 when no tab is left, e.g. after the last sheet is deleted.
                return;
            }

            Control[] findControl = tab_ValuePageFrm.TabPages[tab_ValuePageFrm.SelectedIndex].Controls.Find("UsrConfType5SetValue", true);
            if (findControl.Count() >= 0)
            {
                ((UsrConfType5SetValue)findControl[0]).SetCurrentCtlFocus();
            }
        }
    }
}
