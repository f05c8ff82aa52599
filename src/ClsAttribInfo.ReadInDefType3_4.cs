/*
 * Reads the definition workbook sheets for configuration types 3 and 4 and fills the
 * per-configuration input-definition objects from them. For each type, the sheet-1 reader checks
 * the header layout when asked, checks each data row, builds a key from the row and rejects
 * duplicate keys. It then stores the filled object in confInfoData.InDefObj only if every row
 * passed. The sheet-2 reader casts that same InDefObj back to its type and adds legend, comment or
 * item-description data to it, so sheet 1 must be read first. Every failure shows a message box
 * and returns false at once, so callers only see the bool.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ClosedXML.Excel;

namespace ZENVATRA
{
    /// <summary>
    /// 属性情報の入力定義を保存するクラス
    /// </summary>
    public partial class ClsAttribInfo
    {
        #region "定義ファイル-設定タイプ3読込み"
        /* ---------------------------------------------------------------
        ■ClsAttribInfo.ReadInDefSheet1ConfType3
        エクセルブック情報読込み設定タイプ3
        属性情報定義ファイル[定義シート1]から入力定義情報を保存する
        引数1：エクセルブック情報
        引数2：設定情報データ
        引数3：チェック有ｏｒ無情報
        ----------------------------------------------------------------*/
        private bool ReadInDefSheet1ConfType3(
            XLWorkbook book, ClsConfInfoData confInfoData, bool isCheck)
        {
            // The sheet name comes from the configuration row, so each configuration can point at
            // its own sheet in the same workbook.
            var sheetName = confInfoData.InDefSheet1;
            var sheet = book.Worksheet(sheetName);

            // ###########################
            // レイアウトチェック
            // ###########################
            if (isCheck)
            {
                // 共通ID
                for (int i = 0; i < INDEF_ST1_CONFTYPE3_ITEM1.Count(); i++)
                {
                    // Header cells are compared left to right from the header start column. For
                    // example, with Col 2 and three items, cells 2, 3 and 4 must equal the item
                    // names exactly, in that order, with no trimming.
                    var col = INDEF_ST1_CONFTYPE3_HEADER1_POS.Col + i;
                    if (sheet.Cell(INDEF_ST1_CONFTYPE3_HEADER1_POS.Row, col).Value.ToString() != INDEF_ST1_CONFTYPE3_ITEM1[i].ItemName)
                    {
                        // メッセージ
                        MessageBox.Show(
                            "属性情報定義ファイル" + Environment.NewLine
                            + Environment.NewLine + sheetName + "シートのレイアウト[共通ID]が不正です。"
                            , ClsComLib.COM_TITLE
                            , MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        // 中断
                        return false;
                    }
                }
                // 明細
                for (int i = 0; i < INDEF_ST1_CONFTYPE3_ITEM2.Count(); i++)
                {
                    // Same exact, ordered match for the detail header row. Even when isCheck is
                    // false, the row checks below still run; only the header comparison is
                    // skipped.
                    var col = INDEF_ST1_CONFTYPE3_HEADER2_POS.Col + i;
                    if (sheet.Cell(INDEF_ST1_CONFTYPE3_HEADER2_POS.Row, col).Value.ToString() != INDEF_ST1_CONFTYPE3_ITEM2[i].ItemName)
                    {
                        // メッセージ
                        MessageBox.Show(
                            "属性情報定義ファイル" + Environment.NewLine
                            + Environment.NewLine + sheetName + "シートのレイアウト[明細]が不正です。"
                            , ClsComLib.COM_TITLE
                            , MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        // 中断
                        return false;
                    }
                }
            }

            // Holds the keys already seen on this sheet. It is local to this call, so a key only
            // has to be unique within one configuration's sheet.
            HashSet<string> chkConfType3Key = new HashSet<string>();
            // A new container is filled row by row but only published to confInfoData after the
            // empty check at the end, so a failed read leaves InDefObj unchanged.
            var attribInfo = new ClsConfType3InDef();

            // The configuration id and name are stored on the container before any rows, alongside
            // the row data added by SetConfType3InDef.
            attribInfo.SetConfType3ConfInfo(confInfoData.ConfId, confInfoData.ConfInfo);

            // Column positions are fixed offsets from the data start column. Offset 6 is never
            // read, and offset 11 (StandardDef) is read but never checked, so it may be blank.
            var colNoCell1 = INDEF_ST1_CONFTYPE3_DATA2_POS.Col;
            var colGeoName = INDEF_ST1_CONFTYPE3_DATA2_POS.Col + 1;
            var colLocNO = INDEF_ST1_CONFTYPE3_DATA2_POS.Col + 2;
            var colLocName = INDEF_ST1_CONFTYPE3_DATA2_POS.Col + 3;
            var colLocNO_LS = INDEF_ST1_CONFTYPE3_DATA2_POS.Col + 4;
            var colLocName_LS = INDEF_ST1_CONFTYPE3_DATA2_POS.Col + 5;
            var colRankA = INDEF_ST1_CONFTYPE3_DATA2_POS.Col + 7;
            var colRankB = INDEF_ST1_CONFTYPE3_DATA2_POS.Col + 8;
            var colRankC = INDEF_ST1_CONFTYPE3_DATA2_POS.Col + 9;
            var colRankD = INDEF_ST1_CONFTYPE3_DATA2_POS.Col + 10;
            var colStandardDef = INDEF_ST1_CONFTYPE3_DATA2_POS.Col + 11;
            // The last used cell of the first data column bounds the loop. Rows below it are never
            // read, even if later columns hold values.
            var maxRow = sheet.Column(colNoCell1).LastCellUsed().Address.RowNumber;

            // ToString on an empty ClosedXML cell value gives "", which is why every blank test
            // below compares with "".
            for (int r = INDEF_ST1_CONFTYPE3_DATA2_POS.Row; r <= maxRow; r++)
            {

                string GeologyNo = sheet.Cell(r, colNoCell1).Value.ToString();       // 地質No
                string Geology = sheet.Cell(r, colGeoName).Value.ToString();       // 地質
                string Survey1No = sheet.Cell(r, colLocNO).Value.ToString();       // 地質調査位置No
                string Survey1 = sheet.Cell(r, colLocName).Value.ToString();       // 地質調査位置の種類
                string Survey2No = sheet.Cell(r, colLocNO_LS).Value.ToString();       // 地質調査位置No_連続地質LS
                string Survey2 = sheet.Cell(r, colLocName_LS).Value.ToString();       // 地質調査位置の種類_連続地質LS
                string RankA = sheet.Cell(r, colRankA).Value.ToString();       // 地質モデルの区間A
                string RankB = sheet.Cell(r, colRankB).Value.ToString();       // 地質モデルの区間B
                string RankC = sheet.Cell(r, colRankC).Value.ToString();       // 地質モデルの区間C
                string RankD = sheet.Cell(r, colRankD).Value.ToString();       // 地質モデルの区間D
                string StandardDef = sheet.Cell(r, colStandardDef).Value.ToString();       // 地質境界の根拠

                // Both numbers are split before the blank-row test. Splitting "" yields a
                // one-element array, so strBuf1 has length 1 when the LS number is blank, and the
                // length-4 test at the LS check is guarded by Survey2No != "".
                string[] strBuf = Survey1No.Split('-');
                string[] strBuf1 = Survey2No.Split('-');

                // データが未設定の場合は処理終了
                if (GeologyNo == "")
                {
                    // The first row with a blank number ends the read, so rows after a gap are
                    // ignored even if they lie above maxRow.
                    break;
                }

                // ------ 
                // カラムデータチェック
                var itemPos = 1;

                // ■地質
                if (Geology == "")
                {
                    // メッセージ
                    MessageBox.Show(
                        "属性情報定義ファイル [" + sheetName + "]" + Environment.NewLine
                        + Environment.NewLine + INDEF_ST1_CONFTYPE3_ITEM2[itemPos].ItemName + "が未設定です。"
                        + "(" + r.ToString() + "行目)"
                        , ClsComLib.COM_TITLE
                        , MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    // 中断
                    return false;
                }
                // itemPos tracks the column offset of the field being checked, so ITEM2[itemPos]
                // gives the matching header name for messages. Geology is offset 1, and this moves
                // to offset 2 for the survey-position number.
                itemPos += 1;

                // ■地質調査位置No
                if (Survey1No == "")
                {
                    // メッセージ
                    MessageBox.Show(
                        "属性情報定義ファイル [" + sheetName + "]" + Environment.NewLine
                        + Environment.NewLine + INDEF_ST1_CONFTYPE3_ITEM2[itemPos + 1].ItemName + "Noが未設定です。"
                        + "(" + r.ToString() + "行目)"
                        , ClsComLib.COM_TITLE
                        , MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    // 中断
                    return false;
                }

                // 項目Noのチェック
                if (strBuf.Count() != 3)
                {
                    // メッセージ
                    MessageBox.Show(
                        "属性情報定義ファイル [" + sheetName + "]" + Environment.NewLine
                        + Environment.NewLine + INDEF_ST1_CONFTYPE3_ITEM2[itemPos + 1].ItemName + "Noの値が不正です。"
                        + "(" + r.ToString() + "行目)"
                        , ClsComLib.COM_TITLE
                        , MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    // 中断
                    return false;
                }
                // 項目Noのチェック
                if (strBuf[0] != GeologyNo)
                {
                    // メッセージ
                    MessageBox.Show(
                        "属性情報定義ファイル [" + sheetName + "]" + Environment.NewLine
                        + Environment.NewLine + INDEF_ST1_CONFTYPE3_ITEM2[itemPos + 1].ItemName + "Noの値が不正です。"
                        + "(" + r.ToString() + "行目)"
                        , ClsComLib.COM_TITLE
                        , MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    // 中断
                    return false;
                }
                // Offset 3 is the survey-position kind. The number checks above take their message
                // name from the next column (itemPos + 1) and append "No". The number itself must
                // be three dash-separated parts, the first equal to GeologyNo: with GeologyNo "1",
                // "1-2-3" passes, while "1-2" or "2-2-3" fails.
                itemPos += 1;

                // ■地質調査位置の種類
                if (Survey1 == "")
                {
                    // メッセージ
                    MessageBox.Show(
                        "属性情報定義ファイル [" + sheetName + "]" + Environment.NewLine
                        + Environment.NewLine + INDEF_ST1_CONFTYPE3_ITEM2[itemPos].ItemName + "が未設定です。"
                        + "(" + r.ToString() + "行目)"
                        , ClsComLib.COM_TITLE
                        , MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    // 中断
                    return false;
                }
                // Offset 4 is the LS number. Its messages again name the following column (offset
                // 5) with "No" appended. A kind with no number fails here; a number with no kind
                // is caught after the next step.
                itemPos += 1;

                // LS項目にNo設定が無く種類に設定がある場合
                if (Survey2No == "" && Survey2 != "")
                {
                    // メッセージ
                    MessageBox.Show(
                        "属性情報定義ファイル [" + sheetName + "]" + Environment.NewLine
                        + Environment.NewLine + INDEF_ST1_CONFTYPE3_ITEM2[itemPos + 1].ItemName + "Noが未設定です。"
                        + "(" + r.ToString() + "行目)"
                        , ClsComLib.COM_TITLE
                        , MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    // 中断
                    return false;
                }
                // A non-blank LS number must have four dash-separated parts, for example
                // "1-2-3-1".
                if ((Survey2No != "")
                   && (strBuf1.Count() != 4))
                {
                    // メッセージ
                    MessageBox.Show(
                        "属性情報定義ファイル [" + sheetName + "]" + Environment.NewLine
                        + Environment.NewLine + INDEF_ST1_CONFTYPE3_ITEM2[itemPos + 1].ItemName + "Noの値が不正です。"
                        + "(" + r.ToString() + "行目)"
                        , ClsComLib.COM_TITLE
                        , MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    // 中断
                    return false;
                }
                // The first three parts of the LS number must repeat the survey-position number.
                // So with Survey1No "1-2-3", "1-2-3-1" passes and "1-2-4-1" fails. This runs only
                // after both arrays are known to be long enough, so indexes 0 to 2 exist.
                if (Survey2No != "")
                {
                    if (strBuf[0] != strBuf1[0]
                        || strBuf[1] != strBuf1[1]
                        || strBuf[2] != strBuf1[2])
                    {
                        // メッセージ
                        MessageBox.Show(
                            "属性情報定義ファイル [" + sheetName + "]" + Environment.NewLine
                            + Environment.NewLine + INDEF_ST1_CONFTYPE3_ITEM2[itemPos + 1].ItemName + "Noの値が不正です。"
                            + "(" + r.ToString() + "行目)"
                            , ClsComLib.COM_TITLE
                            , MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        // 中断
                        return false;
                    }
                }
                // Offset 5 is the LS kind, required only when an LS number was given. A row with
                // both LS fields blank is accepted.
                itemPos += 1;

                // ■連続地質LS調査名称
                // カラム項目に対するデータが無い場合
                if (Survey2No != "" && Survey2 == "")
                {
                    // メッセージ
                    MessageBox.Show(
                        "属性情報定義ファイル [" + sheetName + "]" + Environment.NewLine
                        + Environment.NewLine + INDEF_ST1_CONFTYPE3_ITEM2[itemPos].ItemName + "が未設定です。"
                        + "(" + r.ToString() + "行目)"
                        , ClsComLib.COM_TITLE
                        , MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    // 中断
                    return false;
                }
                // Two steps move from offset 5 to offset 7, skipping the unread column at offset
                // 6, so RankA's message uses ITEM2[7], which lines up with colRankA.
                itemPos += 1;
                itemPos += 1;

                // カラム項目に対するデータが無い場合
                if (RankA == "")
                {
                    // メッセージ
                    MessageBox.Show(
                        "属性情報定義ファイル [" + sheetName + "]" + Environment.NewLine
                        + Environment.NewLine + INDEF_ST1_CONFTYPE3_ITEM2[itemPos].ItemName + "が未設定です。"
                        + "(" + r.ToString() + "行目)"
                        , ClsComLib.COM_TITLE
                        , MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    // 中断
                    return false;
                }
                // Offsets 8, 9 and 10 follow for RankB, RankC and RankD. Each must be non-blank,
                // and their content is not checked further.
                itemPos += 1;

                // カラム項目に対するデータが無い場合
                if (RankB == "")
                {
                    // メッセージ
                    MessageBox.Show(
                        "属性情報定義ファイル [" + sheetName + "]" + Environment.NewLine
                        + Environment.NewLine + INDEF_ST1_CONFTYPE3_ITEM2[itemPos].ItemName + "が未設定です。"
                        + "(" + r.ToString() + "行目)"
                        , ClsComLib.COM_TITLE
                        , MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    // 中断
                    return false;
                }
                itemPos += 1;

                // カラム項目に対するデータが無い場合
                if (RankC == "")
                {
                    // メッセージ
                    MessageBox.Show(
                        "属性情報定義ファイル [" + sheetName + "]" + Environment.NewLine
                        + Environment.NewLine + INDEF_ST1_CONFTYPE3_ITEM2[itemPos].ItemName + "が未設定です。"
                        + "(" + r.ToString() + "行目)"
                        , ClsComLib.COM_TITLE
                        , MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    // 中断
                    return false;
                }
                itemPos += 1;

                // カラム項目に対するデータが無い場合
                if (RankD == "")
                {
                    // メッセージ
                    MessageBox.Show(
                        "属性情報定義ファイル [" + sheetName + "]" + Environment.NewLine
                        + Environment.NewLine + INDEF_ST1_CONFTYPE3_ITEM2[itemPos].ItemName + "が未設定です。"
                        + "(" + r.ToString() + "行目)"
                        , ClsComLib.COM_TITLE
                        , MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    // 中断
                    return false;
                }



                // #######################
                // ■キー作成
                // #######################
                string ConfType3Key;
                // The key combines the geology number, survey number and LS number, so two rows
                // differing only in names or ranks count as duplicates. A blank LS number is
                // passed as "" to the key builder.
                ConfType3Key = ClsConfType3Com.CreateConfType3Key(GeologyNo, Survey1No, Survey2No);


                // 項目をハッシュに登録し、返戻値のbool(true=ハッシュに項目が無い、
                // false=ハッシュに既に項目がある)で重複しているかどうかを判別
                if (chkConfType3Key.Add(ConfType3Key) == false)
                {
                    // メッセージ
                    MessageBox.Show(
                        "属性情報定義ファイル [" + sheetName + "]" + Environment.NewLine
                        + Environment.NewLine + "Noが重複しています。(" + r.ToString() + "行目)"
                        , ClsComLib.COM_TITLE
                        , MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    // 中断
                    return false;
                }



                // ====================================
                // 保存(属性情報定義情報を保存する)
                // ====================================

                ClsConfType3InDefData DATA = new ClsConfType3InDefData();
                // Every checked field, plus the unchecked StandardDef, is copied into a new data
                // object per row.
                DATA.ConfType3Key = ConfType3Key;
                DATA.GeologyNo = GeologyNo;
                DATA.Geology = Geology;
                DATA.Survey1No = Survey1No;
                DATA.Survey1 = Survey1;
                DATA.Survey2No = Survey2No;
                DATA.Survey2 = Survey2;
                DATA.RankA = RankA;
                DATA.RankB = RankB;
                DATA.RankC = RankC;
                DATA.RankD = RankD;
                DATA.StandardDef = StandardDef;
                // Rows are added in sheet order. The count checked after the loop relies on these
                // additions.
                attribInfo.SetConfType3InDef(DATA);
            }

            // ------------------------
            // エラーチェック
            // ------------------------
            // 定義ファイルに有効なデータが無い場合
            if (attribInfo.GetConfType3KeyCount() == 0)
            {
                // メッセージ
                System.Windows.Forms.MessageBox.Show(
                    "属性情報定義ファイル [" + sheetName + "]" + Environment.NewLine
                    + Environment.NewLine + confInfoData.ConfInfo + "に対する入力定義がありません。"
                    , ClsComLib.COM_TITLE
                    , MessageBoxButtons.OK, MessageBoxIcon.Hand);

                // 戻り値(ER)
                return false;
            }


            // ------------------------
            // 保存[読込みデータ保存]
            // ------------------------
            confInfoData.InDefObj = attribInfo;

            // 戻り値(OK)
            return true;
        }


        /* ---------------------------------------------------------------
        ■ClsAttribInfo.ReadInDefSheet2ConfType3
        【処理概要】
        　エクセルブック情報読込み設定タイプ3
          属性情報定義ファイル[定義シート2]から凡例情報／補足
          コメント情報を保存する
        【引数】
        　引数1：エクセルブック情報
        　引数2：設定情報データ
        　引数3：チェック有ｏｒ無情報
        ----------------------------------------------------------------*/
        private bool ReadInDefSheet2ConfType3(
            XLWorkbook book, ClsConfInfoData confInfoData, bool isCheck)
        {
            // Sheet 2 is named separately in the configuration, and this method adds to the object
            // built from sheet 1.
            var sheetName = confInfoData.InDefSheet2;
            var sheet = book.Worksheet(sheetName);

            // ###########################
            // レイアウトチェック
            // ###########################
            if (isCheck)
            {
                // 凡例
                for (int i = 0; i < INDEF_ST2_CONFTYPE3_ITEM1.Count(); i++)
                {
                    var col = INDEF_ST2_CONFTYPE3_HEADER1_POS.Col + i;
                    // Ordered, exact header match for the legend block, as in the sheet-1 check.
                    if (sheet.Cell(INDEF_ST2_CONFTYPE3_HEADER1_POS.Row, col).Value.ToString() != INDEF_ST2_CONFTYPE3_ITEM1[i].ItemName)
                    {
                        // メッセージ
                        MessageBox.Show(
                            "属性情報定義ファイル" + Environment.NewLine
                            + Environment.NewLine + sheetName + "シートのレイアウト[凡例]が不正です。"
                            , ClsComLib.COM_TITLE
                            , MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        // 中断
                        return false;
                    }
                }
                // 補足コメント
                for (int i = 0; i < INDEF_ST2_CONFTYPE3_ITEM2.Count(); i++)
                {
                    var col = INDEF_ST2_CONFTYPE3_HEADER2_POS.Col + i;
                    // Second header block on the same sheet, for the supplementary comments, with
                    // its own start position.
                    if (sheet.Cell(INDEF_ST2_CONFTYPE3_HEADER2_POS.Row, col).Value.ToString() != INDEF_ST2_CONFTYPE3_ITEM2[i].ItemName)
                    {
                        // メッセージ
                        MessageBox.Show(
                            "属性情報定義ファイル" + Environment.NewLine
                            + Environment.NewLine + sheetName + "シートのレイアウト[補足コメント]が不正です。"
                            , ClsComLib.COM_TITLE
                            , MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        // 中断
                        return false;
                    }
                }
            }

            // シート定義2の保存
            var attribInfo = (ClsConfType3InDef)confInfoData.InDefObj;



            // ***********
            // 読込み
            // ***********

            // =========================
            // カラムナンバー保存
            var colRank = INDEF_ST2_CONFTYPE3_DATA1_POS.Col;
            // Legend data are three adjacent columns starting at the legend data position: rank,
            // guideline and description.
            var colGuideline = INDEF_ST2_CONFTYPE3_DATA1_POS.Col + 1;
            var colDescription = INDEF_ST2_CONFTYPE3_DATA1_POS.Col + 2;



            // シートの入力行の最終行を取得
            var maxRow1 = sheet.Column(colRank).LastCellUsed().Address.RowNumber;

            // 読込み
            // 表示している部分を読み込み
            for (int r = INDEF_ST2_CONFTYPE3_DATA1_POS.Row; r <= maxRow1; r++)
            {
                // The legend block ends at the first blank rank. maxRow1 only bounds it from the
                // rank column's last used cell.
                string Rank = sheet.Cell(r, colRank).Value.ToString();
                string Guideline = sheet.Cell(r, colGuideline).Value.ToString();
                string Description = sheet.Cell(r, colDescription).Value.ToString();


                // データが未設定の場合は処理終了
                if (Rank == "")
                {
                    // Rows after the first blank rank are not read, even if more legend entries
                    // appear below a gap.
                    break;
                }


                // ------ 
                // カラムデータチェック
                var InDef_PosNow = 0;


                // ■地質確信度
                // 値が不正な場合
                var uRank = ClsConfType3Com.CnvRankToEnum(Rank);
                // CnvRankToEnum returns null for text it does not recognise, and that fails the
                // whole read. The converted value, not the raw text, is what gets stored.
                if (uRank == null)
                {
                    // メッセージ
                    System.Windows.Forms.MessageBox.Show(
                        "属性情報定義ファイル [" + sheetName + "]" + Environment.NewLine
                        + Environment.NewLine + INDEF_ST2_CONFTYPE3_ITEM1[InDef_PosNow].ItemName + "の値が不正です。"
                        + "(" + r.ToString() + "行目)"
                        , ClsComLib.COM_TITLE
                        , MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    // 中断
                    return false;
                }
                // InDef_PosNow indexes ITEM1 for message names: 0 for rank, 1 for guideline and 2
                // for description.
                InDef_PosNow += 1;


                // ■ガイドライン
                // カラム項目に対するデータが無い場合
                if (Guideline == "")
                {
                    // メッセージ
                    MessageBox.Show(
                        "属性情報定義ファイル [" + sheetName + "]" + Environment.NewLine
                        + Environment.NewLine + INDEF_ST2_CONFTYPE3_ITEM1[InDef_PosNow].ItemName + "が未設定です。"
                        + "(" + r.ToString() + "行目)"
                        , ClsComLib.COM_TITLE
                        , MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    // 中断
                    return false;
                }
                // Description is also required. None of the three legend fields is tested for
                // duplicates, so the same rank may appear on several rows.
                InDef_PosNow += 1;

                // ■説明
                // カラム項目に対するデータが無い場合
                if (Description == "")
                {
                    // メッセージ
                    MessageBox.Show(
                        "属性情報定義ファイル [" + sheetName + "]" + Environment.NewLine
                        + Environment.NewLine + INDEF_ST2_CONFTYPE3_ITEM1[InDef_PosNow].ItemName + "が未設定です。"
                        + "(" + r.ToString() + "行目)"
                        , ClsComLib.COM_TITLE
                        , MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    // 中断
                    return false;
                }




                // -----------------
                // 属性情報定義凡例情報を保存する
                ClsConfType3LegendData DATA = new ClsConfType3LegendData();
                // Each legend row becomes its own data object holding the converted rank.
                DATA.Rank = uRank;
                DATA.Guideline = Guideline;
                DATA.Description = Description;
                // Legend rows are added in sheet order, with no count check afterwards, so a sheet
                // with no legend rows still succeeds.
                attribInfo.SetLegend(DATA);
            }


            // =========================
            // カラムナンバー保存
            var colComment = INDEF_ST2_CONFTYPE3_DATA2_POS.Col;


            // シートの入力行の最終行を取得
            var maxRow2 = sheet.Column(colComment).LastCellUsed().Address.RowNumber;


            // 読込み
            // 表示している部分を読み込み
            for (int r = INDEF_ST2_CONFTYPE3_DATA2_POS.Row; r <= maxRow2; r++)
            {
                // Comment rows are single cells read down the comment column from the comment data
                // position, with no validation beyond the blank-row stop.
                string Comment = sheet.Cell(r, colComment).Value.ToString();


                // データが未設定の場合は処理終了
                if (Comment == "")
                {
                    // The first blank comment cell ends the block, so comments after a gap are
                    // ignored.
                    break;
                }




                // -----------------
                // 属性情報定義補足コメントを保存する
                attribInfo.SetLegendComment(Comment);
            }

            // ------------------------
            // 保存[読込みデータ保存]
            // ------------------------
            confInfoData.InDefObj = attribInfo;

            // 戻り値(OK)
            return true;
        }
        #endregion




        #region "定義ファイル-設定タイプ4読込み"
        /* ---------------------------------------------------------------
        ■ClsAttribInfo.ReadInDefSheet1ConfType4
        エクセルブック情報読込み設定タイプ4
        属性情報定義ファイル[定義シート1]から入力定義情報を保存する
        引数1：エクセルブック情報
        引数2：設定情報データ
        引数3：チェック有ｏｒ無情報
        ----------------------------------------------------------------*/
        private bool ReadInDefSheet1ConfType4(
            XLWorkbook book, ClsConfInfoData confInfoData, bool isCheck)
        {
            // Type 4 uses the same sheet-1 name field as type 3, but with a three-block header
            // layout.
            var sheetName = confInfoData.InDefSheet1;
            var sheet = book.Worksheet(sheetName);

            // ###########################
            // レイアウトチェック
            // ###########################
            if (isCheck)
            {
                // 共通ID
                for (int i = 0; i < INDEF_ST1_CONFTYPE4_ITEM1.Count(); i++)
                {
                    var col = INDEF_ST1_CONFTYPE4_HEADER1_POS.Col + i;
                    // Ordered, exact match for the common-ID header block.
                    if (sheet.Cell(INDEF_ST1_CONFTYPE4_HEADER1_POS.Row, col).Value.ToString() != INDEF_ST1_CONFTYPE4_ITEM1[i].ItemName)
                    {
                        // メッセージ
                        MessageBox.Show(
                            "属性情報定義ファイル" + Environment.NewLine
                            + Environment.NewLine + sheetName + "シートのレイアウト[共通ID]が不正です。"
                            , ClsComLib.COM_TITLE
                            , MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        // 中断
                        return false;
                    }
                }
                // 名称
                for (int i = 0; i < INDEF_ST1_CONFTYPE4_ITEM2.Count(); i++)
                {
                    var col = INDEF_ST1_CONFTYPE4_HEADER2_POS.Col + i;
                    // Ordered, exact match for the name header block.
                    if (sheet.Cell(INDEF_ST1_CONFTYPE4_HEADER2_POS.Row, col).Value.ToString() != INDEF_ST1_CONFTYPE4_ITEM2[i].ItemName)
                    {
                        // メッセージ
                        MessageBox.Show(
                            "属性情報定義ファイル" + Environment.NewLine
                            + Environment.NewLine + sheetName + "シートのレイアウト[名称]が不正です。"
                            , ClsComLib.COM_TITLE
                            , MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        // 中断
                        return false;
                    }
                }
                // 明細
                for (int i = 0; i < INDEF_ST1_CONFTYPE4_ITEM3.Count(); i++)
                {
                    var col = INDEF_ST1_CONFTYPE4_HEADER3_POS.Col + i;
                    // Ordered, exact match for the detail header block. ITEM3 also provides the
                    // message names for the data checks below.
                    if (sheet.Cell(INDEF_ST1_CONFTYPE4_HEADER3_POS.Row, col).Value.ToString() != INDEF_ST1_CONFTYPE4_ITEM3[i].ItemName)
                    {
                        // メッセージ
                        MessageBox.Show(
                            "属性情報定義ファイル" + Environment.NewLine
                            + Environment.NewLine + sheetName + "シートのレイアウト[明細]が不正です。"
                            , ClsComLib.COM_TITLE
                            , MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        // 中断
                        return false;
                    }
                }
            }

            // Holds keys seen on this sheet only. It is checked only for rows that are not
            // entirely blank.
            HashSet<string> chkConfType4Key = new HashSet<string>();
            var attribInfo = new ClsConfType4InDef();

            attribInfo.SetConfType4ConfInfo(confInfoData.ConfId, confInfoData.ConfInfo);

            // These three values carry forward from earlier rows, so a blank cell can inherit the
            // value above it, as with a visually merged column. A new kind 1 clears kind 2 and the
            // target, and a new kind 2 clears the target.
            string InDef_DataKind1 = "";            // データ種類１
            string InDef_DataKind2 = "";            // データ種類２
            string InDef_CheckTarget = "";          // チェック対象
            // Counts rows whose check value passed validation. The final error uses this count,
            // not the number of stored rows.
            int InDef_Check_Able = 0;               // チェック対象個数





            // =========================
            // カラムナンバー保存
            var colType1 = INDEF_ST1_CONFTYPE4_DATA3_POS.Col;
            var colType2 = INDEF_ST1_CONFTYPE4_DATA3_POS.Col + 1;
            var colCheckPos = INDEF_ST1_CONFTYPE4_DATA3_POS.Col + 2;
            var colCheck = INDEF_ST1_CONFTYPE4_DATA3_POS.Col + 3;
            // Remarks sit at offset 4. The last row is taken from the check column, so trailing
            // rows with only remarks or kinds are not read.
            var colRemarks = INDEF_ST1_CONFTYPE4_DATA3_POS.Col + 4;

            // シートの入力行の最終行を取得
            var maxRow = sheet.Column(colCheck).LastCellUsed().Address.RowNumber;




            // 読込み
            // 表示している部分を読み込み
            for (int r = INDEF_ST1_CONFTYPE4_DATA3_POS.Row; r <= maxRow; r++)
            {
                // データ取得
                string ConfType4Type1 = sheet.Cell(r, colType1).Value.ToString();      // データ種類１
                // Each cell is read as text; blank cells give "".
                string ConfType4Type2 = sheet.Cell(r, colType2).Value.ToString();      // データ種類２
                string ConfType4CheckPos = sheet.Cell(r, colCheckPos).Value.ToString();  // チェック対象
                string ConfType4Check = sheet.Cell(r, colCheck).Value.ToString();      // チェック
                string ConfType4Remarks = sheet.Cell(r, colRemarks).Value.ToString();   // 備考
                // The check target and check of the next row are read ahead for the remarks rule
                // below. On the last row, this reads the row after maxRow, which gives "".
                string ConfType4CheckPosBuf = sheet.Cell(r + 1, colCheckPos).Value.ToString();
                string ConfType4CheckBuf = sheet.Cell(r + 1, colCheck).Value.ToString();


                // 属性項目が全て空白の場合はチェックしない
                string str = ConfType4Type1 + ConfType4Type2 + ConfType4CheckPos + ConfType4Check + ConfType4Remarks;
                // A completely blank row skips every check and the duplicate test, but it is still
                // stored below with carried-forward kinds and target. The loop does not stop at
                // blank rows.
                if (str != "")
                {
                    // ------ 
                    // カラムデータチェック
                    var itemPos = 0;

                    // ■データ種類１
                    if (ConfType4Type1 == "" && InDef_DataKind1 == "")
                    {
                        // メッセージ
                        MessageBox.Show(
                            "属性情報定義ファイル [" + sheetName + "]" + Environment.NewLine
                            + Environment.NewLine + INDEF_ST1_CONFTYPE4_ITEM3[itemPos].ItemName + "が未設定です。"
                            + "(" + r.ToString() + "行目)"
                            , ClsComLib.COM_TITLE
                            , MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        
                        // Kind 1 may be blank only when an earlier row supplied one. This test
                        // runs before the carry-forward update, so it sees earlier rows' values.
                        return false;
                    }
                    // Kind 2 has no check, because a blank one is allowed to inherit or stay
                    // empty, so only the message index moves on.
                    itemPos += 1;



                    // ■データ種類２
                    itemPos += 1;


                    // ■チェック対象
                    if (ConfType4CheckPos == "" && InDef_CheckTarget == "")
                    {
                        // メッセージ
                        MessageBox.Show(
                            "属性情報定義ファイル [" + sheetName + "]" + Environment.NewLine
                            + Environment.NewLine + INDEF_ST1_CONFTYPE4_ITEM3[itemPos].ItemName + "が未設定です。"
                            + "(" + r.ToString() + "行目)"
                            , ClsComLib.COM_TITLE
                            , MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        
                        // A blank check target is accepted only when one is carried from above.
                        return false;
                    }
                    // itemPos now indexes the check column, offset 3.
                    itemPos += 1;




                    // ■チェック
                    // カラム項目に対するデータが無い場合
                    if (ConfType4Check == "")
                    {
                        // メッセージ
                        System.Windows.Forms.MessageBox.Show(
                            "属性情報定義ファイル [" + sheetName + "]" + Environment.NewLine
                            + Environment.NewLine + INDEF_ST1_CONFTYPE4_ITEM3[itemPos].ItemName + "が未設定です。"
                            + "(" + r.ToString() + "行目)"
                            , ClsComLib.COM_TITLE
                            , MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        
                        // The check value is required on every row that is not entirely blank.
                        return false;
                    }

                    // 項目の値がチェック文字1チェック、有効チェック、個数カウント
                    if (ClsComLib.CheckDataType(ClsComLib.ItemDataType.CHECK1, ConfType4Check) == false)
                    {
                        // メッセージ
                        System.Windows.Forms.MessageBox.Show(
                            "属性情報定義ファイル [" + sheetName + "]" + Environment.NewLine
                            + Environment.NewLine + INDEF_ST1_CONFTYPE4_ITEM3[itemPos].ItemName + "の値が不正です。"
                            + "(" + r.ToString() + "行目)"
                            , ClsComLib.COM_TITLE
                            , MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        
                        // The value must also pass the CHECK1 type test in ClsComLib; what counts
                        // as valid is decided there.
                        return false;
                    }
                    // Only rows reaching this point add to the count, so it rises by one for each
                    // non-blank row that passes the check test.
                    ++InDef_Check_Able;
                    // itemPos now indexes the remarks column, offset 4.
                    itemPos += 1;




                    // ■備考
                    if (ConfType4Remarks == "" && ConfType4CheckPos == "")
                    {
                        // メッセージ
                        System.Windows.Forms.MessageBox.Show(
                            "属性情報定義ファイル [" + sheetName + "]" + Environment.NewLine
                            + Environment.NewLine + INDEF_ST1_CONFTYPE4_ITEM3[itemPos].ItemName + "が未設定です。"
                            + "(" + r.ToString() + "行目)"
                            , ClsComLib.COM_TITLE
                            , MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        
                        // Remarks are required when this row gives no check target of its own.
                        return false;
                    }
                    // Remarks are also required when the next row has a check but no check target,
                    // since that next row will inherit this row's target. For example, rows "p, ○,
                    // (blank)" then "(blank), ○, r" fail on the first row.
                    if (ConfType4Remarks == "" && ConfType4CheckPosBuf == "" && ConfType4CheckBuf != "")
                    {
                        // メッセージ
                        System.Windows.Forms.MessageBox.Show(
                            "属性情報定義ファイル [" + sheetName + "]" + Environment.NewLine
                            + Environment.NewLine + INDEF_ST1_CONFTYPE4_ITEM3[itemPos].ItemName + "が未設定です。"
                            + "(" + r.ToString() + "行目)"
                            , ClsComLib.COM_TITLE
                            , MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        
                        // A missing remark is reported on the current row even when the cause is
                        // the row below.
                        return false;
                    }
                }




                // ====================================
                // 項目の保存

                // 保存用変数
                string objType1 = ConfType4Type1;
                // Local copies get filled from the carried values for key building. The stored
                // data object below still receives the raw cell values.
                string objType2 = ConfType4Type2;
                string objCheckPos = ConfType4CheckPos;
                string objRemarks = ConfType4Remarks;


                // Trace: row 1 "A","x","p" gives (A,x,p); row 2 "","","q" gives (A,x,q); row 3
                // "B","","s" clears kind 2, giving (B,"",s).
                if (objType1 == "") objType1 = InDef_DataKind1;
                else
                {
                    // A new kind 1 starts a new group, so the inherited kind 2 and check target
                    // are cleared before they are looked at.
                    InDef_DataKind1 = objType1;
                    InDef_DataKind2 = "";
                    InDef_CheckTarget = "";
                }
                // A blank kind 2 inherits the current group's value, which may be "" right after a
                // new kind 1.
                if (objType2 == "") objType2 = InDef_DataKind2;
                else
                {
                    InDef_DataKind2 = objType2;
                    InDef_CheckTarget = "";
                }
                // The check target inherits last, after any resets above, so it never crosses a
                // kind change.
                if (objCheckPos == "") objCheckPos = InDef_CheckTarget;
                else
                {
                    InDef_CheckTarget = objCheckPos;
                }

                // ---------
                // キー作成
                string ConfType4Key = ClsConfType4Com.CreateConfType4Key(objType1, objType2, objCheckPos, objRemarks);
                // ハッシュ登録(重複チェック)
                if ((str != "") && (chkConfType4Key.Add(ConfType4Key) == false))
                {
                    // メッセージ
                    System.Windows.Forms.MessageBox.Show(
                        "属性情報定義ファイル [" + sheetName + "]" + Environment.NewLine
                        + Environment.NewLine + "データ種類、チェック対象が重複しています。"
                        + "(" + r.ToString() + "行目)"
                        , ClsComLib.COM_TITLE
                        , MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    
                    // Two non-blank rows with the same kinds, target and remarks after
                    // carry-forward are rejected. Blank rows are exempt because of the str != ""
                    // guard.
                    return false;
                }


                // -----------------
                // 属性情報定義情報を保存する
                ClsConfType4InDefData DATA = new ClsConfType4InDefData();
                // The key holds the carried-forward values, while the data fields hold exactly
                // what was in the row's cells.
                DATA.ConfType4Key = ConfType4Key;
                DATA.DataKind1 = ConfType4Type1;
                DATA.DataKind2 = ConfType4Type2;
                DATA.CheckTarget = ConfType4CheckPos;
                DATA.Check = ConfType4Check;
                DATA.Remarks = ConfType4Remarks;
                // Each row, including fully blank ones, is stored in sheet order.
                attribInfo.SetConfType4InDef(DATA);
            }


            // ------------------------
            // エラーチェック
            // ------------------------
            // 定義ファイルに有効なデータが無い場合
            if (InDef_Check_Able == 0)
            {
                // メッセージ
                System.Windows.Forms.MessageBox.Show(
                    "属性情報定義ファイル [" + sheetName + "]" + Environment.NewLine
                    + Environment.NewLine + confInfoData.ConfInfo + "の入力定義に有効なチェック項目がありません。"
                    , ClsComLib.COM_TITLE
                    , MessageBoxButtons.OK, MessageBoxIcon.Hand);
                
                // 戻り値(ER)
                return false;
            }


            // ------------------------
            // 保存[読込みデータ保存]
            // ------------------------
            confInfoData.InDefObj = attribInfo;

            // 戻り値(OK)
            return true;
        }


        /* ---------------------------------------------------------------
        ■ClsAttribInfo.ReadInDefSheet2ConfType4
        エクセルブック情報読込み設定タイプ4
        属性情報定義ファイル[定義シート2]から項目と解説を保存する
        引数1：エクセルブック情報
        引数2：設定情報データ
        引数3：チェック有ｏｒ無情報
        ----------------------------------------------------------------*/
        private bool ReadInDefSheet2ConfType4(
           XLWorkbook book, ClsConfInfoData confInfoData, bool isCheck)
        {
            // The items sheet for type 4 adds item names with their descriptions to the object
            // built by the type-4 sheet-1 read.
            var sheetName = confInfoData.InDefSheet2;
            var sheet = book.Worksheet(sheetName);

            // ###########################
            // レイアウトチェック
            // ###########################
            if (isCheck)
            {
                // One header block, compared item by item from the header start column.
                for (int i = 0; i < INDEF_ST2_CONFTYPE4_ITEM.Count(); i++)
                {
                    var col = INDEF_ST2_CONFTYPE4_HEADER_POS.Col + i;
                    // Each header cell must equal the expected name exactly, in order.
                    if (sheet.Cell(INDEF_ST2_CONFTYPE4_HEADER_POS.Row, col).Value.ToString() != INDEF_ST2_CONFTYPE4_ITEM[i].ItemName)
                    {
                        // メッセージ
                        MessageBox.Show(
                            "属性情報定義ファイル" + Environment.NewLine
                            + Environment.NewLine + sheetName + "シートのレイアウト[項目]が不正です。"
                            , ClsComLib.COM_TITLE
                            , MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        // 中断
                        return false;
                    }
                }
            }

            // シート定義2の保存
            var attribInfo = (ClsConfType4InDef)confInfoData.InDefObj;

            // This set is new and local, so item names only have to be unique within this sheet.
            // It does not share keys with the sheet-1 set of the same name.
            HashSet<string> chkConfType4Key = new HashSet<string>();






            // =========================
            // カラムナンバー保存
            var colItemName = INDEF_ST2_CONFTYPE4_DATA_POS.Col;
            // Item name and description are the two columns starting at the data position.
            var colComment = INDEF_ST2_CONFTYPE4_DATA_POS.Col + 1;

            // シートの入力行の最終行を取得
            var maxRow = sheet.Column(colItemName).LastCellUsed().Address.RowNumber;

            // 読込み
            // 表示している部分を読み込み
            for (int r = INDEF_ST2_CONFTYPE4_DATA_POS.Row; r <= maxRow; r++)
            {
                // The read ends at the first blank item name, and the last used cell of the name
                // column bounds the loop.
                string ItemName = sheet.Cell(r, colItemName).Value.ToString();
                // First turning Environment.NewLine into "\n" and then every "\n" back into
                // Environment.NewLine means both CRLF and lone-LF line breaks in the cell end up
                // as Environment.NewLine, without becoming doubled.
                string Comment = sheet.Cell(r, colComment).Value.ToString().Replace(Environment.NewLine, "\n").Replace("\n", Environment.NewLine);


                // データが未設定の場合は処理終了
                if (ItemName == "")
                {
                    // Rows after the first blank name are ignored, and a blank description is
                    // accepted.
                    break;
                }

                // -----------------
                // ハッシュ登録
                if (chkConfType4Key.Add(ItemName) == false)
                {
                    // メッセージ
                    MessageBox.Show(
                        "属性情報定義ファイル [" + sheetName + "]" + Environment.NewLine
                        + Environment.NewLine + INDEF_ST2_CONFTYPE4_ITEM[0].ItemName + "の値が重複しています。"
                        + "(" + r.ToString() + "行目)"
                        , ClsComLib.COM_TITLE
                        , MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    // 中断
                    return false;
                }

                // 項目名と解説の紐づけを保存する
                attribInfo.SetItemHeader(ItemName, Comment);
            }

            // ------------------------
            // 保存[読込みデータ保存]
            // ------------------------
            confInfoData.InDefObj = attribInfo;

            // 戻り値(OK)
            return true;
        }
        #endregion
    }
}
