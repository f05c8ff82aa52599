/*
 * Builds in code a two-column entry sheet of seventeen numbered items, whose header texts come
 * from the ClsConfType5InDef passed to the constructor, and moves values between its controls and
 * a ClsConfType5ConfValueData object. The constructor lays out the labels, panels, text boxes,
 * radio buttons and image area through CreateInputItem and the Create* helpers. SetValue fills the
 * controls, CheckValue normalizes and checks them in place, and GetValue reads them back into a
 * new data object. Date and number boxes are also checked by their own Validating handlers when
 * focus leaves them. Enter handlers and failed checks record a control in currentCtl, so
 * SetCurrentCtlFocus can put focus back there. The model image is kept at full size in
 * modelOverview while the PictureBox shows a copy scaled to fit.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Microsoft.VisualBasic;

namespace ZENVATRA
{
    public partial class UsrConfType5SetValue : UserControl
    {
        // 該当アイテム行定義
        private const int ITEM_ROW_HEIGHT = 25;
        // 見出し１項目列幅定義
        private const int ITEM_HEADER_COL_WIDTH = 125;
        // 設定値領域１項目列幅定義
        private const int ITEM_DATA_COL_WIDTH = 270;
        // 項目間余白定義
        private const int ITEM_SPACING = 2;
        // 間列余白定義
        private const int GROUP_SPACING_COL = 20;
        // 間行余白定義
        private const int GROUP_SPACING_ROW = 20;
        // ０７の行高定義
        private const int ITEM_DATA7_ROW_HEIGHT = 540;
        // 1７の行高定義
        private const int ITEM_DATA17_ROW_HEIGHT = 250;
        // メッセージボックスの表題
        private const string MESSAGE_CAPTION = ClsComLib.COM_TITLE;
        // シート定義
        private ClsConfType5InDef inDef;

        // 見出し色定義
        private static readonly Color ITEM_HEADER_FORE_COLOR = Color.Black;//文字色
        /// <summary>
        /// Header labels use this fill colour; the data areas use the white defined below and
        /// switch to the current colour while a text box has focus.
        /// </summary>
        private static readonly Color ITEM_HEADER_BACK_COLOR = ColorTranslator.FromHtml("#DCD3B2");//背景色
        // 値色定義
        private static readonly Color ITEM_DATA_FORE_COLOR = Color.Black;//文字色
        private static readonly Color ITEM_DATA_BACK_COLOR = Color.White;//背景色
        /// <summary>
        /// Set on a focused text box, and on its panel when their names pair up, by Txt_Enter;
        /// Txt_Leave puts ITEM_DATA_BACK_COLOR back.
        /// </summary>
        private static readonly Color ITEM_DATA_BACK_COLOR_CURRENT = Color.FloralWhite;//背景色
        /// <summary>
        /// Given to the ⑬ 'other' text box whenever one of the first three ⑬ radio buttons is
        /// clicked and that box is disabled.
        /// </summary>
        private static readonly Color ITEM_DATA_BACK_COLOR_LNVALID = SystemColors.Control;//背景色
        // 「①作成対象」入力パネル
        private Panel pnl_ItemValue_1;
        // 「①作成対象」入力コントロール
        private TextBox txt_ItemValue_1;
        // 「②利用目的」入力パネル
        private Panel pnl_ItemValue_2;
        // 「②利用目的」入力コントロール
        private TextBox txt_ItemValue_2;
        // 「③作成名称」入力パネル
        private Panel pnl_ItemValue_3;
        // 「③作成名称」入力コントロール
        private TextBox txt_ItemValue_3;
        // 「④作成日時」入力パネル
        private Panel pnl_ItemValue_4;
        // 「④作成日時」入力コントロール
        private TextBox txt_ItemValue_4;
        // 「⑤作業期間」入力パネル
        private Panel[] pnl_ItemValue_5;
        // 「⑤作業期間」入力コントロール
        private TextBox[] txt_ItemValue_5;
        // 「⑥施工実施者（機関名）」入力パネル
        private Panel pnl_ItemValue_6;
        // 「⑥施工実施者（機関名）」入力コントロール
        private TextBox txt_ItemValue_6;
        // 「⑦モデル概要図」入力パネル
        private Panel pnl_ItemValue_7;
        // 「⑦モデル概要図」入力コントロール
        private PictureBox pic_ItemValue_7;
        // 「⑧検証合格基準値」入力パネル
        private Panel pnl_ItemValue_8;
        // 「⑧検証合格基準値」入力コントロール
        private TextBox txt_ItemValue_8;
        // 「⑨採用したアルゴリズム」入力パネル
        private Panel pnl_ItemValue_9;
        // 「⑨採用したアルゴリズム」入力コントロール
        private TextBox txt_ItemValue_9;
        // 「⑩使用ツールの名称・機能」入力パネル
        private Panel pnl_ItemValue_10;
        // 「⑩使用ツールの名称・機能」入力コントロール
        private TextBox txt_ItemValue_10;
        // 「⑪提出時の補正処理の有無」入力パネル
        private Panel pnl_ItemValue_11;
        // 「⑪提出時の補正処理の有無」入力コントロール
        private RadioButton[] rdo_ItemValue_11;
        // 「⑫修正時に使用したツール」入力パネル
        private Panel pnl_ItemValue_12;
        // 「⑫修正時に使用したツール」入力コントロール
        private TextBox txt_ItemValue_12;
        // 「⑬成果物の種類・形式」入力パネル
        private Panel pnl_ItemValue_13;
        // 「⑬成果物の種類・形式」入力コントロール
        private RadioButton[] rdo_ItemValue_13;
        // 「⑬成果物の種類・形式」入力コントロール（その他　補足）
        private TextBox txt_ItemValue_13other;
        // 「⑭データサイズ」入力パネル
        private Panel[] pnl_ItemValue_14;
        // 「⑭データサイズ」入力コントロール
        private TextBox[] txt_ItemValue_14;
        // 「⑮データファイル名称」入力パネル
        private Panel pnl_ItemValue_15;
        // 「⑮データファイル名称」入力コントロール
        private TextBox txt_ItemValue_15;
        // 「⑯モデルレイヤ名」入力パネル
        private Panel pnl_ItemValue_16;
        // 「⑯モデルレイヤ名」入力コントロール
        private TextBox txt_ItemValue_16;
        // 「⑰精度検証記録」入力パネル
        private Panel pnl_ItemValue_17;
        // 「⑰精度検証記録」入力コントロール 
        private TextBox txt_ItemValue_17;
        // 「参照」ボタン
        private Button btn_ImageSelect;
        // 「クリア」ボタン
        private Button btn_ImageClear;
        // モデル概要図
        private Bitmap modelOverview;
        // 現在コントロール
        private Control currentCtl;


        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="inDef"></param>
        public UsrConfType5SetValue(ClsConfType5InDef inDef)
        {
            // InitializeComponent adds no child controls, only sizing and font; InitProc follows
            // and needs inDef already stored, because CreateInputItem asks inDef for every item
            // header.
            InitializeComponent();

            // 受け取り
            this.inDef = inDef;
            // 初期化
            InitProc();
            // モデル概要図初期化
            modelOverview = null;
            // 1項目目コントロールを保持
            currentCtl = txt_ItemValue_1;
        }

        /// <summary>
        /// 各値を設置する
        /// </summary>
        /// <param name="confType5ConfValueData"></param>
        public void SetValue(ClsConfType5ConfValueData confType5ConfValueData)
        {
            // 第三者への引き渡し等の中間成果物の受入れに必要となる基本項目
            // 「①作成対象」
            txt_ItemValue_1.Text = confType5ConfValueData.Target;
            // 「②利用目的」
            txt_ItemValue_2.Text = confType5ConfValueData.Purpose;
            // 「③作成名称」
            txt_ItemValue_3.Text = confType5ConfValueData.Name;
            // 「④作成日時」
            txt_ItemValue_4.Text = confType5ConfValueData.CreatedDate;
            // 「⑤作業期間」
            txt_ItemValue_5[0].Text = confType5ConfValueData.WorkPeriodStart;
            // Both period values are copied as given; they are not narrowed, reformatted or
            // order-checked until CheckValue or a Validating event runs on those boxes.
            txt_ItemValue_5[1].Text = confType5ConfValueData.WorkPeriodEnd;
            // 「⑥施工実施者（機関名）」
            txt_ItemValue_6.Text = confType5ConfValueData.Implementator;
            // 「⑦モデル概要図」
            if (confType5ConfValueData.ModelOverview != null)
            {
                // The original bitmap is kept for GetValue; only what is displayed may be a scaled
                // copy. When ModelOverview is null nothing here changes, so an image already shown
                // stays.
                modelOverview = confType5ConfValueData.ModelOverview;
                // An image that fits inside the 794 x 520 picture box (the 814 x 540 panel minus
                // 10 pixels on each side) is shown as is.
                if (modelOverview.Width <= pic_ItemValue_7.Width && modelOverview.Height <= pic_ItemValue_7.Height)
                {
                    // In this case the same Bitmap object is both the stored value and the
                    // displayed image.
                    pic_ItemValue_7.Image = modelOverview;
                }
                else
                {
                    // Otherwise the larger of the two shrink ratios is used so both sides fit with
                    // the aspect ratio kept: a 1588 x 520 image gives ratios 2.0 and 1.0, scale
                    // 2.0, and is shown at 794 x 260.
                    double scaleWidth = (double)modelOverview.Width / pic_ItemValue_7.Width;
                    double scaleHeight = (double)modelOverview.Height / pic_ItemValue_7.Height;
                    double scale = (scaleWidth > scaleHeight) ? scaleWidth : scaleHeight;
                    // Dividing by the larger ratio keeps each side within the box, and the int
                    // casts truncate, so a side can fall a pixel short of the box but does not
                    // exceed it.
                    Bitmap bmp = new Bitmap(modelOverview, (int)(modelOverview.Width / scale), (int)(modelOverview.Height / scale));
                    pic_ItemValue_7.Image = bmp;
                }
                // 「クリア」を活性
                btn_ImageClear.Enabled = true;
            }
            // 「⑧検証合格基準値」
            txt_ItemValue_8.Text = confType5ConfValueData.RequiredAccuracy;

            // 3次元地質・地盤モデル作成手順に関わる項目
            // 「⑨採用したアルゴリズム」
            txt_ItemValue_9.Text = confType5ConfValueData.Algorithm;
            // 「⑩使用ツールの名称・機能」
            txt_ItemValue_10.Text = confType5ConfValueData.UsedTool;
            // 「⑪提出時の補正処理の有無」
            switch (confType5ConfValueData.Processing)
            {
                // Processing values other than these two leave both ⑪ buttons as they are, so a
                // None value does not clear a choice already on screen.
                case ClsConfType5Com.Processing.NoProcessing:
                    rdo_ItemValue_11[0].Checked = true;
                    break;
                case ClsConfType5Com.Processing.WithProcessing:
                    rdo_ItemValue_11[1].Checked = true;
                    break;
                default:
                    break;
            }
            // 「⑫修正時に使用したツール」
            txt_ItemValue_12.Text = confType5ConfValueData.RetouchTool;
            // 「⑬成果物の種類・形式」
            switch (confType5ConfValueData.ModelType)
            {
                // Each model type checks the matching ⑬ button; only 'other' also loads the
                // supplementary text and enables that box, the same state Rdo_ItemValue_13_Click
                // would give it.
                case ClsConfType5Com.ModelType.mesh:
                    rdo_ItemValue_13[0].Checked = true;
                    break;
                case ClsConfType5Com.ModelType.grid:
                    rdo_ItemValue_13[1].Checked = true;
                    break;
                case ClsConfType5Com.ModelType.NURBS:
                    rdo_ItemValue_13[2].Checked = true;
                    break;
                case ClsConfType5Com.ModelType.other:
                    rdo_ItemValue_13[3].Checked = true;
                    txt_ItemValue_13other.Text = confType5ConfValueData.ModelTypeOther;
                    txt_ItemValue_13other.Enabled = true;
                    txt_ItemValue_13other.BackColor = ITEM_DATA_BACK_COLOR;
                    break;
                // Any other ModelType, such as None, leaves the ⑬ buttons and the 'other' box
                // untouched.
                default:
                    break;
            }
            // 「⑭データサイズ」
            txt_ItemValue_14[0].Text = confType5ConfValueData.DataSizeFile;
            // Both ⑭ values are text here; the file size is later checked as a real number and the
            // polygon count as an integer.
            txt_ItemValue_14[1].Text = confType5ConfValueData.DataSizePolygon;
            // 「⑮データファイル名称」
            txt_ItemValue_15.Text = confType5ConfValueData.DataFileName;
            // 「⑯モデルレイヤ名」
            txt_ItemValue_16.Text = confType5ConfValueData.ModelLayerName;
            // 「⑰精度検証記録」
            txt_ItemValue_17.Text = confType5ConfValueData.AccuracyRecord;
        }
        /// <summary>
        /// 各値を取得する
        /// </summary>
        /// <returns></returns>
        public ClsConfType5ConfValueData GetValue()
        {
            // Builds a new object from the controls' current text without checking it. Dates and
            // numbers are normalized only if CheckValue ran successfully beforehand, since that is
            // where the boxes are rewritten. The ⑦ image handed back is the full-size
            // modelOverview, not the scaled copy on screen.
            ClsConfType5ConfValueData confType5ConfValueData = new ClsConfType5ConfValueData();

            // 第三者への引き渡し等の中間成果物の受入れに必要となる基本項目
            // 「①作成対象」
            confType5ConfValueData.Target = txt_ItemValue_1.Text;
            // 「②利用目的」
            confType5ConfValueData.Purpose = txt_ItemValue_2.Text;
            // 「③作成名称」
            confType5ConfValueData.Name = txt_ItemValue_3.Text;
            // 「④作成日時」
            confType5ConfValueData.CreatedDate = txt_ItemValue_4.Text;
            // 「⑤作業期間」
            confType5ConfValueData.WorkPeriodStart = txt_ItemValue_5[0].Text;
            // The period is read as two raw strings; their order is enforced only by
            // Txt_Date_Validating.
            confType5ConfValueData.WorkPeriodEnd = txt_ItemValue_5[1].Text;
            // 「⑥施工実施者（機関名）」
            confType5ConfValueData.Implementator = txt_ItemValue_6.Text;
            // 「⑦モデル概要図」
            confType5ConfValueData.ModelOverview = modelOverview;
            // 「⑧検証合格基準値」
            confType5ConfValueData.RequiredAccuracy = txt_ItemValue_8.Text;

            // 3次元地質・地盤モデル作成手順に関わる項目
            // 「⑨採用したアルゴリズム」
            confType5ConfValueData.Algorithm = txt_ItemValue_9.Text;
            // 「⑩使用ツールの名称・機能」
            confType5ConfValueData.UsedTool = txt_ItemValue_10.Text;
            // 「⑪提出時の補正処理の有無」
            if (rdo_ItemValue_11[0].Checked)
            {
                confType5ConfValueData.Processing = ClsConfType5Com.Processing.NoProcessing;
            }
            else if (rdo_ItemValue_11[1].Checked)
            {
                confType5ConfValueData.Processing = ClsConfType5Com.Processing.WithProcessing;
            }
            else
            {
                // With neither ⑪ button checked the value is None, so an untouched field reads
                // back as unset.
                confType5ConfValueData.Processing = ClsConfType5Com.Processing.None;
            }
            // 「⑫修正時に使用したツール」
            confType5ConfValueData.RetouchTool = txt_ItemValue_12.Text;
            // 「⑬成果物の種類・形式」
            if (rdo_ItemValue_13[0].Checked)
            {
                confType5ConfValueData.ModelType = ClsConfType5Com.ModelType.mesh;
            }
            else if (rdo_ItemValue_13[1].Checked)
            {
                confType5ConfValueData.ModelType = ClsConfType5Com.ModelType.grid;
            }
            else if (rdo_ItemValue_13[2].Checked)
            {
                confType5ConfValueData.ModelType = ClsConfType5Com.ModelType.NURBS;
            }
            else if (rdo_ItemValue_13[3].Checked)
            {
                // ModelTypeOther is filled only for 'other'; for every other choice it keeps
                // whatever the new object starts with, even if the disabled box still holds text.
                confType5ConfValueData.ModelType = ClsConfType5Com.ModelType.other;
                confType5ConfValueData.ModelTypeOther = txt_ItemValue_13other.Text;
            }
            else
            {
                // None when no ⑬ button is checked.
                confType5ConfValueData.ModelType = ClsConfType5Com.ModelType.None;
            }
            // 「⑭データサイズ」
            confType5ConfValueData.DataSizeFile = txt_ItemValue_14[0].Text;
            confType5ConfValueData.DataSizePolygon = txt_ItemValue_14[1].Text;
            // 「⑮データファイル名称」
            confType5ConfValueData.DataFileName = txt_ItemValue_15.Text;
            // 「⑯モデルレイヤ名」
            confType5ConfValueData.ModelLayerName = txt_ItemValue_16.Text;
            // 「⑰精度検証記録」
            confType5ConfValueData.AccuracyRecord = txt_ItemValue_17.Text;

            return confType5ConfValueData;
        }
        /// <summary>
        /// 各値をチェクする
        /// </summary>
        /// <param name="errMess"></param>
        /// <returns></returns>
        public bool CheckValue(ref string errMess)
        {
            // flag records whether at least one item holds a value; the sheet is rejected if none
            // does, even when every individual check passes.
            bool flag = false;
            // Cleared up front so a successful return hands back an empty message; the check
            // helpers overwrite it on failure.
            errMess = "";

            // 第三者への引き渡し等の中間成果物の受入れに必要となる基本項目
            // 「①作成対象」
            if (txt_ItemValue_1.Text != "")
            {
                // Plain text items only need to be non-empty to count; only the empty string is
                // tested, so a box holding just spaces counts as a value.
                flag = true;
            }
            // 「②利用目的」
            if (txt_ItemValue_2.Text != "")
            {
                flag = true;
            }
            // 「③作成名称」
            if (txt_ItemValue_3.Text != "")
            {
                flag = true;
            }
            // 「④作成日時」
            if (txt_ItemValue_4.Text != "")
            {
                // The check works on a copy, so the box is rewritten only after the value parses;
                // on failure the text stays as typed.
                String wkDate = txt_ItemValue_4.Text;
                // checkDate fills errMess; storing the box in currentCtl lets the caller show the
                // message and then call SetCurrentCtlFocus to put the cursor on the failing field.
                // Checks stop at the first failure, in item order.
                if (checkDate(ref wkDate, ref errMess) == false)
                {
                    currentCtl = txt_ItemValue_4;
                    return false;
                }
                // On success the normalized text, narrowed and reformatted as yyyy/MM/dd or
                // yyyy/MM/dd HH:mm:ss, replaces what was typed.
                txt_ItemValue_4.Text = wkDate;
                flag = true;
            }
            // 「⑤作業期間」
            if (txt_ItemValue_5[0].Text != "")
            {
                // Start and end are each checked for being a date; their order is not compared
                // here, only in Txt_Date_Validating when a box loses focus.
                String wkPeriodStart = txt_ItemValue_5[0].Text;
                if (checkDate(ref wkPeriodStart, ref errMess) == false)
                {
                    currentCtl = txt_ItemValue_5[0];
                    return false;
                }
                txt_ItemValue_5[0].Text = wkPeriodStart;
                flag = true;
            }
            // An empty end is accepted even when a start is set, and the reverse.
            if (txt_ItemValue_5[1].Text != "")
            {
                String wkPeriodEnd = txt_ItemValue_5[1].Text;
                if (checkDate(ref wkPeriodEnd, ref errMess) == false)
                {
                    currentCtl = txt_ItemValue_5[1];
                    return false;
                }
                txt_ItemValue_5[1].Text = wkPeriodEnd;
                flag = true;
            }
            // 「⑥施工実施者（機関名）」
            if (txt_ItemValue_6.Text != "")
            {
                flag = true;
            }
            // 「⑦モデル概要図」
            if (pic_ItemValue_7.Image != null)
            {
                // The image counts as a value through the picture box, which SetValue, imageSet
                // and Btn_ImageClear_Click set together with modelOverview.
                flag = true;
            }
            // 「⑧検証合格基準値」
            if (txt_ItemValue_8.Text != "")
            {
                String wkRequiredAccuracy = txt_ItemValue_8.Text;
                // ⑧ must parse as a real number; for example '1.50' is written back as '1.5'
                // because the parsed double is reformatted.
                if (checkDouble(ref wkRequiredAccuracy, ref errMess) == false)
                {
                    currentCtl = txt_ItemValue_8;
                    return false;
                }
                txt_ItemValue_8.Text = wkRequiredAccuracy;
                flag = true;
            }

            // 3次元地質・地盤モデル作成手順に関わる項目
            // 「⑨採用したアルゴリズム」
            if (txt_ItemValue_9.Text != "")
            {
                flag = true;
            }
            // 「⑩使用ツールの名称・機能」
            if (txt_ItemValue_10.Text != "")
            {
                flag = true;
            }
            // 「⑪提出時の補正処理の有無」
            if (rdo_ItemValue_11[0].Checked)
            {
                // Either ⑪ choice counts as a value; an unanswered ⑪ simply adds nothing.
                flag = true;
            }
            else if (rdo_ItemValue_11[1].Checked)
            {
                flag = true;
            }
            // 「⑫修正時に使用したツール」
            if (txt_ItemValue_12.Text != "")
            {
                flag = true;
            }
            // 「⑬成果物の種類・形式」
            if (rdo_ItemValue_13[0].Checked)
            {
                flag = true;
            }
            else if (rdo_ItemValue_13[1].Checked)
            {
                flag = true;
            }
            else if (rdo_ItemValue_13[2].Checked)
            {
                flag = true;
            }
            else if (rdo_ItemValue_13[3].Checked)
            {
                // Choosing 'other' counts even with the supplementary box left empty; that text is
                // not checked.
                flag = true;
            }
            // 「⑭データサイズ」
            if (txt_ItemValue_14[0].Text != "")
            {
                String wkDataSizeFile = txt_ItemValue_14[0].Text;
                // The ⑭ file size accepts decimals through checkDouble.
                if (checkDouble(ref wkDataSizeFile, ref errMess) == false)
                {
                    currentCtl = txt_ItemValue_14[0];
                    return false;
                }
                txt_ItemValue_14[0].Text = wkDataSizeFile;
                flag = true;
            }
            if (txt_ItemValue_14[1].Text != "")
            {
                String wkDataSizePolygon = txt_ItemValue_14[1].Text;
                // The ⑭ polygon count must be an integer within int range; int.TryParse rejects
                // decimals and larger values alike, so '1.5' fails here.
                if (checkInt(ref wkDataSizePolygon, ref errMess) == false)
                {
                    currentCtl = txt_ItemValue_14[1];
                    return false;
                }
                txt_ItemValue_14[1].Text = wkDataSizePolygon;
                flag = true;
            }
            // 「⑮データファイル名称」
            if (txt_ItemValue_15.Text != "")
            {
                flag = true;
            }
            // 「⑯モデルレイヤ名」
            if (txt_ItemValue_16.Text != "")
            {
                flag = true;
            }
            // 「⑰精度検証記録」
            if (txt_ItemValue_17.Text != "")
            {
                flag = true;
            }

            // Reached only when every filled field passed; an entirely empty sheet fails here and
            // focus is sent back to item ①.
            if (flag == false)
            {
                errMess = "設定されている項目がありません。";
                currentCtl = txt_ItemValue_1;
                return false;
            }

            return true;
        }
        /// <summary>
        /// 読み込み後フォーカスセット
        /// </summary>
        /// <returns></returns>
        public void SetCurrentCtlFocus()
        {
            // currentCtl starts as item ① and is moved by the Enter handlers and by CheckValue
            // failures, so this returns focus to the last field entered or to the one that failed.
            currentCtl.Focus();
        }
        /// <summary>
        /// 初期化
        /// </summary>
        private void InitProc()
        {
            // Every control on the sheet comes from CreateInputItem; nothing else builds the
            // layout.
            CreateInputItem();
        }
        /// <summary>
        /// 入力項目作成
        /// </summary>
        private void CreateInputItem()
        {
            // 見出し１項目列X
            int itemHeaderCol1X = 0;
            // 設定値領域１項目列X
            int itemDataCol1X = itemHeaderCol1X + ITEM_HEADER_COL_WIDTH + ITEM_SPACING;
            // 見出し２項目列X
            int itemHeaderCol2X = itemDataCol1X + ITEM_DATA_COL_WIDTH + GROUP_SPACING_COL;
            // 設定値領域２項目列X
            int itemDataCol2X = itemHeaderCol2X + ITEM_HEADER_COL_WIDTH + ITEM_SPACING;

            // ①～③（④～⑥）の行Y定義
            int itemRow1Y = 0;
            // Columns work out to header 1 at x = 0, data 1 at 127, header 2 at 417 and data 2 at
            // 544. Rows in one group are 27 pixels apart (25 + 2), so rows 1 to 3 sit at 0, 27 and
            // 54.
            int itemRow2Y = itemRow1Y + ITEM_ROW_HEIGHT + ITEM_SPACING;
            int itemRow3Y = itemRow2Y + ITEM_ROW_HEIGHT + ITEM_SPACING;
            // ⑦の行Y定義
            int itemRow4Y = itemRow3Y + ITEM_ROW_HEIGHT + GROUP_SPACING_ROW;
            // Between groups the gap is GROUP_SPACING_ROW instead, so row 4 (⑦ header and buttons)
            // lands at 99 and row 5 (the image panel) at 126.
            int itemRow5Y = itemRow4Y + ITEM_ROW_HEIGHT + ITEM_SPACING;
            // ⑧（⑬）の行Y定義
            int itemRow6Y = itemRow5Y + ITEM_DATA7_ROW_HEIGHT + GROUP_SPACING_ROW;
            // ⑨～⑫（⑭～⑯）の行Y定義
            int itemRow7Y = itemRow6Y + ITEM_ROW_HEIGHT + ITEM_SPACING;
            // Row 6 skips the 540-pixel image panel plus 20 and lands at 686; rows 7 to 10 follow
            // at 713, 740, 767 and 794.
            int itemRow8Y = itemRow7Y + ITEM_ROW_HEIGHT + ITEM_SPACING;
            int itemRow9Y = itemRow8Y + ITEM_ROW_HEIGHT + ITEM_SPACING;
            int itemRow10Y = itemRow9Y + ITEM_ROW_HEIGHT + ITEM_SPACING;
            // ⑰の行Y定義
            int itemRow11Y = itemRow10Y + ITEM_ROW_HEIGHT + GROUP_SPACING_ROW;
            // Row 11 (⑰ header) is at 839 and row 12, where the 250-pixel ⑰ panel starts, at 866.
            int itemRow12Y = itemRow11Y + ITEM_ROW_HEIGHT + ITEM_SPACING;

            // 設定値領域の幅
            int dataWidth = 814;

            // 「①作成対象」初期化
            // 第三者への引き渡し等の中間成果物の受入れに必要となる基本項目の左見出し「①作成対象」
            Label lbl_ItemHeader_1 = CreateLabelItemHeader(ITEM_HEADER_COL_WIDTH, ITEM_ROW_HEIGHT, "①", inDef.GetItemHeader("①"));
            // Each header label goes in a header column at its row, and its data panel in the data
            // column beside it; the text box inside the panel comes from CreateTextBox.
            lbl_ItemHeader_1.Location = new Point(itemHeaderCol1X, itemRow1Y);
            this.Controls.Add(lbl_ItemHeader_1);
            pnl_ItemValue_1 = CreatePanel("①", ITEM_DATA_COL_WIDTH, ITEM_ROW_HEIGHT, BorderStyle.FixedSingle);
            // Panel and box share the item code, giving the names pnl_① and txt_①; Txt_Enter and
            // Txt_Leave rely on that pairing to recolour the panel with the box.
            txt_ItemValue_1 = CreateTextBox("①", pnl_ItemValue_1, HorizontalAlignment.Left);
            pnl_ItemValue_1.Location = new Point(itemDataCol1X, itemRow1Y);
            this.Controls.Add(pnl_ItemValue_1);
            // Text boxes get Enter/Leave for highlighting and tracking, KeyDown for arrow and
            // Enter navigation, and, except ⑰, KeyPress to discard Enter and Escape characters.
            txt_ItemValue_1.Enter += new System.EventHandler(this.Txt_Enter);
            txt_ItemValue_1.Leave += new System.EventHandler(this.Txt_Leave);
            txt_ItemValue_1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Txt_KeyDown);
            txt_ItemValue_1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Txt_KeyPress);

            // 「②利用目的」初期化
            // 第三者への引き渡し等の中間成果物の受入れに必要となる基本項目の左見出し「②利用目的」
            Label lbl_ItemHeader_2 = CreateLabelItemHeader(ITEM_HEADER_COL_WIDTH, ITEM_ROW_HEIGHT, "②", inDef.GetItemHeader("②"));
            lbl_ItemHeader_2.Location = new Point(itemHeaderCol1X, itemRow2Y);
            this.Controls.Add(lbl_ItemHeader_2);
            pnl_ItemValue_2 = CreatePanel("②", ITEM_DATA_COL_WIDTH, ITEM_ROW_HEIGHT, BorderStyle.FixedSingle);
            txt_ItemValue_2 = CreateTextBox("②", pnl_ItemValue_2, HorizontalAlignment.Left);
            pnl_ItemValue_2.Location = new Point(itemDataCol1X, itemRow2Y);
            this.Controls.Add(pnl_ItemValue_2);
            txt_ItemValue_2.Enter += new System.EventHandler(this.Txt_Enter);
            txt_ItemValue_2.Leave += new System.EventHandler(this.Txt_Leave);
            txt_ItemValue_2.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Txt_KeyDown);
            txt_ItemValue_2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Txt_KeyPress);

            // 「③作成名称」初期化
            // 第三者への引き渡し等の中間成果物の受入れに必要となる基本項目の左見出し「③作成名称」
            Label lbl_ItemHeader_3 = CreateLabelItemHeader(ITEM_HEADER_COL_WIDTH, ITEM_ROW_HEIGHT, "③", inDef.GetItemHeader("③"));
            lbl_ItemHeader_3.Location = new Point(itemHeaderCol1X, itemRow3Y);
            this.Controls.Add(lbl_ItemHeader_3);
            pnl_ItemValue_3 = CreatePanel("③", ITEM_DATA_COL_WIDTH, ITEM_ROW_HEIGHT, BorderStyle.FixedSingle);
            txt_ItemValue_3 = CreateTextBox("③", pnl_ItemValue_3, HorizontalAlignment.Left);
            pnl_ItemValue_3.Location = new Point(itemDataCol1X, itemRow3Y);
            this.Controls.Add(pnl_ItemValue_3);
            txt_ItemValue_3.Enter += new System.EventHandler(this.Txt_Enter);
            txt_ItemValue_3.Leave += new System.EventHandler(this.Txt_Leave);
            txt_ItemValue_3.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Txt_KeyDown);
            txt_ItemValue_3.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Txt_KeyPress);

            // 「④作成日時」初期化
            // 第三者への引き渡し等の中間成果物の受入れに必要となる基本項目の右見出し「④作成日時」
            Label lbl_ItemHeader_4 = CreateLabelItemHeader(ITEM_HEADER_COL_WIDTH, ITEM_ROW_HEIGHT, "④", inDef.GetItemHeader("④"));
            lbl_ItemHeader_4.Location = new Point(itemHeaderCol2X, itemRow1Y);
            this.Controls.Add(lbl_ItemHeader_4);
            // 「④作成日時」設定値領域
            pnl_ItemValue_4 = CreatePanel("④", ITEM_DATA_COL_WIDTH, ITEM_ROW_HEIGHT, BorderStyle.FixedSingle);
            // Date fields are centred; numeric fields (⑧, ⑭) are right-aligned and the remaining
            // single-line boxes left-aligned.
            txt_ItemValue_4 = CreateTextBox("④", pnl_ItemValue_4, HorizontalAlignment.Center);
            pnl_ItemValue_4.Location = new Point(itemDataCol2X, itemRow1Y);
            this.Controls.Add(pnl_ItemValue_4);
            txt_ItemValue_4.Enter += new System.EventHandler(this.Txt_Enter);
            txt_ItemValue_4.Leave += new System.EventHandler(this.Txt_Leave);
            txt_ItemValue_4.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Txt_KeyDown);
            txt_ItemValue_4.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Txt_KeyPress);
            // Validating fires when focus leaves the box; cancelling it there keeps focus on the
            // box until the text parses or is erased.
            txt_ItemValue_4.Validating += new CancelEventHandler(this.Txt_Date_Validating);//日付チェック
            // 「⑤作業期間」初期化
            // 第三者への引き渡し等の中間成果物の受入れに必要となる基本項目の右見出し「⑤作業期間」
            Label lbl_ItemHeader_5 = CreateLabelItemHeader(ITEM_HEADER_COL_WIDTH, ITEM_ROW_HEIGHT, "⑤", inDef.GetItemHeader("⑤"));
            lbl_ItemHeader_5.Location = new Point(itemHeaderCol2X, itemRow2Y);
            this.Controls.Add(lbl_ItemHeader_5);
            // The 270-pixel data column is split into two boxes of (270 - 20) / 2 - 2 = 123 pixels
            // around a 20-pixel '～' label, at x = 544, 669 and 691, so the end box stops at 814
            // like a full-width field.
            int labelWidth = 20;
            int textBoxWidth = (ITEM_DATA_COL_WIDTH - labelWidth) / 2 - 2;
            int itemDataCol3X = itemDataCol2X;
            int itemDataCol4X = itemDataCol3X + textBoxWidth + 2;
            int itemDataCol5X = itemDataCol4X + labelWidth + 2;
            // 「⑤作業期間」設定値領域
            pnl_ItemValue_5 = new Panel[2];
            // The codes ⑤_1 and ⑤_2 produce text boxes named txt_⑤_1 and txt_⑤_2, the exact names
            // Txt_Date_Validating tests to choose the start or end rule.
            pnl_ItemValue_5[0] = CreatePanel("⑤_1", textBoxWidth, ITEM_ROW_HEIGHT, BorderStyle.FixedSingle);
            pnl_ItemValue_5[1] = CreatePanel("⑤_2", textBoxWidth, ITEM_ROW_HEIGHT, BorderStyle.FixedSingle);

            // メイン入力項目文字列コントロールの作成
            txt_ItemValue_5 = new TextBox[2];
            txt_ItemValue_5[0] = CreateTextBox("⑤_1", pnl_ItemValue_5[0], HorizontalAlignment.Center);
            txt_ItemValue_5[1] = CreateTextBox("⑤_2", pnl_ItemValue_5[1], HorizontalAlignment.Center);
            // ～ラベル
            Label lbl_ItemValue_5Spile = CreateLabel(labelWidth, ITEM_ROW_HEIGHT, "～", System.Drawing.ContentAlignment.MiddleCenter, ITEM_DATA_FORE_COLOR, System.Drawing.Color.Transparent);
            // 設定値領域へ格納
            pnl_ItemValue_5[0].Location = new Point(itemDataCol3X, itemRow2Y);
            pnl_ItemValue_5[1].Location = new Point(itemDataCol5X, itemRow2Y);
            lbl_ItemValue_5Spile.Location = new Point(itemDataCol4X, itemRow2Y);
            this.Controls.Add(pnl_ItemValue_5[0]);
            this.Controls.Add(pnl_ItemValue_5[1]);
            this.Controls.Add(lbl_ItemValue_5Spile);
            // 入力制限追加
            txt_ItemValue_5[0].Enter += new System.EventHandler(this.Txt_Enter);
            txt_ItemValue_5[0].Leave += new System.EventHandler(this.Txt_Leave);
            txt_ItemValue_5[0].KeyDown += new System.Windows.Forms.KeyEventHandler(this.Txt_KeyDown);
            txt_ItemValue_5[0].KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Txt_KeyPress);
            // Both period boxes share the date handler; it compares whichever box fired against
            // the other one.
            txt_ItemValue_5[0].Validating += new CancelEventHandler(this.Txt_Date_Validating);//日付チェック
            txt_ItemValue_5[1].Enter += new System.EventHandler(this.Txt_Enter);
            txt_ItemValue_5[1].Leave += new System.EventHandler(this.Txt_Leave);
            txt_ItemValue_5[1].KeyDown += new System.Windows.Forms.KeyEventHandler(this.Txt_KeyDown);
            txt_ItemValue_5[1].KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Txt_KeyPress);
            txt_ItemValue_5[1].Validating += new CancelEventHandler(this.Txt_Date_Validating);//日付チェック

            // 「⑥施工実施者（機関名）」初期化
            // 第三者への引き渡し等の中間成果物の受入れに必要となる基本項目の右見出し「⑥施工実施者（機関名）」
            Label lbl_ItemHeader_6 = CreateLabelItemHeader(ITEM_HEADER_COL_WIDTH, ITEM_ROW_HEIGHT, "⑥", inDef.GetItemHeader("⑥"));
            lbl_ItemHeader_6.Location = new Point(itemHeaderCol2X, itemRow3Y);
            this.Controls.Add(lbl_ItemHeader_6);
            pnl_ItemValue_6 = CreatePanel("⑥", ITEM_DATA_COL_WIDTH, ITEM_ROW_HEIGHT, BorderStyle.FixedSingle);
            txt_ItemValue_6 = CreateTextBox("⑥", pnl_ItemValue_6, HorizontalAlignment.Left);
            pnl_ItemValue_6.Location = new Point(itemDataCol2X, itemRow3Y);
            this.Controls.Add(pnl_ItemValue_6);
            txt_ItemValue_6.Enter += new System.EventHandler(this.Txt_Enter);
            txt_ItemValue_6.Leave += new System.EventHandler(this.Txt_Leave);
            txt_ItemValue_6.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Txt_KeyDown);
            txt_ItemValue_6.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Txt_KeyPress);

            // 「⑦モデル概要図」初期化
            Label lbl_ItemHeader_7 = CreateLabelItemHeader(ITEM_HEADER_COL_WIDTH, ITEM_ROW_HEIGHT, "⑦", inDef.GetItemHeader("⑦"));
            lbl_ItemHeader_7.Location = new Point(itemHeaderCol1X, itemRow4Y);
            this.Controls.Add(lbl_ItemHeader_7);

            // 「⑦モデル概要図」参照ボタンの作成
            btn_ImageSelect = new Button();
            // The ⑦ buttons are taken out of the tab order, so Tab, Enter and arrow-key navigation
            // skip them and only the mouse reaches them.
            btn_ImageSelect.Text = "参照";
            btn_ImageSelect.Width = 70;
            btn_ImageSelect.Height = ITEM_ROW_HEIGHT;
            btn_ImageSelect.TabStop = false;
            // 「⑦モデル概要図」クリアボタン
            btn_ImageClear = new Button();
            btn_ImageClear.Text = "クリア";
            btn_ImageClear.Width = 70;
            btn_ImageClear.Height = ITEM_ROW_HEIGHT;
            btn_ImageClear.TabStop = false;
            // Clear starts disabled as there is no image yet; SetValue with an image and a
            // successful file choice enable it, and clearing disables it again.
            btn_ImageClear.Enabled = false;
            btn_ImageSelect.TabStop = false;

            btn_ImageSelect.Location = new Point(itemDataCol1X, itemRow4Y);
            // The Clear button sits one button width (70) plus 2 pixels right of the select
            // button, at x = 199.
            btn_ImageClear.Location = new Point(itemDataCol1X + 2 + 70, itemRow4Y);

            // ボタンの追加
            this.Controls.Add(btn_ImageSelect);
            this.Controls.Add(btn_ImageClear);

            // ボタンのイベント追加
            btn_ImageSelect.Click += new System.EventHandler(this.Btn_ImageSelect_Click);
            btn_ImageClear.Click += new System.EventHandler(this.Btn_ImageClear_Click);

            // 「⑦モデル概要図」設定値領域画像箇所
            pnl_ItemValue_7 = CreatePanel("⑦", dataWidth, ITEM_DATA7_ROW_HEIGHT, BorderStyle.FixedSingle);
            pnl_ItemValue_7.Location = new Point(itemHeaderCol1X, itemRow5Y);
            this.Controls.Add(pnl_ItemValue_7);

            pic_ItemValue_7 = new PictureBox();
            // The picture box is inset 10 pixels on every side, giving 794 x 520; SetValue and
            // imageSet compare images against this size when deciding whether to scale.
            pic_ItemValue_7.Width = pnl_ItemValue_7.Width - 10 - 10;
            pic_ItemValue_7.Height = pnl_ItemValue_7.Height - 10 - 10;
            pic_ItemValue_7.BackColor = ITEM_DATA_BACK_COLOR;
            pic_ItemValue_7.Location = new Point(10, 10);
            pnl_ItemValue_7.Controls.Add(pic_ItemValue_7);

            // 「⑧検証合格基準値」初期化
            // 第三者への引き渡し等の中間成果物の受入れに必要となる基本項目の左見出し「⑧検証合格基準値」
            Label lbl_ItemHeader_8 = CreateLabelItemHeader(ITEM_HEADER_COL_WIDTH, ITEM_ROW_HEIGHT, "⑧", inDef.GetItemHeader("⑧"));
            lbl_ItemHeader_8.Location = new Point(itemHeaderCol1X, itemRow6Y);
            this.Controls.Add(lbl_ItemHeader_8);

            // 「⑧検証合格基準値」設定値領域
            labelWidth = 20;
            // ⑧ leaves room for a 20-pixel 'm' unit label: the panel is 270 - 20 - 2 = 248 wide at
            // x = 127, and the label starts at 377 so it ends at the column's right edge, 397.
            pnl_ItemValue_8 = CreatePanel("⑧", ITEM_DATA_COL_WIDTH - labelWidth - 2, ITEM_ROW_HEIGHT, BorderStyle.FixedSingle);
            txt_ItemValue_8 = CreateTextBox("⑧", pnl_ItemValue_8, HorizontalAlignment.Right);
            Label lbl_ItemValue_8LabelM = CreateLabel(labelWidth, ITEM_ROW_HEIGHT, "m", System.Drawing.ContentAlignment.MiddleLeft, ITEM_DATA_FORE_COLOR, System.Drawing.Color.Transparent);
            pnl_ItemValue_8.Location = new Point(itemDataCol1X, itemRow6Y);
            lbl_ItemValue_8LabelM.Location = new Point(itemDataCol1X + ITEM_DATA_COL_WIDTH - labelWidth, itemRow6Y);
            this.Controls.Add(pnl_ItemValue_8);
            this.Controls.Add(lbl_ItemValue_8LabelM);
            txt_ItemValue_8.Enter += new System.EventHandler(this.Txt_Enter);
            txt_ItemValue_8.Leave += new System.EventHandler(this.Txt_Leave);
            txt_ItemValue_8.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Txt_KeyDown);
            txt_ItemValue_8.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Txt_KeyPress);
            // ⑧ is checked as a real number whenever focus leaves it.
            txt_ItemValue_8.Validating += new CancelEventHandler(this.Txt_Double_Validating);//実数型チェック

            // 「⑨採用したアルゴリズム」初期化
            // 左見出し「⑨採用したアルゴリズム」
            Label lbl_ItemHeader_9 = CreateLabelItemHeader(ITEM_HEADER_COL_WIDTH, ITEM_ROW_HEIGHT, "⑨", inDef.GetItemHeader("⑨"));
            lbl_ItemHeader_9.Location = new Point(itemHeaderCol1X, itemRow7Y);
            this.Controls.Add(lbl_ItemHeader_9);
            // 「⑨採用したアルゴリズム」設定値領域
            pnl_ItemValue_9 = CreatePanel("⑨", ITEM_DATA_COL_WIDTH, ITEM_ROW_HEIGHT, BorderStyle.FixedSingle);
            txt_ItemValue_9 = CreateTextBox("⑨", pnl_ItemValue_9, HorizontalAlignment.Left);
            pnl_ItemValue_9.Location = new Point(itemDataCol1X, itemRow7Y);
            this.Controls.Add(pnl_ItemValue_9);
            txt_ItemValue_9.Enter += new System.EventHandler(this.Txt_Enter);
            txt_ItemValue_9.Leave += new System.EventHandler(this.Txt_Leave);
            txt_ItemValue_9.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Txt_KeyDown);
            txt_ItemValue_9.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Txt_KeyPress);

            // 「⑩使用ツールの名称・機能」初期化
            // 左見出し「⑩使用ツールの名称・機能」
            Label lbl_ItemHeader_10 = CreateLabelItemHeader(ITEM_HEADER_COL_WIDTH, ITEM_ROW_HEIGHT, "⑩", inDef.GetItemHeader("⑩"));
            lbl_ItemHeader_10.Location = new Point(itemHeaderCol1X, itemRow8Y);
            this.Controls.Add(lbl_ItemHeader_10);
            // 「⑩使用ツールの名称・機能」設定値領域
            pnl_ItemValue_10 = CreatePanel("⑩", ITEM_DATA_COL_WIDTH, ITEM_ROW_HEIGHT, BorderStyle.FixedSingle);
            txt_ItemValue_10 = CreateTextBox("⑩", pnl_ItemValue_10, HorizontalAlignment.Left);
            pnl_ItemValue_10.Location = new Point(itemDataCol1X, itemRow8Y);
            this.Controls.Add(pnl_ItemValue_10);
            txt_ItemValue_10.Enter += new System.EventHandler(this.Txt_Enter);
            txt_ItemValue_10.Leave += new System.EventHandler(this.Txt_Leave);
            txt_ItemValue_10.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Txt_KeyDown);
            txt_ItemValue_10.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Txt_KeyPress);

            // 「⑪提出時の補正処理の有無」初期化
            // 左見出し「⑪提出時の補正処理の有無」
            Label lbl_ItemHeader_11 = CreateLabelItemHeader(ITEM_HEADER_COL_WIDTH, ITEM_ROW_HEIGHT, "⑪", inDef.GetItemHeader("⑪"));
            lbl_ItemHeader_11.Location = new Point(itemHeaderCol1X, itemRow9Y);
            this.Controls.Add(lbl_ItemHeader_11);
            // 「⑪提出時の補正処理の有無」設定値領域
            pnl_ItemValue_11 = CreatePanel("⑪", ITEM_DATA_COL_WIDTH, ITEM_ROW_HEIGHT, BorderStyle.FixedSingle);
            rdo_ItemValue_11 = new RadioButton[2];
            // Both ⑪ buttons are built with AutoCheck off, so a click does not change Checked by
            // itself; Rdo_ItemValue_11_Click sets the pair explicitly.
            rdo_ItemValue_11[0] = CreateRadioButton("⑪_無", "無し", false);
            rdo_ItemValue_11[1] = CreateRadioButton("⑪_有", "有り", false);
            rdo_ItemValue_11[0].Location = new Point(10, 3);
            rdo_ItemValue_11[1].Location = new Point(80, 3);
            pnl_ItemValue_11.Controls.Add(rdo_ItemValue_11[0]);
            pnl_ItemValue_11.Controls.Add(rdo_ItemValue_11[1]);
            pnl_ItemValue_11.Location = new Point(itemDataCol1X, itemRow9Y);
            this.Controls.Add(pnl_ItemValue_11);
            // Radio buttons get no Leave or KeyPress handlers; Rdo_Enter only records them as
            // current and Rdo_KeyDown turns each arrow key into field navigation.
            rdo_ItemValue_11[0].Enter += new System.EventHandler(this.Rdo_Enter);
            rdo_ItemValue_11[0].KeyDown += new System.Windows.Forms.KeyEventHandler(this.Rdo_KeyDown);
            rdo_ItemValue_11[0].Click += new System.EventHandler(this.Rdo_ItemValue_11_Click);
            rdo_ItemValue_11[1].Enter += new System.EventHandler(this.Rdo_Enter);
            rdo_ItemValue_11[1].KeyDown += new System.Windows.Forms.KeyEventHandler(this.Rdo_KeyDown);
            rdo_ItemValue_11[1].Click += new System.EventHandler(this.Rdo_ItemValue_11_Click);

            // 「⑫修正時に使用したツール」初期化
            // 左見出し「⑫修正時に使用したツール」
            Label lbl_ItemHeader_12 = CreateLabelItemHeader(ITEM_HEADER_COL_WIDTH, ITEM_ROW_HEIGHT, "⑫", inDef.GetItemHeader("⑫"));
            lbl_ItemHeader_12.Location = new Point(itemHeaderCol1X, itemRow10Y);
            this.Controls.Add(lbl_ItemHeader_12);
            // 「⑫修正時に使用したツール」設定値領域
            pnl_ItemValue_12 = CreatePanel("⑫", ITEM_DATA_COL_WIDTH, ITEM_ROW_HEIGHT, BorderStyle.FixedSingle);
            txt_ItemValue_12 = CreateTextBox("⑫", pnl_ItemValue_12, HorizontalAlignment.Left);
            pnl_ItemValue_12.Location = new Point(itemDataCol1X, itemRow10Y);
            this.Controls.Add(pnl_ItemValue_12);
            txt_ItemValue_12.Enter += new System.EventHandler(this.Txt_Enter);
            txt_ItemValue_12.Leave += new System.EventHandler(this.Txt_Leave);
            txt_ItemValue_12.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Txt_KeyDown);
            txt_ItemValue_12.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Txt_KeyPress);

            // 「⑬成果物の種類・形式」初期化
            // 右見出し「⑬成果物の種類・形式」
            Label lbl_ItemHeader_13 = CreateLabelItemHeader(ITEM_HEADER_COL_WIDTH, 52, "⑬", inDef.GetItemHeader("⑬"));
            lbl_ItemHeader_13.Location = new Point(itemHeaderCol2X, itemRow6Y);
            this.Controls.Add(lbl_ItemHeader_13);
            // 「⑭データサイズ」初期化
            // 右見出し「⑭データサイズ」
            Label lbl_ItemHeader_14 = CreateLabelItemHeader(ITEM_HEADER_COL_WIDTH, ITEM_ROW_HEIGHT, "⑭", inDef.GetItemHeader("⑭"));
            lbl_ItemHeader_14.Location = new Point(itemHeaderCol2X, itemRow8Y);
            this.Controls.Add(lbl_ItemHeader_14);
            // 「⑮データファイル名称」初期化
            // 右見出し「⑮データファイル名称」
            Label lbl_ItemHeader_15 = CreateLabelItemHeader(ITEM_HEADER_COL_WIDTH, ITEM_ROW_HEIGHT, "⑮", inDef.GetItemHeader("⑮"));
            lbl_ItemHeader_15.Location = new Point(itemHeaderCol2X, itemRow9Y);
            this.Controls.Add(lbl_ItemHeader_15);
            // 「⑯モデルレイヤ名」初期化
            // 右見出し「⑯モデルレイヤ名」
            Label lbl_ItemHeader_16 = CreateLabelItemHeader(ITEM_HEADER_COL_WIDTH, ITEM_ROW_HEIGHT, "⑯", inDef.GetItemHeader("⑯"));
            lbl_ItemHeader_16.Location = new Point(itemHeaderCol2X, itemRow10Y);
            this.Controls.Add(lbl_ItemHeader_16);

            // 「⑭データサイズ」の列配置
            labelWidth = ITEM_ROW_HEIGHT;
            // ⑭ fits two boxes, a 25-pixel 'KB' label and a 50-pixel 'polygon' label into the
            // column: (270 - 25 - 50) / 2 - 2 = 95 pixels per box, with integer division dropping
            // the half pixel.
            int labelWidth2 = 50;
            textBoxWidth = (ITEM_DATA_COL_WIDTH - labelWidth - labelWidth2) / 2 - 2;
            // That places the size box at 544, 'KB' at 641, the polygon box at 668 and the
            // 'polygon' label at 765.
            itemDataCol3X = itemDataCol2X;
            itemDataCol4X = itemDataCol3X + textBoxWidth + 2;
            itemDataCol5X = itemDataCol4X + labelWidth + 2;
            // 「⑬成果物の種類・形式」設定値領域
            pnl_ItemValue_13 = CreatePanel("⑬", ITEM_DATA_COL_WIDTH, 52, BorderStyle.FixedSingle);
            rdo_ItemValue_13 = new RadioButton[4];
            // Button names end in the ModelType member names, and indices 0 to 3 are the order in
            // which SetValue, GetValue and CheckValue read the array.
            rdo_ItemValue_13[0] = CreateRadioButton("⑬_mesh", "Tin法", false);
            rdo_ItemValue_13[1] = CreateRadioButton("⑬_grid", "グリッド法", false);
            rdo_ItemValue_13[2] = CreateRadioButton("⑬_NURBS", "曲線法", false);
            rdo_ItemValue_13[3] = CreateRadioButton("⑬_other", "その他", false);
            rdo_ItemValue_13[0].Location = new Point(10, 5);
            rdo_ItemValue_13[1].Location = new Point(85, 5);
            rdo_ItemValue_13[2].Location = new Point(170, 5);
            rdo_ItemValue_13[3].Location = new Point(10, 27);
            // The only standalone text box: it goes straight into the ⑬ panel beside the fourth
            // button with its own size and border, and stays disabled until 'other' is chosen.
            txt_ItemValue_13other = CreateTextBox("⑬_other", 178, 20, "", HorizontalAlignment.Left);
            txt_ItemValue_13other.Enabled = false;
            txt_ItemValue_13other.Location = new Point(70, 26);
            pnl_ItemValue_13.Controls.Add(rdo_ItemValue_13[0]);
            pnl_ItemValue_13.Controls.Add(rdo_ItemValue_13[1]);
            pnl_ItemValue_13.Controls.Add(rdo_ItemValue_13[2]);
            pnl_ItemValue_13.Controls.Add(rdo_ItemValue_13[3]);
            pnl_ItemValue_13.Controls.Add(txt_ItemValue_13other);
            // 「⑭データサイズ」設定値領域
            pnl_ItemValue_14 = new Panel[2];
            pnl_ItemValue_14[0] = CreatePanel("⑭_1", textBoxWidth, ITEM_ROW_HEIGHT, BorderStyle.FixedSingle);
            pnl_ItemValue_14[1] = CreatePanel("⑭_2", textBoxWidth, ITEM_ROW_HEIGHT, BorderStyle.FixedSingle);
            // 「⑮データファイル名称」設定値領域
            pnl_ItemValue_15 = CreatePanel("⑮", ITEM_DATA_COL_WIDTH, ITEM_ROW_HEIGHT, BorderStyle.FixedSingle);
            // 「⑯モデルレイヤ名」設定値領域
            pnl_ItemValue_16 = CreatePanel("⑯", ITEM_DATA_COL_WIDTH, ITEM_ROW_HEIGHT, BorderStyle.FixedSingle);

            // メイン入力項目文字列コントロールの作成
            txt_ItemValue_14 = new TextBox[2];
            // ⑭ values are right-aligned like the other numbers.
            txt_ItemValue_14[0] = CreateTextBox("⑭_1", pnl_ItemValue_14[0], HorizontalAlignment.Right);
            txt_ItemValue_14[1] = CreateTextBox("⑭_2", pnl_ItemValue_14[1], HorizontalAlignment.Right);
            // KBラベル
            Label lbl_ItemValue_14LabelKB = CreateLabel(labelWidth, ITEM_ROW_HEIGHT, "KB", System.Drawing.ContentAlignment.MiddleLeft, ITEM_DATA_FORE_COLOR, System.Drawing.Color.Transparent);
            // polygonラベル
            Label lbl_ItemValue_14Labelpolygon = CreateLabel(labelWidth2, ITEM_ROW_HEIGHT, "polygon", System.Drawing.ContentAlignment.MiddleLeft, ITEM_DATA_FORE_COLOR, System.Drawing.Color.Transparent);

            // メイン入力項目文字列コントロールの作成
            txt_ItemValue_15 = CreateTextBox("⑮", pnl_ItemValue_15, HorizontalAlignment.Left);
            txt_ItemValue_16 = CreateTextBox("⑯", pnl_ItemValue_16, HorizontalAlignment.Left);

            // 設定値領域へ格納
            pnl_ItemValue_13.Location = new Point(itemDataCol2X, itemRow6Y);
            pnl_ItemValue_14[0].Location = new Point(itemDataCol3X, itemRow8Y);
            pnl_ItemValue_14[1].Location = new Point(itemDataCol5X, itemRow8Y);
            lbl_ItemValue_14LabelKB.Location = new Point(itemDataCol4X, itemRow8Y);
            lbl_ItemValue_14Labelpolygon.Location = new Point(itemDataCol5X + textBoxWidth + 2, itemRow8Y);
            pnl_ItemValue_15.Location = new Point(itemDataCol2X, itemRow9Y);
            pnl_ItemValue_16.Location = new Point(itemDataCol2X, itemRow10Y);
            this.Controls.Add(pnl_ItemValue_13);
            this.Controls.Add(pnl_ItemValue_14[0]);
            this.Controls.Add(pnl_ItemValue_14[1]);
            this.Controls.Add(lbl_ItemValue_14LabelKB);
            this.Controls.Add(lbl_ItemValue_14Labelpolygon);
            this.Controls.Add(pnl_ItemValue_15);
            this.Controls.Add(pnl_ItemValue_16);

            // The four ⑬ buttons share one click handler, which tells them apart by name.
            rdo_ItemValue_13[0].Enter += new System.EventHandler(this.Rdo_Enter);
            rdo_ItemValue_13[0].KeyDown += new System.Windows.Forms.KeyEventHandler(this.Rdo_KeyDown);
            rdo_ItemValue_13[0].Click += new System.EventHandler(this.Rdo_ItemValue_13_Click);
            rdo_ItemValue_13[1].Enter += new System.EventHandler(this.Rdo_Enter);
            rdo_ItemValue_13[1].KeyDown += new System.Windows.Forms.KeyEventHandler(this.Rdo_KeyDown);
            rdo_ItemValue_13[1].Click += new System.EventHandler(this.Rdo_ItemValue_13_Click);
            rdo_ItemValue_13[2].Enter += new System.EventHandler(this.Rdo_Enter);
            rdo_ItemValue_13[2].KeyDown += new System.Windows.Forms.KeyEventHandler(this.Rdo_KeyDown);
            rdo_ItemValue_13[2].Click += new System.EventHandler(this.Rdo_ItemValue_13_Click);
            rdo_ItemValue_13[3].Enter += new System.EventHandler(this.Rdo_Enter);
            rdo_ItemValue_13[3].KeyDown += new System.Windows.Forms.KeyEventHandler(this.Rdo_KeyDown);
            rdo_ItemValue_13[3].Click += new System.EventHandler(this.Rdo_ItemValue_13_Click);
            // This box is named txt_⑬_other but sits in pnl_⑬, so Txt_Enter and Txt_Leave recolour
            // only the box and not the panel.
            txt_ItemValue_13other.Enter += new System.EventHandler(this.Txt_Enter);
            txt_ItemValue_13other.Leave += new System.EventHandler(this.Txt_Leave);
            txt_ItemValue_13other.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Txt_KeyDown);
            txt_ItemValue_13other.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Txt_KeyPress);

            // 「⑭データサイズ」
            txt_ItemValue_14[0].Enter += new System.EventHandler(this.Txt_Enter);
            txt_ItemValue_14[0].Leave += new System.EventHandler(this.Txt_Leave);
            txt_ItemValue_14[0].KeyDown += new System.Windows.Forms.KeyEventHandler(this.Txt_KeyDown);
            txt_ItemValue_14[0].KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Txt_KeyPress);
            // The file size takes any real number and the polygon count only integers, the same
            // rules CheckValue applies again.
            txt_ItemValue_14[0].Validating += new CancelEventHandler(this.Txt_Double_Validating);//実数型チェック
            txt_ItemValue_14[1].Enter += new System.EventHandler(this.Txt_Enter);
            txt_ItemValue_14[1].Leave += new System.EventHandler(this.Txt_Leave);
            txt_ItemValue_14[1].KeyDown += new System.Windows.Forms.KeyEventHandler(this.Txt_KeyDown);
            txt_ItemValue_14[1].KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Txt_KeyPress);
            txt_ItemValue_14[1].Validating += new CancelEventHandler(this.Txt_Int_Validating);//整数型チェック
            // 「⑮データファイル名称」
            txt_ItemValue_15.Enter += new System.EventHandler(this.Txt_Enter);
            txt_ItemValue_15.Leave += new System.EventHandler(this.Txt_Leave);
            txt_ItemValue_15.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Txt_KeyDown);
            txt_ItemValue_15.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Txt_KeyPress);
            // 「⑯モデルレイヤ名」
            txt_ItemValue_16.Enter += new System.EventHandler(this.Txt_Enter);
            txt_ItemValue_16.Leave += new System.EventHandler(this.Txt_Leave);
            txt_ItemValue_16.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Txt_KeyDown);
            txt_ItemValue_16.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Txt_KeyPress);

            // 「⑰精度検証記録」初期化
            // 左見出し「⑰精度検証記録」
            Label lbl_ItemHeader_17 = CreateLabelItemHeader(ITEM_HEADER_COL_WIDTH, ITEM_ROW_HEIGHT, "⑰", inDef.GetItemHeader("⑰"));
            lbl_ItemHeader_17.Location = new Point(itemHeaderCol1X, itemRow11Y);
            this.Controls.Add(lbl_ItemHeader_17);
            // 「⑰精度検証記録」設定値領域
            pnl_ItemValue_17 = CreatePanel("⑰", dataWidth, ITEM_DATA17_ROW_HEIGHT, BorderStyle.FixedSingle);
            // ⑰ is the only multiline box and fills an 814 x 250 panel; it gets no KeyPress
            // handler, though plain Enter is still taken by Txt_KeyDown to move to the next field.
            txt_ItemValue_17 = CreateTextBox("⑰", pnl_ItemValue_17, HorizontalAlignment.Left, true);
            pnl_ItemValue_17.Location = new Point(itemHeaderCol1X, itemRow12Y);
            this.Controls.Add(pnl_ItemValue_17);
            txt_ItemValue_17.Enter += new System.EventHandler(this.Txt_Enter);
            txt_ItemValue_17.Leave += new System.EventHandler(this.Txt_Leave);
            txt_ItemValue_17.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Txt_KeyDown);

            // Width is the full layout width, the right edge of the second data column (544 +
            // 270); height reaches the bottom of the ⑰ panel plus 5: 866 + 250 + 5 = 1121.
            this.Width = dataWidth;
            this.Height = pnl_ItemValue_17.Location.Y + pnl_ItemValue_17.Height + 5;
        }

        /// <summary>
        /// 見出しラベルの作成
        /// </summary>
        /// <param name="width">幅</param>
        /// <param name="height">高さ</param>
        /// <param name="no">項目番号</param>
        /// <param name="title">見出し文字列</param>
        /// <returns>ラベル</returns>
        private Label CreateLabelItemHeader(int width, int height, String no, String title)
        {
            // Header text is a space, the item number, a space and the title from inDef.
            string text = " " + no + " " + title;
            // Headers always get the header colours and a single border; unit and separator labels
            // call CreateLabel directly with a transparent background.
            return CreateLabel(width, height, text, System.Drawing.ContentAlignment.MiddleLeft, ITEM_HEADER_FORE_COLOR, ITEM_HEADER_BACK_COLOR, BorderStyle.FixedSingle);
        }
        /// <summary>
        /// ラベルの作成
        /// </summary>
        /// <param name="width">幅</param>
        /// <param name="height">高さ</param>
        /// <param name="text">文字列</param>
        /// <param name="textAlign">文字列整列</param>
        /// <param name="foreColor">文字色</param>
        /// <param name="backColor">背景色</param>
        /// <param name="borderStyle">枠線種類</param>
        /// <returns>ラベル</returns>
        private Label CreateLabel(int width, int height, string text, System.Drawing.ContentAlignment textAlign, System.Drawing.Color foreColor, System.Drawing.Color backColor, BorderStyle borderStyle = BorderStyle.None)
        {
            // AutoSize is off so the label keeps the given width and height, which the fixed
            // layout depends on; padding and margin are zeroed for the same reason.
            Label label = new Label()
            {
                Text = text,
                Font = new System.Drawing.Font("MS UI Gothic", 9.75f),
                TextAlign = textAlign,
                ForeColor = foreColor,
                BackColor = backColor,
                Padding = new Padding(0, 0, 0, 0),
                Margin = new Padding(0, 0, 0, 0),
                Width = width,
                Height = height,
                AutoSize = false,
                BorderStyle = borderStyle
            };
            return label;
        }
        /// <summary>
        /// 入力パネルの作成
        /// </summary>
        /// <param name="no">項目番号</param>
        /// <param name="width">幅</param>
        /// <param name="height">高さ</param>
        /// <param name="borderStyle">枠線種類</param>
        /// <returns>パネル</returns>
        private Panel CreatePanel(String no, int width, int height, BorderStyle borderStyle = BorderStyle.None)
        {
            // The 'pnl_' + no name mirrors the 'txt_' + no name given to its text box, which is
            // how the focus handlers find a box's own panel.
            Panel panel = new Panel()
            {
                Name = "pnl_" + no,
                BorderStyle = borderStyle,
                Width = width,
                Height = height
            };
            return panel;
        }
        /// <summary>
        /// テキストボックスの作成
        /// </summary>
        /// <param name="no">項目番号</param>
        /// <param name="width">幅</param>
        /// <param name="height">高さ</param>
        /// <param name="text">文字列</param>
        /// <param name="horizontalAlignment">文字列整列</param>
        /// <param name="multiline">異なる行を表示するコントロールを作成</param>
        /// <returns>テキストボックス</returns>
        private TextBox CreateTextBox(String no, int width, int height, String text, HorizontalAlignment horizontalAlignment, bool multiline = false)
        {
            // Standalone form: passes a null panel so the full overload sizes the box and gives it
            // its own border.
            return CreateTextBox(no, width, height, text, null, horizontalAlignment, multiline);
        }
        /// <summary>
        /// テキストボックスの作成
        /// </summary>
        /// <param name="no">項目番号</param>
        /// <param name="panel">親パネル</param>
        /// <param name="horizontalAlignment">文字列整列</param>
        /// <param name="multiline">異なる行を表示するコントロールを作成</param>
        /// <returns>テキストボックス</returns>
        private TextBox CreateTextBox(String no, Panel panel, HorizontalAlignment horizontalAlignment, bool multiline = false)
        {
            // Panel form: width, height and text go in as 0, 0 and empty, because a docked box
            // takes its size from the panel.
            return CreateTextBox(no, 0, 0, "", panel, horizontalAlignment, multiline);
        }
        /// <summary>
        /// テキストボックスの作成
        /// </summary>
        /// <param name="no">項目番号</param>
        /// <param name="width">幅</param>
        /// <param name="height">高さ</param>
        /// <param name="text">文字列</param>
        /// <param name="panel">親パネル</param>
        /// <param name="horizontalAlignment">文字列整列</param>
        /// <param name="multiline">異なる行を表示するコントロールを作成</param>
        /// <returns>テキストボックス</returns>
        private TextBox CreateTextBox(String no, int width, int height, String text, Panel panel, HorizontalAlignment horizontalAlignment, bool multiline)
        {
            // Builds a box named 'txt_' + no in the data colours; with a panel it becomes a
            // borderless box docked inside it, otherwise a bordered box of the given size.
            TextBox textBox = new TextBox();
            textBox.Name = "txt_" + no;
            textBox.Text = text;
            // Each created control sets the same face and size the designer gives the control
            // itself.
            textBox.Font = new System.Drawing.Font("MS UI Gothic", 9.75f);
            textBox.TextAlign = horizontalAlignment;
            textBox.ForeColor = ITEM_DATA_FORE_COLOR;
            textBox.BackColor = ITEM_DATA_BACK_COLOR;
            textBox.Multiline = multiline;
            // WordWrap has an effect only when Multiline is true, as for ⑰.
            textBox.WordWrap = true;
            if (panel != null)
            {
                textBox.Padding = new Padding(0, 0, 0, 0);
                textBox.Margin = new Padding(0, 0, 0, 0);
                textBox.BorderStyle = BorderStyle.None;
                // Docked to fill a panel padded by 5 pixels, the borderless box sits inside the
                // panel's border with an even inner margin.
                textBox.Dock = DockStyle.Fill;

                panel.Padding = new Padding(5, 5, 5, 5);
                // The panel takes the box's white so the padded margin looks like part of the
                // field; Txt_Enter and Txt_Leave later recolour both together.
                panel.BackColor = textBox.BackColor;
                textBox.Location = new Point(0, 0);
                panel.Controls.Add(textBox);
            }
            else
            {
                // A standalone box keeps its own single border and the requested size.
                textBox.Padding = new Padding(3, 3, 3, 3);
                textBox.Margin = new Padding(0, 0, 0, 0);
                textBox.Width = width;
                textBox.Height = height;
                textBox.BorderStyle = BorderStyle.FixedSingle;
            }
            return textBox;
        }
        /// <summary>
        /// ラジオボタンの作成
        /// </summary>
        /// <param name="no">項目番号</param>
        /// <param name="text">文字列</param>
        /// <param name="checke">チェック</param>
        /// <returns>ラジオボタン</returns>
        private RadioButton CreateRadioButton(String no, String text, bool checke = false)
        {
            // Created with AutoCheck off, so clicking never changes Checked on its own; each
            // group's Click handler sets all of its buttons, leaving exactly one checked after a
            // click.
            RadioButton radioButton = new RadioButton();
            radioButton.Name = "rdo_" + no;
            radioButton.Text = text;
            radioButton.Font = new System.Drawing.Font("MS UI Gothic", 9.75f);
            radioButton.AutoSize = true;
            radioButton.AutoCheck = false;
            radioButton.Checked = checke;
            return radioButton;
        }

        /// <summary>キーダウンイベント時</summary>
        private void Txt_KeyDown(Object sender, KeyEventArgs e)
        {
            // Attached only to text boxes, so the cast holds.
            TextBox textBox = (TextBox)sender;

            // KeyData carries modifier bits, so combinations such as Shift+Down or Ctrl+Right
            // match no case here and keep their usual behaviour.
            switch (e.KeyData)
            {
                // Enterキーは次項目へ
                case Keys.Return:
                    if (!e.Shift)
                    {
                        // Enter moves forward through tab stops, wrapping from the last field to
                        // the first, and SuppressKeyPress stops the key from also reaching
                        // KeyPress or the text.
                        this.SelectNextControl(this.ActiveControl, true, true, true, true);
                        e.Handled = true;
                        e.SuppressKeyPress = true;
                    }
                    break;
                case Keys.Down:
                    // Down and Up move to the next or previous field regardless of caret position,
                    // including inside the multiline ⑰ box.
                    this.SelectNextControl(this.ActiveControl, true, true, true, true);
                    e.Handled = true;
                    break;
                case Keys.Up:
                    this.SelectNextControl(this.ActiveControl, false, true, true, true);
                    e.Handled = true;
                    break;
                case Keys.Left:
                    //左矢印キー且つカーソル位置が0の場合は前のコントロールに戻る
                    if (textBox.SelectionStart == 0)
                    {
                        // Txt_Enter selects all text, which leaves SelectionStart at 0, so
                        // pressing Left right after entering a field leaves it again at once.
                        this.SelectNextControl(this.ActiveControl, false, true, true, true);
                        e.Handled = true;
                    }
                    break;
                case Keys.Right:
                    //右矢印キー且つカーソル位置がText文字列最後尾の場合は次のコントロールに進む
                    if (textBox.SelectionStart == textBox.Text.Length)
                    {
                        // In an empty box both the Left and Right conditions hold, so either arrow
                        // jumps to the neighbouring field.
                        this.SelectNextControl(this.ActiveControl, true, true, true, true);
                        e.Handled = true;
                    }
                    break;
            }
        }
        /// <summary>フォーカス取得時</summary>
        private void Txt_Enter(Object sender, EventArgs e)
        {
            // 入力コントロール
            TextBox inputCtl = (TextBox)sender;

            // 入力している値を全選択状態とする
            inputCtl.SelectAll();
            // 背景色を記憶色へ
            inputCtl.BackColor = ITEM_DATA_BACK_COLOR_CURRENT;
            // テキストボックスに該当するパネルがパネルコントロールに存在する場合
            if (inputCtl.Parent.Name == inputCtl.Name.Replace("txt_", "pnl_"))
            {
                // 背景色を記憶色へ
                inputCtl.Parent.BackColor = ITEM_DATA_BACK_COLOR_CURRENT;
            }
            // 現在コントロールを保持
            currentCtl = inputCtl;
        }
        /// <summary>フォーカス喪失時</summary>
        private void Txt_Leave(Object sender, EventArgs e)
        {
            // 入力コントロール
            TextBox inputCtl = (TextBox)sender;

            // 改行のみの場合は空文字にする
            if ((inputCtl.Text.Replace(Environment.NewLine, "").Length == 0))
            {
                // Text made only of line breaks, such as two Enter presses in ⑰, becomes empty so
                // CheckValue does not count it as a value; other whitespace is kept.
                inputCtl.Text = "";
            }
            // 背景色を元に戻す
            inputCtl.BackColor = ITEM_DATA_BACK_COLOR;
            // テキストボックスに該当するパネルがパネルコントロールに存在する場合
            if (inputCtl.Parent.Name == inputCtl.Name.Replace("txt_", "pnl_"))
            {
                // 背景色を元に戻す
                inputCtl.Parent.BackColor = ITEM_DATA_BACK_COLOR;
            }
        }
        /// <summary>入力時</summary>
        private void Txt_KeyPress(Object sender, KeyPressEventArgs e)
        {
            // Enter and Escape characters are discarded so they never reach the text; navigation
            // on Enter is done by Txt_KeyDown.
            if (e.KeyChar == (char)Keys.Enter || e.KeyChar == (char)Keys.Escape)
            {
                e.Handled = true;
            }
        }
        /// <summary>日付型チェック</summary>
        private void Txt_Date_Validating(Object sender, CancelEventArgs e)
        {
            // 入力コントロール
            TextBox inputCtrl = (TextBox)sender;
            // One handler serves ④ and both ⑤ boxes; the sender tells them apart.
            String body = inputCtrl.Text;

            // Empty text skips every check, so a date can always be erased.
            if (body != "")
            {
                // 半角変換
                body = Microsoft.VisualBasic.Strings.StrConv(body, VbStrConv.Narrow);
                // 日付型に変換
                DateTime dt;
                // Full-width characters are narrowed first, then the text is parsed with the
                // current culture; failure cancels so focus stays on the box and the text is left
                // as typed.
                if (DateTime.TryParse(body, out dt) == false)
                {
                    MessageBox.Show("日付又は日時を入力してください。" + Environment.NewLine + Environment.NewLine + "日付 : yyyy/MM/dd形式" + Environment.NewLine + "日時 : yyyy/MM/dd HH:mm:ss形式",
                        MESSAGE_CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    e.Cancel = true;
                    return;
                }
                // 作業期間では作業開始日と作業終了日の整合性を保持するチェック
                if (inputCtrl.Name == "txt_⑤_1")
                {
                    // The other period box is parsed from its raw text without narrowing; if it is
                    // empty or does not parse, no order check is made.
                    DateTime EndDate;
                    if (txt_ItemValue_5[1].Text != "" && DateTime.TryParse(txt_ItemValue_5[1].Text, out EndDate))
                    {
                        // 入力された開始日が、終了日の過去日かチェック
                        if (dt > EndDate)
                        {
                            // Equal values pass; the comparison includes any time of day, so a
                            // start on the same date but later in the day than the end fails.
                            MessageBox.Show("作業期間の開始日は、終了日と同じもしくは過去日付を入力してください。", MESSAGE_CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            // Cancel is set but the method carries on, so the text is still
                            // reformatted below while focus stays in the box.
                            e.Cancel = true;
                        }
                    }
                }
                else if (inputCtrl.Name == "txt_⑤_2")
                {
                    DateTime StartDate;
                    if (txt_ItemValue_5[0].Text != "" && DateTime.TryParse(txt_ItemValue_5[0].Text, out StartDate))
                    {
                        // 作業開始と作業終了の関係から開始は終了の過去日付になることを確認
                        if (StartDate > dt)
                        {
                            // Mirror of the start check, from the end box's side.
                            MessageBox.Show("作業期間の終了日は、開始日と同じもしくは未来日付を入力してください。", MESSAGE_CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            e.Cancel = true;
                        }
                    }
                }

                // 時刻を含む場合は日時形式、それ以外は日付形式で表示
                if ((body.IndexOf(":") >= 0) || (body.IndexOf("時") >= 0) || (body.IndexOf("分") >= 0) || (body.IndexOf("秒") >= 0))
                {
                    // The format is chosen by looking for ':' or the 時, 分 or 秒 characters in the
                    // narrowed input; input with '10:30' is written back with ':00' seconds added,
                    // while input without them is written as a date only.
                    inputCtrl.Text = dt.ToString("yyyy/MM/dd HH:mm:ss");
                }
                else
                {
                    inputCtrl.Text = dt.ToString("yyyy/MM/dd");
                }
            }


        }
        /// <summary>整数型チェック</summary>
        private void Txt_Int_Validating(Object sender, CancelEventArgs e)
        {
            // 入力コントロール
            TextBox inputCtrl = (TextBox)sender;
            String body = inputCtrl.Text;

            if (body != "")
            {
                // 半角変換
                body = Microsoft.VisualBasic.Strings.StrConv(body, VbStrConv.Narrow);
                // Int型に変換
                int INT_VAL;
                // With its default style int.TryParse accepts surrounding spaces and a sign but no
                // decimal point or group separator, so '1.0' is rejected.
                if (int.TryParse(body, out INT_VAL) == false)
                {
                    MessageBox.Show("整数値を入力してください。", MESSAGE_CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    e.Cancel = true;
                    return;
                }
                // Writes back the canonical form, so '007' becomes '7'.
                inputCtrl.Text = INT_VAL.ToString();
            }
        }
        /// <summary>実数型チェック</summary>
        private void Txt_Double_Validating(Object sender, CancelEventArgs e)
        {
            // 入力コントロール
            TextBox inputCtrl = (TextBox)sender;
            String body = inputCtrl.Text;

            if (body != "")
            {
                // 半角変換
                body = Microsoft.VisualBasic.Strings.StrConv(body, VbStrConv.Narrow);
                // 数値型に変換
                double INT_VAL;
                // double.TryParse uses the current culture's float and thousands styles, so
                // '1,000' is accepted and written back as '1000'.
                if (double.TryParse(body, out INT_VAL) == false)
                {
                    MessageBox.Show("数値を入力してください。", MESSAGE_CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    e.Cancel = true;
                    return;
                }
                // Default formatting is used on write-back, so '2.50' becomes '2.5' and '3.0'
                // becomes '3'.
                inputCtrl.Text = INT_VAL.ToString();
            }
        }
        /// <summary>キーダウンイベント時</summary>
        private void Rdo_KeyDown(Object sender, KeyEventArgs e)
        {
            // Enter and each arrow key move between fields; with AutoCheck off, the arrow keys do
            // not change the radio selection as they otherwise would.
            switch (e.KeyData)
            {
                case Keys.Return:
                case Keys.Down:
                    this.SelectNextControl(this.ActiveControl, true, true, true, true);
                    e.Handled = true;
                    break;
                case Keys.Up:
                    this.SelectNextControl(this.ActiveControl, false, true, true, true);
                    e.Handled = true;
                    break;
                case Keys.Left:
                    this.SelectNextControl(this.ActiveControl, false, true, true, true);
                    e.Handled = true;
                    break;
                case Keys.Right:
                    this.SelectNextControl(this.ActiveControl, true, true, true, true);
                    e.Handled = true;
                    break;
            }
        }
        /// <summary>フォーカス取得時</summary>
        private void Rdo_Enter(Object sender, EventArgs e)
        {
            // 入力コントロール
            RadioButton RadioButton = (RadioButton)sender;
            // 現在コントロールを保持
            currentCtl = RadioButton;
        }
        /// <summary>マウスクリック時</summary>
        private void Rdo_ItemValue_11_Click(Object sender, EventArgs e)
        {
            // 入力コントロール
            RadioButton RadioButton = (RadioButton)sender;

            // クリック前の状態によらず設定する（Mono はクリック時に Checked を反転してから Click を発生させる）
            {
                // Any button not named rdo_⑪_無 is treated as 有り, so the pair always ends with
                // exactly one checked.
                if (RadioButton.Name == "rdo_⑪_無")
                {
                    rdo_ItemValue_11[0].Checked = true;
                    rdo_ItemValue_11[1].Checked = false;
                }
                else
                {
                    rdo_ItemValue_11[0].Checked = false;
                    rdo_ItemValue_11[1].Checked = true;
                }
            }
        }
        /// <summary>マウスクリック時</summary>
        private void Rdo_ItemValue_13_Click(Object sender, EventArgs e)
        {
            // 入力コントロール
            RadioButton RadioButton = (RadioButton)sender;

            // クリック前の状態によらず設定する（Mono はクリック時に Checked を反転してから Click を発生させる）
            {
                // Decides by the names given in CreateInputItem; the last branch handles
                // rdo_⑬_other.
                if (RadioButton.Name == "rdo_⑬_mesh")
                {
                    rdo_ItemValue_13[0].Checked = true;
                    rdo_ItemValue_13[1].Checked = false;
                    rdo_ItemValue_13[2].Checked = false;
                    rdo_ItemValue_13[3].Checked = false;
                    // Leaving 'other' disables and greys its text box but keeps its text; GetValue
                    // ignores that text unless 'other' is checked.
                    txt_ItemValue_13other.Enabled = false;
                    txt_ItemValue_13other.BackColor = ITEM_DATA_BACK_COLOR_LNVALID;
                }
                else if (RadioButton.Name == "rdo_⑬_grid")
                {
                    rdo_ItemValue_13[0].Checked = false;
                    rdo_ItemValue_13[1].Checked = true;
                    rdo_ItemValue_13[2].Checked = false;
                    rdo_ItemValue_13[3].Checked = false;
                    txt_ItemValue_13other.Enabled = false;
                    txt_ItemValue_13other.BackColor = ITEM_DATA_BACK_COLOR_LNVALID;
                }
                else if (RadioButton.Name == "rdo_⑬_NURBS")
                {
                    rdo_ItemValue_13[0].Checked = false;
                    rdo_ItemValue_13[1].Checked = false;
                    rdo_ItemValue_13[2].Checked = true;
                    rdo_ItemValue_13[3].Checked = false;
                    txt_ItemValue_13other.Enabled = false;
                    txt_ItemValue_13other.BackColor = ITEM_DATA_BACK_COLOR_LNVALID;
                }
                else
                {
                    rdo_ItemValue_13[0].Checked = false;
                    rdo_ItemValue_13[1].Checked = false;
                    rdo_ItemValue_13[2].Checked = false;
                    rdo_ItemValue_13[3].Checked = true;
                    // Choosing 'other' enables the supplementary box and gives it the data colour
                    // again.
                    txt_ItemValue_13other.Enabled = true;
                    txt_ItemValue_13other.BackColor = ITEM_DATA_BACK_COLOR;
                }
            }
        }
        /// <summary>
        /// 日付チェック
        /// </summary>
        /// <param name="value">値</param>
        /// <param name="errMess">エラーメッセージ</param>
        /// <returns></returns>
        private bool checkDate(ref String value, ref String errMess)
        {
            // Used by CheckValue: the same parse and formatting as Txt_Date_Validating, but it
            // reports through errMess instead of a message box and does not compare the two period
            // dates.
            errMess = "";
            if (value != "")
            {
                value = Microsoft.VisualBasic.Strings.StrConv(value, VbStrConv.Narrow, 0);
                // 日付型に変換
                DateTime chkdt;
                // On failure value keeps its narrowed text; CheckValue then discards it, so the
                // box is left unchanged.
                if (DateTime.TryParse(value, out chkdt) == false)
                {
                    errMess = "日付又は日時を入力してください。" + Environment.NewLine + Environment.NewLine + "日付 : yyyy/MM/dd形式" + Environment.NewLine + "日時 : yyyy/MM/dd HH:mm:ss形式";
                    return false;
                }
                // 時刻を含む場合は日時形式、それ以外は日付形式で整形
                if ((value.IndexOf(":") >= 0) || (value.IndexOf("時") >= 0) || (value.IndexOf("分") >= 0) || (value.IndexOf("秒") >= 0))
                {
                    // Same time detection as Txt_Date_Validating, applied to the narrowed value.
                    value = chkdt.ToString("yyyy/MM/dd HH:mm:ss");
                }
                else
                {
                    value = chkdt.ToString("yyyy/MM/dd");
                }
            }
            // Empty input returns true with value untouched.
            return true;
        }
        /// <summary>整数型チェック</summary>
        private bool checkInt(ref String value, ref String errMess)
        {
            // Counterpart of Txt_Int_Validating for CheckValue, returning the message instead of
            // showing it.
            errMess = "";
            if (value != "")
            {
                // 半角変換
                value = Microsoft.VisualBasic.Strings.StrConv(value, VbStrConv.Narrow);
                // Int型に変換
                int INT_VAL;
                if (int.TryParse(value, out INT_VAL) == false)
                {
                    errMess = "整数値を入力してください。";
                    return false;
                }

                // value is rewritten only on success, in canonical form.
                value = INT_VAL.ToString();
            }
            return true;
        }
        /// <summary>実数型チェック</summary>
        private bool checkDouble(ref String value, ref String errMess)
        {
            // Counterpart of Txt_Double_Validating for CheckValue, with the same narrowing,
            // parsing and write-back.
            errMess = "";
            if (value != "")
            {
                // 半角変換
                value = Microsoft.VisualBasic.Strings.StrConv(value, VbStrConv.Narrow);
                // 数値型に変換
                double INT_VAL;
                if (double.TryParse(value, out INT_VAL) == false)
                {
                    errMess = "数値を入力してください。";
                    return false;
                }
                value = INT_VAL.ToString();
            }
            return true;
        }
        /// <summary>
        /// 参照ボタン実施処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Btn_ImageSelect_Click(object sender, EventArgs e)
        {
            String message = "モデル概要図を選択してください";
            String filter = "画像ファイル(*.jpg,*.bmp,*.png,*.gif)|*.jpg;*.bmp;*.png;*.gif";
            int flterIndex = 1;
            String fileName = "";

            // SelFile returns the dialog result and hands the chosen path back through fileName;
            // any result other than OK leaves the image as it is.
            if (ClsComLib.SelFile(message, filter, flterIndex, ref fileName, false) == DialogResult.OK)
            {
                // The extension is lower-cased so '.JPG' passes; only the four listed extensions
                // are accepted, so '.jpeg' files are rejected.
                String extension = Path.GetExtension(fileName).ToLower();
                if ((extension != ".jpg") && (extension != ".bmp") && (extension != ".png") && (extension != ".gif"))
                {
                    MessageBox.Show("モデル概要図は画像ファイル(*.jpg,*.bmp,*.png,*.gif)を指定してください。",
                        MESSAGE_CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }
                // Existence is checked before loading so a missing file gets its own message
                // instead of the load-failure one.
                if (File.Exists(fileName) == false)
                {
                    MessageBox.Show("指定されたファイル ( " + Path.GetFileName(fileName) + " ) が見つかりません。" + Environment.NewLine +
                        "ファイル名を確認してください。",
                        MESSAGE_CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }
                // imageSet empties the picture box and modelOverview before loading, so if the
                // load throws the field is left with no image while the Clear button keeps its
                // previous state.
                try
                {
                    imageSet(fileName);
                }
                catch (Exception)
                {
                    MessageBox.Show("指定されたファイル ( " + Path.GetFileName(fileName) + " ) は画像として読み込めません。",
                        MESSAGE_CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }
                // 「クリア」を活性
                btn_ImageClear.Enabled = true;
            }
        }
        /// <summary>
        /// 参照ボタン実施後の処理
        /// </summary>
        /// <param name="file"></param>
        private void imageSet(String file)
        {
            // Clears both references first, then loads the file; any exception from the Bitmap
            // constructor propagates to Btn_ImageSelect_Click.
            pic_ItemValue_7.Image = null;
            modelOverview = null;
            Bitmap bmp = new Bitmap(file);
            // The full-size bitmap is kept as the value GetValue returns.
            modelOverview = bmp;
            // 入力ボックスより小さい場合はそのまま設置
            if (modelOverview.Width <= pic_ItemValue_7.Width && modelOverview.Height <= pic_ItemValue_7.Height)
            {
                // Same fit rule as in SetValue: an image within 794 x 520 is shown unscaled.
                pic_ItemValue_7.Image = bmp;
                return;
            }

            // Scaling matches SetValue: the larger of the width and height ratios wins, so a 794 x
            // 1040 image gives ratios 1.0 and 2.0 and is shown at 397 x 520.
            double scaleWidth = (double)modelOverview.Width / pic_ItemValue_7.Width;
            double scaleHeight = (double)modelOverview.Height / pic_ItemValue_7.Height;
            double scale = (scaleWidth > scaleHeight) ? scaleWidth : scaleHeight;
            Bitmap bmp2 = new Bitmap(modelOverview, (int)(modelOverview.Width / scale), (int)(modelOverview.Height / scale));
            pic_ItemValue_7.Image = bmp2;

            return;
        }
        /// <summary>
        /// 画像欄のクリアボタン押下
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Btn_ImageClear_Click(object sender, EventArgs e)
        {
            // Asks for confirmation; on Yes the displayed image, the stored value and the Clear
            // button are reset together, so GetValue then returns no image and CheckValue no
            // longer counts ⑦.
            if (MessageBox.Show("モデル概要図をクリアします。" + Environment.NewLine + "よろしいですか？", MESSAGE_CAPTION, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                pic_ItemValue_7.Image = null;
                modelOverview = null;
                btn_ImageClear.Enabled = false;
            }

        }
    }
}
