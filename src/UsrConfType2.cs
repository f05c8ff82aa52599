/*
 * A user control that shows a two-level checklist: level-1 entries as checkbox and link pairs in
 * one grid, and the level-2 entries of the selected level-1 link in a second grid beside it.
 * InitProc sizes both grids from the definition counts, builds every checkbox and link once as
 * hidden controls, and reveals level 1. Later clicks only reveal, restyle or hide those controls.
 * currentLevel1Index and currentLevel2Index mark the highlighted rows (-1 for none), and
 * isChangedEvent is cleared whenever code sets Checked so the CheckedChanged handlers ignore those
 * changes. Clicking a level-2 link opens FrmConfType2Set; on OK the row's state is recomputed from
 * confValue, level 1 follows from the level-2 link colours, and confStatus records a Type2
 * setting.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace ZENVATRA {
    public partial class UsrConfType2 : UserControl {
        /// <summary>
        ///     インデックスを特定する階層レベル
        /// </summary>
        public enum CHOICE_LEVEL {
            /// <summary>
            /// These member names are used at run time: the handlers build the prefixes
            /// "chk_Level1_" and "lnk_Level2_" from ToString() and strip them from control names to
            /// recover row indices, so renaming a member leaves every click and check unable to
            /// find its row.
            /// </summary>
            Level1,
            Level2
        };

        /// <summary>
        ///     ■ 表示初期値関係.
        /// </summary>
        private const int CHOICE_MAX_ROW = 20;//表示部の一列の最大機能数
        /// <summary>
        /// Grid column widths in pixels; each display column is a checkbox column followed by a
        /// link column.
        /// </summary>
        private const int CHOICE_COL_WIDTH_CHK = 20;//チェック部分の列幅
        private const int CHOICE_COL_WIDTH_LNK_LEVEL1 = 200;//レベル1の機能名表示部分の列幅
        private const int CHOICE_COL_WIDTH_LNK_LEVEL2 = 300;//レベル2の機能名表示部分の列幅
        private const int CHOICE_ROW_HEIGHT = 32;//行の高さ

        /// <summary>
        /// Source of the level-1 names and of each level-1 entry's list of level-2 definitions;
        /// list positions are the same indices used for the control arrays.
        /// </summary>
        private ClsConfType1_2InDef inDef;
        /// <summary>
        /// Queried for which entries are already configured, and supplies the per-entry sub-value
        /// handed to the settings dialog.
        /// </summary>
        private ClsConfType2ConfValue confValue;//タイプ２の設定値
        private TableLayoutPanel pnl_ChoiceLevel1;//レベル１の表示領域
        private TableLayoutPanel pnl_ChoiceLevel2;//レベル２の表示領域
        /// <summary>
        /// Control arrays filled by CreateControl; element i is named with suffix i, and the
        /// handlers use that suffix as the index into these arrays.
        /// </summary>
        private CheckBox[] chk_Level1;//レベル1のチェックボックス
        private LinkLabel[] lnk_Level1;//レベル1の機能名称
        /// <summary>
        /// Sized to the largest level-2 list, so one set of level-2 controls is reused for
        /// whichever level-1 entry is selected.
        /// </summary>
        private CheckBox[] chk_Level2;//レベル2のチェックボックス
        private LinkLabel[] lnk_Level2;//レベル2の機能名称
        /// <summary>
        /// -1 means no level-1 row is selected; any other value is an index into chk_Level1 and
        /// lnk_Level1.
        /// </summary>
        private int currentLevel1Index;//処理対象となるレベル１のインデックス
        private int currentLevel2Index;//処理対象となるレベル２のインデックス
        /// <summary>
        /// When false, both CheckedChanged handlers return at once; set false around code that
        /// assigns Checked.
        /// </summary>
        private bool isChangedEvent;//各種チェックイベント可否

        /// <summary>
        /// Not read here; handed unchanged to FrmConfType2Set.
        /// </summary>
        private ClsConfType1ConfValue confType1ConfValue;//Type3用にType1の値を引き受ける
        private ClsConfType5ConfValue confType5ConfValue;//Type3用にType5の値を引き受ける
        /// <summary>
        /// Updated only after the settings dialog closes with OK.
        /// </summary>
        private ClsConfStatus confStatus;//設定完了したかどうか

        public UsrConfType2(string explanation, ClsConfType1_2InDef inDef, ClsConfType2ConfValue confValue,
                            ClsConfType1ConfValue confType1ConfValue, ClsConfType5ConfValue confType5ConfValue, ClsConfStatus confStatus) {
            InitializeComponent();

            lbl_Explanation.Text = explanation;
            this.inDef = inDef;
            this.confValue = confValue;
            this.confType1ConfValue = confType1ConfValue;
            this.confType5ConfValue = confType5ConfValue;
            this.confStatus = confStatus;

            // The inner grids must exist before InitProc, since CreateChoicPanel and CreateControl
            // configure them and add controls to them.
            pnl_ChoiceLevel1 = new TableLayoutPanel();
            pnl_ChoiceLevel2 = new TableLayoutPanel();

            InitProc();

            //暫定的な対応
            btn_SetValue.Visible = false;
        }

        /// <summary>
        ///     初期化処理
        /// </summary>
        private void InitProc() {
            this.SuspendLayout();

            // Grid sizing: no grid column holds more than CHOICE_MAX_ROW rows, and extra entries
            // spill into more display columns; for example, 45 level-1 entries give 20 rows and
            // ceil(45/20) = 3 display columns.
            int level1Count = inDef.GetConfType1_2InDefCount();
            int chkMaxRow = level1Count;
            if (chkMaxRow > CHOICE_MAX_ROW) {
                chkMaxRow = CHOICE_MAX_ROW;
            }
            int level1Col = (int)Math.Ceiling((double)level1Count / (double)CHOICE_MAX_ROW);

            // Takes the largest level-2 list across all level-1 entries, so the level-2 grid fits
            // any selection; for example, lists of 3, 25 and 7 give 25 entries, 20 rows and 2
            // columns.
            int level2Count = 0;
            for (int i = 0; i < level1Count; i++) {
                if (level2Count < inDef.GetConfType1_2InDefListCount(i)) {
                    level2Count = inDef.GetConfType1_2InDefListCount(i);
                }
            }
            int lnkMaxRow = level2Count;
            if (lnkMaxRow > CHOICE_MAX_ROW) {
                lnkMaxRow = CHOICE_MAX_ROW;
            }
            int level2Col = (int)Math.Ceiling((double)level2Count / (double)CHOICE_MAX_ROW);

            // Both grids share one row count, the larger of the two, so pnl_level1 and pnl_level2
            // come out the same height.
            int maxRow = chkMaxRow;
            if (maxRow < lnkMaxRow) {
                maxRow = lnkMaxRow;
            }

            //チェックボックスとリンクラベルを包含するパネルを用意しとく
            CreateChoicPanel(level1Col, level2Col, maxRow);

            //まず必要な分だけコントロールをインスタンスしとく
            CreateControl(CHOICE_LEVEL.Level1, level1Count, maxRow, ref chk_Level1, ref lnk_Level1);
            // Level-2 controls stay hidden until a level-1 link is clicked.
            CreateControl(CHOICE_LEVEL.Level2, level2Count, maxRow, ref chk_Level2, ref lnk_Level2);

            //レベル１をセット
            DispLevel1(inDef.GetLevel1List());

            //表示領域のサイズをコンテントサイズに合わせる
            pnl_Main.Height = pnl_level1.Location.Y + pnl_level1.Height + 20;

            // pnl_Main's height is taken from pnl_level1 alone because both panels share the same
            // height from the common row count.
            this.Height = 2 + pnl_Main.Height + 2 + 4;//2:表示領域の余白 4:仮想スクロール

            // Set after DispLevel1, so the control starts with nothing selected.
            currentLevel1Index = -1;
            currentLevel2Index = -1;

            this.ResumeLayout();
        }

        /// <summary>
        ///     チェックボックスとリンクラベルを包含するパネルを用意する
        /// </summary>
        /// <param name="level1Col">レベル１の列数</param>
        /// <param name="level2Col">レベル２の列数</param>
        /// <param name="choiceRow">選択画面の行数</param>
        private void CreateChoicPanel(int level1Col, int level2Col, int choiceRow) {
            //■レベル１のコントローラ組み込みパネル
            pnl_ChoiceLevel1.CellBorderStyle = TableLayoutPanelCellBorderStyle.None;
            // Two grid columns per display column, checkbox then link.
            pnl_ChoiceLevel1.ColumnCount = level1Col * 2;
            pnl_ChoiceLevel1.RowCount = choiceRow;

            // Width is summed from the column widths; for example, 2 display columns give (20 +
            // 200) * 2 = 440 pixels.
            pnl_ChoiceLevel1.Width = 0;
            for (int i = 0; i < level1Col; i++) {
                pnl_ChoiceLevel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, CHOICE_COL_WIDTH_CHK));
                pnl_ChoiceLevel1.Width += CHOICE_COL_WIDTH_CHK;
                pnl_ChoiceLevel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, CHOICE_COL_WIDTH_LNK_LEVEL1));
                pnl_ChoiceLevel1.Width += CHOICE_COL_WIDTH_LNK_LEVEL1;
            }

            // Height is the row count times 32; for example, 20 rows give 640 pixels.
            pnl_ChoiceLevel1.Height = 0;
            for (int i = 0; i < choiceRow; i++) {
                pnl_ChoiceLevel1.RowStyles.Add(new RowStyle(SizeType.Absolute, CHOICE_ROW_HEIGHT));
                pnl_ChoiceLevel1.Height += CHOICE_ROW_HEIGHT;
            }

            //左上にパディングを持たせる
            pnl_ChoiceLevel1.Location = new System.Drawing.Point(5, 10);
            // The grid sits at (5, 10) inside its frame, and the frame adds 15 pixels each way for
            // that offset plus a margin.
            pnl_level1.Width = pnl_ChoiceLevel1.Width + 10 + 5;
            pnl_level1.Height = pnl_ChoiceLevel1.Height + 10 + 5;

            pnl_level1.Controls.Add(pnl_ChoiceLevel1);

            //レベル２のコントローラ組み込みパネル
            pnl_ChoiceLevel2.CellBorderStyle = TableLayoutPanelCellBorderStyle.None;
            // Same layout as level 1, with wider link columns.
            pnl_ChoiceLevel2.ColumnCount = level2Col * 2;
            pnl_ChoiceLevel2.RowCount = choiceRow;

            pnl_ChoiceLevel2.Width = 0;
            for (int i = 0; i < level2Col; i++) {
                pnl_ChoiceLevel2.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, CHOICE_COL_WIDTH_CHK));
                pnl_ChoiceLevel2.Width += CHOICE_COL_WIDTH_CHK;
                pnl_ChoiceLevel2.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, CHOICE_COL_WIDTH_LNK_LEVEL2));
                pnl_ChoiceLevel2.Width += CHOICE_COL_WIDTH_LNK_LEVEL2;
            }

            pnl_ChoiceLevel2.Height = 0;
            for (int i = 0; i < choiceRow; i++) {
                pnl_ChoiceLevel2.RowStyles.Add(new RowStyle(SizeType.Absolute, CHOICE_ROW_HEIGHT));
                pnl_ChoiceLevel2.Height += CHOICE_ROW_HEIGHT;
            }

            //左上にパディングを持たせる
            pnl_ChoiceLevel2.Location = new System.Drawing.Point(5, 10);

            // Moves the level-2 frame 5 pixels right of the level-1 frame, whose width has just
            // been recomputed; for example, a frame at X 10 with width 455 puts level 2 at X 470.
            pnl_level2.Location = new System.Drawing.Point(pnl_level1.Location.X + pnl_level1.Width + 5, pnl_level2.Location.Y);
            pnl_level2.Width = pnl_ChoiceLevel2.Width + 10 + 5;
            pnl_level2.Height = pnl_ChoiceLevel2.Height + 10 + 5;

            pnl_level2.Controls.Add(pnl_ChoiceLevel2);
        }

        /// <summary>
        ///     指定したレベルのコントローラを作成する
        /// </summary>
        /// <param name="choice_level">指定レベル</param>
        /// <param name="count">作成する数</param>
        /// <param name="maxRow">一列の最大行数</param>
        /// <param name="chkCtl">作成するチェックボックス</param>
        /// <param name="lnkCtl">作成するリンクラベル</param>
        private void CreateControl(CHOICE_LEVEL choice_level, int count, int maxRow, ref CheckBox[] chkCtl, ref LinkLabel[] lnkCtl) {
            TableLayoutPanel pnl;
            string chkStr;
            string lnkStr;
            Action<Object, EventArgs> chk_CheckedChangedAcction;
            Action<object, LinkLabelLinkClickedEventArgs> lnk_LinkClickedAction;

            // Chooses the target grid, name prefixes and handlers for the level. The prefixes must
            // match the strings the handlers strip to parse indices.
            if (choice_level == CHOICE_LEVEL.Level1) {
                pnl = pnl_ChoiceLevel1;
                chkStr = "chk_Level1_";
                lnkStr = "lnk_Level1_";
                chk_CheckedChangedAcction = Chk_Level1_CheckedChanged;
                lnk_LinkClickedAction = Lnk_Level1_LinkClicked;
            } else {
                pnl = pnl_ChoiceLevel2;
                chkStr = "chk_Level2_";
                lnkStr = "lnk_Level2_";
                chk_CheckedChangedAcction = Chk_Level2_CheckedChanged;
                lnk_LinkClickedAction = Lnk_Level2_LinkClicked;
            }

            //列位置を計算するため、行・列数を保持する
            int currentCol = 0;
            int linkLabelCol = 1;

            // Replaces the caller's field arrays through ref, so the handlers see these controls.
            chkCtl = new CheckBox[count];
            lnkCtl = new LinkLabel[count];

            int currentRow = 0;
            for (int i = 0; i < count; i++) {
                // Wraps after maxRow items; for example, with maxRow 20, item 20 goes to row 0 in
                // grid columns 2 and 3.
                if (currentRow >= maxRow) {
                    currentRow = 0;
                    currentCol += 2;
                    linkLabelCol += 2;
                }

                //チェックボックスのインスタンス化
                chkCtl[i] = new global::System.Windows.Forms.CheckBox();
                chkCtl[i].Name = chkStr + i.ToString();
                chkCtl[i].Size = new System.Drawing.Size(15, 15);
                chkCtl[i].Font = new global::System.Drawing.Font("MS UI Gothic", 9.75F);
                chkCtl[i].BackColor = global::System.Drawing.SystemColors.Control;
                chkCtl[i].Padding = new global::System.Windows.Forms.Padding(0, 1, 0, 0);
                chkCtl[i].Margin = new global::System.Windows.Forms.Padding(0, 0, 0, 0);
                chkCtl[i].AutoSize = false;
                // Shown as a small flat button, so the checked state appears as a filled square.
                // The handlers switch this fill to orange to mark the selected row and back to
                // black.
                chkCtl[i].Appearance = global::System.Windows.Forms.Appearance.Button;
                chkCtl[i].FlatAppearance.CheckedBackColor = global::System.Drawing.Color.Black;//チェック状態のとき背景が灰色になるので、これをやめて黒色にする。
                chkCtl[i].FlatStyle = global::System.Windows.Forms.FlatStyle.Flat;
                chkCtl[i].Anchor = ((global::System.Windows.Forms.AnchorStyles)((global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Right)));
                // Every control starts hidden; DispLevel1 and DispLevel2 reveal only as many as
                // the current list needs.
                chkCtl[i].Visible = false;
                chkCtl[i].CheckedChanged += new System.EventHandler(chk_CheckedChangedAcction);

                pnl.Controls.Add(chkCtl[i], currentCol, currentRow);

                //リンクラベルのインスタンス化
                lnkCtl[i] = new global::System.Windows.Forms.LinkLabel();
                lnkCtl[i].Name = lnkStr + i.ToString();
                lnkCtl[i].Text = "";
                lnkCtl[i].Font = new global::System.Drawing.Font("MS UI Gothic", 9.75F);
                lnkCtl[i].Margin = new global::System.Windows.Forms.Padding(1, 1, 1, 1);
                lnkCtl[i].Padding = new global::System.Windows.Forms.Padding(0, 0, 0, 0);
                lnkCtl[i].LinkColor = global::System.Drawing.Color.Black;
                // An empty link area makes no part of the text a link, so the row cannot be
                // clicked until a handler widens the area to the full text.
                lnkCtl[i].LinkArea = new global::System.Windows.Forms.LinkArea(0, 0);
                lnkCtl[i].Anchor = ((global::System.Windows.Forms.AnchorStyles)((((global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Bottom)
            | global::System.Windows.Forms.AnchorStyles.Left)
            | global::System.Windows.Forms.AnchorStyles.Right)));
                lnkCtl[i].Visible = false;
                lnkCtl[i].LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(lnk_LinkClickedAction);

                pnl.Controls.Add(lnkCtl[i], linkLabelCol, currentRow);

                currentRow++;
            }
        }

        /// <summary>
        ///     指定したレベルのコントローラを非表示にする
        /// </summary>
        /// <param name="chkCtl">指定チェックコントローラ</param>
        /// <param name="lnkCtl">指定リンクコントローラ</param>
        private void HideControl(ref CheckBox[] chkCtl, ref LinkLabel[] lnkCtl) {
            // Setting Checked to false would fire CheckedChanged, so the handlers are suppressed
            // for the whole reset.
            isChangedEvent = false;
            // Resets every element, not just the visible ones, and restores the default look:
            // unchecked, enabled, black fill, and no link.
            for (int i = 0; i < chkCtl.Count(); i++) {
                chkCtl[i].Checked = false;
                chkCtl[i].Visible = false;
                chkCtl[i].Enabled = true;
                chkCtl[i].FlatAppearance.CheckedBackColor = global::System.Drawing.Color.Black;//背景色を黒にする
            }
            for (int i = 0; i < lnkCtl.Count(); i++) {
                lnkCtl[i].Text = "";
                lnkCtl[i].LinkColor = global::System.Drawing.Color.Black;
                lnkCtl[i].LinkArea = new global::System.Windows.Forms.LinkArea(0, 0);
                // Builds a regular-weight copy of the current font to undo the bold selected look.
                lnkCtl[i].Font = new global::System.Drawing.Font(lnkCtl[i].Font, FontStyle.Regular);//フォント太さ変更
                lnkCtl[i].Visible = false;
            }
            isChangedEvent = true;
        }

        /// <summary>
        ///     レベル１の機能表示を行う
        /// </summary>
        /// <param name="label1List">レベル1リスト</param>
        private void DispLevel1(List<string> label1List) {
            // Called only once, from InitProc, so rows without settings keep the defaults set in
            // CreateControl.
            isChangedEvent = false;
            //必要な分だけコントロールの出現
            for (int i = 0; i < label1List.Count; i++) {
                chk_Level1[i].Visible = true;
                lnk_Level1[i].Visible = true;
                lnk_Level1[i].Text = label1List[i];//コントローラのセットは同時に行う

                // Already configured entries start checked and disabled so they cannot be
                // unchecked, with a blue link spanning the whole text so they can be opened.
                if (confValue.IsLevel1Configured(label1List[i])) {
                    chk_Level1[i].Checked = true;
                    chk_Level1[i].Enabled = false;
                    lnk_Level1[i].LinkColor = global::System.Drawing.Color.Blue;
                    lnk_Level1[i].LinkArea = new global::System.Windows.Forms.LinkArea(0, lnk_Level1[i].Text.Length);
                }
            }
            isChangedEvent = true;
        }

        /// <summary>
        ///     レベル２の機能表示を行う
        /// </summary>
        /// <param name="confType1_2InDefDataList"></param>
        private void DispLevel2(List<ClsConfType1_2InDefData> confType1_2InDefDataList) {
            // Rows beyond this list stay hidden, because HideControl ran before any earlier
            // selection was replaced.
            isChangedEvent = false;
            //必要な分だけコントロールの出現
            for (int i = 0; i < confType1_2InDefDataList.Count; i++) {
                chk_Level2[i].Visible = true;
                lnk_Level2[i].Visible = true;
                lnk_Level2[i].Text = confType1_2InDefDataList[i].Level2;//コントローラのセットは同時に行う

                // Configured state is looked up by the entry's Level1 name and its position i in
                // the list.
                if (confValue.IsLevel2Configured(confType1_2InDefDataList[i].Level1, i)) {
                    chk_Level2[i].Checked = true;
                    chk_Level2[i].Enabled = false;
                    lnk_Level2[i].LinkColor = global::System.Drawing.Color.Blue;
                    lnk_Level2[i].LinkArea = new global::System.Windows.Forms.LinkArea(0, lnk_Level2[i].Text.Length);
                }
            }
            isChangedEvent = true;
        }

        //*********************************************************
        //■本格的なコントローラのイベント■
        //*********************************************************

        /// <summary>
        ///     レベル１側のチェックボックスのChangeイベント
        /// </summary>
        private void Chk_Level1_CheckedChanged(object sender, EventArgs e) {
            try {
                // Layout is suspended before the guard; the finally block resumes it on every
                // return path.
                this.SuspendLayout();

                //この項目がトリガーされて本項目が実行されないようにするガード
                if (!isChangedEvent) {
                    return;
                }

                CheckBox chk = (CheckBox)sender;
                // For example, "chk_Level1_7" becomes "7" and index 7.
                string indexStr = chk.Name.Replace("chk_" + CHOICE_LEVEL.Level1.ToString() + "_", "");
                int index;
                if (!int.TryParse(indexStr, out index)) {
                    return;
                }

                //リンクラベルの文字色を切り替える
                if (chk_Level1[index].Checked == true) {
                    lnk_Level1[index].LinkColor = global::System.Drawing.Color.Red;
                    lnk_Level1[index].LinkArea = new global::System.Windows.Forms.LinkArea(0, lnk_Level1[index].Text.Length);
                } else {
                    lnk_Level1[index].LinkColor = global::System.Drawing.Color.Black;
                    lnk_Level1[index].LinkArea = new global::System.Windows.Forms.LinkArea(0, 0);

                    //現在詳細表示中なら
                    if (currentLevel1Index == index) {
                        chk_Level1[index].FlatAppearance.CheckedBackColor = global::System.Drawing.Color.Black;//背景色を黒にする
                        lnk_Level1[index].Font = new global::System.Drawing.Font(lnk_Level1[index].Font, FontStyle.Regular);//フォント太さ変更

                        //表示の初期化
                        HideControl(ref chk_Level2, ref lnk_Level2);

                        currentLevel1Index = -1;
                        currentLevel2Index = -1;
                    }
                }

            } finally {
                this.ResumeLayout();
            }
        }

        /// <summary>
        ///     レベル１側のリンクラベルのLinkクリックイベント
        /// </summary>
        private void Lnk_Level1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
            try {
                this.SuspendLayout();

                // Clicking the row that is already selected does nothing.
                LinkLabel lnk = (LinkLabel)sender;
                string indexStr = lnk.Name.Replace("lnk_" + CHOICE_LEVEL.Level1.ToString() + "_", "");
                int index;
                if (!int.TryParse(indexStr, out index)) {
                    return;
                }

                //現在インデックスと同じなら何もせず終了
                if (currentLevel1Index == index) {
                    return;
                }

                //現在表示中のを一旦隠す
                if (currentLevel1Index != -1) {
                    chk_Level1[currentLevel1Index].FlatAppearance.CheckedBackColor = global::System.Drawing.Color.Black;//背景色を黒にする
                    lnk_Level1[currentLevel1Index].Font = new global::System.Drawing.Font(lnk_Level1[currentLevel1Index].Font, FontStyle.Regular);//フォント太さ変更
                    if (confValue.IsLevel1Configured(inDef.GetLevel1(currentLevel1Index))) {
                        lnk_Level1[currentLevel1Index].LinkColor = global::System.Drawing.Color.Blue;
                    }

                    //表示の初期化
                    HideControl(ref chk_Level2, ref lnk_Level2);

                    currentLevel1Index = -1;
                    currentLevel2Index = -1;
                }

                //新しいレベル２の表示を行う
                chk_Level1[index].FlatAppearance.CheckedBackColor = global::System.Drawing.Color.Orange;
                lnk_Level1[index].Font = new global::System.Drawing.Font(lnk.Font, FontStyle.Bold);//99-60:フォントを太くする
                currentLevel1Index = index;
                // Shows the level-2 definitions belonging to this level-1 index.
                DispLevel2(inDef.GetConfType1_2InDefList(index));

            } finally {
                this.ResumeLayout();
            }
        }

        /// <summary>
        ///     レベル２側のチェックボックスのChangeイベント
        /// </summary>
        private void Chk_Level2_CheckedChanged(object sender, EventArgs e) {
            try {
                this.SuspendLayout();

                //この項目がトリガーされて本項目が実行されないようにするガード
                if (!isChangedEvent) {
                    return;
                }

                CheckBox chk = (CheckBox)sender;
                string indexStr = chk.Name.Replace("chk_" + CHOICE_LEVEL.Level2.ToString() + "_", "");
                int index;
                if (!int.TryParse(indexStr, out index)) {
                    return;
                }

                //リンクラベルの文字色を切り替える
                if (chk_Level2[index].Checked == true) {
                    lnk_Level2[index].LinkColor = global::System.Drawing.Color.Red;
                    lnk_Level2[index].LinkArea = new global::System.Windows.Forms.LinkArea(0, lnk_Level2[index].Text.Length);
                } else {
                    lnk_Level2[index].LinkColor = global::System.Drawing.Color.Black;
                    lnk_Level2[index].LinkArea = new global::System.Windows.Forms.LinkArea(0, 0);

                    //現在詳細表示中なら
                    if (currentLevel2Index == index) {
                        chk_Level2[index].FlatAppearance.CheckedBackColor = global::System.Drawing.Color.Black;//背景色を黒にする
                        lnk_Level2[index].Font = new global::System.Drawing.Font(lnk_Level2[index].Font, FontStyle.Regular);//99-60:フォント太さ変更
                        currentLevel2Index = -1;
                    }
                }

                //レベル1チェックボックス外部有効/無効制御
                CheckLevel2Status();

            } finally {
                this.ResumeLayout();
            }
        }

        /// <summary>
        ///     レベル２側のリンクラベルのLinkクリックイベント
        /// </summary>
        private void Lnk_Level2_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
            try {
                this.SuspendLayout();

                LinkLabel lnk = (LinkLabel)sender;
                string indexStr = lnk.Name.Replace("lnk_" + CHOICE_LEVEL.Level2.ToString() + "_", "");
                int index;
                if (!int.TryParse(indexStr, out index)) {
                    return;
                }

                //現在インデックスと同じで、表示済みの場合は選択を実行する。
                if (currentLevel2Index == index) {
                    DispConfType2Set();
                    return;
                }

                //現在表示中のを一旦隠す
                if (currentLevel2Index != -1) {
                    chk_Level2[currentLevel2Index].FlatAppearance.CheckedBackColor = global::System.Drawing.Color.Black;//背景色を黒にする
                    lnk_Level2[currentLevel2Index].Font = new global::System.Drawing.Font(lnk_Level2[currentLevel2Index].Font, FontStyle.Regular);//99-60:フォント太さ変更
                }

                //新しいレベル２の表示を行う
                chk_Level2[index].FlatAppearance.CheckedBackColor = global::System.Drawing.Color.Orange;
                lnk_Level2[index].Font = new global::System.Drawing.Font(lnk.Font, FontStyle.Bold);//99-60:フォントを太くする
                // Set before DispConfType2Set, which reads currentLevel2Index.
                currentLevel2Index = index;

                DispConfType2Set();

            } finally {
                this.ResumeLayout();
            }
        }

        /// <summary>
        ///     レベル１チェックボックス外部有効/無効制御
        /// </summary>
        private void CheckLevel2Status() {
            // Derives the level-1 row's state from the level-2 link colours: blue is configured,
            // red is checked but not configured, black is unchecked and counts as neither.
            bool existConfigured = false;
            bool existNotConfigured = false;

            // Visible rows always form a prefix starting at 0, so the scan stops at the first
            // hidden link.
            for (int i = 0; i < lnk_Level2.Count(); i++) {
                if (!lnk_Level2[i].Visible) {
                    break;
                }

                if (lnk_Level2[i].LinkColor == System.Drawing.Color.Blue) {
                    existConfigured = true;
                } else if (lnk_Level2[i].LinkColor == System.Drawing.Color.Red) {
                    existNotConfigured = true;
                }
            }

            //Level2がすべて設定済の場合のみLevel1の無効化を行う
            if (existConfigured && !existNotConfigured) {
                chk_Level1[currentLevel1Index].Enabled = false;
                lnk_Level1[currentLevel1Index].LinkColor = global::System.Drawing.Color.Blue;
            } else {
                chk_Level1[currentLevel1Index].Enabled = true;
                lnk_Level1[currentLevel1Index].LinkColor = global::System.Drawing.Color.Red;
            }
        }

        /// <summary>
        ///     セット：クリックイベント
        /// </summary>
        private void Btn_SetValue_Click(object sender, EventArgs e) {
            DispConfType2Set();
        }

        /// <summary>
        ///     タイプ２の設定値フォームを表示する
        /// </summary>
        private void DispConfType2Set() {
            //指定のコンフィグ基礎定義情報
            var indef = inDef.GetConfType1_2InDef(currentLevel1Index, currentLevel2Index);

            // Both indices must be set; the only caller shown, the level-2 link handler, sets
            // currentLevel2Index first, and a level-1 selection is needed for level-2 rows to be
            // visible.
            string level1 = inDef.GetLevel1(currentLevel1Index);

            //設定値フォーム表示
            var frmConfType2Set = new FrmConfType2Set();
            frmConfType2Set.InDefData = indef;
            // The sub-value is looked up by level-1 name and level-2 position, and the record
            // sheet file is copied onto it before the dialog opens.
            frmConfType2Set.ConfValueSub = confValue.GetConfValueSub(level1, currentLevel2Index);

            //記録シートファイルを引き渡す
            frmConfType2Set.ConfValueSub.RecSheetFile = confValue.RecSheetFile;

            //タイプ３用の設定値
            frmConfType2Set.ConfType1ConfValue = confType1ConfValue;
            frmConfType2Set.ConfType5ConfValue = confType5ConfValue;

            //設定値投入フォームを表示し、表示の投入も行う
            if (frmConfType2Set.ShowDialog() == DialogResult.OK) {
                //該当表示設定をしっかり行う
                if (confValue.IsLevel2Configured(level1, currentLevel2Index)) {
                    chk_Level2[currentLevel2Index].Enabled = false;

                    lnk_Level2[currentLevel2Index].LinkColor = global::System.Drawing.Color.Blue;
                    lnk_Level2[currentLevel2Index].LinkArea = new global::System.Windows.Forms.LinkArea(0, lnk_Level2[currentLevel2Index].Text.Length);
                } else {
                    chk_Level2[currentLevel2Index].Enabled = true;

                    lnk_Level2[currentLevel2Index].LinkColor = global::System.Drawing.Color.Red;
                    lnk_Level2[currentLevel2Index].LinkArea = new global::System.Windows.Forms.LinkArea(0, lnk_Level2[currentLevel2Index].Text.Length);
                }

                //レベル1チェックボックス外部有効/無効制御
                CheckLevel2Status();

                //Type2の設定完了フラグ
                confStatus.ConfFlag = true;

                //Type2の設定値入力状態
                confStatus.ConfType = ClsComLib.ConfType.Type2;
            }
            // A form shown with ShowDialog is not disposed when it closes, so it is disposed here.
            frmConfType2Set.Dispose();
        }
    }
}
