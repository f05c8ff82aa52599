/*
 * Reads and validates two sheets of the attribute definition workbook through ClosedXML cell text:
 * the input-definition sheet and the output template. ReadInDefSheet1ConfType1_2 can check the
 * header layout and ID uniqueness. It then collects prefixed IDs for later reference checks and
 * walks each level-1 column whose ID matches confInfoData.ConfId. For each such column it reads
 * the level-2 rows that carry an input class in that column, builds a ClsConfType1_2InDef and
 * stores it in confInfoData.InDefObj. ReadOutTmpSheetConfType1_2 only compares the template header
 * row with the expected names, and only when isCheck is set. Every failure shows a modal error box
 * and returns false, leaving confInfoData unchanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ClosedXML.Excel;
using Microsoft.VisualBasic;

namespace ZENVATRA
{
    /// <summary>
    /// 属性情報クラス
    /// </summary>
    public partial class ClsAttribInfo
    {
        /// <summary>
        /// 属性情報定義シート読み込み処理（設定種類1-2）
        /// </summary>
        /// <param name="book">属性情報定義ブックオブジェクト</param>
        /// <param name="confInfoData">設定情報データ</param>
        /// <param name="isCheck">対象ブックがチェック対象？</param>
        private bool ReadInDefSheet1ConfType1_2(XLWorkbook book, ClsConfInfoData confInfoData, bool isCheck)
        {

            // The sheet name comes from the configuration row and is repeated in every error
            // message below, so the user can tell which sheet failed.
            string sheetName = confInfoData.InDefSheet1;

            IXLWorksheet ws = book.Worksheet(sheetName);

            // 項目名取得列
            int idColNum = INDEF_ST1_CONFTYPE1_2_DATA2_POS.Col + 2;

            // 終了行
            int lastRow = ws.Column(INDEF_ST1_CONFTYPE1_2_DATA2_POS.Col).LastCellUsed().Address.RowNumber;

            // Layout and duplicate-ID checks run only when isCheck is true, while the reference
            // list and data reading below run either way. The ID column used in both passes,
            // idColNum, is two columns right of the category column, the same cell that colNum3
            // reads later.
            if (isCheck)
            {
                HashSet<string> iDList;

                //------------------------
                // レイアウトチェック
                //------------------------
                for (int i = 0; i < INDEF_ST1_CONFTYPE1_2_ITEM1.Count(); i++)
                {
                    // Vertical headers sit one per row from HEADER1_POS, so ITEM1 entry i must
                    // appear exactly as text in row HEADER1_POS.Row + i.
                    int wDataRow = INDEF_ST1_CONFTYPE1_2_HEADER1_POS.Row + i;
                    if (ws.Cell(wDataRow, INDEF_ST1_CONFTYPE1_2_HEADER1_POS.Col).Value.ToString() != INDEF_ST1_CONFTYPE1_2_ITEM1[i].ItemName)
                    {
                        // The first mismatching header ends the method before any data is read.
                        MessageBox.Show("属性情報定義ファイル [" + sheetName + "]"
                            + Environment.NewLine
                            + Environment.NewLine
                            + "入力定義シートのレイアウト[縦項目]が不正です。",
                            ClsComLib.COM_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                }
                // Horizontal headers are compared one per column from HEADER2_POS, and the loop
                // stops one short of ITEM2's length, so the last ITEM2 entry is not compared with
                // the sheet.
                for (int i = 0; i < INDEF_ST1_CONFTYPE1_2_ITEM2.Count() - 1; i++)
                {
                    int wDataCol = INDEF_ST1_CONFTYPE1_2_HEADER2_POS.Col + i;
                    if (ws.Cell(INDEF_ST1_CONFTYPE1_2_HEADER2_POS.Row, wDataCol).Value.ToString() != INDEF_ST1_CONFTYPE1_2_ITEM2[i].ItemName)
                    {
                        MessageBox.Show("属性情報定義ファイル [" + sheetName + "]"
                            + Environment.NewLine
                            + Environment.NewLine
                            + "入力定義シートのレイアウト[横項目]が不正です。",
                            ClsComLib.COM_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                }

                //------------------------
                // 各データ事前チェック
                //------------------------
                iDList = new HashSet<string>();

                // Scans rows down to the last used cell of the category column but stops at the
                // first empty category cell, so rows below a gap are neither checked nor read by
                // any later pass.
                for (int rowNum = INDEF_ST1_CONFTYPE1_2_DATA2_POS.Row; rowNum <= lastRow; rowNum++)
                {

                    if (ws.Cell(rowNum, INDEF_ST1_CONFTYPE1_2_DATA2_POS.Col).Value.ToString() == "")
                    {
                        break;
                    }

                    string cc_Id;
                    cc_Id = ws.Cell(rowNum, idColNum).Value.ToString();
                    // Upper-casing and then narrowing to half-width makes, for example, a
                    // full-width lowercase ｃｍ01 and a half-width CM01 the same key, so they count
                    // as duplicates.
                    cc_Id = Strings.StrConv(cc_Id.ToUpper(), VbStrConv.Narrow);

                    // HashSet.Add returns false when the key is already present, so the error
                    // points at the later row. A blank ID also becomes a key, so two rows with
                    // empty IDs are reported as duplicates.
                    if (iDList.Add(cc_Id) == false)
                    {
                        // The label is the ITEM2 entry at index 2, the same offset from the
                        // category column as the ID column.
                        MessageBox.Show("属性情報定義ファイル [" + sheetName + "]"
                            + Environment.NewLine
                            + Environment.NewLine
                            + INDEF_ST1_CONFTYPE1_2_ITEM2[2].ItemName + "の値が重複しています。(" + rowNum + "行目)",
                            ClsComLib.COM_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;

                    }
                }
            }

            //--------------------------------------------------
            // 参照情報チェック用登録データ（対象：CMで始まるID）
            //--------------------------------------------------
            HashSet<string> refchkList = new HashSet<string>();

            // Builds the set of normalized IDs that start with ClsComLib.COM_ITEM_ID_KIND before
            // any level-1 column is read, because a CCI_ITEM reference may name an ID defined in a
            // later row. The same stop-at-empty-category rule keeps this set aligned with the rows
            // read elsewhere.
            for (int rowNum = INDEF_ST1_CONFTYPE1_2_DATA2_POS.Row; rowNum <= lastRow; rowNum++)
            {

                if (ws.Cell(rowNum, INDEF_ST1_CONFTYPE1_2_DATA2_POS.Col).Value.ToString() == "")
                {
                    break;
                }

                string cc_Id;
                cc_Id = ws.Cell(rowNum, idColNum).Value.ToString();
                cc_Id = Strings.StrConv(cc_Id.ToUpper(), VbStrConv.Narrow);

                // Ordinal comparison keeps the prefix test culture-independent, and because the ID
                // is already upper-cased and narrowed, lowercase or full-width prefixes in the
                // sheet still match.
                if (cc_Id.StartsWith(ClsComLib.COM_ITEM_ID_KIND, StringComparison.Ordinal))
                {
                    refchkList.Add(cc_Id);
                }

            }

            //------------------------
            // データ読み込み
            //------------------------
            ClsConfType1_2InDef wConfType1_2InDef = new ClsConfType1_2InDef();

            // Holds the level-1/level-2 pairs seen among matching columns, keyed as level1/level2.
            // The same level-2 name is therefore allowed under different level-1 values.
            HashSet<string> level1_2List = new HashSet<string>();
            // Holds the sheet titles seen per level-1 value, keyed as level1/title, so a title may
            // repeat only under a different level-1 value.
            HashSet<string> level1_sheetTitleList = new HashSet<string>();

            //-------------
            // 固定位置行
            int rowNum1 = INDEF_ST1_CONFTYPE1_2_DATA1_POS.Row;
            // These are the fixed header rows of each level-1 column, counted down from
            // DATA1_POS.Row: ID, configuration info, level 1, level 2 and sheet title.
            int rowNum2 = INDEF_ST1_CONFTYPE1_2_DATA1_POS.Row + 1;
            int rowNum3 = INDEF_ST1_CONFTYPE1_2_DATA1_POS.Row + 2;
            int rowNum4 = INDEF_ST1_CONFTYPE1_2_DATA1_POS.Row + 3;
            int rowNum5 = INDEF_ST1_CONFTYPE1_2_DATA1_POS.Row + 4;

            //-------------
            // 固定位置列
            int colNum1 = INDEF_ST1_CONFTYPE1_2_DATA2_POS.Col;
            // These columns are counted from the category column: item name, ID, then the cells
            // copied into Basic_Meas, AnalysisInfo, QualityInfo and AttribTarget, then data type
            // and reference. Each column's offset from the category column also serves as the
            // ITEM2 index for its error label.
            int colNum2 = INDEF_ST1_CONFTYPE1_2_DATA2_POS.Col + 1;
            int colNum3 = INDEF_ST1_CONFTYPE1_2_DATA2_POS.Col + 2;
            int colNum4 = INDEF_ST1_CONFTYPE1_2_DATA2_POS.Col + 3;
            int colNum5 = INDEF_ST1_CONFTYPE1_2_DATA2_POS.Col + 4;
            int colNum6 = INDEF_ST1_CONFTYPE1_2_DATA2_POS.Col + 5;
            int colNum7 = INDEF_ST1_CONFTYPE1_2_DATA2_POS.Col + 6;
            int colNum8 = INDEF_ST1_CONFTYPE1_2_DATA2_POS.Col + 7;
            int colNum9 = INDEF_ST1_CONFTYPE1_2_DATA2_POS.Col + 8;

            // Level-1 columns run to the last used cell of the ID row, but the loop also ends at
            // the first blank ID, so a column after a gap is ignored.
            int lastCol = ws.Row(rowNum1).LastCellUsed().Address.ColumnNumber;

            //---------------------
            // 第1階層分繰り返し
            //---------------------
            for (int colNum = INDEF_ST1_CONFTYPE1_2_DATA1_POS.Col; colNum <= lastCol; colNum++)
            {

                // A new list is created per column, so items from one level-1 definition never
                // carry into the next.
                List<ClsConfType1_2InDefItemData> wConfType1_2InDefItemDataList = new List<ClsConfType1_2InDefItemData>();

                string cc_Id = ws.Cell(rowNum1, colNum).Value.ToString();
                string cc_Info = ws.Cell(rowNum2, colNum).Value.ToString();
                string cc_Item_Org = ws.Cell(rowNum3, colNum).Value.ToString();
                string cc_Item = ws.Cell(rowNum4, colNum).Value.ToString();
                string cc_sheetTitle = ws.Cell(rowNum5, colNum).Value.ToString();

                // 終了判定
                if (cc_Id == "")
                {
                    // The first empty ID ends the scan of level-1 columns.
                    break;
                }

                // Case and width differences are removed before comparing with ConfId. Columns
                // with other IDs are skipped entirely and do not feed the duplicate sets.
                cc_Id = Strings.StrConv(cc_Id.ToUpper(), VbStrConv.Narrow);
                if (cc_Id == confInfoData.ConfId)
                {

                    // itemNum indexes ITEM1 only to label error messages. It starts at 1 for the
                    // configuration-info row and advances past each checked row, reaching 4 at the
                    // sheet title.
                    int itemNum = 1;

                    // 設定情報存在チェック
                    if (cc_Info == "")
                    {
                        MessageBox.Show("属性情報定義ファイル [" + sheetName + "]"
                            + Environment.NewLine
                            + Environment.NewLine
                            + INDEF_ST1_CONFTYPE1_2_ITEM1[itemNum].ItemName + "が未設定です。(" + ClsComLib.CnvExcelColToName(colNum) + "列目)",
                            ClsComLib.COM_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                    // 設定情報値不一致チェック
                    if (cc_Info != confInfoData.ConfInfo)
                    {
                        // The info text must equal confInfoData.ConfInfo exactly; it gets none of
                        // the case or width normalization applied to the ID.
                        MessageBox.Show("属性情報定義ファイル [" + sheetName + "]"
                            + Environment.NewLine
                            + Environment.NewLine
                            + INDEF_ST1_CONFTYPE1_2_ITEM1[itemNum].ItemName + "の値が設定情報定義シートの内容と一致していません。(" + ClsComLib.CnvExcelColToName(colNum) + "列目)",
                            ClsComLib.COM_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }

                    // itemNum moves to 2, the level-1 row.
                    itemNum++;

                    // 第1階層存在チェック
                    if (cc_Item_Org == "")
                    {
                        MessageBox.Show("属性情報定義ファイル [" + sheetName + "]"
                            + Environment.NewLine
                            + Environment.NewLine
                            + INDEF_ST1_CONFTYPE1_2_ITEM1[itemNum].ItemName + "が未設定です。(" + ClsComLib.CnvExcelColToName(colNum) + "列目)",
                            ClsComLib.COM_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }

                    // itemNum moves to 3, the level-2 row.
                    itemNum++;

                    // 第2階層存在チェック
                    if (cc_Item == "")
                    {
                        MessageBox.Show("属性情報定義ファイル [" + sheetName + "]"
                            + Environment.NewLine
                            + Environment.NewLine
                            + INDEF_ST1_CONFTYPE1_2_ITEM1[itemNum].ItemName + "が未設定です。(" + ClsComLib.CnvExcelColToName(colNum) + "列目)",
                            ClsComLib.COM_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                    // 重複チェック
                    if (level1_2List.Add(cc_Item_Org + "/" + cc_Item) == false)
                    {
                        // itemNum is 3 here, so itemNum - 1 labels the level-1 field. For example,
                        // two matching columns that both have level 1 A and level 2 B fail on the
                        // second column.
                        MessageBox.Show("属性情報定義ファイル [" + sheetName + "]"
                            + Environment.NewLine
                            + Environment.NewLine
                            + INDEF_ST1_CONFTYPE1_2_ITEM1[itemNum-1].ItemName + ":" + cc_Item_Org + "で"
                            + INDEF_ST1_CONFTYPE1_2_ITEM1[itemNum].ItemName + "の値が重複しています。(" + ClsComLib.CnvExcelColToName(colNum) + "列目)",
                            ClsComLib.COM_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }

                    // itemNum moves to 4, the sheet-title row.
                    itemNum++;

                    // シート標題存在チェック
                    if (cc_sheetTitle == "")
                    {
                        MessageBox.Show("属性情報定義ファイル [" + sheetName + "]"
                            + Environment.NewLine
                            + Environment.NewLine
                            + INDEF_ST1_CONFTYPE1_2_ITEM1[itemNum].ItemName + "が未設定です。(" + ClsComLib.CnvExcelColToName(colNum) + "列目)",
                            ClsComLib.COM_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                    // 重複チェック
                    if (level1_sheetTitleList.Add(cc_Item_Org + "/" + cc_sheetTitle) == false)
                    {
                        // itemNum is 4 here, so itemNum - 2 steps back to the level-1 label when a
                        // title repeats under the same level-1 value.
                        MessageBox.Show("属性情報定義ファイル [" + sheetName + "]"
                            + Environment.NewLine
                            + Environment.NewLine
                            + INDEF_ST1_CONFTYPE1_2_ITEM1[itemNum - 2].ItemName + ":" + cc_Item_Org + "で"
                            + INDEF_ST1_CONFTYPE1_2_ITEM1[itemNum].ItemName + "の値が重複しています。(" + ClsComLib.CnvExcelColToName(colNum) + "列目)",
                            ClsComLib.COM_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }

                    //-------------------------------------
                    // 第2階層分繰り返し
                    //-------------------------------------
                    // CM0000001存在判定フラグ
                    bool foundCM0000001 = false;
                    // 参照情報数
                    int foundSssNoDataNum = 0;
                    // These count the SSS_NO and SSS_ITEM rows in this column. After the row loop,
                    // at most one SSS_NO is allowed, and any SSS_ITEM row requires an SSS_NO row.
                    int foundSssItemDataNum = 0;

                    // This is recomputed per column from the same category column as lastRow, so
                    // it gives the same bound.
                    int lastRow2 = ws.Column(colNum1).LastCellUsed().Address.RowNumber;

                    for (int rowNum = INDEF_ST1_CONFTYPE1_2_DATA2_POS.Row; rowNum <= lastRow2; rowNum++)
                    {

                        string cc_Category = ws.Cell(rowNum, colNum1).Value.ToString();
                        // The cell where this level-1 column crosses the row holds the row's input
                        // class for this definition. An empty cell means the row is not part of
                        // it.
                        string cc_Target = ws.Cell(rowNum, colNum).Value.ToString();

                        // 終了判定
                        if (cc_Category == "")
                        {
                            break;
                        }

                        if (cc_Target != "")
                        {

                            // CnvItemInputClassToEnum returns null for unrecognised text, which is
                            // reported as invalid. A recognised None class skips the row without
                            // an error.
                            ClsComLib.ItemInputClass? itemInputClass = ClsComLib.CnvItemInputClassToEnum(cc_Target);
                            if (itemInputClass == null)
                            {
                                MessageBox.Show("属性情報定義ファイル [" + sheetName + "]"
                                    + Environment.NewLine
                                    + Environment.NewLine
                                    + "入力区分の値が不正です。(" + rowNum + "行目 / " + ClsComLib.CnvExcelColToName(colNum) + "列目)",
                                    ClsComLib.COM_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                return false;
                            }
                            else
                            {

                                if (itemInputClass != ClsComLib.ItemInputClass.None)
                                {

                                    // 必須値存在チェック
                                    string cc_Item2 = ws.Cell(rowNum, colNum2).Value.ToString();
                                    // Cells are read only for rows taking part in this definition.
                                    // The four cells from Basic_Meas to AttribTarget are copied
                                    // as-is with no required-value check.
                                    string cc_Id2 = ws.Cell(rowNum, colNum3).Value.ToString();
                                    string cc_Basic_Meas = ws.Cell(rowNum, colNum4).Value.ToString();
                                    string cc_AnalysInfo = ws.Cell(rowNum, colNum5).Value.ToString();
                                    string cc_QualityInfo = ws.Cell(rowNum, colNum6).Value.ToString();
                                    string cc_AttribTarget = ws.Cell(rowNum, colNum7).Value.ToString();
                                    string cc_ItemData = ws.Cell(rowNum, colNum8).Value.ToString();
                                    string cc_Reference = ws.Cell(rowNum, colNum9).Value.ToString();

                                    // 大文字半角変換
                                    cc_Id2 = Strings.StrConv(cc_Id2.ToUpper(), VbStrConv.Narrow);

                                    // itemNum now indexes ITEM2 and matches the column offset from
                                    // the category column: 1 for item name, 2 for ID, 7 for data
                                    // type, 8 for reference.
                                    itemNum = 1;

                                    if (cc_Item2 == "")
                                    {
                                        MessageBox.Show("属性情報定義ファイル [" + sheetName + "]"
                                            + Environment.NewLine
                                            + Environment.NewLine
                                            + INDEF_ST1_CONFTYPE1_2_ITEM2[itemNum].ItemName + "が未設定です。(" + rowNum + "行目)",
                                            ClsComLib.COM_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                        return false;
                                    }

                                    itemNum++;

                                    if (cc_Id2 == "")
                                    {
                                        MessageBox.Show("属性情報定義ファイル [" + sheetName + "]"
                                            + Environment.NewLine
                                            + Environment.NewLine
                                            + INDEF_ST1_CONFTYPE1_2_ITEM2[itemNum].ItemName + "が未設定です。(" + rowNum + "行目)",
                                            ClsComLib.COM_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                        return false;
                                    }
                                    // Records that a row of this definition carries
                                    // ClsComLib.COM_ITEM_ID, compared after normalization. The
                                    // flag is checked once all rows of the column are done.
                                    if (cc_Id2 == ClsComLib.COM_ITEM_ID)
                                    {
                                        foundCM0000001 = true;
                                    }

                                    // Five increments move itemNum from 2 to 7, passing the four
                                    // optional columns at offsets 3 to 6 and landing on the
                                    // data-type column.
                                    itemNum++;
                                    itemNum++;
                                    itemNum++;
                                    itemNum++;
                                    itemNum++;

                                    if (cc_ItemData == "")
                                    {
                                        MessageBox.Show("属性情報定義ファイル [" + sheetName + "]"
                                            + Environment.NewLine
                                            + Environment.NewLine
                                            + INDEF_ST1_CONFTYPE1_2_ITEM2[itemNum].ItemName + "が未設定です。(" + rowNum + "行目)",
                                            ClsComLib.COM_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                        return false;
                                    }
                                    // CnvItemDataTypeToEnum returns null for an unknown type name,
                                    // which is reported as invalid. Otherwise its value drives the
                                    // checks below and the cast into the item record.
                                    ClsComLib.ItemDataType? itemDataType = ClsComLib.CnvItemDataTypeToEnum(cc_ItemData);
                                    if (itemDataType == null)
                                    {
                                        MessageBox.Show("属性情報定義ファイル [" + sheetName + "]"
                                            + Environment.NewLine
                                            + Environment.NewLine
                                            + INDEF_ST1_CONFTYPE1_2_ITEM2[itemNum].ItemName + "の値が不正です。(" + rowNum + "行目)",
                                            ClsComLib.COM_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                        return false;
                                    }
                                    else
                                    {
                                        // CMで始まる項目ではデータ型：CCI_ITEMは許可しない
                                        if (cc_Id2.StartsWith(ClsComLib.COM_ITEM_ID_KIND, StringComparison.Ordinal))
                                        {
                                            // A row whose own ID carries the prefix may not be
                                            // CCI_ITEM, so a prefixed item cannot itself reference
                                            // prefixed items.
                                            if (itemDataType == ClsComLib.ItemDataType.CCI_ITEM)
                                            {
                                                MessageBox.Show("属性情報定義ファイル [" + sheetName + "]"
                                                    + Environment.NewLine
                                                    + Environment.NewLine
                                                    + INDEF_ST1_CONFTYPE1_2_ITEM2[itemNum].ItemName + "の値が不正です。(" + rowNum + "行目)",
                                                    ClsComLib.COM_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                                return false;
                                            }
                                        }

                                        // 参照情報データ件数計算
                                        if (itemDataType == ClsComLib.ItemDataType.SSS_NO)
                                        {
                                            // Counted per column. The limits are enforced after
                                            // the row loop so the message can name the column
                                            // rather than a row.
                                            foundSssNoDataNum++;
                                        }
                                        if (itemDataType == ClsComLib.ItemDataType.SSS_ITEM)
                                        {
                                            foundSssItemDataNum++;
                                        }
                                    }

                                    // itemNum moves to 8, the reference column.
                                    itemNum++;

                                    // 参照情報存在チェック（データ型に応じた対象値）
                                    if (cc_Reference == "")
                                    {
                                        // A blank reference is an error only for CCI_ITEM and
                                        // SSS_ITEM; other data types may leave it empty.
                                        if (itemDataType == ClsComLib.ItemDataType.CCI_ITEM ||
                                                itemDataType == ClsComLib.ItemDataType.SSS_ITEM)
                                        {
                                            MessageBox.Show("属性情報定義ファイル [" + sheetName + "]"
                                                + Environment.NewLine
                                                + Environment.NewLine
                                                + INDEF_ST1_CONFTYPE1_2_ITEM2[itemNum].ItemName + "が未設定です。(" + rowNum + "行目)",
                                                ClsComLib.COM_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                            return false;
                                        }
                                    }
                                    else
                                    {
                                        // For CCI_ITEM, the reference is normalized like the IDs
                                        // and must be one of the prefixed IDs in refchkList. Those
                                        // IDs come from any read row of the sheet, not only rows
                                        // of this definition, and the normalized form is what
                                        // Reference stores.
                                        if (itemDataType == ClsComLib.ItemDataType.CCI_ITEM)
                                        {
                                            // 大文字半角変換
                                            cc_Reference = Strings.StrConv(cc_Reference.ToUpper(), VbStrConv.Narrow);
                                            // 存在チェック
                                            if (refchkList.Contains(cc_Reference) == false)
                                            {
                                                MessageBox.Show("属性情報定義ファイル [" + sheetName + "]"
                                                    + Environment.NewLine
                                                    + Environment.NewLine
                                                    + INDEF_ST1_CONFTYPE1_2_ITEM2[itemNum].ItemName + "の値が不正です。(" + rowNum + "行目)",
                                                    ClsComLib.COM_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                                return false;

                                            }
                                        }
                                        else if (itemDataType == ClsComLib.ItemDataType.SSS_ITEM)
                                        {
                                            // 対象項目正当性チェック
                                            if (Array.IndexOf(ClsComLib.COM_SSS_ITEM_NO, cc_Reference) == -1)
                                            {
                                                // Reached when an SSS_ITEM reference is absent from
                                                // ClsComLib.COM_SSS_ITEM_NO. Array.IndexOf uses
                                                // default string equality on the cell text as
                                                // written, with no case or width conversion, so it
                                                // must match an entry exactly.
                                                MessageBox.Show("属性情報定義ファイル [" + sheetName + "]"
                                                    + Environment.NewLine
                                                    + Environment.NewLine
                                                    + INDEF_ST1_CONFTYPE1_2_ITEM2[itemNum].ItemName + "の値が不正です。(" + rowNum + "行目)",
                                                    ClsComLib.COM_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                                return false;
                                            }

                                        }
                                    }

                                    // 属性入力データ作成
                                    ClsConfType1_2InDefItemData wConfType1_2InDefItemData = new ClsConfType1_2InDefItemData();

                                    // The item keeps its sheet row. The other fields hold cell
                                    // text as read, except ItemId, which is already upper-cased
                                    // and narrowed.
                                    wConfType1_2InDefItemData.InDefRow = rowNum;

                                    wConfType1_2InDefItemData.Category = cc_Category;
                                    wConfType1_2InDefItemData.Item = cc_Item2;

                                    wConfType1_2InDefItemData.ItemId = cc_Id2;

                                    wConfType1_2InDefItemData.Basic_Meas = cc_Basic_Meas;
                                    wConfType1_2InDefItemData.AnalysisInfo = cc_AnalysInfo;
                                    wConfType1_2InDefItemData.QualityInfo = cc_QualityInfo;

                                    wConfType1_2InDefItemData.AttribTarget = cc_AttribTarget;

                                    // These casts from nullable cannot fail, because both null
                                    // cases returned earlier.
                                    wConfType1_2InDefItemData.ItemDataType = (ClsComLib.ItemDataType)itemDataType;
                                    wConfType1_2InDefItemData.ItemInputClass = (ClsComLib.ItemInputClass)itemInputClass;

                                    wConfType1_2InDefItemData.Reference = cc_Reference;

                                    // Items are appended in sheet row order.
                                    wConfType1_2InDefItemDataList.Add(wConfType1_2InDefItemData);

                                }
                            }
                        }
                    }

                    // 入力対象項目なしエラー
                    if (wConfType1_2InDefItemDataList.Count == 0)
                    {
                        // A matching column with no row of a non-None input class is rejected.
                        MessageBox.Show("属性情報定義ファイル [" + sheetName + "]"
                            + Environment.NewLine
                            + Environment.NewLine
                            + "入力対象の項目がありません。(" + ClsComLib.CnvExcelColToName(colNum) + "列目)",
                            ClsComLib.COM_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }

                    // CM0000001存在チェック
                    if (foundCM0000001 == false)
                    {
                        MessageBox.Show("属性情報定義ファイル [" + sheetName + "]"
                            + Environment.NewLine
                            + Environment.NewLine
                            + "入力対象の項目に共通IDがありません。(" + ClsComLib.CnvExcelColToName(colNum) + "列目)",
                            ClsComLib.COM_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                    // 参照情報件数チェック（sss_no）
                    if (foundSssNoDataNum > 1)
                    {
                        // For example, one SSS_NO row with three SSS_ITEM rows passes. Two SSS_NO
                        // rows fail here, and zero SSS_NO with one SSS_ITEM fails the next check.
                        MessageBox.Show("属性情報定義ファイル [" + sheetName + "]"
                            + Environment.NewLine
                            + Environment.NewLine
                            + "データ型：sss_noの項目が複数存在します。(" + ClsComLib.CnvExcelColToName(colNum) + "列目)",
                            ClsComLib.COM_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                    // 参照情報存在チェック（sss_item）
                    if (foundSssNoDataNum == 0 && foundSssItemDataNum > 0)
                    {
                        MessageBox.Show("属性情報定義ファイル [" + sheetName + "]"
                            + Environment.NewLine
                            + Environment.NewLine
                            + "データ型：sss_itemの項目に対するデータ型：sss_noの項目が存在しません。(" + ClsComLib.CnvExcelColToName(colNum) + "列目)",
                            ClsComLib.COM_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }

                    // 階層1データ作成
                    ClsConfType1_2InDefData wConfType1_2InDefData = new ClsConfType1_2InDefData();
                    // ConfId holds the normalized ID, while the remaining header fields hold the
                    // column's raw cell text.
                    wConfType1_2InDefData.ConfId = cc_Id;
                    wConfType1_2InDefData.ConfInfo = cc_Info;
                    wConfType1_2InDefData.Level1 = cc_Item_Org;
                    wConfType1_2InDefData.Level2 = cc_Item;
                    wConfType1_2InDefData.SheetTitle = cc_sheetTitle;
                    wConfType1_2InDefData.ItemList = wConfType1_2InDefItemDataList;

                    // One level-1 definition is registered for each matching column that passed
                    // all the checks above.
                    wConfType1_2InDef.SetConfType1_2InDef(wConfType1_2InDefData);

                }

            }

            // 属性入力定義シートデータ未存在チェック
            if (wConfType1_2InDef.GetConfType1_2InDefCount() == 0)
            {
                // Reached when no column matched ConfId, or when the scan hit an empty ID before
                // any match.
                MessageBox.Show("属性情報定義ファイル [" + sheetName + "]"
                    + Environment.NewLine
                    + Environment.NewLine
                    + confInfoData.ConfInfo + "に対する入力定義がありません。",
                    ClsComLib.COM_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            // 属性入力定義シートデータ数のチェック（設定種類=1の場合、階層数が2のみ）
            if (confInfoData.ConfType == ClsComLib.ConfType.Type1)
            {
                // Type1 needs exactly two level-1 definitions, so one or three matching columns
                // fail here. Other configuration types accept any count above zero.
                if (wConfType1_2InDef.GetConfType1_2InDefCount() != 2)
                {
                    MessageBox.Show("属性情報定義ファイル [" + sheetName + "]"
                    + Environment.NewLine
                    + Environment.NewLine
                    + confInfoData.ConfInfo + "の場合、階層1は2種類でなければなりません。",
                    ClsComLib.COM_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;

                }
            }

            // Assigned only after all checks pass, so a failed read leaves any earlier InDefObj in
            // place.
            confInfoData.InDefObj = wConfType1_2InDef;

            return true;
        }

        /// <summary>
        /// 出力雛形シート読み込み処理（設定種類1-2）
        /// </summary>
        /// <param name="book">属性情報定義ブックオブジェクト</param>
        /// <param name="confInfoData">設定情報データ</param>
        /// <param name="isCheck">チェック処理？</param>
        private bool ReadOutTmpSheetConfType1_2(XLWorkbook book, ClsConfInfoData confInfoData, bool isCheck)
        {

            // The template sheet is named separately through OutTmpSheet, not through the
            // input-definition sheet name.
            string sheetName = confInfoData.OutTmpSheet;

            IXLWorksheet ws = book.Worksheet(sheetName);

            //------------------------
            // ヘッダーチェック
            //------------------------
            if (isCheck)
            {
                // Type1 is compared against the CONFTYPE1 header layout, and every other ConfType
                // uses the CONFTYPE2 layout. In both cases, headers run left to right from the
                // header position, one ITEM entry per column, compared as exact text.
                if (confInfoData.ConfType == ClsComLib.ConfType.Type1)
                {
                    for (int i = 0; i < OUTTMP_ST_CONFTYPE1_ITEM.Count(); i++)
                    {
                        int wDataCol = OUTTMP_ST_CONFTYPE1_HEADER_POS.Col + i;
                        if (ws.Cell(OUTTMP_ST_CONFTYPE1_HEADER_POS.Row, wDataCol).Value.ToString() != OUTTMP_ST_CONFTYPE1_ITEM[i].ItemName)
                        {
                            MessageBox.Show("属性情報定義ファイル [" + sheetName + "]"
                                + Environment.NewLine
                                + Environment.NewLine
                                + "出力雛形シートのレイアウトが不正です。",
                                ClsComLib.COM_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return false;
                        }
                    }
                }
                else
                {
                    for (int i = 0; i < OUTTMP_ST_CONFTYPE2_ITEM.Count(); i++)
                    {
                        int wDataCol = OUTTMP_ST_CONFTYPE2_HEADER_POS.Col + i;
                        if (ws.Cell(OUTTMP_ST_CONFTYPE2_HEADER_POS.Row, wDataCol).Value.ToString() != OUTTMP_ST_CONFTYPE2_ITEM[i].ItemName)
                        {
                            MessageBox.Show("属性情報定義ファイル [" + sheetName + "]"
                                + Environment.NewLine
                                + Environment.NewLine
                                + "出力雛形シートのレイアウトが不正です。",
                                ClsComLib.COM_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return false;
                        }
                    }
                }
            }

            // Without isCheck the template sheet is not inspected, and the method returns true.
            return true;
        }

    }
}
