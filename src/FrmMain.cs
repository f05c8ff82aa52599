/*
 * Runs the main window, where a user fills in attribute settings and registers them into an Excel
 * record sheet. On Shown it checks the app config and reads the attribute definition workbook. It
 * then builds a one-column table in which each menu button is followed by a collapsible row
 * holding a settings control, and loads a record sheet if exactly one command-line argument names
 * one. Button rows sit at even table indexes and settings rows at odd ones, and CreateMenu,
 * AddMenuProc and MenuProc all rely on that pairing. A 1-pixel panel inside the narrow scroll
 * panel copies the menu's height, so its scrollbar drives the menu's position. A shared
 * ClsConfStatus tracks confirmed but unsaved edits, which the End button and the closing handler
 * check before letting the form close.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace ZENVATRA
{
    public partial class FrmMain : Form
    {
        /// <summary>
        /// Fixed pixel height of every menu button row. Settings rows start at 0 and get the height
        /// saved in their control's Tag when they are expanded.
        /// </summary>
        private const int MENU_ROW_HEIGHT = 50;
        /// <summary>
        /// Prefix of each generated menu button's Name. Btn_Menu_Click strips "btn_Menu_" to
        /// recover the index, so the naming in CreateMenu and the parsing there must stay in step.
        /// </summary>
        private const string MENU_BTN_NAME = "btn_Menu";

        /// <summary>
        /// Command-line arguments kept for StartupCheck. Only exactly one argument is treated as a
        /// record sheet path.
        /// </summary>
        private string[] args;
        /// <summary>
        /// Loaded in FrmMain_Shown. Its entry i always corresponds to menu button i and to settings
        /// row 2i+1.
        /// </summary>
        private ClsAttribInfo attribInfo;
        /// <summary>
        /// Created in FrmMain_Shown before the settings controls, so the Type1 and Type8 controls
        /// and the Type8 value object all receive this same instance.
        /// </summary>
        private ClsProjectInfo projectInfo;
        /// <summary>
        /// Path of the attribute definition workbook. StartupCheck resolves it against the config
        /// file's folder, and it is later passed to WriteRecSheetFile.
        /// </summary>
        private string attribInfoDefFile;
        /// <summary>
        /// Current record sheet path. An empty string means no sheet is chosen yet, and MenuProc
        /// uses that to refuse opening the Type1 panel.
        /// </summary>
        private string recSheetFile;
        /// <summary>
        /// One-column table: row 2i holds menu button i and row 2i+1 holds that entry's settings
        /// control, whose row height is 0 while collapsed.
        /// </summary>
        private UsrTableLayoutPanelDB pnl_Menu;
        /// <summary>
        /// Sizing-only panel inside pnl_Scroll. Its height copies pnl_Menu's, so pnl_Scroll shows a
        /// scrollbar whose range matches the menu.
        /// </summary>
        private Panel pnl_ScrollJoin;
        /// <summary>
        /// Menu buttons indexed like the attribute info entries. Each Tag holds a ButtonMode that
        /// decides what a click does.
        /// </summary>
        private Button[] btn_Menu;
        /// <summary>
        /// Index of the Type1 entry, recorded in CreateMenu. It stays 0 if no entry is Type1; New,
        /// Open, Save and MenuProc all read it.
        /// </summary>
        private int confType1MenuIndex;
        /// <summary>
        /// Shared with every settings control. ConfFlag marks confirmed values not yet written, and
        /// its change event runs ConfStatusChanged.
        /// </summary>
        private ClsConfStatus confStatus;
        /// <summary>
        /// Set by Btn_End_Click once the user has agreed to lose unsaved changes, so
        /// FrmMain_FormClosing does not ask the same question again.
        /// </summary>
        private bool discardChanges;

        //--------------------------------------------
        //  [メニューボタンモード]
        //--------------------------------------------
        public enum ButtonMode
        {
            /// <summary>
            /// Expandable button whose settings row is currently shown; a click collapses it.
            /// </summary>
            SubMenu_Open,
            /// <summary>
            /// Expandable button whose settings row is hidden; a click expands it once the Type1 or
            /// record sheet check passes.
            /// </summary>
            SubMenu_Close,
            /// <summary>
            /// Button that never expands. A click presses the control named "btn_SetValue" inside
            /// its settings row instead, and this enum name is the search key.
            /// </summary>
            btn_SetValue
        }

        //--------------------------------------------
        //  [コンストラクタ]
        //--------------------------------------------
        public FrmMain(string[] args)
        {
            InitializeComponent();
            // Only stores the arguments here; StartupCheck examines them later, during
            // FrmMain_Shown.
            this.args = args;
        }

        //--------------------------------------------
        //  [フォームロード]
        //--------------------------------------------
        private void FrmMain_Load(object sender, EventArgs e)
        {
            //  表題
            this.Text = ClsComLib.COM_TITLE;

            //  ボタン
            btn_New.Visible = false;
            // All four action buttons start hidden. FrmMain_Shown shows them in a layout that
            // depends on whether a record sheet argument was given.
            btn_Open.Visible = false;
            btn_Save.Visible = false;
            btn_End.Visible = false;
            //  バックアップのチェック
            chk_Back.Checked = false;
            // The backup option only applies to a sheet that already exists, so it stays hidden
            // until a sheet is read or first saved.
            chk_Back.Visible = false;

            //  初期処理中メッセージ表示
            sts_Mess.Text = ClsComLib.COM_STS_MESS_INIT_PROC;

            // バージョン表示
            System.Reflection.AssemblyName appname = System.Reflection.Assembly.GetExecutingAssembly().GetName();
            string version = appname.Version.ToString();
            version = version.Substring(0, version.LastIndexOf('.'));
            // The status bar then reads like the assembly name, two spaces, "Ver. 1.2.3".
            sts_Ver.Text = appname.Name + "  Ver. " + version;

            //  記録シートファイル名
            recSheetFile = "";

            //  確定後情報の初期化
            confStatus = new ClsConfStatus();
            // Subscribed before any settings control is built in Shown, so the Type1/Type8 linkage
            // runs for every confirmation made later.
            confStatus.ConfStatusChanged += new ClsConfStatus.ConfStatusChangeHandler(this.ConfStatusChanged);
            discardChanges = false;

        }

        //--------------------------------------------
        //  [初期表示]
        //--------------------------------------------
        private void FrmMain_Shown(object sender, EventArgs e)
        {
            //  カーソルを砂時計にする
            Cursor oldCursor = Cursor.Current;
            // The wait cursor covers config checks, workbook reading and control creation. The
            // finally block restores it on every exit, including the early returns below.
            Cursor.Current = Cursors.WaitCursor;

            //  レイアウトの一時停止
            this.SuspendLayout();

            //------------------------------------------------------
            //  [初期処理]
            //  引数：なし
            //  属性情報の定義

            try
            {
                //  設定ファイルの存在チェック
                if (!StartupCheck())
                {
                    // StartupCheck has already shown a specific message; this one only adds that
                    // the program ends. Closing here happens before any button handler is
                    // attached.
                    MessageBox.Show("初期処理でエラーが発生しました。" + Environment.NewLine + "プログラムを終了します。", ClsComLib.COM_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    //  フォーム閉じる
                    this.Close();
                    return;
                }

                //  属性情報定義ファイルの読込み
                attribInfo = new ClsAttribInfo();
                // A false result means the definitions could not be read. Without them no menu can
                // be built, so the form closes.
                if (!attribInfo.ReadAttribInfoDefFile(attribInfoDefFile))
                {
                    // The status text switches to the init error message before the dialog
                    // appears, matching the other failure branches.
                    sts_Mess.Text = ClsComLib.COM_STS_MESS_INIT_ERR;
                    MessageBox.Show("初期処理でエラーが発生しました。" + Environment.NewLine + "プログラムを終了します。", ClsComLib.COM_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    //  フォーム閉じる
                    this.Close();
                    return;
                }

                //  属性情報定義の各リストから設定値生成
                attribInfo.InitConfValue();

                //  プロジェクト情報生成
                projectInfo = new ClsProjectInfo();

                //  メニュー生成
                CreateMenu();

                //  起動時引数（記録シートファイル名）
                if (recSheetFile != "")
                {
                    //  記録シートファイルが存在する場合
                    if (File.Exists(recSheetFile))
                    {
                        //  記録シートファイルを読み込む
                        if (!attribInfo.ReadRecSheetFile(recSheetFile))
                        {
                            // A named sheet that exists but cannot be read is fatal at start-up,
                            // unlike the Open button, which only reports and returns.
                            sts_Mess.Text = ClsComLib.COM_STS_MESS_INIT_ERR;
                            MessageBox.Show("初期処理でエラーが発生しました。" + Environment.NewLine + "プログラムを終了します。", ClsComLib.COM_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            //  フォーム閉じる
                            this.Close();
                            return;
                        }

                        //  バックアップをチェックして表示
                        chk_Back.Checked = true;
                        // An existing sheet will be overwritten on save, so the backup option is
                        // shown and ticked by default. A path that does not exist yet skips this
                        // and is created on save.
                        chk_Back.Visible = true;
                    }

                    //  表題
                    this.Text = ClsComLib.COM_TITLE + "　記録ファイル名：" + Path.GetFileName(recSheetFile);

                    //  プロジェクト情報リンクファイルを読み込む
                    string linkFile = recSheetFile.Substring(0, recSheetFile.Length - ".xlsx".Length) + "_prj.txt";
                    // The project link file sits beside the sheet: the 5-character ".xlsx" is cut
                    // off and "_prj.txt" appended, so "rec.xlsx" gives "rec_prj.txt". StartupCheck
                    // has already checked the extension, so the cut is exact.
                    if (File.Exists(linkFile))
                    {
                        // The link is read only when that file exists; otherwise projectInfo keeps
                        // the state it had when it was created.
                        projectInfo.SetProjectInfoLink(linkFile);
                        if (!projectInfo.ReadProjectInfoLinkFile())
                        {
                            sts_Mess.Text = ClsComLib.COM_STS_MESS_INIT_ERR;
                            MessageBox.Show("初期処理でエラーが発生しました。" + Environment.NewLine + "プログラムを終了します。", ClsComLib.COM_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            //  フォーム閉じる
                            this.Close();
                            return;
                        }
                    }

                    //  メニュー追加処理
                    AddMenuProc();

                    //  設定情報UIパネルの表示
                    MenuProc(confType1MenuIndex);

                    //  登録ボタン、終了ボタンの表示
                    btn_Save.Visible = true;
                    // At this point MenuProc has just expanded the Type1 panel, passing its
                    // record-sheet check because a path is set. New and Open stay hidden in this
                    // mode, so the sheet cannot be switched.
                    btn_End.Visible = true;

                    //  ボタン位置
                    btn_Save.Location = new Point(btn_Save.Location.X - 220, btn_Save.Location.Y);
                    // Save and End shift 220 px left into the gap left by the hidden New and Open
                    // buttons: Save goes from 230 to 10 and End from 340 to 120. The backup
                    // checkbox moves from 455 to 235 on the next line.
                    btn_End.Location = new Point(btn_End.Location.X - 220, btn_End.Location.Y);

                    //  バックアップチェック位置
                    chk_Back.Location = new Point(chk_Back.Location.X - 220, chk_Back.Location.Y);

                }
                else
                {
                    //  メニュー追加処理
                    AddMenuProc();

                    //  新規、開くボタン、登録ボタン、終了ボタンの表示
                    btn_New.Visible = true;
                    // Without an argument the user must pick a sheet through New or Open before
                    // MenuProc lets the Type1 panel open.
                    btn_Open.Visible = true;
                    btn_Save.Visible = true;
                    btn_End.Visible = true;
                }

                //  メニューボタンイベント処理
                for (int i = 0; i < btn_Menu.Count(); i++)
                {
                    // Attached only after every settings row exists, because MenuProc reads each
                    // row control's Tag. Shown is raised only on the first display, so each button
                    // gets a single handler.
                    btn_Menu[i].Click += Btn_Menu_Click;
                }

                //  新規作成 ボタンイベント処理
                btn_New.Click += Btn_New_Click;
                //  開く ボタンイベント処理
                btn_Open.Click += Btn_Open_Click;
                //  登録 ボタンイベント処理
                btn_Save.Click += Btn_Save_Click;
                //  終了 ボタンイベント処理
                btn_End.Click += Btn_End_Click;

                //  設定値UIパネルの表示
                pnl_Menu.Visible = true;

                //  初期処理中メッセージをクリア
                sts_Mess.Text = ClsComLib.COM_STS_MESS_SET_ATTIB;

            }
            finally
            {
                // Paired with the SuspendLayout above, and it also runs after the early Close
                // returns.
                ResumeLayout();
                //  カーソルを戻す
                Cursor.Current = oldCursor;
            }

        }

        //--------------------------------------------
        //  [起動時設定ファイルの存在チェック]
        //--------------------------------------------
        private bool StartupCheck()
        {
            //  設定ファイルの存在チェック
            var confFile = AppDomain.CurrentDomain.SetupInformation.ConfigurationFile;
            // The application configuration file must exist, because the definition path is read
            // from its appSettings.
            if (!File.Exists(confFile))
            {
                //a. 属性情報の定義の設定ファイルが存在しない場合
                sts_Mess.Text = ClsComLib.COM_STS_MESS_INIT_ERR;
                MessageBox.Show("設定ファイルが存在しません。" + Environment.NewLine + Environment.NewLine +
                                "【設定ファイル】" + Environment.NewLine + confFile, ClsComLib.COM_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            //  属性情報の定義ファイルのチェック
            attribInfoDefFile = System.Configuration.ConfigurationManager.AppSettings["属性情報定義ファイル"];
            // A missing key gives null from AppSettings. An empty value passes this test but fails
            // the extension test below.
            if (attribInfoDefFile == null)
            {
                //b. 属性情報の定義ファイルが設定されていない場合
                sts_Mess.Text = ClsComLib.COM_STS_MESS_INIT_ERR;
                MessageBox.Show("設定ファイルに属性情報定義ファイルが設定されていません。" + Environment.NewLine + Environment.NewLine +
                                "【設定ファイル】" + Environment.NewLine + confFile, ClsComLib.COM_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            // The extension test is case-insensitive, so "DEF.XLSX" is accepted as well.
            if (Path.GetExtension(attribInfoDefFile).ToLower() != ".xlsx")
            {
                //c. 属性情報の定義ファイルがExcelファイル（拡張子：xlsx）以外の場合
                sts_Mess.Text = ClsComLib.COM_STS_MESS_INIT_ERR;
                MessageBox.Show("属性情報定義ファイルはExcel形式[拡張子:xlsx]のファイルを指定してください。" + Environment.NewLine + Environment.NewLine +
                                "【属性情報定義ファイル】" + Environment.NewLine + attribInfoDefFile, ClsComLib.COM_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            FileInfo fi = new FileInfo(confFile);
            // A relative setting is taken relative to the config file's folder. Path.Combine
            // returns the setting unchanged when it is already rooted.
            attribInfoDefFile = Path.Combine(fi.Directory.FullName, attribInfoDefFile);
            if (!File.Exists(attribInfoDefFile))
            {
                //d. 属性情報の定義ファイルが存在しない場合
                sts_Mess.Text = ClsComLib.COM_STS_MESS_INIT_ERR;
                MessageBox.Show("属性情報定義ファイルが存在しません。" + Environment.NewLine + Environment.NewLine +
                                "【属性情報定義ファイル】" + Environment.NewLine + attribInfoDefFile, ClsComLib.COM_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            //  起動時引数（記録シートファイル名）
            if (args.Count() == 1)
            {
                //--------------------------------------------------------
                //  [引数]
                //  引数：記録シートファイル名（フルパス or ファイル名）
                recSheetFile = args[0].Replace("\"", "");
                //  記録シートファイルのドライブ名とディレクトリ名を抽出
                string recSheetDir = Path.GetDirectoryName(recSheetFile);
                string recSheetFileName = Path.GetFileName(recSheetFile);
                //  記録シートファイルのチェック
                if (Path.GetExtension(recSheetFile).ToLower() != ".xlsx")
                {
                    //  記録シートファイルがExcelファイル（拡張子：xlsx）以外の場合
                    sts_Mess.Text = ClsComLib.COM_STS_MESS_INIT_ERR;
                    MessageBox.Show("記録シートファイルはExcel形式[拡張子:xlsx]のファイルを指定してください。", ClsComLib.COM_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                // A bare file name such as "rec.xlsx" has an empty directory part and is placed in
                // the application base directory. A relative path that includes a folder is left
                // as given.
                if (recSheetDir == "")
                {
                    //- 記録シートファイルが"ファイル名"の場合、実行ファイルの存在するディレクトリに記録シートファイルを作成
                    recSheetFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, recSheetFileName);
                }
            }

            //--------------------------------------------------------
            //正常終了
            return true;
        }

        //--------------------------------------------
        //  [フォームサイズ変更]
        //--------------------------------------------
        private void FrmMain_Resize(object sender, EventArgs e)
        {
            //  メニューパネルは初期表示（Shown）で生成する
            if (pnl_Menu != null)
            {
                // Keeps the menu table as wide as pnl_Main. pnl_Menu is null until CreateMenu runs
                // in FrmMain_Shown, and stays null when there are no entries.
                pnl_Menu.Width = pnl_Main.Width;
            }
        }

        //--------------------------------------------
        //  [フォームクローズ]
        //--------------------------------------------
        private void FrmMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            //  設定されて未登録の場合
            if (confStatus.ConfFlag && !discardChanges)
            {
                // The default button is No, so pressing Enter keeps the form open. Cancelling the
                // event stops any kind of close, including the window's close box.
                DialogResult result;
                result = MessageBox.Show("確定後の設定内容が記録シートファイルに登録されていません。" + Environment.NewLine
                                       + "終了してよろしいですか？", ClsComLib.COM_TITLE, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                if (result != DialogResult.Yes)
                {
                    e.Cancel = true;
                }
            }
         }

        //--------------------------------------------
        //  [メニュー生成]
        //--------------------------------------------
        private void CreateMenu()
        {
            //  属性情報の設定数チェック
            if (attribInfo.GetConfInfoDataCount() < 1)
            {
                // With no entries, btn_Menu and pnl_Menu stay null.
                return;
            }

            //  メニューボタン配列初期化
            btn_Menu = new Button[attribInfo.GetConfInfoDataCount()];

            //  UIパネル
            pnl_Menu = new UsrTableLayoutPanelDB();
            // Hidden while FrmMain_Shown builds its rows; it is made visible once, at the end of
            // start-up.
            pnl_Menu.Visible = false;  //  表示しない
            pnl_Menu.AutoSize = true;                           //  パネルの自動サイズ調整
            // AutoSize with GrowAndShrink lets the table's height follow the sum of its row
            // heights, which pnl_ScrollJoin then copies.
            pnl_Menu.AutoSizeMode = AutoSizeMode.GrowAndShrink; //  パネルサイズの拡大縮小調整
            pnl_Menu.CellBorderStyle = TableLayoutPanelCellBorderStyle.None;    //  枠表示なし
            pnl_Menu.ColumnCount = 1;
            // Two rows per entry: 8 entries give 16 rows, with buttons at rows 0, 2, …, 14 and
            // settings at rows 1, 3, …, 15.
            pnl_Menu.RowCount = attribInfo.GetConfInfoDataCount() * 2;   //  行数＝（ボタン＋設定UI）×件数

            //  横サイズ調整
            int w = pnl_Main.Width;
            pnl_Menu.Width = w;
            // The single column gets pnl_Main's width at creation time as an absolute size.
            pnl_Menu.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, w));

            //  メニューボタン追加
            int r = 0;
            // r advances twice per pass, once after the button is placed and once in the loop
            // header, so button i lands on row 2i.
            for (int i = 0; i < attribInfo.GetConfInfoDataCount(); r++, i++)
            {
                // Menu position i always matches attribInfo entry i, the link every other method
                // in this class depends on.
                ClsConfInfoData data = attribInfo.GetConfInfoData(i);

                //  ボタンを作成する
                btn_Menu[i] = new Button();
                // The name ends in the zero-based index, for example "btn_Menu_2", which
                // Btn_Menu_Click parses back. The visible text uses the one-based number, "3．"
                // plus the entry's ConfInfo.
                btn_Menu[i].Name = MENU_BTN_NAME + "_" + i.ToString();
                btn_Menu[i].Text = (i + 1).ToString() + "．" + data.ConfInfo;
                btn_Menu[i].Font = new Font("MS UI Gothic", 11.25F);
                btn_Menu[i].Padding = new Padding(12, 0, 12, 0); // Left, Top, Right, Bottom
                btn_Menu[i].TextAlign = ContentAlignment.MiddleLeft;
                btn_Menu[i].ImageAlign = ContentAlignment.MiddleRight;
                // Anchoring all four sides stretches the button over its 50 px cell.
                btn_Menu[i].Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
                //  行スタイルにCell分の隙間を追加して追加
                pnl_Menu.RowStyles.Add(new RowStyle(SizeType.Absolute, MENU_ROW_HEIGHT));
                //　パネルにコントロールを追加
                pnl_Menu.Controls.Add(btn_Menu[i], 0, r);
                r++;

                //  設定タイプのチェック
                switch (data.ConfType)
                {
                // Types 1 to 3 get a down-arrow image and start collapsed. Every case also adds a
                // zero-height style for the settings row that AddMenuProc fills.
                case ClsComLib.ConfType.Type1:
                //  調査位置情報
                    btn_Menu[i].Image = Properties.Resources.ImgDown;
                    // SubMenu_Close marks the entry as expandable and currently collapsed. If
                    // several entries are Type1, the index recorded just after this is the last
                    // one seen.
                    btn_Menu[i].Tag = FrmMain.ButtonMode.SubMenu_Close;
                    //  行スタイルにCell分の隙間を追加して追加
                    pnl_Menu.RowStyles.Add(new RowStyle(SizeType.Absolute, 0));
                    //  調査位置情報のメニュー位置
                    confType1MenuIndex = i;
                    break;

                case ClsComLib.ConfType.Type2:
                //  調査位置
                    btn_Menu[i].Image = Properties.Resources.ImgDown;
                    btn_Menu[i].Tag = FrmMain.ButtonMode.SubMenu_Close;
                    //  行スタイルにCell分の隙間を追加して追加
                    pnl_Menu.RowStyles.Add(new RowStyle(SizeType.Absolute, 0));
                    break;

                case ClsComLib.ConfType.Type3:
                //  基準点
                    btn_Menu[i].Image = Properties.Resources.ImgDown;
                    btn_Menu[i].Tag = FrmMain.ButtonMode.SubMenu_Close;
                    //  行スタイルにCell分の隙間を追加して追加
                    pnl_Menu.RowStyles.Add(new RowStyle(SizeType.Absolute, 0));
                    break;

                // Types 4 to 8 have no arrow. Their ButtonMode makes a click press the settings
                // control's own btn_SetValue button instead of expanding the row.
                case ClsComLib.ConfType.Type4:
                //  標高
                    btn_Menu[i].Tag = FrmMain.ButtonMode.btn_SetValue;
                    //  行スタイルにCell分の隙間を追加して追加
                    pnl_Menu.RowStyles.Add(new RowStyle(SizeType.Absolute, 0));
                    break;

                case ClsComLib.ConfType.Type5:
                //  局所座標系と世界座標系の関係
                    btn_Menu[i].Tag = FrmMain.ButtonMode.btn_SetValue;
                    //  行スタイルにCell分の隙間を追加して追加
                    pnl_Menu.RowStyles.Add(new RowStyle(SizeType.Absolute, 0));
                    break;

                case ClsComLib.ConfType.Type6:
                //  地質工学的要求仕様取得箇所情報
                    btn_Menu[i].Tag = FrmMain.ButtonMode.btn_SetValue;
                    //  行スタイルにCell分の隙間を追加して追加
                    pnl_Menu.RowStyles.Add(new RowStyle(SizeType.Absolute, 0));
                    break;

                case ClsComLib.ConfType.Type7:
                //  調査・解析機関情報
                    btn_Menu[i].Tag = FrmMain.ButtonMode.btn_SetValue;
                    //  行スタイルにCell分の隙間を追加して追加
                    pnl_Menu.RowStyles.Add(new RowStyle(SizeType.Absolute, 0));
                    break;

                case ClsComLib.ConfType.Type8:
                //  プロジェクト情報
                    btn_Menu[i].Tag = FrmMain.ButtonMode.btn_SetValue;
                    //  行スタイルにCell分の隙間を追加して追加
                    pnl_Menu.RowStyles.Add(new RowStyle(SizeType.Absolute, 0));
                    break;
                }

            }

            // The menu starts at the top-left of pnl_Main; Pnl_Scroll_Paint later moves it to
            // follow the scroll position.
            pnl_Menu.Location = new Point(0, 0);
            pnl_Menu.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            pnl_Main.Controls.Add(pnl_Menu);

            // 結合するためだけの Panel
            pnl_ScrollJoin = new Panel();
            pnl_ScrollJoin.Location = new Point(0, 0);
            pnl_ScrollJoin.AutoSize = true;
            pnl_ScrollJoin.Width = 1;             // 幅は1ピクセルあればいいので 1 固定にしています
            // Copying the menu's height makes pnl_Scroll's AutoScroll range match the menu, and
            // MenuProc copies it again whenever a row opens or closes.
            pnl_ScrollJoin.Height = pnl_Menu.Height;
            // Scrolling pnl_Scroll moves pnl_ScrollJoin to a negative Y and repaints it. The paint
            // handler then moves pnl_Menu to that same Location, so the menu scrolls in step.
            pnl_Scroll.Controls.Add(pnl_ScrollJoin);

            //  メニューパネルを、結合した Panel のLocation 位置に描画
            pnl_ScrollJoin.Paint += new PaintEventHandler(this.Pnl_Scroll_Paint);

            //  マウスホイール
            pnl_Menu.MouseWheel += new MouseEventHandler(this.Pnl_Menu_MouseWheel);

        }

        //--------------------------------------------
        //  [メニュー追加処理]
        //--------------------------------------------
        private void AddMenuProc()
        {
            //  属性情報の設定チェック
            if (attribInfo.GetConfInfoDataCount() < 1)
            {
                // Without entries btn_Menu is null, so the loop below must not run.
                return;
            }

            int r = 0;
            // Unlike CreateMenu, r is bumped at the start of each pass, so entry i works on
            // settings row 2i+1. The header's r++ then steps over the next button row.
            for (int i = 0; i < attribInfo.GetConfInfoDataCount(); r++, i++)
            {
                ClsConfInfoData data = attribInfo.GetConfInfoData(i);
                r++;

                //  ボタンモードのチェック
                if (btn_Menu[i].Tag != null && ((FrmMain.ButtonMode)btn_Menu[i].Tag == FrmMain.ButtonMode.SubMenu_Open))
                {
                    // An expanded row is collapsed first, so every rebuild after New or Open
                    // starts with all panels closed and the arrows pointing down.
                    btn_Menu[i].Image = Properties.Resources.ImgDown;
                    btn_Menu[i].Tag = FrmMain.ButtonMode.SubMenu_Close;
                    //  行スタイルにCell分の隙間を追加して追加
                    pnl_Menu.RowStyles[r].Height = 0;
                }

                // Only the variables that belong to the current entry's ConfType get assigned in
                // the switch below.
                ClsConfType1_2InDef confType1_2_InDef;
                ClsConfType3InDef confType3_InDef;
                ClsConfType4InDef confType4_InDef;
                ClsConfType5InDef confType5_InDef;
                ClsConfType6InDef confType6_InDef;
                ClsConfType7InDef confType7_InDef;
                ClsConfType8InDef confType8_InDef;
                ClsConfType1ConfValue confType1_ConfValue;
                ClsConfType2ConfValue confType2_ConfValue;
                ClsConfType3ConfValue confType3_ConfValue;
                ClsConfType4ConfValue confType4_ConfValue;
                ClsConfType5ConfValue confType5_ConfValue;
                ClsConfType6ConfValue confType6_ConfValue;
                ClsConfType7ConfValue confType7_ConfValue;
                ClsConfType8ConfValue confType8_ConfValue;
                ClsConfType2ConfValue confType2_1ConfValue;
                ClsConfType2ConfValue confType2_2ConfValue;
                UsrConfType1 usrConfType1;
                UsrConfType2 usrConfType2;
                UsrConfType3 usrConfType3;
                UsrConfType4 usrConfType4;
                UsrConfType5 usrConfType5;
                UsrConfType6 usrConfType6;
                UsrConfType7 usrConfType7;
                UsrConfType8 usrConfType8;
                int rowHeight;

                //  既存の設定UIを削除する
                Control conLayout = pnl_Menu.GetControlFromPosition(0, r);
                // The old settings control in this cell is removed and disposed before the new one
                // is added to the same cell.
                if (conLayout != null)
                {
                    pnl_Menu.Controls.Remove(conLayout);
                    conLayout.Dispose();
                }

                //  設定定義の設定値生成
                switch (data.ConfType)
                {
                case ClsComLib.ConfType.Type1:
                    //  調査位置情報
                    confType1_2_InDef = (ClsConfType1_2InDef)data.InDefObj;
                    confType1_ConfValue = (ClsConfType1ConfValue)data.ConfValueObj;
                    // The Type1, Type2 and Type6 value objects receive the current sheet path
                    // before their control is built.
                    confType1_ConfValue.RecSheetFile = this.recSheetFile;
                    usrConfType1 = new UsrConfType1(data.Explanation, confType1_2_InDef, confType1_ConfValue, confStatus, projectInfo);
                    // The control's own height is captured before it sits in a zero-height row,
                    // then stored in its Tag so MenuProc can restore it on expand.
                    rowHeight = usrConfType1.Height;
                    usrConfType1.Anchor = AnchorStyles.Left | AnchorStyles.Right;
                    // Settings controls start disabled while collapsed; MenuProc enables a control
                    // when its row opens.
                    usrConfType1.Enabled = false;
                    pnl_Menu.Controls.Add(usrConfType1, 0, r);
                    pnl_Menu.GetControlFromPosition(0, r).Tag = rowHeight;
                    break;

                case ClsComLib.ConfType.Type2:
                    //  調査位置
                    confType1_2_InDef = (ClsConfType1_2InDef)data.InDefObj;
                    confType2_ConfValue = (ClsConfType2ConfValue)data.ConfValueObj;
                    confType2_ConfValue.RecSheetFile = this.recSheetFile;
                    // Type2's control is also given the Type1 and Type5 value objects, looked up
                    // by fixed ids through attribInfo.
                    confType1_ConfValue = (ClsConfType1ConfValue)attribInfo.GetConfValue(ClsComLib.COM_TYPE1_CONF_ID);
                    confType5_ConfValue = (ClsConfType5ConfValue)attribInfo.GetConfValue(ClsComLib.COM_TYPE5_CONF_ID);
                    usrConfType2 = new UsrConfType2(data.Explanation, confType1_2_InDef, confType2_ConfValue, confType1_ConfValue, confType5_ConfValue, confStatus);
                    rowHeight = usrConfType2.Height;
                    usrConfType2.Anchor = AnchorStyles.Left | AnchorStyles.Right;
                    usrConfType2.Enabled = false;
                    pnl_Menu.RowStyles.Add(new RowStyle(SizeType.Absolute, 0));
                    pnl_Menu.Controls.Add(usrConfType2, 0, r);
                    pnl_Menu.GetControlFromPosition(0, r).Tag = rowHeight;
                    break;

                case ClsComLib.ConfType.Type3:
                    //  基準点
                    confType3_InDef = (ClsConfType3InDef)data.InDefObj;
                    confType3_ConfValue = (ClsConfType3ConfValue)data.ConfValueObj;
                    // Types 3, 4, 6 and 7 take only the explanation, their definition, their value
                    // object and confStatus.
                    usrConfType3 = new UsrConfType3(data.Explanation, confType3_InDef, confType3_ConfValue, confStatus);
                    rowHeight = usrConfType3.Height;
                    usrConfType3.Anchor = AnchorStyles.Left | AnchorStyles.Right;
                    usrConfType3.Enabled = false;
                    pnl_Menu.Controls.Add(usrConfType3, 0, r);
                    pnl_Menu.GetControlFromPosition(0, r).Tag = rowHeight;
                    break;

                case ClsComLib.ConfType.Type4:
                //  標高
                    confType4_InDef = (ClsConfType4InDef)data.InDefObj;
                    confType4_ConfValue = (ClsConfType4ConfValue)data.ConfValueObj;
                    usrConfType4 = new UsrConfType4(data.Explanation, confType4_InDef, confType4_ConfValue, confStatus);
                    rowHeight = usrConfType4.Height;
                    usrConfType4.Anchor = AnchorStyles.Left | AnchorStyles.Right;
                    usrConfType4.Enabled = false;
                    pnl_Menu.Controls.Add(usrConfType4, 0, r);
                    pnl_Menu.GetControlFromPosition(0, r).Tag = rowHeight;
                    break;

                case ClsComLib.ConfType.Type5:
                    //  局所座標系と世界座標系の関係
                    confType5_InDef = (ClsConfType5InDef)data.InDefObj;
                    confType5_ConfValue = (ClsConfType5ConfValue)data.ConfValueObj;
                    // Type5's control in turn receives two Type2 value objects, fetched by their
                    // own ids.
                    confType2_1ConfValue = (ClsConfType2ConfValue)attribInfo.GetConfValue(ClsComLib.COM_TYPE2_1_CONF_ID);
                    confType2_2ConfValue = (ClsConfType2ConfValue)attribInfo.GetConfValue(ClsComLib.COM_TYPE2_2_CONF_ID);
                    usrConfType5 = new UsrConfType5(data.Explanation, confType5_InDef, confType5_ConfValue, confType2_1ConfValue, confType2_2ConfValue, confStatus);
                    rowHeight = usrConfType5.Height;
                    usrConfType5.Anchor = AnchorStyles.Left | AnchorStyles.Right;
                    usrConfType5.Enabled = false;
                    pnl_Menu.Controls.Add(usrConfType5, 0, r);
                    pnl_Menu.GetControlFromPosition(0, r).Tag = rowHeight;
                    break;

                case ClsComLib.ConfType.Type6:
                    //  地質工学的要求仕様取得箇所情報
                    confType6_InDef = (ClsConfType6InDef)data.InDefObj;
                    confType6_ConfValue = (ClsConfType6ConfValue)data.ConfValueObj;
                    confType6_ConfValue.RecSheetFile = this.recSheetFile;
                    usrConfType6 = new UsrConfType6(data.Explanation, confType6_InDef, confType6_ConfValue, confStatus);
                    rowHeight = usrConfType6.Height;
                    usrConfType6.Anchor = AnchorStyles.Left | AnchorStyles.Right;
                    usrConfType6.Enabled = false;
                    pnl_Menu.Controls.Add(usrConfType6, 0, r);
                    pnl_Menu.GetControlFromPosition(0, r).Tag = rowHeight;
                    break;

                case ClsComLib.ConfType.Type7:
                    //  調査・解析機関情報
                    confType7_InDef = (ClsConfType7InDef)data.InDefObj;
                    confType7_ConfValue = (ClsConfType7ConfValue)data.ConfValueObj;
                    usrConfType7 = new UsrConfType7(data.Explanation, confType7_InDef, confType7_ConfValue, confStatus);
                    rowHeight = usrConfType7.Height;
                    usrConfType7.Anchor = AnchorStyles.Left | AnchorStyles.Right;
                    usrConfType7.Enabled = false;
                    pnl_Menu.Controls.Add(usrConfType7, 0, r);
                    pnl_Menu.GetControlFromPosition(0, r).Tag = rowHeight;
                    break;

                case ClsComLib.ConfType.Type8:
                    //  プロジェクト情報
                    confType8_InDef = (ClsConfType8InDef)data.InDefObj;
                    confType8_ConfValue = (ClsConfType8ConfValue)data.ConfValueObj;
                    // The Type8 value object and its control share the form's projectInfo, which
                    // FrmMain_Shown may have filled from the "_prj.txt" link file.
                    confType8_ConfValue.ProjectInfo = projectInfo;
                    usrConfType8 = new UsrConfType8(data.Explanation, confType8_InDef, confType8_ConfValue, confStatus, projectInfo);
                    rowHeight = usrConfType8.Height;
                    usrConfType8.Anchor = AnchorStyles.Left | AnchorStyles.Right;
                    usrConfType8.Enabled = false;
                    pnl_Menu.Controls.Add(usrConfType8, 0, r);
                    pnl_Menu.GetControlFromPosition(0, r).Tag = rowHeight;
                    break;
                }
            }
        }

        //--------------------------------------------
        //  [ボタンクリック]
        //--------------------------------------------
        private void Btn_Menu_Click(object sender, EventArgs e)
        {
            // Only menu buttons are wired to this handler, so sender is a Button.
            Button btn = (Button)sender;
            int menuIndex;

            //  メニュー位置の取得
            if (!int.TryParse(btn.Name.Replace(MENU_BTN_NAME + "_", ""), out menuIndex))
            {
                // A name without a numeric suffix is ignored. "btn_Menu_5" minus the prefix leaves
                // "5", which parses to index 5.
                return;
            }

            //  メニュー処理
            MenuProc(menuIndex);
        }

        //--------------------------------------------
        //  [メニュー処理]
        //--------------------------------------------
        private void MenuProc(int menuIndex)
        {
            // Settings row for the entry: index 3 maps to row 7, just below button row 6.
            int r = menuIndex * 2 + 1;
            // Reads the height saved by AddMenuProc. The cast relies on that method having already
            // placed a control with an int Tag in this row.
            int rowHeight = (int)pnl_Menu.GetControlFromPosition(0, r).Tag;

            //  ボタンモードのチェック
            if ((FrmMain.ButtonMode)btn_Menu[menuIndex].Tag == ButtonMode.SubMenu_Open)
            {
                // Collapsing sets the arrow back down, the row height to 0, and disables the
                // control.
                btn_Menu[menuIndex].Image = Properties.Resources.ImgDown;
                btn_Menu[menuIndex].Tag = FrmMain.ButtonMode.SubMenu_Close;
                //  行スタイルにCell分の隙間を追加して追加
                pnl_Menu.RowStyles[r].Height = 0;
                pnl_Menu.GetControlFromPosition(0, r).Enabled = false;
            }
            else
            {
                //  調査位置情報以外はチェック
                if (menuIndex != confType1MenuIndex)
                {
                    //  調査位置情報が未設定の場合は処理中断
                    ClsConfInfoData confType1Data = attribInfo.GetConfInfoData(confType1MenuIndex);
                    // Every entry other than Type1 is blocked until the Type1 value reports itself
                    // set, whether the click would expand the row or trigger btn_SetValue.
                    if (!((ClsConfType1ConfValue)confType1Data.ConfValueObj).GetSetStatus())
                    {
                        MessageBox.Show(confType1Data.ConfInfo + "が設定されていません。", ClsComLib.COM_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                }
                else
                {
                    //  起動時引数（記録シートファイル名）
                    if (recSheetFile == "")
                    {
                        // Type1 itself first needs a record sheet path, chosen by New, Open or the
                        // start-up argument.
                        MessageBox.Show("記録シートファイルが指定されていません。" + Environment.NewLine + "「新規作成」又は「開く」にて記録シートファイルを指定してください。", ClsComLib.COM_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                }

                //  ボタンモードのチェック
                if ((FrmMain.ButtonMode)btn_Menu[menuIndex].Tag == ButtonMode.SubMenu_Close)
                {
                    // Expanding sets the arrow up, restores the row height from the Tag, and
                    // enables the control.
                    btn_Menu[menuIndex].Image = Properties.Resources.ImgUp;
                    btn_Menu[menuIndex].Tag = FrmMain.ButtonMode.SubMenu_Open;
                    //  パネル取得
                    pnl_Menu.RowStyles[r].Height = rowHeight;
                    pnl_Menu.GetControlFromPosition(0, r).Enabled = true;
                }
                else
                {
                    //  ボタンを設定値取込み（後に取消す）
                    Control conLayout = pnl_Menu.GetControlFromPosition(0, r);
                    // The control is enabled only around the click and disabled again afterwards,
                    // and its row stays at height 0 throughout.
                    conLayout.Enabled = true;
                    // ButtonMode.btn_SetValue.ToString() gives "btn_SetValue", which is searched
                    // for by control Name through all nested children.
                    Control[] usrConfType = conLayout.Controls.Find(FrmMain.ButtonMode.btn_SetValue.ToString(), true);
                    if (usrConfType.Count() >= 0)
                    {
                        Button buttons = (Button)usrConfType[0];
                        // The first match is cast to Button, and PerformClick runs its Click
                        // handlers inside the settings control as if the user had pressed it.
                        buttons.PerformClick();
                    }
                    conLayout.Enabled = false;
                }
            }

            //  結合用パネルの高さを変更
            pnl_ScrollJoin.Height = pnl_Menu.Height;

        }

        //--------------------------------------------
        //  [確定後情報]
        //--------------------------------------------
        private void ConfStatusChanged(object sender, ClsConfStatusEventArgs e)
        {
            // Raised by confStatus when a settings control confirms. It keeps the Type1 and Type8
            // value objects in step: Type1 pushes into Type8, and Type8 pushes back into Type1.
            if (e.ConfType == ClsComLib.ConfType.Type1)
            {
                //  調査位置情報
                ClsConfType1ConfValue type1Value = (ClsConfType1ConfValue)attribInfo.GetConfValue(ClsComLib.ConfType.Type1);
                ClsConfType8ConfValue type8Value = (ClsConfType8ConfValue)attribInfo.GetConfValue(ClsComLib.ConfType.Type8);
                // Both value objects must be found; otherwise nothing is linked.
                if (type1Value != null & type8Value != null)
                {
                    //  確定後の使用地区をプロジェクト情報に設定する
                    type8Value.LinkFromType1Value(type1Value);
                }
            }
            else if (e.ConfType == ClsComLib.ConfType.Type8)
            {
                //  プロジェクト情報
                ClsConfType1ConfValue type1Value = (ClsConfType1ConfValue)attribInfo.GetConfValue(ClsComLib.ConfType.Type1);
                ClsConfType8ConfValue type8Value = (ClsConfType8ConfValue)attribInfo.GetConfValue(ClsComLib.ConfType.Type8);
                if (type1Value != null & type8Value != null)
                {
                    //  確定後のプロジェクト名に、プロジェクト情報の使用地区を設定する
                    type8Value.LinkToType1Value(type1Value);
                }
            }
        }

        //--------------------------------------------
        //  [新規作成ボタンクリック]
        //--------------------------------------------
        private void Btn_New_Click(object sender, EventArgs e)
        {
            //  入力中チェック
            if (((ClsConfType1ConfValue)attribInfo.GetConfInfoData(confType1MenuIndex).ConfValueObj).GetSetStatus())
            {
                // Existing work is judged only by whether the Type1 value is set. If it is, the
                // user must agree to discard it before a new sheet is chosen.
                if (MessageBox.Show("設定中の内容が破棄されますが、よろしいですか？", ClsComLib.COM_TITLE,
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                {
                    return;
                }
            }

            //  ファイル選択
            const string DIALOG_TITLE = "新規に作成する記録シートファイルを指定してください";
            const string FILTER = "Excelファイル(*.xlsx)|*.xlsx";
            const int FILTER_INDEX = 1;
            string selFilePath = "";
            // The file dialog is opened through ClsComLib.SelFile with filter index 1, the only
            // filter, and selFilePath receives the chosen path.
            if (ClsComLib.SelFile(DIALOG_TITLE, FILTER, FILTER_INDEX, ref selFilePath, false) == DialogResult.OK)
            {
                //  ファイルのチェック
                if (Path.GetExtension(selFilePath).ToLower() != ".xlsx")
                {
                    MessageBox.Show("記録シートファイルはExcelファイル(*.xlsx)を指定してください。", ClsComLib.COM_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                // New only accepts a file name that does not exist yet, so this path does not
                // overwrite an existing sheet. Because there is nothing to back up, the backup
                // option is then hidden.
                if (File.Exists(selFilePath))
                {
                    MessageBox.Show("指定されたファイル名 ( " + Path.GetFileName(selFilePath) + " ) は既に存在します。" + Environment.NewLine +
                        "別のファイル名を指定してください。", ClsComLib.COM_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                //  バックアップクリア
                chk_Back.Checked = false;
                //  バックアップチェック非表示
                chk_Back.Visible = false;

                //  記録シートファイルの表示更新
                recSheetFile = selFilePath;

                //  表題
                this.Text = ClsComLib.COM_TITLE + "　記録シートファイル：" + Path.GetFileName(recSheetFile);

                //  設定データの初期化
                attribInfo.InitConfValue();

                //  メニュー追加処理
                AddMenuProc();

                //  設定情報UIパネルの表示
                MenuProc(confType1MenuIndex);

                //  確定後情報をクリア
                confStatus.ConfFlag = false;
                // confStatus is cleared after the rebuild, so the fresh values do not count as
                // unsaved changes at close.
                confStatus.ConfType = ClsComLib.ConfType.None;
            }
        }

        //--------------------------------------------
        //  [開くボタンクリック]
        //--------------------------------------------
        private void Btn_Open_Click(object sender, EventArgs e)
        {
            //  入力中チェック
            if (((ClsConfType1ConfValue)attribInfo.GetConfInfoData(confType1MenuIndex).ConfValueObj).GetSetStatus())
            {
                if (MessageBox.Show("設定中の内容が破棄されますが、よろしいですか？", ClsComLib.COM_TITLE,
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                {
                    return;
                }
            }

            //  ファイル選択
            const string DIALOG_TITLE = "修正する記録シートファイルを指定してください";
            const string FILTER = "Excelファイル(*.xlsx)|*.xlsx";
            const int FILTER_INDEX = 1;
            string selFilePath = "";

            if (ClsComLib.SelFile(DIALOG_TITLE, FILTER, FILTER_INDEX, ref selFilePath, false) == DialogResult.OK)
            {
                //  ファイルのチェック
                if (Path.GetExtension(selFilePath).ToLower() != ".xlsx")
                {
                    MessageBox.Show("記録シートファイルはExcelファイル(*.xlsx)を指定してください。", ClsComLib.COM_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                // Open requires an existing file, the opposite of New's check.
                if (!File.Exists(selFilePath))
                {
                    MessageBox.Show("指定されたファイル ( " + Path.GetFileName(selFilePath) + " ) が見つかりません。" + Environment.NewLine +
                        "ファイル名を確認してください。", ClsComLib.COM_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                //  設定データの初期化
                attribInfo.InitConfValue();

                //  記録シートファイルを読み込む
                if (!attribInfo.ReadRecSheetFile(selFilePath))
                {
                    // InitConfValue has already reset the values. On a read failure the earlier
                    // recSheetFile and title stay as they were.
                    sts_Mess.Text = ClsComLib.COM_STS_MESS_INIT_ERR;
                    MessageBox.Show("初期処理でエラーが発生しました。", ClsComLib.COM_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                //  バックアップをチェックして表示
                chk_Back.Checked = true;
                chk_Back.Visible = true;

                //  起動時引数（記録シートファイル名）記録シートファイルの表示更新
                recSheetFile = selFilePath;

                //  初期処理中メッセージをクリア
                sts_Mess.Text = ClsComLib.COM_STS_MESS_SET_ATTIB;
                //  表題
                this.Text = ClsComLib.COM_TITLE + "　記録シートファイル：" + Path.GetFileName(recSheetFile);

                //  メニュー追加処理
                AddMenuProc();

                //  設定情報UIパネルの表示
                MenuProc(confType1MenuIndex);

                //  確定後情報をクリア
                confStatus.ConfFlag = false;
                // As with New, confStatus is cleared, so the loaded values are not treated as
                // unsaved.
                confStatus.ConfType = ClsComLib.ConfType.None;
            }
        }

        //--------------------------------------------
        //  [登録ボタンクリック]
        //--------------------------------------------
        private void Btn_Save_Click(object sender, EventArgs e)
        {
            //  必須項目の設定チェック（調査位置情報）
            ClsConfInfoData confType1Data = attribInfo.GetConfInfoData(confType1MenuIndex);
            // Type1 is mandatory; if it is not set, nothing is written.
            if (!((ClsConfType1ConfValue)confType1Data.ConfValueObj).GetSetStatus())
            {
                //- 未設定の場合は処理中止
                MessageBox.Show(confType1Data.ConfInfo + "が設定されていません。",
                    ClsComLib.COM_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            if (MessageBox.Show("設定内容を記録シートファイルに登録します。" + Environment.NewLine +
                "よろしいですか？", ClsComLib.COM_TITLE, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
            {
                return;
            }

            //  画面を使用不可にする
            pnl_Main.Enabled = false;
            // Every interactive control is disabled while the backup and the write run on the UI
            // thread.
            pnl_Scroll.Enabled = false;
            btn_New.Enabled = false;
            btn_Open.Enabled = false;
            btn_Save.Enabled = false;
            btn_End.Enabled = false;
            chk_Back.Enabled = false;
            //  カーソルを砂時計にする
            Cursor oldCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;

            //  バックアップチェック
            if (chk_Back.Checked && File.Exists(recSheetFile))
            {
                //  記録シートが既存の場合、バックアップを作成
                try
                {
                    // A backup is made only when the box is ticked and the sheet already exists on
                    // disk.
                    sts_Mess.Text = ClsComLib.COM_STS_MESS_SAVE_BACK;
                    string recSheetDir = Path.GetDirectoryName(recSheetFile);
                    string recSheetFileName = Path.GetFileNameWithoutExtension(recSheetFile);
                    string recSheetExt = Path.GetExtension(recSheetFile);
                    string dateTime = DateTime.Now.ToString("yyyyMMddHHmmssfff");
                    // The copy sits beside the sheet, named with "_" and a 17-digit
                    // yyyyMMddHHmmssfff timestamp before the extension. File.Copy throws if that
                    // name already exists.
                    string filePath = Path.Combine(recSheetDir, recSheetFileName + "_" + dateTime + recSheetExt);
                    File.Copy(recSheetFile, filePath);
                }
                catch (System.Exception ex)
                {
                    // A failed backup stops the save and re-enables the controls, so the sheet is
                    // not written without its backup.
                    sts_Mess.Text = ClsComLib.COM_STS_MESS_SAVE_BACK_ERR;
                    MessageBox.Show(ex.Message, ClsComLib.COM_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    //  画面を使用可にする
                    pnl_Main.Enabled = true;
                    pnl_Scroll.Enabled = true;
                    btn_New.Enabled = true;
                    btn_Open.Enabled = true;
                    btn_Save.Enabled = true;
                    btn_End.Enabled = true;
                    chk_Back.Enabled = true;
                    return;
                }
            }

            //  記録シートファイルに書込み
            if (attribInfo.WriteRecSheetFile(sts_Mess, confType1MenuIndex, attribInfoDefFile, recSheetFile))
            {
                //  バックアップチェック表示
                if (!chk_Back.Visible)
                {
                    // WriteRecSheetFile gets the status label, the Type1 index and the definition
                    // path, and returns true on success. After the first save of a new sheet the
                    // file exists, so the backup option is shown ticked for the next save.
                    chk_Back.Checked = true;
                    chk_Back.Visible = true;
                }

                MessageBox.Show("記録シートファイルに登録しました。", ClsComLib.COM_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

            //  画面を使用可にする
            pnl_Main.Enabled = true;
            // The controls are re-enabled whether or not the write succeeded.
            pnl_Scroll.Enabled = true;
            btn_New.Enabled = true;
            btn_Open.Enabled = true;
            btn_Save.Enabled = true;
            btn_End.Enabled = true;
            chk_Back.Enabled = true;

            //  メッセージ表示
            sts_Mess.Text = ClsComLib.COM_STS_MESS_SET_ATTIB;

            //  確定後情報をクリア
            confStatus.ConfFlag = false;
            // confStatus is cleared after every write attempt that reaches this point.
            confStatus.ConfType = ClsComLib.ConfType.None;

            //  カーソルを戻す
            Cursor.Current = oldCursor;
        }

        //--------------------------------------------
        //  [終了ボタンクリック]
        //--------------------------------------------
        private void Btn_End_Click(object sender, EventArgs e)
        {
            //  設定されて未登録の場合
            if (confStatus.ConfFlag)
            {
                // Same question as FrmMain_FormClosing. Answering Yes sets discardChanges, so
                // Close below does not ask again.
                DialogResult result;
                result = MessageBox.Show("確定後の設定内容が記録シートファイルに登録されていません。" + Environment.NewLine
                                       + "終了してよろしいですか？", ClsComLib.COM_TITLE, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                if (result != DialogResult.Yes)
                {
                    return;
                }

                //  廃棄変更を許す（FrmMain_FormClosingのダイアログを表示しない）
                discardChanges = true;
            }

            // Close raises FormClosing, which asks only when ConfFlag is set and discardChanges is
            // not.
            Close();
        }

        //--------------------------------------------
        //  [スクロールパネルペイントイベント]
        //--------------------------------------------
        private void Pnl_Scroll_Paint(object sender, PaintEventArgs e)
        {
            // pnl_Menu を、結合用パネルの Location の位置に移動
            pnl_Menu.Location = pnl_ScrollJoin.Location;
        }

        //--------------------------------------------
        //  [メニューパネルイベントハンドラ]
        //--------------------------------------------
        private void Pnl_Menu_MouseWheel(object sender, MouseEventArgs e)
        {
            // e.Delta ホイールの回転割合 120単位
            // SystemInformation.MouseWheelScrollLines  ホイールの回転単位
            // 1回につき何行分スクロールするか（デフォルトは3行分）
            int wheelScroll = e.Delta * SystemInformation.MouseWheelScrollLines / 120 * 20;
            // With Delta 120 and 3 lines, the step is 120*3/120*20 = 60 px, and Delta -120 gives
            // -60. A small Delta such as 30 gives 90/120 = 0 after integer division, and then
            // nothing scrolls.
            if (wheelScroll != 0)
            {
                //現在のスクロール位置を取得する
                Point p = pnl_Scroll.AutoScrollPosition;
                //上に回転しても下に回転しても、スクロールが 0 以上にならないように制御する
                int y = p.Y + wheelScroll;
                // AutoScrollPosition reads back as negative values, so clamping y at 0 stops
                // scrolling past the top. From Y -30, a +60 step gives 30, which is clamped to 0;
                // from -100, a -60 step gives -160, which is set as 160.
                if (y > 0) y = 0;
                //正の値にしておく（AutoScrollPosition には正の値で設定する）
                Point newPoint = new Point(Math.Abs(p.X), Math.Abs(y));
                //新しいスクロール位置をセットする
                pnl_Scroll.AutoScrollPosition = newPoint;
            }
        }
    }
}
