/*
 * Builds a three-level selection panel (Geology, then Survey1 under the chosen geology, then
 * Survey2 under the chosen Survey1) and opens a value-setting dialog for the chosen leaf. Each
 * level is a TableLayoutPanel of checkbox and link-label rows. The rows are created once, sized to
 * the largest item count, and then shown, filled, hidden and reset as the selection moves. A
 * link's colour carries its state: black means unchecked and not clickable, red means checked but
 * not set, and blue means a value exists for it or below it. Each leaf's colour is passed upward
 * to its parent rows. The flag isChangedEvent mutes the CheckedChanged handlers while code changes
 * Checked itself. The current index of each level is -1 when nothing is selected at that level.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace ZENVATRA
{
    public partial class UsrConfType3 : UserControl
    {
        /// <summary>
        /// The enum names are used twice: to pick the level in CreateControl, and through
        /// ToString() to build the name prefixes ("chk_Geology_", and so on) that the handlers
        /// strip to recover a row index. Renaming a member would stop that parsing from matching.
        /// </summary>
        public enum CHOICE_LEVEL {Geology, Survey1, Survey2 };

        #region 定数

        /// <summary>
        /// Width of the checkbox column in every table. InitProc also reuses it as the bottom
        /// margin of pnl_Main.
        /// </summary>
        private const int CHOICE_COL_WIDTH_CHK = 20;
        private const int CHOICE_COL_WIDTH_LNK_GEOLOGY = 200;
        /// <summary>
        /// The Survey columns are 250 + 20 = 270 wide, so each Survey table is 20 + 270 = 290 wide,
        /// against 20 + 200 = 220 for Geology.
        /// </summary>
        private const int CHOICE_COL_WIDTH_LNK_SURVEY1 = 250 + CHOICE_COL_WIDTH_CHK;
        private const int CHOICE_COL_WIDTH_LNK_SURVEY2 = 250 + CHOICE_COL_WIDTH_CHK;
        /// <summary>
        /// Every row of every table has this fixed height, so a table is rowCount × 32 high. For
        /// example, 5 rows give 160.
        /// </summary>
        private const int CHOICE_ROW_HEIGHT = 32;
        #endregion

        #region インスタンス変数

        /// <summary>
        /// Source of the item lists and their key numbers at each level. Survey lists are looked up
        /// by the current geology index, and Survey2 lists also by the current Survey1 index.
        /// </summary>
        private ClsConfType3InDef inDef;

        /// <summary>
        /// Holds the stored values. It is queried with item keys to colour rows blue, and it is
        /// passed to the dialog, which may change it.
        /// </summary>
        private ClsConfType3ConfValue confValue;

        /// <summary>
        /// Created in the constructor, then sized and added to the designer panels by
        /// CreateChoicPanel before CreateControl fills them.
        /// </summary>
        private TableLayoutPanel pnl_ChoiceGeology;
        private TableLayoutPanel pnl_ChoiceSurvey1;
        private TableLayoutPanel pnl_ChoiceSurvey2;

        /// <summary>
        /// Parallel arrays, one pair per level. Element i of the checkbox array and element i of
        /// the link array sit in row i of the same table, and the handlers use the parsed index for
        /// both.
        /// </summary>
        private CheckBox[] chk_Geology;
        private LinkLabel[] lnk_Geology;
        private CheckBox[] chk_Survey1;
        private LinkLabel[] lnk_Survey1;
        private CheckBox[] chk_Survey2;
        private LinkLabel[] lnk_Survey2;
        /// <summary>
        /// Index of the selected row at each level, or -1 for none. Each index is only meaningful
        /// while the indexes of the levels above it are set.
        /// </summary>
        private int currentGeologyIndex;
        private int currentSurvey1Index;
        private int currentSurvey2Index;
        /// <summary>
        /// False while code sets Checked on many rows, so the CheckedChanged handlers return at
        /// once instead of recolouring and cascading. It starts false and first becomes true at the
        /// end of DispGeology.
        /// </summary>
        private bool isChangedEvent;
        /// <summary>
        /// Shared status object. The control raises its flag and sets its type only after a dialog
        /// closes with OK.
        /// </summary>
        private ClsConfStatus confStatus;
        #endregion

        /*
         * コンストラクタ
         */
        public UsrConfType3(string explanation, ClsConfType3InDef inDef, ClsConfType3ConfValue confValue, ClsConfStatus confStatus)
        {
            // Must run first, because every later step positions or adds to the designer panels
            // and labels it creates.
            InitializeComponent();

            // 説明文と引数の設定
            this.lbl_Explanation.Text = explanation;
            this.inDef = inDef;
            this.confValue = confValue;
            this.confStatus = confStatus;

            // 選択子パネルコントロールの生成
            this.pnl_ChoiceGeology = new TableLayoutPanel();
            this.pnl_ChoiceSurvey1 = new TableLayoutPanel();
            this.pnl_ChoiceSurvey2 = new TableLayoutPanel();

            // Needs inDef and the three table panels already assigned, since it reads counts from
            // inDef and builds rows inside those panels.
            InitProc();

            // The designer's set button stays hidden. The dialog is opened from link clicks
            // instead.
            this.btn_SetValue.Visible = false;
        }

        /// <summary>
        /// コンフィグレーション初期表示処理
        /// </summary>
        private void InitProc()
        {
            // Paired with the ResumeLayout at the end, so the many size and control changes below
            // lay out once.
            this.SuspendLayout();

            //　各検出項目の件数を取得し、最大表示件数を取得しコントール表示枠を生成する
            int geologyCnt, survey1MaxCnt, survey2MaxCnt;
            geologyCnt = this.inDef.GetGeologyCount();
            survey1MaxCnt = this.inDef.GetSurvey1MaxCount();
            survey2MaxCnt = this.inDef.GetSurvey2MaxCount();

            // Every table gets the same row count, the largest of the three level counts. For
            // example, counts 3, 7 and 4 give 7 rows in all three panels, so the outer panels are
            // equal height.
            int choiceRowMax = geologyCnt;
            if (choiceRowMax < survey1MaxCnt) { choiceRowMax = survey1MaxCnt; }
            if (choiceRowMax < survey2MaxCnt) { choiceRowMax = survey2MaxCnt; }
            // Sizing the panels has to come before CreateControl, which places controls by row
            // into these tables.
            this.CreateChoicPanel(choiceRowMax);

            // 地質検出項目のコントロールを生成する
            this.CreateControl(CHOICE_LEVEL.Geology, geologyCnt, ref this.chk_Geology, ref this.lnk_Geology);

            // 調査基準１のコントロールを生成する
            this.CreateControl(CHOICE_LEVEL.Survey1, survey1MaxCnt, ref this.chk_Survey1, ref this.lnk_Survey1);

            // 調査基準２のコントロールを生成する
            this.CreateControl(CHOICE_LEVEL.Survey2, survey2MaxCnt, ref this.chk_Survey2, ref this.lnk_Survey2);

            // 対象地質の項目を表示する
            this.DispGeology(this.inDef.GetGeologyList());

            //　表示内容を基に主パネルの高さを再設定
            this.pnl_Main.Height = this.pnl_Geology.Location.Y + this.pnl_Geology.Height + CHOICE_COL_WIDTH_CHK;

            // pnl_Main is made tall enough to end 20 pixels below the Geology frame, and the
            // control adds 2 + 2 + 4 around it. For example, 5 rows give a frame 200 high at Y 43,
            // so pnl_Main is 43 + 200 + 20 = 263 and the control is 271.
            this.Height = 2 + this.pnl_Main.Height + 2 + 4;

            // Nothing is selected at start. Survey1 and Survey2 rows stay invisible until a
            // Geology link is clicked.
            this.currentGeologyIndex = -1;
            this.currentSurvey1Index = -1;
            this.currentSurvey2Index = -1;

            // ResumeLayout without an argument also performs the layout that was deferred above.
            this.ResumeLayout();
        }
         
        /*
         * 条件枠のコントロール（チェックボックスとラベルの表）の作成
         */
        private void CreateChoicPanel(int choiceRow)
        {
            #region 地質
            // 共通地質枠のコントロールを生成する
            this.pnl_ChoiceGeology.CellBorderStyle = TableLayoutPanelCellBorderStyle.None;
            // Column 0 holds the checkbox and column 1 the link. The panel width is summed from
            // the column widths, 20 + 200 = 220 here.
            this.pnl_ChoiceGeology.ColumnCount = 2;
            this.pnl_ChoiceGeology.RowCount = choiceRow;
            // Width and Height start at 0 and are built up in step with each ColumnStyle and
            // RowStyle added, so the table is exactly as large as its absolute columns and rows.
            this.pnl_ChoiceGeology.Width = 0;
            this.pnl_ChoiceGeology.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, CHOICE_COL_WIDTH_CHK));
            this.pnl_ChoiceGeology.Width += CHOICE_COL_WIDTH_CHK;
            this.pnl_ChoiceGeology.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, CHOICE_COL_WIDTH_LNK_GEOLOGY));
            this.pnl_ChoiceGeology.Width += CHOICE_COL_WIDTH_LNK_GEOLOGY;
            this.pnl_ChoiceGeology.Height = 0;
            // One absolute RowStyle per row. With zero rows the table has height 0 and the frame
            // is 40 high.
            for (int rowcnt = 0; rowcnt < choiceRow; rowcnt++)
            {
                this.pnl_ChoiceGeology.RowStyles.Add(new RowStyle(SizeType.Absolute, CHOICE_ROW_HEIGHT));
                this.pnl_ChoiceGeology.Height += CHOICE_ROW_HEIGHT;
            }
            // The table sits 5 pixels in and 35 down, below the frame's heading label. The frame
            // adds 10 + 5 to the width and 35 + 5 to the height around it.
            this.pnl_ChoiceGeology.Location = new System.Drawing.Point(5, 35);
            // The Geology frame becomes 220 + 15 = 235 wide. The heading is centred from the
            // label's current width, so with the designer's width of 81 its X is 117 − 40 = 77.
            this.pnl_Geology.Width = this.pnl_ChoiceGeology.Width + 10 + 5;
            this.pnl_Geology.Height = this.pnl_ChoiceGeology.Height + 35 + 5;
            this.pnl_Geology.Controls.Add(this.pnl_ChoiceGeology);
            // 共通地質のラベルの位置を、中央に設定
            this.lbl_Geology.Location = new System.Drawing.Point((this.pnl_Geology.Width / 2) - (this.lbl_Geology.Width / 2), this.lbl_Geology.Location.Y);
            #endregion

            #region 調査基準1
            // 調査基準1枠のコントロールを生成する
            this.pnl_ChoiceSurvey1.CellBorderStyle = TableLayoutPanelCellBorderStyle.None;
            this.pnl_ChoiceSurvey1.ColumnCount = 2;
            this.pnl_ChoiceSurvey1.RowCount = choiceRow;
            this.pnl_ChoiceSurvey1.Width = 0;
            this.pnl_ChoiceSurvey1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, CHOICE_COL_WIDTH_CHK));
            this.pnl_ChoiceSurvey1.Width += CHOICE_COL_WIDTH_CHK;
            this.pnl_ChoiceSurvey1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, CHOICE_COL_WIDTH_LNK_SURVEY1));
            this.pnl_ChoiceSurvey1.Width += CHOICE_COL_WIDTH_LNK_SURVEY1;
            this.pnl_ChoiceSurvey1.Height = 0;
            for (int rowcnt = 0; rowcnt < choiceRow; rowcnt++)
            {
                this.pnl_ChoiceSurvey1.RowStyles.Add(new RowStyle(SizeType.Absolute, CHOICE_ROW_HEIGHT));
                this.pnl_ChoiceSurvey1.Height += CHOICE_ROW_HEIGHT;
            }
            this.pnl_ChoiceSurvey1.Location = new System.Drawing.Point(5, 35);
            // The frames are laid side by side with 5-pixel gaps: Survey1 starts at 10 + 235 + 5 =
            // 250 and is 290 + 15 = 305 wide. Survey1 is laid out after Geology because its X
            // depends on the Geology frame's final width.
            this.pnl_Survey1.Location = new System.Drawing.Point(this.pnl_Geology.Location.X + this.pnl_Geology.Width + 5, this.pnl_Survey1.Location.Y);
            this.pnl_Survey1.Width = this.pnl_ChoiceSurvey1.Width + 10 + 5;
            this.pnl_Survey1.Height = this.pnl_ChoiceSurvey1.Height + 35 + 5;
            this.pnl_Survey1.Controls.Add(this.pnl_ChoiceSurvey1);
            // 調査基準1のラベルの位置を、中央に設定
            this.lbl_Survey1.Location = new System.Drawing.Point((this.pnl_Survey1.Width / 2) - (this.lbl_Survey1.Width / 2), this.lbl_Survey1.Location.Y);
            #endregion

            #region 調査基準2
            // 調査基準2枠のコントロールを生成する
            this.pnl_ChoiceSurvey2.CellBorderStyle = TableLayoutPanelCellBorderStyle.None;
            this.pnl_ChoiceSurvey2.ColumnCount = 2;
            this.pnl_ChoiceSurvey2.RowCount = choiceRow;
            this.pnl_ChoiceSurvey2.Width = 0;
            this.pnl_ChoiceSurvey2.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, CHOICE_COL_WIDTH_CHK));
            this.pnl_ChoiceSurvey2.Width += CHOICE_COL_WIDTH_CHK;
            this.pnl_ChoiceSurvey2.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, CHOICE_COL_WIDTH_LNK_SURVEY2));
            this.pnl_ChoiceSurvey2.Width += CHOICE_COL_WIDTH_LNK_SURVEY2;
            this.pnl_ChoiceSurvey2.Height = 0;
            for (int rowcnt = 0; rowcnt < choiceRow; rowcnt++)
            {
                this.pnl_ChoiceSurvey2.RowStyles.Add(new RowStyle(SizeType.Absolute, CHOICE_ROW_HEIGHT));
                this.pnl_ChoiceSurvey2.Height += CHOICE_ROW_HEIGHT;
            }
            this.pnl_ChoiceSurvey2.Location = new System.Drawing.Point(5, 35);
            // Survey2 follows Survey1 with the same gap, at 250 + 305 + 5 = 560. It is 305 wide,
            // which matches Survey1.
            this.pnl_Survey2.Location = new System.Drawing.Point(this.pnl_Survey1.Location.X + this.pnl_Survey1.Width + 5, this.pnl_Survey2.Location.Y);
            this.pnl_Survey2.Width = this.pnl_ChoiceSurvey2.Width + 10 + 5;
            this.pnl_Survey2.Height = this.pnl_ChoiceSurvey2.Height + 35 + 5;
            this.pnl_Survey2.Controls.Add(this.pnl_ChoiceSurvey2);
            // 調査基準2のラベルの位置を、中央に設定
            this.lbl_Survey2.Location = new System.Drawing.Point((this.pnl_Survey2.Width / 2) - (this.lbl_Survey2.Width / 2), this.lbl_Survey2.Location.Y);
            #endregion
        }

        /*
         * 選択肢のコントロールの作成
         */
        private void CreateControl(CHOICE_LEVEL choice_level, int count, ref CheckBox[] chkCtl, ref LinkLabel[] lnkCtl)
        {
            TableLayoutPanel currentPanel;
            string chkName, lnkName;
            Action<object, EventArgs> chkAct;
            Action<object, LinkLabelLinkClickedEventArgs> lnkAct;
            // Chooses the target table, the name prefix and the two handlers for the level. Any
            // value that is neither Geology nor Survey1 is treated as Survey2.
            switch (choice_level)
            {
                case CHOICE_LEVEL.Geology:
                    currentPanel = this.pnl_ChoiceGeology;
                    chkName = "chk_Geology_";
                    lnkName = "lnk_Geology_";
                    chkAct = this.Chk_Geology_CheckedChanged;
                    lnkAct = this.Lnk_Geology_LinkClicked;
                    break;
                case CHOICE_LEVEL.Survey1:
                    currentPanel = this.pnl_ChoiceSurvey1;
                    chkName = "chk_Survey1_";
                    lnkName = "lnk_Survey1_";
                    chkAct = this.Chk_Survey1_CheckedChanged;
                    lnkAct = this.Lnk_Survey1_LinkClicked;
                    break;
                default:
                    currentPanel = this.pnl_ChoiceSurvey2;
                    chkName = "chk_Survey2_";
                    lnkName = "lnk_Survey2_";
                    chkAct = this.Chk_Survey2_CheckedChanged;
                    lnkAct = this.Lnk_Survey2_LinkClicked;
                    break;
            }

            // チェックボックス配列とラベル配列を生成する
            chkCtl = new CheckBox[count];
            // The arrays are created at exactly count elements, with the same length for
            // checkboxes and links. The Disp methods index them from 0 upward, so a list longer
            // than this count would run past the end.
            lnkCtl = new LinkLabel[count];

            // rowCnt always equals i. It places row i of both arrays in table row i.
            int rowCnt = 0;
            for (int i = 0; i < count; i++)
            {
                #region チェックボックス
                // チェックボックスを生成
                chkCtl[i] = new CheckBox
                {
                    Name = chkName + i.ToString(),
                    Size = new System.Drawing.Size(15, 15),
                    Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point),
                    BackColor = System.Drawing.SystemColors.Control,
                    Padding = new Padding(0, 1, 0, 0),
                    Margin = new Padding(0, 0, 0, 0),
                    AutoSize = false,
                    Appearance = Appearance.Button,
                    FlatAppearance = { CheckedBackColor = System.Drawing.Color.Black },
                    FlatStyle = FlatStyle.Flat,
                    Anchor = AnchorStyles.Top | AnchorStyles.Right,
                    Visible = false,
                };
                // All checkboxes of a level share one handler, which tells rows apart by the
                // numeric suffix of Name. The flat Button appearance makes a checked box show as a
                // black square, which the code turns orange to mark the current row.
                chkCtl[i].CheckedChanged += new EventHandler(chkAct);
                // テーブルパネルのコントロールにチェックボックスを追加する
                currentPanel.Controls.Add(chkCtl[i], 0, rowCnt);
                #endregion

                #region リンクラベル
                // ラベルを生成
                lnkCtl[i] = new LinkLabel
                {
                    Name = lnkName + i.ToString(),
                    Text = "",
                    Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point),
                    Margin = new Padding(1, 1, 1, 1),
                    Padding = new Padding(0, 0, 0, 0),
                    LinkColor = System.Drawing.Color.Black,
                    LinkArea = new LinkArea(0, 0),
                    Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right,
                    Visible = false
                };
                // The link starts with LinkArea(0, 0), so it cannot be clicked. Only the code that
                // checks or colours a row widens LinkArea to the whole text, which makes the row
                // selectable.
                lnkCtl[i].LinkClicked += new LinkLabelLinkClickedEventHandler(lnkAct);
                // テーブルパネルのコントロールにラベルを追加する
                currentPanel.Controls.Add(lnkCtl[i], 1, rowCnt);
                #endregion

                rowCnt++;
            }
        }

        /// <summary>
        /// コントロール非表示
        /// </summary>
        private void HideControl(ref CheckBox[] chkCtl, ref LinkLabel[] lnkCtl)
        {
            //チェックボックスの連動イベントを一時的に中止
            this.isChangedEvent = false;

            // チェックボックスを非表示にし、初期値をOffにする
            for (int i = 0; i < chkCtl.Count(); i++)
            {
                // Clearing Checked here does not reach the handlers, because isChangedEvent is
                // false. It also resets Enabled and the orange highlight, so reused rows start
                // neutral.
                chkCtl[i].Checked = false;
                chkCtl[i].Visible = false;
                chkCtl[i].Enabled = true;
                chkCtl[i].FlatAppearance.CheckedBackColor = System.Drawing.Color.Black;
            }

            // ラベルの文字、色、フォント等を初期化し、非表示設定する
            for (int i = 0; i < lnkCtl.Count(); i++)
            {
                // The text is cleared before LinkArea is reset. LinkArea(0, 0) disables clicking
                // until the row is filled and checked again.
                lnkCtl[i].Text = "";
                lnkCtl[i].LinkColor = System.Drawing.Color.Black;
                // The bold style left by a selection is replaced with a regular copy of the
                // current font.
                lnkCtl[i].LinkArea = new LinkArea(0, 0);
                lnkCtl[i].Font = new System.Drawing.Font(lnkCtl[i].Font, System.Drawing.FontStyle.Regular);
                lnkCtl[i].Visible = false;
            }

            //チェックボックスの連動イベントを復活
            this.isChangedEvent = true;
        }


        /// <summary>
        ///  地質表示
        /// </summary>
        private void DispGeology(List<ClsConfType3ChoiceData> geologyList)
        {
            //チェックボックスの連動イベントを一時的に中止
            this.isChangedEvent = false;

            // Rows are filled from index 0 in list order and left visible. The CheckSurvey*Status
            // loops depend on this, since they stop at the first invisible row.
            for (int i = 0; i < geologyList.Count; i++)
            {
                this.chk_Geology[i].Visible = true;
                this.lnk_Geology[i].Visible = true;
                this.lnk_Geology[i].Text = geologyList[i].Contents;
                // A geology row whose key has any value set beneath it starts checked, locked and
                // blue. Rows without one are shown unchecked, with black links that cannot be
                // clicked.
                if (confValue.GetExistLowerLevelSet(geologyList[i].Key))
                {
                    this.chk_Geology[i].Checked = true;
                    this.chk_Geology[i].Enabled = false;
                    this.lnk_Geology[i].LinkColor = System.Drawing.Color.Blue;
                    this.lnk_Geology[i].LinkArea = new LinkArea(0, lnk_Geology[i].Text.Length);
                }
            }

            //チェックボックスの連動イベントを復活
            this.isChangedEvent = true;
        }

        /// <summary>
        ///  調査基準１の表示
        /// </summary>
        private void DispSurvey1(List<ClsConfType3ChoiceData> survey1List)
        {
            //チェックボックスの連動イベントを一時的に中止
            this.isChangedEvent = false;

            for (int i = 0; i < survey1List.Count; i++)
            {
                this.chk_Survey1[i].Visible = true;
                this.lnk_Survey1[i].Visible = true;
                this.lnk_Survey1[i].Text = survey1List[i].Contents;
                if (confValue.GetExistLowerLevelSet(survey1List[i].Key))
                {
                    this.chk_Survey1[i].Checked = true;
                    this.chk_Survey1[i].Enabled = false;
                    this.lnk_Survey1[i].LinkColor = System.Drawing.Color.Blue;
                    this.lnk_Survey1[i].LinkArea = new LinkArea(0, lnk_Survey1[i].Text.Length);
                }
            }

            //チェックボックスの連動イベントを復活
            this.isChangedEvent = true;
        }

        /// <summary>
        ///  調査基準２の表示
        /// </summary>
        private void DispSurvey2(List<ClsConfType3ChoiceData> survey2List)
        {
            //チェックボックスの連動イベントを一時的に中止
            this.isChangedEvent = false;

            for (int i = 0; i < survey2List.Count; i++)
            {
                this.chk_Survey2[i].Visible = true;
                this.lnk_Survey2[i].Visible = true;
                this.lnk_Survey2[i].Text = survey2List[i].Contents;
                // Survey2 is the leaf level, so it tests whether this key itself is set, not
                // whether anything below it is.
                if (confValue.GetSetStatus(survey2List[i].Key))
                {
                    this.chk_Survey2[i].Checked = true;
                    this.chk_Survey2[i].Enabled = false;
                    this.lnk_Survey2[i].LinkColor = System.Drawing.Color.Blue;
                    this.lnk_Survey2[i].LinkArea = new LinkArea(0, lnk_Survey2[i].Text.Length);
                }
            }

            //チェックボックスの連動イベントを復活
            this.isChangedEvent = true;
        }

        /// <summary>
        ///地質チェックオン/オフイベント
        /// </summary>
        private void Chk_Geology_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                this.SuspendLayout();

                // SuspendLayout has already run, and the finally block's ResumeLayout still
                // balances it on every return path.
                if (!this.isChangedEvent) { return; }

                // 発生イベントの番号を取得する
                if (!int.TryParse(((CheckBox)sender).Name.Replace("chk_" + CHOICE_LEVEL.Geology.ToString() + "_", ""), out int chkNo)) { return; }

                // The index comes from the sender's name, so "chk_Geology_3" gives 3. Checking a
                // row turns it red and makes its link clickable, which marks it as checked but not
                // yet set.
                if (this.chk_Geology[chkNo].Checked)
                {
                    // チェックボックスのチェックがオンに切り替わる場合
                    this.lnk_Geology[chkNo].LinkColor = System.Drawing.Color.Red;
                    this.lnk_Geology[chkNo].LinkArea = new LinkArea(0, this.lnk_Geology[chkNo].Text.Length);
                }
                else
                {
                    // チェックボックスがオフに切り替わる場合
                    this.lnk_Geology[chkNo].LinkColor = System.Drawing.Color.Black;
                    this.lnk_Geology[chkNo].LinkArea = new LinkArea(0, 0);

                    // Unchecking the current geology clears its highlight, hides and resets both
                    // Survey levels, and drops all three indexes. Unchecking any other row only
                    // recolours it.
                    if (this.currentGeologyIndex == chkNo)
                    {
                        // 選択中の地質の選択肢の場合
                        this.chk_Geology[chkNo].FlatAppearance.CheckedBackColor = System.Drawing.Color.Black;
                        this.lnk_Geology[chkNo].Font = new System.Drawing.Font(this.lnk_Geology[chkNo].Font, System.Drawing.FontStyle.Regular);
                        this.HideControl(ref this.chk_Survey1, ref this.lnk_Survey1);
                        this.HideControl(ref this.chk_Survey2, ref this.lnk_Survey2);
                        this.currentGeologyIndex = -1;
                        this.currentSurvey1Index = -1;
                        this.currentSurvey2Index = -1;
                    }
                }
            }
            finally
            {
                this.ResumeLayout();
            }
        }

        /// <summary>
        ///地質リンクラベル クリックイベント
        /// </summary>
        private void Lnk_Geology_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                this.SuspendLayout();

                // 発生イベントの番号を取得する
                LinkLabel lnk = (LinkLabel)sender;

                // A name that doesn't end in a number leaves the current selection unchanged.
                if (!int.TryParse(lnk.Name.Replace("lnk_" + CHOICE_LEVEL.Geology.ToString() + "_", ""), out int lnkNo))
                {
                    return;
                }

                // Clicking the current geology again does nothing, so the Survey1 rows it shows
                // are not rebuilt.
                if (this.currentGeologyIndex == lnkNo)
                {
                    // 同一のラベルならそのまま抜ける
                    return;
                }

                else
                {
                    // Before the selection moves, the old row loses its highlight. It turns blue
                    // again only if a value still exists below it, and otherwise keeps its current
                    // colour. The lower levels are hidden and reset so the new geology starts from
                    // a clean state.
                    if (this.currentGeologyIndex != -1)
                    {
                        // 選択中の地質の背景を初期化
                        this.chk_Geology[this.currentGeologyIndex].FlatAppearance.CheckedBackColor = System.Drawing.Color.Black;
                        this.lnk_Geology[this.currentGeologyIndex].Font = new System.Drawing.Font(this.lnk_Geology[this.currentGeologyIndex].Font, System.Drawing.FontStyle.Regular);
                        // GetGeologyNo turns the row index into the key that confValue is queried
                        // with.
                        if (this.confValue.GetExistLowerLevelSet(this.inDef.GetGeologyNo(this.currentGeologyIndex)))
                        {
                            // 値が設定されている時
                            this.lnk_Geology[this.currentGeologyIndex].LinkColor = System.Drawing.Color.Blue;
                        }
                        this.HideControl(ref this.chk_Survey1, ref this.lnk_Survey1);
                        this.HideControl(ref this.chk_Survey2, ref this.lnk_Survey2);
                        this.currentGeologyIndex = -1;
                        this.currentSurvey1Index = -1;
                        this.currentSurvey2Index = -1;
                    }
                    // The new index is stored before the highlight and before DispSurvey1 is
                    // called, because both read currentGeologyIndex.
                    this.currentGeologyIndex = lnkNo;
                    // 選択中の背景を設定し、リンクラベルをBold体にする
                    this.chk_Geology[this.currentGeologyIndex].FlatAppearance.CheckedBackColor = System.Drawing.Color.Orange;
                    this.lnk_Geology[this.currentGeologyIndex].Font = new System.Drawing.Font(lnk.Font, System.Drawing.FontStyle.Bold);
                }

                // 調査基準１の表示。
                this.DispSurvey1(this.inDef.GetSurvey1List(this.currentGeologyIndex));
            }
            finally
            {
                this.ResumeLayout();
            }
        }

        /// <summary>
        /// 調査基準１チェックオン／オフイベント
        /// </summary>
        private void Chk_Survey1_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                this.SuspendLayout();

                // Same pattern as the Geology handler, one level down. Unchecking the current
                // Survey1 row hides and resets only Survey2.
                if (!this.isChangedEvent) { return; }

                // 発生イベントの番号を取得する
                if (!int.TryParse(((CheckBox)sender).Name.Replace("chk_" + CHOICE_LEVEL.Survey1.ToString() + "_", ""), out int chkNo)) { return; }

                if (this.chk_Survey1[chkNo].Checked)
                {
                    // チェックボックスのチェックがオンに切り替わる場合
                    this.lnk_Survey1[chkNo].LinkColor = System.Drawing.Color.Red;
                    this.lnk_Survey1[chkNo].LinkArea = new LinkArea(0, this.lnk_Survey1[chkNo].Text.Length);
                }

                else
                {
                    // チェックボックスがオフに切り替わる場合
                    this.lnk_Survey1[chkNo].LinkColor = System.Drawing.Color.Black;
                    this.lnk_Survey1[chkNo].LinkArea = new LinkArea(0, 0);

                    // Only the current row's cascade is undone. A non-current Survey1 row has no
                    // Survey2 rows on screen.
                    if (this.currentSurvey1Index == chkNo)
                    {
                        // 調査基準1の選択肢が選択中の項目の場合
                        this.chk_Survey1[chkNo].FlatAppearance.CheckedBackColor = System.Drawing.Color.Black;
                        this.lnk_Survey1[chkNo].Font = new System.Drawing.Font(this.lnk_Survey1[chkNo].Font, System.Drawing.FontStyle.Regular);
                        this.HideControl(ref this.chk_Survey2, ref this.lnk_Survey2);
                        this.currentSurvey1Index = -1;
                        this.currentSurvey2Index = -1;
                    }
                }

                // After any change to a Survey1 row, the summary is passed up so the current
                // geology's colour and lock follow its Survey1 rows.
                this.CheckSurvey1Status();

            }
            finally
            {
                this.ResumeLayout();
            }
        }

        /// <summary>
        /// 調査基準１リンクを押下時
        /// </summary>
        private void Lnk_Survey1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                this.SuspendLayout();

                // 発生イベントの番号を取得する
                LinkLabel lnk = (LinkLabel)sender;

                if (!int.TryParse(lnk.Name.Replace("lnk_" + CHOICE_LEVEL.Survey1.ToString() + "_", ""), out int lnkNo))
                {
                    return;
                }

                // A repeat click on the current Survey1 row only matters when it has no Survey2
                // items. In that case it is itself the leaf, and the dialog opens again.
                if (this.currentSurvey1Index == lnkNo)
                {
                    // 同じ項目なら、調査基準２がない場合は値設定画面を表示して抜ける
                    if (this.inDef.GetSurvey2List(this.currentGeologyIndex, this.currentSurvey1Index).Count() <= 0) 
                    { 
                        this.DispConfType3Set();
                    }
                    return;
                }

                else
                {
                    // The old Survey1 row keeps red or black unless something beneath it is set,
                    // in which case it turns blue again. Only Survey2 below it is reset.
                    if (this.currentSurvey1Index != -1)
                    {
                        // 選択中の調査基準１の背景を初期化
                        this.chk_Survey1[this.currentSurvey1Index].FlatAppearance.CheckedBackColor = System.Drawing.Color.Black;
                        this.lnk_Survey1[this.currentSurvey1Index].Font = new System.Drawing.Font(this.lnk_Survey1[this.currentSurvey1Index].Font, System.Drawing.FontStyle.Regular);
                        if (this.confValue.GetExistLowerLevelSet(this.inDef.GetSurvey1No(this.currentGeologyIndex, this.currentSurvey1Index)))
                        {
                            // 値が設定されている時
                            this.lnk_Survey1[this.currentSurvey1Index].LinkColor = System.Drawing.Color.Blue;
                        }
                        this.HideControl(ref this.chk_Survey2, ref this.lnk_Survey2);
                        this.currentSurvey1Index = -1;
                        this.currentSurvey2Index = -1;
                    }
                    // Both the Survey2 list lookup and the dialog below read currentSurvey1Index,
                    // so it has to be set first.
                    this.currentSurvey1Index = lnkNo;
                    // 調査基準1の選択中の背景を設定し、リンクラベルをBold体にする
                    this.chk_Survey1[this.currentSurvey1Index].FlatAppearance.CheckedBackColor = System.Drawing.Color.Orange;
                    this.lnk_Survey1[this.currentSurvey1Index].Font = new System.Drawing.Font(lnk.Font, System.Drawing.FontStyle.Bold);
                }

                    // 調査基準２にデータが存在するか確認する
                    // データがあった場合調査基準２を表示し、ない場合は、値設定に移行する
                    if (this.inDef.GetSurvey2List(this.currentGeologyIndex, this.currentSurvey1Index).Count() > 0)
                {
                    // Survey1 items with Survey2 children show the next level. Items without
                    // children open the dialog straight away, with currentSurvey2Index at -1.
                    this.DispSurvey2(this.inDef.GetSurvey2List(this.currentGeologyIndex, this.currentSurvey1Index));
                }
                else
                {
                    this.DispConfType3Set();
                }
            }
            finally
            {
                this.ResumeLayout();
            }
        }

        /// <summary>
        /// Leaf-level checkbox handler. It does not cascade downward, but it passes the result up
        /// two levels.
        /// </summary>
        private void Chk_Survey2_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                this.SuspendLayout();

                if (!this.isChangedEvent) { return; }

                // 発生イベントの番号を取得する
                if (!int.TryParse(((CheckBox)sender).Name.Replace("chk_" + CHOICE_LEVEL.Survey2.ToString() + "_", ""), out int chkNo)) { return; }

                if (this.chk_Survey2[chkNo].Checked)
                {
                    // チェックボックスのチェックがオンに切り替わる場合
                    this.lnk_Survey2[chkNo].LinkColor = System.Drawing.Color.Red;
                    this.lnk_Survey2[chkNo].LinkArea = new LinkArea(0, this.lnk_Survey2[chkNo].Text.Length);
                }

                else
                {
                    // チェックボックスがオフに切り替わる場合
                    this.lnk_Survey2[chkNo].LinkColor = System.Drawing.Color.Black;
                    this.lnk_Survey2[chkNo].LinkArea = new LinkArea(0, 0);

                    // Unchecking the current Survey2 row only drops the highlight and sets
                    // currentSurvey2Index back to -1.
                    if (this.currentSurvey2Index == chkNo)
                    {
                        // 調査基準２の選択中の項目の場合、選択していない状態にする
                        this.chk_Survey2[chkNo].FlatAppearance.CheckedBackColor = System.Drawing.Color.Black;
                        this.lnk_Survey2[chkNo].Font = new System.Drawing.Font(this.lnk_Survey2[chkNo].Font, System.Drawing.FontStyle.Regular);
                        this.currentSurvey2Index = -1;
                    }
                }

                // The order matters. Survey2 must first update the current Survey1 row's colour
                // and lock, and Survey1's summary is then computed from that updated colour.
                this.CheckSurvey2Status();

                this.CheckSurvey1Status();

            }
            finally
            {
                this.ResumeLayout();
            }
        }

        /// <summary>
        /// 調査基準２リンクを押下時
        /// </summary>
        private void Lnk_Survey2_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                this.SuspendLayout();

                // 発生イベントの番号を取得する
                LinkLabel lnk = (LinkLabel)sender;

                if (!int.TryParse(lnk.Name.Replace("lnk_" + CHOICE_LEVEL.Survey2.ToString() + "_", ""), out int lnkNo))
                {
                    return;
                }

                // A repeat click on the current leaf reopens the dialog for the same key.
                if (this.currentSurvey2Index == lnkNo)
                {
                    // 同じ項目なら値設定画面を表示して抜ける
                    this.DispConfType3Set();
                    return;
                }

                else
                {
                    // Only the previous highlight is cleared here. Survey2 has no lower level to
                    // hide.
                    if (this.currentSurvey2Index != -1)
                    {
                        // 選択中の調査基準２の背景を初期化
                        this.chk_Survey2[this.currentSurvey2Index].FlatAppearance.CheckedBackColor = System.Drawing.Color.Black;
                        this.lnk_Survey2[this.currentSurvey2Index].Font = new System.Drawing.Font(this.lnk_Survey2[this.currentSurvey2Index].Font, System.Drawing.FontStyle.Regular);
                        this.currentSurvey2Index = -1;
                    }
                    this.chk_Survey2[lnkNo].FlatAppearance.CheckedBackColor = System.Drawing.Color.Orange;
                    this.lnk_Survey2[lnkNo].Font = new System.Drawing.Font(lnk.Font, System.Drawing.FontStyle.Bold);
                    // Here the index is assigned after the highlight, because the highlight uses
                    // lnkNo directly. The dialog below then sees the new index.
                    this.currentSurvey2Index = lnkNo;
                }

                //値設定画面を表示
                this.DispConfType3Set();

            }
            finally
            {
                this.ResumeLayout();
            }
        }

        /// <summary>
        /// 調査基準1の状態をチェック
        /// </summary>
        private void CheckSurvey1Status()
        {
            // 現在の地質の調査基準１の数が0なら処理抜け
            if (this.inDef.GetSurvey1List(this.currentGeologyIndex).Count <= 0) { return; };

            // 調査基準１のリンク色がブルー、赤リンクが存在するかをチェック
            bool blueFlg = false;
            // Scans only the visible rows. Red and blue are tracked separately, because a parent
            // takes red if any child is red, and blue only if none is red and at least one is
            // blue.
            bool redFlg = false;
            for (int i = 0; i < lnk_Survey1.Count(); i++)
            {
                // Visible rows are contiguous from 0, so the first hidden row ends the list.
                if (!lnk_Survey1[i].Visible) { break; };
                if (this.lnk_Survey1[i].LinkColor == System.Drawing.Color.Blue) { blueFlg = true; }
                else if (this.lnk_Survey1[i].LinkColor == System.Drawing.Color.Red) { redFlg = true; }
            }

            // 調査基準１のリンク色がブルーなら選択中の地質のチェックボックスを無効にする。
            // ブルーが存在しなければ有効にする
            if (blueFlg) { this.chk_Geology[this.currentGeologyIndex].Enabled = false; }
            else { this.chk_Geology[this.currentGeologyIndex].Enabled = true; }

            // 調査基準１のリンク色が赤色なら、現在の地質の色を赤色に。
            // そうでなくブルーがあればブルーに
            if (redFlg)
            {
                // If there are neither red nor blue children, the parent's colour is left as it
                // is. The Enabled update above still runs.
                this.lnk_Geology[this.currentGeologyIndex].LinkColor = System.Drawing.Color.Red;
            }
            else if (blueFlg)
            {
                this.lnk_Geology[this.currentGeologyIndex].LinkColor = System.Drawing.Color.Blue;
            }
        }

        /// <summary>
        /// 調査基準2の状態をチェック
        /// </summary>
        private void CheckSurvey2Status()
        {
            // 現在の調査基準１の調査基準２の数が0なら処理抜け
            if (this.inDef.GetSurvey2List(this.currentGeologyIndex, this.currentSurvey1Index).Count <= 0) { return; };

            // 調査基準２のリンク色がブルー、赤リンクが存在するかをチェック
            bool blueFlg = false;
            // Same summary as CheckSurvey1Status, applied to the current Survey1 row from the
            // visible Survey2 rows. Any blue child locks the parent's checkbox, so a row with a
            // set value beneath it cannot be unchecked.
            bool redFlg = false;
            for (int i = 0; i < lnk_Survey2.Count(); i++)
            {
                if (!lnk_Survey2[i].Visible) { break; };
                if (this.lnk_Survey2[i].LinkColor == System.Drawing.Color.Blue) { blueFlg = true; }
                else if (this.lnk_Survey2[i].LinkColor == System.Drawing.Color.Red) { redFlg = true; }
            }

            // 調査基準２のリンク色がブルーなら選択中の調査基準１のチェックボックスを無効にする。
            // ブルーが存在しなければ有効にする
            if(blueFlg) { this.chk_Survey1[this.currentSurvey1Index].Enabled = false; }
            else { this.chk_Survey1[this.currentSurvey1Index].Enabled = true;}

            // 調査基準２のリンク色が赤色なら、現在の調査基準１の色を赤色に。
            // そうでなくブルーがあればブルーに
            if (redFlg)
            {
                this.lnk_Survey1[this.currentSurvey1Index].LinkColor = System.Drawing.Color.Red;
            }
            else if (blueFlg)
            {
                this.lnk_Survey1[this.currentSurvey1Index].LinkColor = System.Drawing.Color.Blue;
            }
        }

        /// <summary>
        /// 設定クリック
        /// </summary>
        private void Btn_SetValue_Click(object sender, EventArgs e)
        {
            this.DispConfType3Set();
        }

        /// <summary>
        /// Opens the setting dialog for the current leaf and then refreshes colours and locks for
        /// the leaf and its ancestors. The leaf is the Survey2 row if one is selected, and
        /// otherwise the Survey1 row.
        /// </summary>
        private void DispConfType3Set()
        {
            // The keys are looked up for all three indexes, including -1 for Survey2 when the leaf
            // is a Survey1 row, and are combined into one key for confValue.
            string geologyNo = this.inDef.GetGeologyNo(this.currentGeologyIndex);
            string survey1No = this.inDef.GetSurvey1No(this.currentGeologyIndex, this.currentSurvey1Index);
            string survey2No = this.inDef.GetSurvey2No(this.currentGeologyIndex, this.currentSurvey1Index, this.currentSurvey2Index);

            // The dialog and confValue both work with this combined key. GetSetStatus is later
            // checked against the same key.
            string confType3Key = ClsConfType3Com.CreateConfType3Key(geologyNo, survey1No, survey2No);
            string choiceTitle;
            CheckBox surveyChk;
            LinkLabel surveyLnk;
            // currentSurvey2Index == -1 means the leaf is the Survey1 row. The title joins the
            // path texts with " ＿ ", for example "A ＿ B", or "A ＿ B ＿ C" with Survey2.
            if (this.currentSurvey2Index == -1)
            {
                choiceTitle = lnk_Geology[this.currentGeologyIndex].Text + " ＿ " + lnk_Survey1[this.currentSurvey1Index].Text;
                surveyChk = this.chk_Survey1[this.currentSurvey1Index];
                surveyLnk = this.lnk_Survey1[this.currentSurvey1Index];
            }
            else
            {
                choiceTitle = lnk_Geology[this.currentGeologyIndex].Text + " ＿ " + lnk_Survey1[this.currentSurvey1Index].Text + " ＿ " + lnk_Survey2[this.currentSurvey2Index].Text;
                surveyChk = this.chk_Survey2[this.currentSurvey2Index];
                surveyLnk = this.lnk_Survey2[this.currentSurvey2Index];
            }
            // The dialog gets the same inDef and confValue objects, and the result is read back
            // from confValue after it closes.
            FrmConfType3Set frmConfType3Set = new FrmConfType3Set
            {
                InDef = this.inDef,
                ConfValue = this.confValue,
                ConfType3Key = confType3Key,
                ChoiceTitle = choiceTitle,
                StartPosition = FormStartPosition.CenterScreen
            };

            // Only OK changes the display. On any other result, colours, locks and confStatus stay
            // as they were.
            if (frmConfType3Set.ShowDialog() == DialogResult.OK)
            {
                // A set key locks the leaf's checkbox and turns it blue. An unset key unlocks it
                // and turns it red, and its link stays clickable either way.
                if (this.confValue.GetSetStatus(confType3Key))
                {
                    surveyChk.Enabled = false;
                    surveyLnk.LinkColor = System.Drawing.Color.Blue;
                    surveyLnk.LinkArea = new LinkArea(0, surveyLnk.Text.Length);
                }
                else
                {
                    surveyChk.Enabled = true;
                    surveyLnk.LinkColor = System.Drawing.Color.Red;
                    surveyLnk.LinkArea = new LinkArea(0, surveyLnk.Text.Length);
                }
                
                // The result is passed up the tree, from the leaf's parent to the geology, in the
                // same order the Survey2 handler uses.
                this.CheckSurvey2Status();
                this.CheckSurvey1Status();

                //コンフィグ値を設定
                this.confStatus.ConfFlag = true;
                // Marks that this kind of configuration has been changed. It is set after every
                // OK, whether or not a value ended up set.
                this.confStatus.ConfType = ClsComLib.ConfType.Type3;
            }
            // A form shown with ShowDialog is not disposed when it closes, so it is released here
            // on both the OK and the cancel paths.
            frmConfType3Set.Dispose();
        }
    }
}
