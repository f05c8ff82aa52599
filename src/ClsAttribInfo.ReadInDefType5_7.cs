/*
 * Reads the type 5, 6 and 7 check-setting sheets of an attribute definition workbook opened
 * through ClosedXML. It compares header cells with expected label tables and validates the data
 * rows, then stores the built definition object in confInfoData.InDefObj. Each method shows an
 * error MessageBox and returns false at the first problem it finds, and returns true otherwise.
 * Type 5 is read in two steps: the sheet 1 method creates the definition and publishes it in
 * InDefObj, and the sheet 2 method casts it back and adds legend rows, so sheet 1 must be read
 * first on the same confInfoData.
 */
using ClosedXML.Excel;
using System;
using System.Collections.Generic;
using System.IO.Compression;
using System.Linq;
using System.Resources;
using System.Windows.Forms;
using static ZENVATRA.ClsComLib;

namespace ZENVATRA
{
    /// <summary>
    /// 属性情報クラスです
    /// </summary>
    public partial class ClsAttribInfo
    {
        /// <summary>
        /// 定義シート1　照査設定タイプ５を読み込みます
        /// </summary>
        /// <param name="book">Excelワークブック</param>
        /// <param name="confInfoData">照査情報データ</param>
        /// <param name="isCheck">チェック有無</param>
        /// <returns>処理結果 [ true / false ]</returns>
        private bool ReadInDefSheet1ConfType5(XLWorkbook book, ClsConfInfoData confInfoData, bool isCheck)
        {
            // 定義シートの取得
            string workSheetName = confInfoData.InDefSheet1;
            // The sheet is looked up by the name held in confInfoData.InDefSheet1, which is the
            // same name used in the error message below.
            IXLWorksheet workSheet = book.Worksheet(workSheetName);

            // 照査設定情報クラスの生成
            ClsConfType5InDef confType5InDef = new ClsConfType5InDef();
            // The new definition carries the check ID and check information text, and InDefObj is
            // pointed at it before the loop. A layout error therefore still leaves this partly
            // filled object in InDefObj.
            confType5InDef.SetConfType5ConfInfo(confInfoData.ConfId, confInfoData.ConfInfo);

            // ヘッダ項目に記載されている順番で値を取得し属性情報定義用クラスに設定する
            confInfoData.InDefObj = confType5InDef;

            // This layout check runs whatever isCheck is. Each expected label sits at its own
            // position, and its value is read from the cell directly to the right. For example, a
            // label found at row 3, column 2 has its value taken from row 3, column 3.
            for (int idx = 0; idx < INDEF_ST1_CONFTYPE5_ITEM.Count(); idx++)
            {
                // INDEF_ST1_CONFTYPE5_HEADER_POS and INDEF_ST1_CONFTYPE5_ITEM are parallel tables
                // indexed by idx, so the position table needs at least as many entries as the
                // label table.
                ClsPos pos = INDEF_ST1_CONFTYPE5_HEADER_POS[idx];

                // 各シートのレイアウトをチェックする
                if (workSheet.Cell(pos.Row, pos.Col).Value.ToString() != INDEF_ST1_CONFTYPE5_ITEM[idx])
                {
                    // The message names the expected label whose cell text did not match exactly,
                    // so the user can find which label cell is wrong.
                    MessageBox.Show("属性情報定義ファイル" + Environment.NewLine + Environment.NewLine +
                                      workSheetName + "シートのレイアウト" + "[" + INDEF_ST1_CONFTYPE5_ITEM[idx] + "] が不正です。",
                                      ClsComLib.COM_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // Returning here stops the loop, so SetItemHeader has been called only for the
                    // labels before the mismatch.
                    return false;
                }
                // 属性情報クラスに定義ファイルの情報を設定する
                confType5InDef.SetItemHeader(INDEF_ST1_CONFTYPE5_ITEM[idx], workSheet.Cell(pos.Row, pos.Col + 1).Value.ToString());
            }

            // Reached only when every label in INDEF_ST1_CONFTYPE5_ITEM matched and its
            // neighbouring value was stored.
            return true;
        }
        /// <summary>
        /// 定義シート2　照査設定タイプ５を読み込みます
        /// </summary>
        /// <param name="book">Excelワークブック</param>
        /// <param name="confInfoData">照査情報データ</param>
        /// <param name="isCheck">チェック有無</param>
        /// <returns>処理結果 [ true / false ]</returns>
        private bool ReadInDefSheet2ConfType5(XLWorkbook book, ClsConfInfoData confInfoData, bool isCheck)
        {
            // 定義シートの取得
            string workSheetName = confInfoData.InDefSheet2;
            // Uses the second definition sheet name. The data read below is added to the object
            // that ReadInDefSheet1ConfType5 put in InDefObj.
            IXLWorksheet workSheet = book.Worksheet(workSheetName);

            // チェックする場合以下を実施
            if (isCheck == true)
            {
                // 各シートのレイアウトをチェックする
                int col = INDEF_ST2_CONFTYPE5_HEADER_POS.Col;
                // Header labels lie on one row in consecutive columns starting at
                // INDEF_ST2_CONFTYPE5_HEADER_POS.Col. For example, with a start column of 2 and
                // three labels, columns 2, 3 and 4 are compared.
                for (int idx = 0; idx < INDEF_ST2_CONFTYPE5_ITEM.Count(); idx++)
                {
                    col = INDEF_ST2_CONFTYPE5_HEADER_POS.Col + idx;
                    // The comparison uses the cell's text form and must match ItemName exactly,
                    // including any line breaks in the label.
                    if (workSheet.Cell(INDEF_ST2_CONFTYPE5_HEADER_POS.Row, col).Value.ToString() != INDEF_ST2_CONFTYPE5_ITEM[idx].ItemName)
                    {
                        // Every header mismatch gives the same legend-layout message, without
                        // naming the column.
                        MessageBox.Show("属性情報定義ファイル" + Environment.NewLine + Environment.NewLine +
                                          workSheetName + "シートのレイアウト" + "[凡例]が不正です。",
                                          ClsComLib.COM_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                }
            }
            // ヘッダ項目に記載されている順番で値を取得し属性情報定義用クラスに設定する
            ClsConfType5InDef confType5InDef = (ClsConfType5InDef)confInfoData.InDefObj;
            // Collects the No values already read, so a repeated value is caught on its second
            // occurrence.
            var dataNoSet = new HashSet<string>();

            // Each legend row is a No cell with its explanation cell immediately to its right.
            int dataNoCol = INDEF_ST2_CONFTYPE5_DATA_POS.Col;
            int dataCommentaryCol = INDEF_ST2_CONFTYPE5_DATA_POS.Col + 1;

            // The scan is bounded by the last used cell in the No column, so explanation text
            // below that row is never read.
            int endRow = workSheet.Column(dataNoCol).LastCellUsed().Address.RowNumber;
            for (int row = INDEF_ST2_CONFTYPE5_DATA_POS.Row; row <= endRow; row++)
            {
                string dataNo = workSheet.Cell(row, dataNoCol).Value.ToString();
                // Collapsing CRLF to LF first and then expanding every LF to Environment.NewLine
                // gives one line-break style without doubling. For example, "a\r\nb" becomes
                // "a\nb" and then "a\r\nb" on Windows, and "a\nb" also becomes "a\r\nb".
                string dataCommentary = workSheet.Cell(row, dataCommentaryCol).Value.ToString().Replace(Environment.NewLine, "\n").Replace("\n", Environment.NewLine);

                // The first blank No ends the legend, even if rows further down hold values.
                if (dataNo == "")
                {
                    break;
                }
                // ボーリングIDの重複チェック
                if (dataNoSet.Add(dataNo) == false)
                {
                    // HashSet.Add returned false, so this No was already seen. The message names
                    // the first column's label and the 1-based sheet row of the repeat.
                    MessageBox.Show("属性情報定義ファイル [" + workSheetName + "]" + Environment.NewLine + Environment.NewLine +
                                    INDEF_ST2_CONFTYPE5_ITEM[0].ItemName + "の値が重複しています。(" + row + "行目)" ,
                                    ClsComLib.COM_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                // Legend entries are added in sheet order, one for each non-blank, unique No.
                ClsConfType5LegendData confType5LegendData = new ClsConfType5LegendData();
                confType5LegendData.No = dataNo;
                confType5LegendData.Commentary = dataCommentary;
                confType5InDef.SetLegend(confType5LegendData);
            }

            // Stores the same reference that was cast from InDefObj above, so the legends added in
            // the loop are kept on the shared object.
            confInfoData.InDefObj = confType5InDef;
            return true;
        }
        /// <summary>
        /// 定義シート1　照査設定タイプ６を読み込みます
        /// </summary>
        /// <param name="book">Excelワークブック</param>
        /// <param name="confInfoData">照査情報データ</param>
        /// <param name="isCheck">チェック有無</param>
        /// <returns>処理結果 [ true / false ]</returns>
        private bool ReadInDefSheet1ConfType6(XLWorkbook book, ClsConfInfoData confInfoData, bool isCheck)
        {
            // 定義シートの取得
            string workSheetName = confInfoData.InDefSheet1;
            IXLWorksheet workSheet = book.Worksheet(workSheetName);

            // チェックする場合以下を実施
            if (isCheck == true)
            {
                // 各シートのレイアウトをチェックする
                int col = INDEF_ST1_CONFTYPE6_HEADER_POS.Col;
                // The header check runs only when isCheck is true. The labels must occupy
                // consecutive columns on the header row.
                for (int idx = 0; idx < INDEF_ST1_CONFTYPE6_ITEM.Count(); idx++)
                {
                    col = INDEF_ST1_CONFTYPE6_HEADER_POS.Col + idx;
                    if (workSheet.Cell(INDEF_ST1_CONFTYPE6_HEADER_POS.Row, col).Value.ToString() != INDEF_ST1_CONFTYPE6_ITEM[idx].ItemName)
                    {
                        MessageBox.Show("属性情報定義ファイル" + Environment.NewLine + Environment.NewLine +
                                          workSheetName + "シートのレイアウトが不正です。",
                                          ClsComLib.COM_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                }
            }
            // ヘッダ項目に記載されている順番で値を取得し属性情報定義用クラスに設定する
            var setCoLumnIdItem = new HashSet<string>();
            // Becomes true when some row's normalised ID equals ClsComLib.COM_ITEM_ID. The read
            // fails at the end if no row does.
            bool existsWordItem = false;

            // A fresh type 6 definition is built here and is assigned to InDefObj only when every
            // check passes.
            ClsConfType6InDef tagData = new ClsConfType6InDef();
            tagData.SetConfType6ConfInfo(confInfoData.ConfId, confInfoData.ConfInfo);

            // Each data row uses six consecutive columns from INDEF_ST1_CONFTYPE6_DATA_POS.Col:
            // ID, item name, data type, input class, explanation and remarks.
            int itemIdCol = INDEF_ST1_CONFTYPE6_DATA_POS.Col;
            int itemNameCol = INDEF_ST1_CONFTYPE6_DATA_POS.Col + 1;
            int dataTypeCol = INDEF_ST1_CONFTYPE6_DATA_POS.Col + 2;
            int inputCol = INDEF_ST1_CONFTYPE6_DATA_POS.Col + 3;
            int commentaryCol = INDEF_ST1_CONFTYPE6_DATA_POS.Col + 4;
            int remarksCol = INDEF_ST1_CONFTYPE6_DATA_POS.Col + 5;

            // The last used cell of the ID column bounds the scan, and a blank ID inside that
            // range ends it earlier.
            int endRow = workSheet.Column(itemIdCol).LastCellUsed().Address.RowNumber;
            for (int row = INDEF_ST1_CONFTYPE6_DATA_POS.Row; row <= endRow; row++)
            {

                string itemId = workSheet.Cell(row, itemIdCol).Value.ToString();
                string itemName = workSheet.Cell(row, itemNameCol).Value.ToString();
                string dataTypeString = workSheet.Cell(row, dataTypeCol).Value.ToString();
                string inputString = workSheet.Cell(row, inputCol).Value.ToString();
                string commentary = workSheet.Cell(row, commentaryCol).Value.ToString().Replace(Environment.NewLine, "\n").Replace("\n", Environment.NewLine);
                string remarks = workSheet.Cell(row, remarksCol).Value.ToString().Replace(Environment.NewLine, "\n").Replace("\n", Environment.NewLine);

                // A blank ID ends the definition list, and later rows are ignored.
                if (itemId == "")
                {
                    break;
                }
                // 共通項目IDを半角英数字に変換する
                itemId = Microsoft.VisualBasic.Strings.StrConv(itemId.ToUpper(), Microsoft.VisualBasic.VbStrConv.Narrow);
                // idx selects which header label to name in error messages. It is advanced as each
                // column is checked: 0 for ID, 1 for item name, 2 for data type and 3 for input
                // class.
                int idx = 0;
                // Duplicates are checked on the ID after ToUpper and StrConv Narrow. For example,
                // full-width "ｉｄ１" becomes "ＩＤ１" and then "ID1", so it collides with an ID typed
                // as "ID1".
                if (setCoLumnIdItem.Add(itemId) == false)
                {
                    MessageBox.Show("属性情報定義ファイル [" + workSheetName + "]" + Environment.NewLine + Environment.NewLine +
                                    INDEF_ST1_CONFTYPE6_ITEM[idx].ItemName + "の値が重複しています。(" + row + "行目)",
                                    ClsComLib.COM_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }

                // 共通項目のみ存在チェック
                if (itemId == ClsComLib.COM_ITEM_ID)
                {
                    // The match uses the normalised ID, so a full-width or lower-case spelling of
                    // the common ID still counts.
                    existsWordItem = true;
                }
                idx++;
                // 項目名が空白の場合
                if (itemName == "")
                {
                    // idx is 1 here, so the message names the item-name label.
                    MessageBox.Show("属性情報定義ファイル [" + workSheetName + "]" + Environment.NewLine + Environment.NewLine +
                                    INDEF_ST1_CONFTYPE6_ITEM[idx].ItemName + "が未設定です。(" + row + "行目)",
                                      ClsComLib.COM_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                // ﾃﾞｰﾀ型が空白の場合
                idx++;
                // idx is now 2, so this message and the two data-type messages below name the
                // data-type label.
                if (dataTypeString == "")
                {
                    MessageBox.Show("属性情報定義ファイル [" + workSheetName + "]" + Environment.NewLine + Environment.NewLine +
                                    INDEF_ST1_CONFTYPE6_ITEM[idx].ItemName + "が未設定です。(" + row + "行目)",
                                      ClsComLib.COM_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                // ﾃﾞｰﾀ型が不正の場合
                ItemDataType? dataType = CnvItemDataTypeToEnum(dataTypeString);
                // CnvItemDataTypeToEnum gives null for text it does not recognise, which is
                // reported as an invalid value.
                if (dataType == null)
                {
                    MessageBox.Show("属性情報定義ファイル [" + workSheetName + "]" + Environment.NewLine + Environment.NewLine +
                                    INDEF_ST1_CONFTYPE6_ITEM[idx].ItemName + "の値が不正です。(" + row + "行目)",
                                      ClsComLib.COM_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                // A data type that was recognised can still be rejected for this setting type. The
                // three listed values stop the read, and every other value continues.
                switch (dataType)
                {
                    case ItemDataType.CCI_ITEM:
                    case ItemDataType.SSS_NO:
                    case ItemDataType.SSS_ITEM:
                        // 対象外の場合
                        MessageBox.Show("属性情報定義ファイル [" + workSheetName + "]" + Environment.NewLine + Environment.NewLine +
                                        "対象外の" + INDEF_ST1_CONFTYPE6_ITEM[idx].ItemName + "です。(" + row + "行目)",
                                          ClsComLib.COM_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    default:
                        break;
                }
                // idx 3 names the input-class label. A blank input cell skips the row without
                // error, but that row still took part in the duplicate check and may already have
                // set the common-ID flag.
                idx++;
                // 入力定義が空白の場合
                if (inputString != "")
                {
                    ItemInputClass? itemInput = CnvItemInputClassToEnum(inputString);
                    // Non-blank input text must convert through CnvItemInputClassToEnum, and a
                    // null result stops the read.
                    if (itemInput == null)
                    {
                        MessageBox.Show("属性情報定義ファイル [" + workSheetName + "]" + Environment.NewLine + Environment.NewLine +
                                    INDEF_ST1_CONFTYPE6_ITEM[idx].ItemName + "の値が不正です。(" + row + "行目)",
                                      ClsComLib.COM_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                    switch (itemInput)
                    {
                        // An input class of None is accepted but not stored, just like a blank
                        // input cell.
                        case ItemInputClass.None:
                            break;
                        default:
                            idx++;
                            idx++;
                            // 属性情報用クラスに設定する
                            ClsConfType6InDefData tagItemData = new ClsConfType6InDefData();
                            tagItemData.ItemId = itemId;
                            tagItemData.Item = itemName;
                            tagItemData.ItemDataType = (ItemDataType)dataType;
                            tagItemData.ItemInputClass = (ItemInputClass)itemInput;
                            tagItemData.Commentary = commentary;
                            tagItemData.Remarks = remarks;
                            tagData.SetConfType6InDef(tagItemData);
                            break;
                    }
                }
            }
            // 入力定義が未設定の場合
            if (tagData.GetConfType6InDefCount() == 0)
            {
                // At least one row must have been stored by SetConfType6InDef, or the read fails.
                MessageBox.Show("属性情報定義ファイル [" + workSheetName + "]" + Environment.NewLine + Environment.NewLine + confInfoData.ConfInfo + "に対する入力定義がありません。",
                                 ClsComLib.COM_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            // 共通IDがない場合
            if (existsWordItem == false)
            {
                // The common ID must appear on some row, but that row need not be one of the
                // stored rows. For example, a common-ID row with a blank input cell satisfies this
                // check.
                MessageBox.Show("属性情報定義ファイル [" + workSheetName + "]" + Environment.NewLine + Environment.NewLine + confInfoData.ConfInfo + "に共通IDがありません。(",
                                  ClsComLib.COM_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            // InDefObj is assigned only after the per-row and whole-sheet checks have passed.
            confInfoData.InDefObj = tagData;
            return true;
        }
        /// <summary>
        /// 出力雛形シート　照査設定タイプ６を読み込みます
        /// </summary>
        /// <param name="book">Excelワークブック</param>
        /// <param name="confInfoData">照査情報データ</param>
        /// <param name="isCheck">チェック有無</param>
        /// <returns>処理結果 [ true / false ]</returns>
        private bool ReadOutTmpSheetConfType6(XLWorkbook book, ClsConfInfoData confInfoData, bool isCheck)
        {
            // 出力雛形シートの取得
            string workSheetName = confInfoData.OutTmpSheet;
            // The sheet named by confInfoData.OutTmpSheet is only checked for layout here, and no
            // data is read from it.
            IXLWorksheet workSheet = book.Worksheet(workSheetName);

            // チェックする場合以下を実施
            if (isCheck == true)
            {
                // 各シートのレイアウトをチェックする
                int col = OUTTMP_ST_CONFTYPE6_HEADER1_POS.Col;
                // There are three header groups, each on its own row with its own start column,
                // and each error message names its group. When isCheck is false, the method
                // returns true after only looking up the sheet.
                for (int idx = 0; idx < OUTTMP_ST_CONFTYPE6_ITEM1.Count(); idx++)
                {
                    col = OUTTMP_ST_CONFTYPE6_HEADER1_POS.Col + idx;
                    if (workSheet.Cell(OUTTMP_ST_CONFTYPE6_HEADER1_POS.Row, col).Value.ToString() != OUTTMP_ST_CONFTYPE6_ITEM1[idx].ItemName)
                    {
                        MessageBox.Show("属性情報定義ファイル [" + workSheetName + "]" + Environment.NewLine + Environment.NewLine + "出力雛形シートのレイアウト[共通ID]が不正です。",
                                          ClsComLib.COM_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                }
                // col is recomputed from the second group's own start column, so the value left
                // over from the first loop is not used.
                for (int idx = 0; idx < OUTTMP_ST_CONFTYPE6_ITEM2.Count(); idx++)
                {
                    col = OUTTMP_ST_CONFTYPE6_HEADER2_POS.Col + idx;
                    if (workSheet.Cell(OUTTMP_ST_CONFTYPE6_HEADER2_POS.Row, col).Value.ToString() != OUTTMP_ST_CONFTYPE6_ITEM2[idx].ItemName)
                    {
                        MessageBox.Show("属性情報定義ファイル [" + workSheetName + "]" + Environment.NewLine + Environment.NewLine + "出力雛形シートのレイアウト[名称]が不正です。",
                                          ClsComLib.COM_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                }
                // The third group is checked the same way, and its failure message names the
                // detail section.
                for (int idx = 0; idx < OUTTMP_ST_CONFTYPE6_ITEM3.Count(); idx++)
                {
                    col = OUTTMP_ST_CONFTYPE6_HEADER3_POS.Col + idx;
                    if (workSheet.Cell(OUTTMP_ST_CONFTYPE6_HEADER3_POS.Row, col).Value.ToString() != OUTTMP_ST_CONFTYPE6_ITEM3[idx].ItemName)
                    {
                        MessageBox.Show("属性情報定義ファイル [" + workSheetName + "]" + Environment.NewLine + Environment.NewLine + "出力雛形シートのレイアウト[明細]が不正です。",
                                          ClsComLib.COM_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                }
            }
            // Reached when isCheck is false or when all three header groups matched.
            return true;
        }

        /// <summary>
        /// 定義シート1　照査設定タイプ７を読み込みます
        /// </summary>
        /// <param name="book">Excelワークブック</param>
        /// <param name="confInfoData">照査情報データ</param>
        /// <param name="isCheck">チェック有無</param>
        /// <returns>処理結果 [ true / false ]</returns>
        private bool ReadInDefSheet1ConfType7(XLWorkbook book, ClsConfInfoData confInfoData, bool isCheck)
        {
            // 定義シートの取得
            string workSheetName = confInfoData.InDefSheet1;
            IXLWorksheet workSheet = book.Worksheet(workSheetName);
            // Holds the row number found by the label search below and is passed to
            // SetConfType7VerifyPersonRow. It stays 0 when isCheck is false.
            int verifyPersonCol = 0;

            // チェックする場合以下を実施
            if (isCheck == true)
            {
                // 各シートのレイアウトをチェックする
                int col = INDEF_ST1_CONFTYPE7_HEADER1_POS.Col;
                // The first three label groups are fixed: each starts at a known row and column,
                // and its labels run across consecutive columns.
                for (int idx = 0; idx < INDEF_ST1_CONFTYPE7_ITEM1.Count(); idx++)
                {
                    col = INDEF_ST1_CONFTYPE7_HEADER1_POS.Col + idx;
                    if (workSheet.Cell(INDEF_ST1_CONFTYPE7_HEADER1_POS.Row, col).Value.ToString() != INDEF_ST1_CONFTYPE7_ITEM1[idx].ItemName)
                    {
                        MessageBox.Show("属性情報定義ファイル" + Environment.NewLine + Environment.NewLine +
                                          workSheetName + "シートのレイアウト[共通ID]が不正です。",
                                          ClsComLib.COM_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                }

                for (int idx = 0; idx < INDEF_ST1_CONFTYPE7_ITEM2_1.Count(); idx++)
                {
                    col = INDEF_ST1_CONFTYPE7_HEADER2_1_POS.Col + idx;
                    if (workSheet.Cell(INDEF_ST1_CONFTYPE7_HEADER2_1_POS.Row, col).Value.ToString() != INDEF_ST1_CONFTYPE7_ITEM2_1[idx].ItemName)
                    {
                        MessageBox.Show("属性情報定義ファイル" + Environment.NewLine + Environment.NewLine +
                                          workSheetName + "シートのレイアウト[明細1]が不正です。",
                                          ClsComLib.COM_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                }
                for (int idx = 0; idx < INDEF_ST1_CONFTYPE7_ITEM2_2.Count(); idx++)
                {
                    col = INDEF_ST1_CONFTYPE7_HEADER2_2_POS.Col + idx;
                    if (workSheet.Cell(INDEF_ST1_CONFTYPE7_HEADER2_2_POS.Row, col).Value.ToString() != INDEF_ST1_CONFTYPE7_ITEM2_2[idx].ItemName)
                    {
                        MessageBox.Show("属性情報定義ファイル" + Environment.NewLine + Environment.NewLine +
                                          workSheetName + "シートのレイアウト[明細2]が不正です。",
                                          ClsComLib.COM_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                }
                // The labels of the last group have no fixed row. Each one is searched for in its
                // own column from row 1 down, must appear exactly once, and all of them must be
                // found on the same row.
                for (int idx = 0; idx < INDEF_ST1_CONFTYPE7_ITEM3.Count(); idx++)
                {
                    int rowPos = 0;
                    col = INDEF_ST1_CONFTYPE7_HEADER3_POS.Col + idx;
                    // The search depth comes from the last used cell of the group's first column
                    // and is applied to every label's column. A label below that row in another
                    // column is not found.
                    int checkEndRow = workSheet.Column(INDEF_ST1_CONFTYPE7_HEADER3_POS.Col).LastCellUsed().Address.RowNumber;
                    for (int row = 1; row <= checkEndRow; row++)
                    {
                        if (workSheet.Cell(row, col).Value.ToString() == INDEF_ST1_CONFTYPE7_ITEM3[idx].ItemName)
                        {
                            if (rowPos == 0)
                            {
                                rowPos = row;
                            }
                            else
                            {
                                // A second cell in the same column with this label text is
                                // rejected as a duplicate.
                                MessageBox.Show("属性情報定義ファイル" + Environment.NewLine + Environment.NewLine +
                                                  workSheetName + "シートのレイアウト[照査担当]が重複しています。",
                                                  ClsComLib.COM_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                return false;
                            }
                        }
                    }
                    // The label was not found anywhere in its column within the searched rows.
                    if (rowPos == 0)
                    {
                        MessageBox.Show("属性情報定義ファイル" + Environment.NewLine + Environment.NewLine +
                                          workSheetName + "シートのレイアウト[照査担当]が不正です。",
                                          ClsComLib.COM_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                    // The first label's row becomes the reference, and the others must match it.
                    // For example, rows 12 and 12 pass, but rows 12 and 13 fail.
                    if (verifyPersonCol == 0)
                    {
                        verifyPersonCol = rowPos;
                    }
                    else
                    {
                        if (verifyPersonCol != rowPos)
                        {
                            MessageBox.Show("属性情報定義ファイル" + Environment.NewLine + Environment.NewLine +
                                              workSheetName + "シートのレイアウト[照査担当]が不正です。",
                                              ClsComLib.COM_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return false;
                        }
                    }
                }
            }
            // ヘッダ項目に記載されている順番で値を取得し属性情報定義用クラスに設定する
            var verifyKeys = new HashSet<string>();

            // Built whether or not the header check ran. It receives the check ID, the check
            // information text and the row found above.
            ClsConfType7InDef confType7InDef = new ClsConfType7InDef();
            confType7InDef.SetConfType7ConfInfo(confInfoData.ConfId, confInfoData.ConfInfo);
            confType7InDef.SetConfType7VerifyPersonRow(verifyPersonCol);

            // checkVerifyItem1 carries the last non-blank first verification item down to rows
            // that leave it blank. checkVerifyItem2 holds the previous row's verification
            // contents.
            string checkVerifyItem1 = "";
            string checkVerifyItem2 = "";
            // Counts rows whose first check value is present and valid, and at least one is
            // required at the end.
            int existsVerifyItem1 = 0;
            // Each data row uses eight consecutive columns from INDEF_ST1_CONFTYPE7_DATA2_POS.Col:
            // item 1, item 2, contents, target, target item and three check columns.
            int verifyItem1Col = INDEF_ST1_CONFTYPE7_DATA2_POS.Col;
            int verifyItem2Col = INDEF_ST1_CONFTYPE7_DATA2_POS.Col + 1;
            int verifyContentsCol = INDEF_ST1_CONFTYPE7_DATA2_POS.Col + 2;
            int verifyTargetCol = INDEF_ST1_CONFTYPE7_DATA2_POS.Col + 3;
            int verifyTargetItemCol = INDEF_ST1_CONFTYPE7_DATA2_POS.Col + 4;
            int verifyCheck1Col = INDEF_ST1_CONFTYPE7_DATA2_POS.Col + 5;
            int verifyCheck2Col = INDEF_ST1_CONFTYPE7_DATA2_POS.Col + 6;
            int verifyCheck3Col = INDEF_ST1_CONFTYPE7_DATA2_POS.Col + 7;

            // The row range is bounded by the contents column, so rows below its last used cell
            // are never read, even if other columns hold values there.
            int endRow = workSheet.Column(verifyContentsCol).LastCellUsed().Address.RowNumber;
            for (int row = INDEF_ST1_CONFTYPE7_DATA2_POS.Row; row <= endRow; row++)
            {
                string verifyItem1 = workSheet.Cell(row, verifyItem1Col).Value.ToString();
                string verifyItem2 = workSheet.Cell(row, verifyItem2Col).Value.ToString();
                string verifyContents = workSheet.Cell(row, verifyContentsCol).Value.ToString().Replace(Environment.NewLine, "\n").Replace("\n", Environment.NewLine);
                string verifyTarget = workSheet.Cell(row, verifyTargetCol).Value.ToString();
                string verifyTargetItem = workSheet.Cell(row, verifyTargetItemCol).Value.ToString().Replace(Environment.NewLine, "\n").Replace("\n", Environment.NewLine);
                string verifyCheck1 = workSheet.Cell(row, verifyCheck1Col).Value.ToString();
                string verifyCheck2 = workSheet.Cell(row, verifyCheck2Col).Value.ToString();
                string verifyCheck3 = workSheet.Cell(row, verifyCheck3Col).Value.ToString().Replace(Environment.NewLine, "\n").Replace("\n", Environment.NewLine);

                // A row whose eight cells are all blank ends the list.
                if (verifyItem1 + verifyItem2 + verifyContents + verifyTarget + verifyTargetItem + verifyCheck1 + verifyCheck2 + verifyCheck3 == "")
                {
                    break;
                }

                // idx 0 to 2 index INDEF_ST1_CONFTYPE7_ITEM2_1, and later positions map into
                // INDEF_ST1_CONFTYPE7_ITEM2_2 by subtracting ITEM2_1's count. For example, if that
                // count is 3, the target at idx 3 names ITEM2_2[0], and check 1 at idx 5 names
                // ITEM2_2[2].
                int idx = 0;
                if (verifyItem1 == "")
                {
                    // A blank item 1 is allowed only after some earlier row has given one, so the
                    // first data row must fill it.
                    if (checkVerifyItem1 == "")
                    {
                        MessageBox.Show("属性情報定義ファイル [" + workSheetName + "]" + Environment.NewLine + Environment.NewLine +
                                        INDEF_ST1_CONFTYPE7_ITEM2_1[idx].ItemName.Replace(Environment.NewLine, "") + "が未設定です。(" + row + "行目)",
                                          ClsComLib.COM_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                }
                else
                {
                    // A new item 1 after the first data row requires the previous row's contents
                    // to be filled. The error therefore names the contents label (idx + 2) and the
                    // previous row.
                    if ((row != INDEF_ST1_CONFTYPE7_DATA2_POS.Row) && (checkVerifyItem2 == ""))
                    {
                        MessageBox.Show("属性情報定義ファイル [" + workSheetName + "]" + Environment.NewLine + Environment.NewLine +
                                       INDEF_ST1_CONFTYPE7_ITEM2_1[idx + 2].ItemName.Replace(Environment.NewLine, "") + "が未設定です。(" + (row - 1) + "行目)",
                                          ClsComLib.COM_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                    checkVerifyItem1 = verifyItem1;
                }
                idx++;
                // A row that inherits item 1 and also has a blank item 2 may not carry contents.
                // The error names the item 1 label.
                if ((verifyItem2 == "") && (verifyItem1 == "") && (verifyContents != ""))
                {
                    MessageBox.Show("属性情報定義ファイル [" + workSheetName + "]" + Environment.NewLine + Environment.NewLine +
                                   INDEF_ST1_CONFTYPE7_ITEM2_1[idx - 1].ItemName.Replace(Environment.NewLine, "") + "が未設定です。(" + row + "行目)",
                                      ClsComLib.COM_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                idx++;
                // 照査内容が空白の場合
                if ((verifyContents == "") && (verifyItem2 != ""))
                {
                    MessageBox.Show("属性情報定義ファイル [" + workSheetName + "]" + Environment.NewLine + Environment.NewLine +
                                       INDEF_ST1_CONFTYPE7_ITEM2_1[idx].ItemName.Replace(Environment.NewLine, "") + "が未設定です。(" + row + "行目)",
                                      ClsComLib.COM_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                // Saved for the next row's new-item-1 check, even when blank.
                checkVerifyItem2 = verifyContents;
                idx++;
                // 照査対象が空白の場合
                if (verifyTarget == "")
                {
                    // A target is required only when contents are given. A non-blank target must
                    // be one of the entries in COM_ITEM_INPUT_CLASS_ITEM.
                    if (verifyContents != "")
                    {
                        MessageBox.Show("属性情報定義ファイル [" + workSheetName + "]" + Environment.NewLine + Environment.NewLine +
                                       INDEF_ST1_CONFTYPE7_ITEM2_2[idx - INDEF_ST1_CONFTYPE7_ITEM2_1.Count()].ItemName.Replace(Environment.NewLine, "") + "が未設定です。(" + row + "行目)",
                                      ClsComLib.COM_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                }
                else
                {
                    if (Array.IndexOf(COM_ITEM_INPUT_CLASS_ITEM, verifyTarget) == -1)
                    {
                        // 照査対象が不正の場合
                        MessageBox.Show("属性情報定義ファイル [" + workSheetName + "]" + Environment.NewLine + Environment.NewLine +
                                       INDEF_ST1_CONFTYPE7_ITEM2_2[idx - INDEF_ST1_CONFTYPE7_ITEM2_1.Count()].ItemName.Replace(Environment.NewLine, "") + "の値が不正です。(" + row + "行目)",
                                      ClsComLib.COM_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                }
                idx++;
                idx++;
                // 照査照査チェック１が空白の場合
                if (verifyCheck1 == "")
                {
                    if (verifyTarget != "")
                    {
                        MessageBox.Show("属性情報定義ファイル [" + workSheetName + "]" + Environment.NewLine + Environment.NewLine +
                                       INDEF_ST1_CONFTYPE7_ITEM2_2[idx - INDEF_ST1_CONFTYPE7_ITEM2_1.Count()].ItemName.Replace(Environment.NewLine, "") + "が未設定です。(" + row + "行目)",
                                      ClsComLib.COM_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                }
                else
                {
                    if (CheckDataType(ItemDataType.CHECK1, verifyCheck1) == false)
                    {
                        // 照査照査チェック１が不正の場合
                        MessageBox.Show("属性情報定義ファイル [" + workSheetName + "]" + Environment.NewLine + Environment.NewLine +
                                       INDEF_ST1_CONFTYPE7_ITEM2_2[idx - INDEF_ST1_CONFTYPE7_ITEM2_1.Count()].ItemName.Replace(Environment.NewLine, "") + "の値が不正です。(" + row + "行目)",
                                      ClsComLib.COM_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                    // Rejects one particular pairing of the third entries of the two tables, even
                    // when each value passes on its own.
                    if ((verifyTarget == COM_ITEM_INPUT_CLASS_ITEM[2]) && (verifyCheck1 == COM_DATATYPE_CHECK1_ITEM[2]))
                    {
                        // 照査照査チェック１が不正の場合
                        MessageBox.Show("属性情報定義ファイル [" + workSheetName + "]" + Environment.NewLine + Environment.NewLine +
                                       INDEF_ST1_CONFTYPE7_ITEM2_2[idx - INDEF_ST1_CONFTYPE7_ITEM2_1.Count()].ItemName.Replace(Environment.NewLine, "") + "の値が不正です。(" + row + "行目)",
                                      ClsComLib.COM_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                    // Counted only after every check 1 test passed for this row.
                    existsVerifyItem1++;
                }
                idx++;
                idx++;

                // The key uses the inherited item 1 when the cell is blank, so continuation rows
                // are keyed under their group's item 1.
                string tmpVerifyItem1 = verifyItem1;
                if (tmpVerifyItem1 == "")
                {
                    tmpVerifyItem1 = checkVerifyItem1;
                }

                // Uniqueness of the item 1, item 2 and contents key is enforced only for rows with
                // contents. Rows without contents are stored without this check.
                string verifyKey = ClsConfType7Com.CreateConfType7Key(tmpVerifyItem1, verifyItem2, verifyContents);
                if (verifyContents != "")
                {
                    if (verifyKeys.Add(verifyKey) == false)
                    {
                        MessageBox.Show("属性情報定義ファイル [" + workSheetName + "]" + Environment.NewLine + Environment.NewLine +
                                      "照査項目、照査内容が重複しています。(" + row + "行目)",
                                      ClsComLib.COM_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                }

                // Every row that reaches here is stored, including rows without contents. The
                // stored VerifyItem1 is the raw cell, which may be blank, while ConfType7Key holds
                // the inherited value.
                ClsConfType7InDefData tagItemData = new ClsConfType7InDefData();
                tagItemData.ConfType7Key = verifyKey;
                tagItemData.VerifyItem1 = verifyItem1;
                tagItemData.VerifyItem2 = verifyItem2;
                tagItemData.VerifyContents = verifyContents;
                tagItemData.VerifyTarget = verifyTarget;
                tagItemData.VerifyCheck = verifyCheck1;
                confType7InDef.SetConfType7InDef(tagItemData);
            }

            // 有効な照査照査チェック１がない場合
            if (existsVerifyItem1 == 0)
            {
                // No row supplied a valid check 1 value, so the definition has nothing usable to
                // check.
                MessageBox.Show("属性情報定義ファイル [" + workSheetName + "]" + Environment.NewLine + Environment.NewLine +
                                              confInfoData.ConfInfo + "の入力定義に有効な照査項目がありません。",
                                              ClsComLib.COM_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            // InDefObj is replaced only after all rows and the final count check pass.
            confInfoData.InDefObj = confType7InDef;
            return true;
        }
    }
}
