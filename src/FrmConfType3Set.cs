/*
 * Builds a dialog that lets the user pick one performance rank for a single key, shows a legend
 * table with a note beneath it, and writes the choice back. The caller must set InDef, ConfValue,
 * ConfType3Key and ChoiceTitle before the form loads, because the Load handler reads all of them.
 * Load builds the rank table, which also sizes the form and places the two buttons, then builds
 * the legend below those buttons, preselects the stored rank, records that selection and only then
 * wires the click handlers. The rank buttons do not toggle themselves, so Rdo_Rank_Click alone
 * sets their Checked state, which lets a second click on the selected rank clear it. Confirm
 * validates, asks yes or no, and stores either the rank name or an empty string through ConfValue,
 * closing with OK only when that store succeeds.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;

namespace ZENVATRA
{
    /// <summary>
    /// 確定区分：3のランク選択フォーム
    /// </summary>
    public partial class FrmConfType3Set : Form
    {
        /// <summary>性能基準ランク表：ランクのヘッダー部：前景</summary>
        private static readonly Color RANK_LIST_HEADER_FORE_COLOR = Color.White;

        /// <summary>性能基準ランク表：ランクのヘッダー部：背景</summary>
        private static readonly Color RANK_LIST_HEADER_BACK_COLOR = Color.CornflowerBlue;

        /// <summary>性能基準ランク表：ランクのデータ行：前景</summary>
        private static readonly Color RANK_LIST_DATA_FORE_COLOR = Color.Black;

        /// <summary>性能基準ランク表：ランクのデータ行：背景</summary>
        private static readonly Color RANK_LIST_DATA_BACK_COLOR = SystemColors.Control;

        /// <summary>性能基準ランク表：ランク欄の列幅</summary>
        private const int RANK_LIST_COL_WIDTH_RANK = 60;

        /// <summary>性能基準ランク表：内容欄の列幅</summary>
        private const int RANK_LIST_COL_WIDTH_CONTENTS = 505;

        /// <summary>性能基準ランク表：ヘッダー部の行の高さ</summary>
        private const int RANK_LIST_HEADER_ROW_HEIGHT = 30;

        /// <summary>性能基準ランク表：データ部の行の高さ</summary>
        private const int RANK_LIST_DATA_ROW_HEIGHT = 60;

        /// <summary>品質の凡例、ランク差別化に関する説明：ヘッダー部：前景</summary>
        private static readonly Color LEGEND_LIST_HEADER_FORE_COLOR = Color.Black;

        /// <summary>品質の凡例、ランク差別化に関する説明：ヘッダー部：背景</summary>
        private static readonly Color LEGEND_LIST_HEADER_BACK_COLOR = Color.LightBlue;

        /// <summary>品質の凡例、ランク差別化に関する説明：データ部：ランク列：前景</summary>
        private static readonly Color LEGEND_LIST_DATA_FORE_COLOR_RANK = Color.Black;

        /// <summary>品質の凡例、ランク差別化に関する説明：データ部：ランク列：背景</summary>
        private static readonly Color LEGEND_LIST_DATA_BACK_COLOR_RANK = Color.FloralWhite;

        /// <summary>品質の凡例、ランク差別化に関する説明：データ部：日常管理を通して予測される質の閾値：前景</summary>
        private static readonly Color LEGEND_LIST_DATA_FORE_COLOR_GUIDELINE = Color.Black;

        /// <summary>品質の凡例、ランク差別化に関する説明：データ部：日常管理を通して予測される質の閾値：背景</summary>
        private static readonly Color LEGEND_LIST_DATA_BACK_COLOR_GUIDELINE = SystemColors.Control;

        /// <summary>品質の凡例、ランク差別化に関する説明：データ部：ランクの説明：前景</summary>
        private static readonly Color LEGEND_LIST_DATA_FORE_COLOR_DESCRIPTION = Color.Black;

        /// <summary>品質の凡例、ランク差別化に関する説明：データ部：ランクの説明：背景</summary>
        private static readonly Color LEGEND_LIST_DATA_BACK_COLOR_DESCRIPTION = SystemColors.Control;

        /// <summary>品質の凡例、ランク差別化に関する説明：列矩：列幅：ランク</summary>
        private const int LEGEND_LIST_COL_WIDTH_RANK = 35;

        /// <summary>品質の凡例、ランク差別化に関する説明：列矩：列幅：日常管理を通して予測される質の閾値</summary>
        private const int LEGEND_LIST_COL_WIDTH_GUIDLINE = 330;

        /// <summary>品質の凡例、ランク差別化に関する説明：列矩：列幅：ランクの説明</summary>
        private const int LEGEND_LIST_COL_WIDTH_DESCRIPTION = 200;

        /// <summary>品質の凡例、ランク差別化に関する説明：ヘッダー部の行の高さ</summary>
        private const int LEGEND_LIST_HEADER_ROW_HEIGHT = 25;

        /// <summary>品質の凡例、ランク差別化に関する説明：データ部の行の高さ</summary>
        private const int LEGEND_LIST_DATA_ROW_HEIGHT = 40;

        /// <summary>
        /// 3次元地質・地盤モデル継承用入力データ関連クラスのプロパティを格納
        /// </summary>
        ClsConfType3InDef inDef;

        /// <summary>
        /// 3次元地質・地盤モデル継承用入力データ関連クラスのプロパティを格納
        /// </summary>
        public ClsConfType3InDef InDef
        {
            // Read in the Load handler for the title, the rank texts, the legend rows and the
            // legend note, so it must be assigned before the form is shown.
            get { return this.inDef; }
            set { this.inDef = value; }
        }

        /// <summary>
        /// 3次元地質・地盤モデル継承用_確定関連クラスのプロパティを格納
        /// </summary>
        ClsConfType3ConfValue confValue;

        /// <summary>
        /// 3次元地質・地盤モデル継承用_確定関連クラスのプロパティを格納
        /// </summary>
        public ClsConfType3ConfValue ConfValue
        {
            // Read when the stored rank is preselected and when the input is checked, and written
            // to on confirm; the caller sees the result through this same object.
            get { return this.confValue; }
            set { this.confValue = value; }
        }

        /// <summary>
        /// 確定区分3キー
        /// </summary>
        private string confType3Key;

        /// <summary>
        /// 確定区分3キー
        /// </summary>
        public string ConfType3Key
        {
            // Key passed to both InDef and ConfValue, so it picks which rank texts are shown and
            // which stored value is read and replaced.
            get { return this.confType3Key; }
            set { this.confType3Key = value; }
        }

        /// <summary>
        /// 選択肢ラベル
        /// </summary>
        private string choiceTitle;

        /// <summary>
        /// 選択肢ラベル
        /// </summary>
        public string ChoiceTitle
        {
            // Copied into lbl_ChoiceTitle only once, during Load, so setting it after the form has
            // loaded does not change the label.
            get { return this.choiceTitle; }
            set { this.choiceTitle = value; }
        }

        /// <summary>
        /// 性能基準ランク表
        /// </summary>
        private TableLayoutPanel pnl_RankList;

        /// <summary>
        /// 品質の凡例、ランク差別化に関する説明
        /// </summary>
        private TableLayoutPanel pnl_LegendList;

        /// <summary>
        /// ランク選択ボタン
        /// </summary>
        private RadioButton[] rdo_Rank;

        /// <summary>
        /// 選択済みのランク選択ボタン（クリック前の選択）
        /// ※Mono はクリック時に Checked を反転してから Click を発生させるため、クリック前の選択はこちらで判定する
        /// </summary>
        private RadioButton selRankCtl;

        /// <summary>
        /// 確定区分：3のランク選択コンストラクタ
        /// </summary>
        public FrmConfType3Set()
        {
            // Only the designer controls exist after this call; the rank and legend tables and all
            // click handlers are built and attached in the Load handler.
            InitializeComponent();
        }

        /// <summary>
        /// 確定区分：3のランク選択：初期表示
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmConfType3Set_Load(object sender, EventArgs e)
        {
            // フォームタイトルを設定
            this.Text = this.inDef.GetConfType3ConfInfo();

            // 選択肢ラベルを設定
            this.lbl_ChoiceTitle.Text = this.choiceTitle;

            // フォーム初期化
            this.CreateRankList();          // 性能基準ランク表
            // Must run after CreateRankList, because it places the legend below btn_Confirm, whose
            // position CreateRankList sets.
            this.CreateLegendList();        // 品質の凡例、ランク差別化に関する説明
            // Must run after CreateRankList has filled rdo_Rank, since it checks a button by index
            // in that array.
            this.SetConfValue();            // 値の設定
            // Captures the preselected button so the first click can be compared with the state
            // from before that click.
            this.selRankCtl = this.GetSelRankCtl();

            // イベント追加

            // フォームボタン
            this.btn_Confirm.Click += new EventHandler(this.Btn_Confirm_Click);     // 確定
            this.btn_Cancel.Click += new EventHandler(this.Btn_Cancel_Click);       // キャンセル

            // ランク選択ボタン
            for (int i = 0; i < this.rdo_Rank.Count(); i++)
            {
                // Every rank button shares one handler, which tells them apart by sender.
                this.rdo_Rank[i].Click += new EventHandler(this.Rdo_Rank_Click);
            }
        }

        #region フォーム初期化関連

        /// <summary>
        /// 性能基準ランク表を開始
        /// </summary>
        private void CreateRankList()
        {
            // 性能基準ランク表を作成
            this.pnl_RankList = new TableLayoutPanel();
            // Layout is held off while rows and cells are added and resumed once the panel is on
            // the form.
            this.pnl_RankList.SuspendLayout();

            // 性能基準ランク表を設定
            this.pnl_RankList.AutoSize = true;
            // With AutoSize and GrowOnly the panel expands to fit its fixed columns and rows, and
            // its Width and Height read after ResumeLayout drive the form width and button
            // placement.
            this.pnl_RankList.AutoSizeMode = AutoSizeMode.GrowOnly;
            this.pnl_RankList.CellBorderStyle = TableLayoutPanelCellBorderStyle.Single;

            // 性能基準ランク表にデータを作成
            this.pnl_RankList.ColumnCount = 2;
            // One header row plus one row per rank; the matching row styles are added below.
            this.pnl_RankList.RowCount = 5;

            // 性能基準ランク表に列を作成
            this.pnl_RankList.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, RANK_LIST_COL_WIDTH_RANK));      // ランク
            this.pnl_RankList.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, RANK_LIST_COL_WIDTH_CONTENTS));  // 内容

            // 性能基準ランク表にヘッダー部の行を作成
            this.pnl_RankList.RowStyles.Add(new RowStyle(SizeType.Absolute, RANK_LIST_HEADER_ROW_HEIGHT));

            // 性能基準ランク表にデータ部の行を作成
            for (int i = 0; i < ClsConfType3Com.Rank.GetNames(typeof(ClsConfType3Com.Rank)).Count(); i++)
            {
                // One data row style per name in ClsConfType3Com.Rank, each 60 high.
                this.pnl_RankList.RowStyles.Add(new RowStyle(SizeType.Absolute, RANK_LIST_DATA_ROW_HEIGHT));
            }

            // ヘッダー部：ランク欄
            Label lbl_headerRank = new Label();
            lbl_headerRank.Name = "lbl_HeaderRank";
            lbl_headerRank.Text = "ランク";
            lbl_headerRank.Font = new Font("MS UI Gothic", 9.75F);
            lbl_headerRank.TextAlign = ContentAlignment.MiddleCenter;
            lbl_headerRank.ForeColor = RANK_LIST_HEADER_FORE_COLOR;
            lbl_headerRank.BackColor = RANK_LIST_HEADER_BACK_COLOR;
            lbl_headerRank.Padding = new Padding(0, 0, 0, 0);
            lbl_headerRank.Margin = new Padding(0, 0, 0, 0);
            lbl_headerRank.AutoSize = false;
            lbl_headerRank.Anchor = (AnchorStyles)(AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
            // Header cells sit in row 0, so rank data starts at row 1.
            this.pnl_RankList.Controls.Add(lbl_headerRank, 0, 0);   // 列矩に追加

            // ヘッダー部：内容欄
            Label lbl_headerContents = new Label();
            lbl_headerContents.Name = "lbl_HeaderContents";
            lbl_headerContents.Text = "内　　　容　　";
            lbl_headerContents.Font = new Font("MS UI Gothic", 9.75F);
            lbl_headerContents.TextAlign = ContentAlignment.MiddleCenter;
            lbl_headerContents.ForeColor = RANK_LIST_HEADER_FORE_COLOR;
            lbl_headerContents.BackColor = RANK_LIST_HEADER_BACK_COLOR;
            lbl_headerContents.Padding = new Padding(0, 0, 0, 0);
            lbl_headerContents.Margin = new Padding(0, 0, 0, 0);
            lbl_headerContents.AutoSize = false;
            lbl_headerContents.Anchor = (AnchorStyles)(AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
            this.pnl_RankList.Controls.Add(lbl_headerContents, 1, 0);   // 列矩に追加

            // ランク選択ボタンの数
            this.rdo_Rank = new RadioButton[4];
            // Both arrays hold four entries, so the rank loop below may not run more times than
            // that.
            RichTextBox[] txt_Contents = new RichTextBox[4];

            // Index i is cast straight to Rank, so this relies on the enum's values running 0, 1,
            // 2 and on in the same order as its names; row i + 1 and array slot i then stay in
            // step with that value.
            for (int i = 0; i < ClsConfType3Com.Rank.GetNames(typeof(ClsConfType3Com.Rank)).Count(); i++)
            {
                // ランク
                ClsConfType3Com.Rank rank = (ClsConfType3Com.Rank)i;
                // The enum member name becomes both the button text and the suffix of its Name;
                // Btn_Confirm_Click recovers the stored rank by stripping the rdo_Rank_ prefix, so
                // this naming must stay as it is.
                string rankName = ClsConfType3Com.Rank.GetName(typeof(ClsConfType3Com.Rank), rank);

                // 性能基準ランク表にランク選択ボタンを作成
                this.rdo_Rank[i] = new RadioButton();
                this.rdo_Rank[i].Name = "rdo_Rank_" + rankName;
                this.rdo_Rank[i].Text = rankName;
                this.rdo_Rank[i].Font = new Font("MS UI Gothic", 15.75F);
                this.rdo_Rank[i].TextAlign = ContentAlignment.MiddleCenter;
                // Draws the radio button as a push button that looks pressed while checked.
                this.rdo_Rank[i].Appearance = Appearance.Button;
                this.rdo_Rank[i].ForeColor = RANK_LIST_DATA_FORE_COLOR;
                this.rdo_Rank[i].BackColor = RANK_LIST_DATA_BACK_COLOR;
                this.rdo_Rank[i].Padding = new Padding(0, 0, 0, 0);
                this.rdo_Rank[i].Margin = new Padding(5, 5, 5, 5);
                this.rdo_Rank[i].FlatStyle = FlatStyle.Flat;
                this.rdo_Rank[i].FlatAppearance.BorderSize = 1;
                // In flat style this colour marks the checked rank.
                this.rdo_Rank[i].FlatAppearance.CheckedBackColor = Color.Azure;
                this.rdo_Rank[i].AutoSize = false;
                // Clicking does not change Checked by itself; Rdo_Rank_Click decides the new state
                // from selRankCtl.
                this.rdo_Rank[i].AutoCheck = false;
                this.rdo_Rank[i].Anchor = (AnchorStyles)(AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
                // Buttons go in column 0 of the row matching their rank, below the header.
                this.pnl_RankList.Controls.Add(this.rdo_Rank[i], 0, i + 1); // 列矩に追加

                // 性能基準ランク表に品質の説明を作成
                txt_Contents[i] = new RichTextBox();
                txt_Contents[i].Name = "rtb_Contents_" + rankName;
                // Description text for this rank, taken from InDef for the current key.
                txt_Contents[i].Text = this.inDef.GetRank(this.confType3Key, rank);
                txt_Contents[i].Font = new Font("MS UI Gothic", 9.75F);
                txt_Contents[i].BorderStyle = BorderStyle.None;
                txt_Contents[i].ForeColor = RANK_LIST_DATA_FORE_COLOR;
                txt_Contents[i].BackColor = RANK_LIST_DATA_BACK_COLOR;
                txt_Contents[i].Padding = new Padding(0, 0, 0, 0);
                txt_Contents[i].Margin = new Padding(5, 5, 5, 5);
                // Read only and skipped by Tab, so the text box is display only and focus moves
                // between the rank buttons and form buttons.
                txt_Contents[i].ReadOnly = true;
                txt_Contents[i].TabStop = false;
                txt_Contents[i].Anchor = (AnchorStyles)(AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
                this.pnl_RankList.Controls.Add(txt_Contents[i], 1, i + 1); // 列矩に追加
            }

            // 性能基準ランク表位置
            this.pnl_RankList.Location = new Point(20, 65);

            // フォームに性能基準ランク表を追加
            this.Controls.Add(this.pnl_RankList);

            // After this call the auto-sized panel reports its real Width and Height, which the
            // lines below rely on.
            this.pnl_RankList.ResumeLayout();

            // フォーム幅の再計算
            this.Width =
                 this.pnl_RankList.Location.X
                + this.pnl_RankList.Width
                + this.pnl_RankList.Location.X + 20;

            // ランクラベル位置 (左右センタリング)
            this.lbl_Rank.Location = new Point(this.Width / 2 - this.lbl_Rank.Width / 2, this.lbl_Rank.Location.Y);

            // ボタンの位置
            int locationY = this.pnl_RankList.Location.Y + this.pnl_RankList.Height + 20;
            // Buttons sit 20 below the table, 5 either side of the centre; for example with a form
            // Width of 628 the centre is 314, so Confirm goes at x 209 and Cancel at x 319.
            this.btn_Confirm.Location = new Point(this.Width / 2 - this.btn_Confirm.Width - 5, locationY);
            // The form width set above is 20 + panel width + 20 + 20, so a 568-wide panel gives
            // 628; the label and buttons are centred on that value.
            this.btn_Cancel.Location = new Point(this.Width / 2 + 5, locationY);
        }

        /// <summary>
        /// 品質の凡例、ランク差別化に関する説明を開始
        /// </summary>
        private void CreateLegendList()
        {
            // 品質の凡例、ランク差別化に関する説明を作成
            this.pnl_LegendList = new TableLayoutPanel();
            // Layout is held off while rows and cells are added and resumed once the panel is on
            // the form.
            this.pnl_LegendList.SuspendLayout();

            // 品質の凡例、ランク差別化に関する説明を設定
            this.pnl_LegendList.AutoSize = true;
            this.pnl_LegendList.AutoSizeMode = AutoSizeMode.GrowOnly;
            this.pnl_LegendList.CellBorderStyle = TableLayoutPanelCellBorderStyle.Single;

            // 品質の凡例、ランク差別化に関する説明にデータを作成
            this.pnl_LegendList.ColumnCount = 3;
            // One header row plus four data rows.
            this.pnl_LegendList.RowCount = 5;

            // 品質の凡例、ランク差別化に関する説明に列を作成
            this.pnl_LegendList.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, LEGEND_LIST_COL_WIDTH_RANK));         // ランク
            // Widths of 35, 330 and 200 give the three legend columns.
            this.pnl_LegendList.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, LEGEND_LIST_COL_WIDTH_GUIDLINE));     // 日常管理を通して見れると予想される質の閾値
            this.pnl_LegendList.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, LEGEND_LIST_COL_WIDTH_DESCRIPTION));  // ランクの説明

            // 品質の凡例、ランク差別化に関する説明にヘッダー部の行を作成
            this.pnl_LegendList.RowStyles.Add(new RowStyle(SizeType.Absolute, LEGEND_LIST_HEADER_ROW_HEIGHT));

            // 品質の凡例、ランク差別化に関する説明にデータ部の行を作成
            for (int i = 0; i < 4; i++)
            {
                // Exactly four data row styles of height 40 are added, whatever count
                // GetLegendList returns.
                this.pnl_LegendList.RowStyles.Add(new RowStyle(SizeType.Absolute, LEGEND_LIST_DATA_ROW_HEIGHT));
            }

            // ヘッダー部：ランク欄
            Label lbl_headerRank = new Label();
            // Same header text as the rank table, but a separate label with its own name inside
            // the legend panel.
            lbl_headerRank.Name = "lbl_HeaderLegend";
            lbl_headerRank.Text = "ランク";
            lbl_headerRank.Font = new Font("MS UI Gothic", 9F);
            lbl_headerRank.TextAlign = ContentAlignment.MiddleCenter;
            lbl_headerRank.ForeColor = LEGEND_LIST_HEADER_FORE_COLOR;
            lbl_headerRank.BackColor = LEGEND_LIST_HEADER_BACK_COLOR;
            lbl_headerRank.Padding = new Padding(0, 0, 0, 0);
            lbl_headerRank.Margin = new Padding(0, 0, 0, 0);
            lbl_headerRank.AutoSize = false;
            lbl_headerRank.Anchor = (AnchorStyles)(AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
            this.pnl_LegendList.Controls.Add(lbl_headerRank, 0, 0);   // 列矩に追加

            // ヘッダー部：日常管理を通して予測される質の閾値欄
            Label lbl_headerGuideline = new Label();
            lbl_headerGuideline.Name = "lbl_HeaderGuideline";
            lbl_headerGuideline.Text = "品質の目安";
            lbl_headerGuideline.Font = new Font("MS UI Gothic", 9F);
            lbl_headerGuideline.TextAlign = ContentAlignment.MiddleCenter;
            lbl_headerGuideline.ForeColor = LEGEND_LIST_HEADER_FORE_COLOR;
            lbl_headerGuideline.BackColor = LEGEND_LIST_HEADER_BACK_COLOR;
            lbl_headerGuideline.Padding = new Padding(0, 0, 0, 0);
            lbl_headerGuideline.Margin = new Padding(0, 0, 0, 0);
            lbl_headerGuideline.AutoSize = false;
            lbl_headerGuideline.Anchor = (AnchorStyles)(AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
            this.pnl_LegendList.Controls.Add(lbl_headerGuideline, 1, 0);   // 列矩に追加

            // ヘッダー部：ランクの説明欄
            Label lbl_headerDescription = new Label();
            lbl_headerDescription.Name = "lbl_HeaderDescription";
            lbl_headerDescription.Text = "ランクの説明";
            lbl_headerDescription.Font = new Font("MS UI Gothic", 9F);
            lbl_headerDescription.TextAlign = ContentAlignment.MiddleCenter;
            lbl_headerDescription.ForeColor = LEGEND_LIST_HEADER_FORE_COLOR;
            lbl_headerDescription.BackColor = LEGEND_LIST_HEADER_BACK_COLOR;
            lbl_headerDescription.Padding = new Padding(0, 0, 0, 0);
            lbl_headerDescription.Margin = new Padding(0, 0, 0, 0);
            lbl_headerDescription.AutoSize = false;
            lbl_headerDescription.Anchor = (AnchorStyles)(AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
            this.pnl_LegendList.Controls.Add(lbl_headerDescription, 2, 0);   // 列矩に追加

            // 品質の凡例、ランク差別化に関する説明の行データを作成する
            var legends = this.inDef.GetLegendList();
            // Arrays are sized to the legend count, so each entry gets one row of three cells.
            Label[] lbl_Rank = new Label[legends.Count];
            RichTextBox[] lbl_Guideline = new RichTextBox[legends.Count];
            RichTextBox[] lbl_Description = new RichTextBox[legends.Count];

            for (int i = 0; i < legends.Count; i++)
            {
                lbl_Rank[i] = new Label();
                // These labels share the rdo_Rank_ name prefix with the rank buttons, but
                // GetSelRankCtl scans only the rdo_Rank array, so they never count as a selection.
                lbl_Rank[i].Name = "rdo_Rank_" + legends[i].Rank.ToString();
                lbl_Rank[i].Text = legends[i].Rank.ToString();
                lbl_Rank[i].Font = new Font("MS UI Gothic", 9F);
                lbl_Rank[i].TextAlign = ContentAlignment.MiddleCenter;
                lbl_Rank[i].ForeColor = LEGEND_LIST_DATA_FORE_COLOR_RANK;
                lbl_Rank[i].BackColor = LEGEND_LIST_DATA_BACK_COLOR_RANK;
                lbl_Rank[i].Padding = new Padding(0, 0, 0, 0);
                lbl_Rank[i].Margin = new Padding(0, 0, 0, 0);
                lbl_Rank[i].TabStop = false;
                lbl_Rank[i].Anchor = (AnchorStyles)(AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
                // Legend rows also start at row 1 under the header.
                this.pnl_LegendList.Controls.Add(lbl_Rank[i], 0, i + 1); // 列矩に追加

                lbl_Guideline[i] = new RichTextBox();
                lbl_Guideline[i].Name = "lbl_Guideline_" + legends[i].Rank.ToString();
                lbl_Guideline[i].Text = legends[i].Guideline;
                lbl_Guideline[i].Font = new Font("MS UI Gothic", 9F);
                lbl_Guideline[i].ForeColor = LEGEND_LIST_DATA_FORE_COLOR_GUIDELINE;
                lbl_Guideline[i].BackColor = LEGEND_LIST_DATA_BACK_COLOR_GUIDELINE;
                lbl_Guideline[i].BorderStyle = BorderStyle.None;
                lbl_Guideline[i].Padding = new Padding(0, 0, 0, 0);
                lbl_Guideline[i].Margin = new Padding(3, 3, 3, 3);
                lbl_Guideline[i].ReadOnly = true;
                lbl_Guideline[i].TabStop = false;
                lbl_Guideline[i].Anchor = (AnchorStyles)(AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
                // Guideline text goes in the middle column, read only and skipped by Tab.
                this.pnl_LegendList.Controls.Add(lbl_Guideline[i], 1, i + 1); // 列矩に追加

                lbl_Description[i] = new RichTextBox();
                lbl_Description[i].Name = "lbl_Guideline_" + legends[i].Rank.ToString();
                lbl_Description[i].Text = legends[i].Description;
                lbl_Description[i].Font = new Font("MS UI Gothic", 9F);
                lbl_Description[i].BorderStyle = BorderStyle.None;
                lbl_Description[i].ForeColor = LEGEND_LIST_DATA_FORE_COLOR_DESCRIPTION;
                lbl_Description[i].BackColor = LEGEND_LIST_DATA_BACK_COLOR_DESCRIPTION;
                lbl_Description[i].Padding = new Padding(0, 0, 0, 0);
                lbl_Description[i].Margin = new Padding(3, 3, 3, 3);
                lbl_Description[i].ReadOnly = true;
                lbl_Description[i].TabStop = false;
                lbl_Description[i].Anchor = (AnchorStyles)(AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
                // Description text goes in the right column, again read only and skipped by Tab.
                this.pnl_LegendList.Controls.Add(lbl_Description[i], 2, i + 1); // 列矩に追加
            }

            // 品質の凡例、ランク差別化に関する説明位置
            int locationY = this.btn_Confirm.Location.Y + this.btn_Confirm.Height + 20;
            // Placed 20 below btn_Confirm, whose Y was set by CreateRankList from the rank table's
            // height.
            this.pnl_LegendList.Location = new Point(20, locationY);

            // フォームに品質の凡例、ランク差別化に関する説明を追加
            this.Controls.Add(this.pnl_LegendList);

            // After this the legend panel's Height reflects its rows, which positions the note
            // below.
            this.pnl_LegendList.ResumeLayout();

            // 品質の凡例、ランク差別化に関する説明の下に追加コメントを設定
            var comments = this.inDef.GetLegendCommentList();
            // Only the first entry of the comment list is shown, so the list must hold at least
            // one item.
            Label lbl_Comment = new Label();
            lbl_Comment.Name = "lbl_Comment";
            lbl_Comment.Text = comments[0];
            lbl_Comment.Font = new Font("MS UI Gothic", 9F);
            lbl_Comment.TextAlign = ContentAlignment.TopLeft;
            lbl_Comment.ForeColor = Color.Black;
            lbl_Comment.BackColor = SystemColors.Control;
            lbl_Comment.Padding = new Padding(0, 0, 0, 0);
            lbl_Comment.Margin = new Padding(3, 3, 3, 3);
            // The label grows to fit the note text, so long notes are not clipped.
            lbl_Comment.AutoSize = true;    // 内容に合わせて自動でサイズ変更

            // 追加コメントの位置
            locationY = this.pnl_LegendList.Location.Y + this.pnl_LegendList.Height + 5;
            // Placed 5 below the legend, using the height read after ResumeLayout.
            lbl_Comment.Location = new Point(20, locationY);

            // フォームに品追加コメントを追加
            this.Controls.Add(lbl_Comment);

        }

        /// <summary>
        /// 値の設定
        /// </summary>
        private void SetConfValue()
        {
            // 値の取得と設定
            ClsConfType3Com.Rank? tmpRank = ClsConfType3Com.CnvRankToEnum(this.confValue.GetConfValue(this.confType3Key));

            // A null result leaves every rank button unchecked, so selRankCtl starts as null.
            if (tmpRank != null)
            {
                // The enum value is used as the array index, which matches the order in which
                // CreateRankList built the buttons.
                this.rdo_Rank[(int)tmpRank].Checked = true;
            }
        }
        #endregion

        #region イベント処理
        /// <summary>
        /// ランク選択ボタンのクリックイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Rdo_Rank_Click(object sender, EventArgs e)
        {
            // Sender is always one of the rdo_Rank buttons, since only they get this handler.
            RadioButton clickCtl = (RadioButton)sender;
            // Holds the selection from before this click, as recorded at Load or at the end of the
            // previous click.
            RadioButton selCtl = this.selRankCtl;

            // First pick: the clicked button becomes the only selection.
            if (selCtl == null)
            {
                // なにも選択していない
                clickCtl.Checked = true;
                // Recorded directly here, because the clicked button is known to be the one now
                // checked.
                this.selRankCtl = clickCtl;
                return;
            }

            // Clicking the already selected rank clears it, leaving nothing selected, which
            // Btn_Confirm_Click treats as releasing the stored rank.
            if (selCtl == clickCtl)
            {
                // クリック済みを選択した場合は選択解除のみ
                clickCtl.Checked = false;
            }
            else
            {
                // クリック時に以前に選択していた処理を非選択に変える
                selCtl.Checked = false;
                // The previous button is unchecked first, so at most one rank is checked at any
                // time.
                clickCtl.Checked = true;
            }
            // Rescans the buttons: after a deselect this gives null, after a switch the clicked
            // button.
            this.selRankCtl = GetSelRankCtl();
        }

        /// <summary>
        /// 確定ボタン・クリックイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Btn_Confirm_Click(object sender, EventArgs e)
        {
            // 入力チェック
            if (this.InputCheck())
            {
                // 確定データ格納用
                string resultRank = null;

                // 確定・確定解除用確認メッセージ表示
                RadioButton selCtl = GetSelRankCtl();
                // No selection here means InputCheck passed because the stored value was not an
                // empty string, so the action is a release that stores an empty string; otherwise
                // the rank name is taken from the button Name with rdo_Rank_ removed, so rdo_Rank_
                // plus a rank name yields that name.
                if (selCtl == null)
                {
                    // 確定解除
                    if (MessageBox.Show(
                        "確定されていた" + inDef.GetConfType3ConfInfo() + "を解除します。" + Environment.NewLine + "よろしいですか？",
                        ClsComLib.COM_TITLE, MessageBoxButtons.YesNo,
                        MessageBoxIcon.Question) != System.Windows.Forms.DialogResult.Yes)
                    {
                        // 処理終了
                        return;
                    }

                    // 確定用の値にも未選択を格納
                    resultRank = "";
                }
                else
                {
                    // 確定
                    if (MessageBox.Show(
                        inDef.GetConfType3ConfInfo() + "を確定します。" + Environment.NewLine + "よろしいですか？", ClsComLib.COM_TITLE, MessageBoxButtons.YesNo,
                        MessageBoxIcon.Question) != System.Windows.Forms.DialogResult.Yes)
                    {
                        // 処理終了
                        return;
                    }

                    // 確定用の値の格納
                    resultRank = selCtl.Name.Replace("rdo_Rank_", "");
                }

                // 値を確定指定されたものと共に格納
                if (!this.confValue.SetConfValue(this.confType3Key, resultRank, false))
                {
                    // 確定に失敗した場合
                    MessageBox.Show(
                        inDef.GetConfType3ConfInfo() + "の確定に失敗しました。。", ClsComLib.COM_TITLE, MessageBoxButtons.OK,
                        MessageBoxIcon.Error);

                    // 処理終了
                    return;
                }

                // 正常終了
                DialogResult = DialogResult.OK;
                // OK is returned only after both the user's Yes and a successful store; answering
                // No or a failed store leaves the form open.
                this.Close();
            }
        }

        /// <summary>
        /// 入力チェック
        /// </summary>
        /// <returns></returns>
        private bool InputCheck()
        {
            // ランク未選択のチェック
            RadioButton selCtl = GetSelRankCtl();
            // Blocks confirming only when nothing is selected and nothing is stored; with a stored
            // value, an empty selection means release.
            if (selCtl == null && this.confValue.GetConfValue(this.confType3Key) == "")
            {
                // An error box is shown and the form stays open for a new choice.
                MessageBox.Show(
                   "性能基準ランクを選択してください。", ClsComLib.COM_TITLE, MessageBoxButtons.OK,
                   MessageBoxIcon.Error);
                // The caller then returns without asking for confirmation or touching ConfValue.
                return false;
            }

            // A selection, or a stored value to release, is enough to continue.
            return true;
        }

        /// <summary>
        /// キャンセルボタン・クリックイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Btn_Cancel_Click(object sender, EventArgs e)
        {
            // 正常終了
            DialogResult = DialogResult.Cancel;
            // Closes with Cancel and leaves ConfValue as it was.
            this.Close();
        }
        #endregion

        #region 独自メソッド

        /// <summary>
        /// 選択済みのランクのコントロールを取得
        /// </summary>
        /// <returns>選択済みのランクのコントロール</returns>
        private RadioButton GetSelRankCtl()
        {
            // Null means no rank is checked.
            RadioButton ret = null;

            // Buttons are checked in rank order and the first checked one wins.
            for (int i = 0; i < this.rdo_Rank.Count(); i++)
            {
                if (this.rdo_Rank[i].Checked)
                {
                    ret = this.rdo_Rank[i];
                    // Rdo_Rank_Click keeps at most one button checked, so stopping at the first
                    // match loses nothing.
                    break;
                }
            }

            return ret;
        }
        #endregion

    }
}
