/*
 * Loads an attribute information definition workbook with ClosedXML and validates it, reporting
 * every problem in an error message box and returning false. ReadAttribInfoDefFile opens the file
 * and first calls ReadConfInfoSheet. That method checks the header and rows of the 設定情報定義 sheet
 * and fills confInfoDataList. The entry point then walks that list in row order and hands each
 * entry to readers chosen by its setting type. confInfoDataList is shared state: it is cleared at
 * the start of each read, so after a failure it may hold only the rows read before the error.
 */
using ClosedXML.Excel;
using Microsoft.VisualBasic;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace ZENVATRA
{
    public partial class ClsAttribInfo
    {
        // 設定情報定義
        const string CONFINFO_ST = "設定情報定義";
        /// <summary>
        /// Expected header texts of the 設定情報定義 sheet, in column order from the header start
        /// position; the index into this array is also the itemIndex that error messages use to
        /// name the offending column.
        /// </summary>
        readonly ClsItemDef[] CONFINFO_ST_ITEM = {
            new ClsItemDef("Conf_ID"),
            new ClsItemDef("設定情報"),
            new ClsItemDef("説明文"),
            new ClsItemDef("設定タイプ"),
            new ClsItemDef("入力定義シート1"),
            new ClsItemDef("入力定義シート2"),
            new ClsItemDef("出力雛形シート"),
            new ClsItemDef("記録シートID"),
            new ClsItemDef("備考")
        };

        // 入力定義シート1
        // 　設定タイプ3
        readonly ClsItemDef[] INDEF_ST1_CONFTYPE3_ITEM1 = {
            new ClsItemDef("共通ID")
        };

        readonly ClsItemDef[] INDEF_ST1_CONFTYPE3_OLDITEM1 = {
            new ClsItemDef("対象地質No")
        };
        // 入力定義シート2
        // 設定タイプ3
        readonly ClsItemDef[] INDEF_ST2_CONFTYPE3_ITEM1 = {
            new ClsItemDef("ランク"),
            new ClsItemDef("品質の目安"),
            new ClsItemDef("ランクの説明")
        };

        // 設定タイプ4
        readonly ClsItemDef[] INDEF_ST1_CONFTYPE4_ITEM1 = {
            new ClsItemDef("ID")
        };

        readonly ClsItemDef[] INDEF_ST1_CONFTYPE4_ITEM2 = {
            new ClsItemDef("名称")
        };

        // 設定タイプ7
        readonly ClsItemDef[] INDEF_ST1_CONFTYPE7_ITEM1 = {
            new ClsItemDef("ID")
        };

        // 設定タイプ8
        readonly string INDEF_ST1_CONFTYPE8_OLDSHEET_NAME = "引き継ぎシート";
        readonly ClsItemDef[] INDEF_ST1_CONFTYPE8_ITEM1 = {
            new ClsItemDef("共通ID")
        };

        // 設定タイプ5
        const int INDEF_ST1_CONFTYPE5_ROW_COUNT = 64;
        const int INDEF_ST1_CONFTYPE5_DATA7_WIDTH = 675;
        const int INDEF_ST1_CONFTYPE5_DATA7_HEIGHT = 452;


        // 設定情報定義リスト
        readonly List<ClsConfInfoData> confInfoDataList;

        /// <summary>
        /// The list is created once per instance; ReadConfInfoSheet clears it on each read, so the
        /// same object can load a file again.
        /// </summary>
        public ClsAttribInfo()
        {
            confInfoDataList = new List<ClsConfInfoData>();
        }

        /// <summary> 属性情報定義ファイルを読み込む
        /// </summary>
        /// <param name="attribInfoDefFile">属性情報定義ファイル</param>
        public bool ReadAttribInfoDefFile(string attribInfoDefFile)
        {
            // Any exception, whether from opening the workbook, from the sheet scans or from the
            // per-type readers, is caught below and turned into an error box plus false.
            try
            {
                // Event tracking is disabled in ClosedXML, which avoids its change-tracking
                // overhead for what is only a read; the workbook is disposed when the using block
                // ends, including on early returns.
                using (var book = new XLWorkbook(attribInfoDefFile, XLEventTracking.Disabled))
                {
                    // 設定情報定義シートの読み込み
                    if (!ReadConfInfoSheet(book)) return false;

                    // 入力定義、出力雛形シートの重複を確認するためのハッシュセット
                    HashSet<string> checkInDefSheet1HashSet = new HashSet<string>();
                    HashSet<string> checkInDefSheet2HashSet = new HashSet<string>();
                    HashSet<string> checkOutTmpSheetHashSet = new HashSet<string>();

                    // 設定情報定義の設定タイプ別に入力定義シート１、２および出力雛形シートの
                    //  読み込み
                    foreach (ClsConfInfoData cfd in confInfoDataList)
                    {
                        // 入力定義、出力雛形シートの重複を確認
                        // 初回のみ処理(２回目の場合は読み飛ばす)
                        bool chkInDefSheet1 = false;
                        bool chkInDefSheet2 = false;
                        bool chkOutTmpSheet = false;
                        // HashSet.Add returns true only the first time a name is seen, so the flag
                        // passed to a reader is true only for the first row that references a
                        // sheet. For example, if rows A and B both name sheet X, A passes true and
                        // B passes false. An empty sheet name is also tracked as a name.
                        if (checkInDefSheet1HashSet.Add(cfd.InDefSheet1)) chkInDefSheet1 = true;
                        if (checkInDefSheet2HashSet.Add(cfd.InDefSheet2)) chkInDefSheet2 = true;
                        if (checkOutTmpSheetHashSet.Add(cfd.OutTmpSheet)) chkOutTmpSheet = true;

                        // 設定定義別処理
                        switch (cfd.ConfType)
                        {
                            // Types 1 and 2 share the same readers: input definition sheet 1 and
                            // the output template sheet.
                            case ClsComLib.ConfType.Type1:
                            case ClsComLib.ConfType.Type2:
                                // 入力定義シート１の読み込み
                                if (!ReadInDefSheet1ConfType1_2(book, cfd, chkInDefSheet1)) return false;
                                // 出力雛形シートの読み込み
                                if (!ReadOutTmpSheetConfType1_2(book, cfd, chkOutTmpSheet)) return false;
                                break;
                            // Type 3 reads input definition sheets 1 and 2; ReadConfInfoSheet has
                            // already required sheet 2 to exist for this type.
                            case ClsComLib.ConfType.Type3:
                                // 入力定義シート１の読み込み
                                if (!ReadInDefSheet1ConfType3(book, cfd, chkInDefSheet1)) return false;
                                // 入力定義シート２の読み込み
                                if (!ReadInDefSheet2ConfType3(book, cfd, chkInDefSheet2)) return false;
                                break;
                            // Type 4 also reads sheet 2, although ReadConfInfoSheet does not
                            // require that column for this type.
                            case ClsComLib.ConfType.Type4:
                                // 入力定義シート１の読み込み
                                if (!ReadInDefSheet1ConfType4(book, cfd, chkInDefSheet1)) return false;
                                // 入力定義シート２の読み込み
                                if (!ReadInDefSheet2ConfType4(book, cfd, chkInDefSheet2)) return false;
                                break;
                            // Type 5 reads sheets 1 and 2; both were required and checked for
                            // existence earlier.
                            case ClsComLib.ConfType.Type5:
                                // 入力定義シート１の読み込み
                                if (!ReadInDefSheet1ConfType5(book, cfd, chkInDefSheet1)) return false;
                                // 入力定義シート２の読み込み
                                if (!ReadInDefSheet2ConfType5(book, cfd, chkInDefSheet2)) return false;
                                break;
                            // Type 6 reads sheet 1 and the output template sheet.
                            case ClsComLib.ConfType.Type6:
                                // 入力定義シート１の読み込み
                                if (!ReadInDefSheet1ConfType6(book, cfd, chkInDefSheet1)) return false;
                                // 出力雛形シートの読み込み
                                if (!ReadOutTmpSheetConfType6(book, cfd, chkOutTmpSheet)) return false;
                                break;
                            case ClsComLib.ConfType.Type7:
                                // 入力定義シート１の読み込み
                                if (!ReadInDefSheet1ConfType7(book, cfd, chkInDefSheet1)) return false;
                                // 入力定義シート２の読み込み
                                if (!ReadInDefSheet2ConfType7(book, cfd, chkInDefSheet2)) return false;
                                break;
                            // Type 8 reads only input definition sheet 1. A type value that
                            // matches no case reads no sheets and the loop moves on.
                            case ClsComLib.ConfType.Type8:
                                // 入力定義シート１の読み込み
                                if (!ReadInDefSheet1ConfType8(book, cfd, chkInDefSheet1)) return false;
                                break;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // The message shown is the exception's own text, so the user sees the library or
                // runtime error as raised.
                MessageBox.Show(e.Message, ClsComLib.COM_TITLE,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            // Reached only when the config sheet and every per-entry reader succeeded.
            return true;
        }

        /// <summary> 属性情報定義ファイルの設定情報定義シートを読み込む
        /// </summary>
        /// <param name="book">属性情報定義ファイル</param>
        bool ReadConfInfoSheet(XLWorkbook book)
        {
            // リストをクリア
            confInfoDataList.Clear();

            // 入力チェック用ハッシュセット
            HashSet<string> checkH1 = new HashSet<string>();
            // checkH1 holds normalized Conf_IDs and checkH2 holds record sheet IDs as written;
            // each detects duplicates across rows.
            HashSet<string> checkH2 = new HashSet<string>();

            // シート存在チェック
            if (!book.TryGetWorksheet(CONFINFO_ST, out IXLWorksheet ws))
            {
                // A missing config sheet is reported before any header check; the list has already
                // been cleared at this point.
                MessageBox.Show("属性情報定義ファイルに設定情報定義シートが存在しません。", ClsComLib.COM_TITLE,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            //// レイアウトチェック
            for (int i = 0; i < CONFINFO_ST_ITEM.Count(); i++)
            {
                // Each entry of CONFINFO_ST_ITEM must match one header cell, left to right, by
                // exact string compare. The last entry, 備考, is checked in the header but its
                // column is never read as data.
                int col = CONFINFO_ST_HEADER_POS.Col + i;
                if (ws.Cell(CONFINFO_ST_HEADER_POS.Row, col).Value.ToString() !=
                    CONFINFO_ST_ITEM[i].ItemName)
                {
                    MessageBox.Show("属性情報定義ファイル" + Environment.NewLine + Environment.NewLine +
                        "設定情報定義シートのレイアウトが不正です。", ClsComLib.COM_TITLE,
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }

            //// 属性情報定義のデータ列を読み込み
            // Confid列
            var confidCol = CONFINFO_ST_DATA_POS.Col;
            // Confinf列
            var confinfCol = CONFINFO_ST_DATA_POS.Col + 1;
            // 説明文列
            var setumeiCol = CONFINFO_ST_DATA_POS.Col + 2;
            // 設定タイプ列
            var stypeCol = CONFINFO_ST_DATA_POS.Col + 3;
            // 入力定義シート１列
            var inDefSh1Col = CONFINFO_ST_DATA_POS.Col + 4;
            // 入力定義シート２列
            var inDefSh2Col = CONFINFO_ST_DATA_POS.Col + 5;
            // 出力雛形シート列
            var outTmpShCol = CONFINFO_ST_DATA_POS.Col + 6;
            // 記録シートID列
            var recShIdCol = CONFINFO_ST_DATA_POS.Col + 7;
            {
                // Conf_ID列の最後のセルの行番号
                int lastRow = ws.Column(confidCol).LastCellUsed().Address.RowNumber;

                // Rows run from the data start row to the last used cell of the Conf_ID column,
                // and stop early at the first blank Conf_ID. For example, with data from row 5,
                // last used row 12 and a blank at row 8, rows 5 to 7 are loaded and rows 9 to 12
                // are ignored.
                for (int row = CONFINFO_ST_DATA_POS.Row; row <= lastRow; row++)
                {
                    // セル読み込み
                    string confidC = ws.Cell(row, confidCol).Value.ToString();
                    string confinfC = ws.Cell(row, confinfCol).Value.ToString();
                    string setumeiC = ws.Cell(row, setumeiCol).Value.ToString();
                    string stypeC = ws.Cell(row, stypeCol).Value.ToString();
                    string inDefSh1C = ws.Cell(row, inDefSh1Col).Value.ToString();
                    string inDefSh2C = ws.Cell(row, inDefSh2Col).Value.ToString();
                    string outTmpShC = ws.Cell(row, outTmpShCol).Value.ToString();
                    string recShIdC = ws.Cell(row, recShIdCol).Value.ToString();

                    // 空白行 (Conf_ID が空白) で読み込み終了
                    if (confidC == "") break;

                    // Conf_ID 大文字に変換して、半角に変換(入力チェック用)
                    confidC = Strings.StrConv(confidC.ToUpper(), VbStrConv.Narrow, 0);

                    // itemIndex must advance in step with the column being validated: 0 Conf_ID, 1
                    // 設定情報, 2 説明文, 3 設定タイプ, 4 and 5 the input sheets, 6 the output template, 7
                    // 記録シートID. If it gets out of step, messages name the wrong column.
                    int itemIndex = 0;
                    // Conf_IDのチェック
                    if (checkH1.Add(confidC) == false)
                    {
                        // Duplicates are judged after upper-casing and narrowing, so 'ａ１' and 'A1'
                        // count as the same ID.
                        MessageBox.Show("属性情報定義ファイル [設定情報定義]" + Environment.NewLine + Environment.NewLine +
                            CONFINFO_ST_ITEM[itemIndex].ItemName + "の値が重複しています。(" + row + "行目)",
                            ClsComLib.COM_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }

                    //// 入力チェック
                    itemIndex++;
                    // 設定情報のチェック
                    if (confinfC == "")
                    {
                        MessageBox.Show("属性情報定義ファイル [設定情報定義]" + Environment.NewLine + Environment.NewLine +
                            CONFINFO_ST_ITEM[itemIndex].ItemName + "が未設定です。(" + row + "行目)",
                            ClsComLib.COM_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }

                    // 説明文のチェック
                    itemIndex++;
                    if (setumeiC == "")
                    {
                        MessageBox.Show("属性情報定義ファイル [設定情報定義]" + Environment.NewLine + Environment.NewLine +
                            CONFINFO_ST_ITEM[itemIndex].ItemName + "が未設定です。(" + row + "行目)",
                            ClsComLib.COM_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }

                    // 設定タイプのチェック
                    itemIndex++;
                    if (stypeC == "")
                    {
                        MessageBox.Show("属性情報定義ファイル [設定情報定義]" + Environment.NewLine + Environment.NewLine +
                            CONFINFO_ST_ITEM[itemIndex].ItemName + "が未設定です。(" + row + "行目)",
                            ClsComLib.COM_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }

                    // 設定タイプを文字列からEnumに変換する
                    ClsComLib.ConfType? confType = ClsComLib.CnvConfTypeToEnum(stypeC);
                    // A null result means the text is not a recognized setting type and is
                    // reported as an invalid value in the 設定タイプ column.
                    if (confType == null)
                    {
                        MessageBox.Show("属性情報定義ファイル [設定情報定義]" + Environment.NewLine + Environment.NewLine +
                            CONFINFO_ST_ITEM[itemIndex].ItemName + "の値が不正です。(" + row + "行目)",
                            ClsComLib.COM_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                    // A type 1 row must carry the fixed ID held in ClsComLib. The comparison uses
                    // the upper-cased, narrowed ID, so the error names the 設定タイプ column, not
                    // Conf_ID.
                    if (confType == ClsComLib.ConfType.Type1 && confidC != ClsComLib.COM_TYPE1_CONF_ID)
                    {
                        MessageBox.Show("属性情報定義ファイル [設定情報定義]" + Environment.NewLine + Environment.NewLine +
                            CONFINFO_ST_ITEM[itemIndex].ItemName + "の値が不正です。(" + row + "行目)",
                            ClsComLib.COM_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                    // The same fixed-ID rule applies to type 5 rows with their own constant.
                    if (confType == ClsComLib.ConfType.Type5 && confidC != ClsComLib.COM_TYPE5_CONF_ID)
                    {
                        MessageBox.Show("属性情報定義ファイル [設定情報定義]" + Environment.NewLine + Environment.NewLine +
                            CONFINFO_ST_ITEM[itemIndex].ItemName + "の値が不正です。(" + row + "行目)",
                            ClsComLib.COM_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }

                    // 入力定義シート１のチェック
                    itemIndex++;
                    if (inDefSh1C == "")
                    {
                        MessageBox.Show("属性情報定義ファイル [設定情報定義]" + Environment.NewLine + Environment.NewLine +
                            CONFINFO_ST_ITEM[itemIndex].ItemName + "が未設定です。(" + row + "行目)",
                            ClsComLib.COM_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                    // wTemp only receives the out value; these lookups only check that the named
                    // sheet exists.
                    IXLWorksheet wTemp;
                    if (!book.TryGetWorksheet(inDefSh1C, out wTemp))
                    {
                        MessageBox.Show("属性情報定義ファイル [設定情報定義]" + Environment.NewLine + Environment.NewLine +
                            CONFINFO_ST_ITEM[itemIndex].ItemName + "で設定されているシートが存在しません。(" + row + "行目)",
                            ClsComLib.COM_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }

                    // 入力定義シート２のチェック
                    itemIndex++;
                    // Sheet 2 is required and must exist only for types 3 and 5. For other types
                    // the cell is stored as read, possibly empty.
                    if (confType == ClsComLib.ConfType.Type3 || confType == ClsComLib.ConfType.Type5)
                    {
                        if (inDefSh2C == "")
                        {
                            MessageBox.Show("属性情報定義ファイル [設定情報定義]" + Environment.NewLine + Environment.NewLine +
                                CONFINFO_ST_ITEM[itemIndex].ItemName + "が未設定です。(" + row + "行目)",
                                ClsComLib.COM_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return false;
                        }
                        if (!book.TryGetWorksheet(inDefSh2C, out wTemp))
                        {
                            MessageBox.Show("属性情報定義ファイル [設定情報定義]" + Environment.NewLine + Environment.NewLine +
                                CONFINFO_ST_ITEM[itemIndex].ItemName + "で設定されているシートが存在しません。(" + row + "行目)",
                                ClsComLib.COM_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return false;
                        }
                    }

                    // 設定タイプ１、２
                    itemIndex++;
                    // The output template sheet is required and must exist only for types 1 and 2;
                    // for other types the value is stored unchecked.
                    if (confType == ClsComLib.ConfType.Type1 ||
                        confType == ClsComLib.ConfType.Type2)
                    {
                        // 出力雛形シートのチェック
                        if (outTmpShC == "")
                        {
                            MessageBox.Show("属性情報定義ファイル [設定情報定義]" + Environment.NewLine + Environment.NewLine +
                                CONFINFO_ST_ITEM[itemIndex].ItemName + "が未設定です。(" + row + "行目)",
                                ClsComLib.COM_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return false;
                        }
                        if (!book.TryGetWorksheet(outTmpShC, out wTemp))
                        {
                            MessageBox.Show("属性情報定義ファイル [設定情報定義]" + Environment.NewLine + Environment.NewLine +
                                CONFINFO_ST_ITEM[itemIndex].ItemName + "で設定されているシートが存在しません。(" + row + "行目)",
                                ClsComLib.COM_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return false;
                        }
                    }

                    // 記録シートID
                    itemIndex++;
                    // Every row needs a record sheet ID, and it must be unique across rows.
                    if (recShIdC == "")
                    {
                        MessageBox.Show("属性情報定義ファイル [設定情報定義]" + Environment.NewLine + Environment.NewLine +
                            CONFINFO_ST_ITEM[itemIndex].ItemName + "が未設定です。(" + row + "行目)",
                            ClsComLib.COM_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                    // 重複チェック
                    if (!checkH2.Add(recShIdC))
                    {
                        MessageBox.Show("属性情報定義ファイル [設定情報定義]" + Environment.NewLine + Environment.NewLine +
                            CONFINFO_ST_ITEM[itemIndex].ItemName + "の値が重複しています。(" + row + "行目)",
                            ClsComLib.COM_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }


                    //// 読み込んだ情報を設定情報定義リストに設定
                    ClsConfInfoData cfd = new ClsConfInfoData();
                    // The stored ID is the normalized form, not the text typed in the sheet.
                    cfd.ConfId = confidC;
                    cfd.ConfInfo = confinfC;
                    cfd.Explanation = setumeiC;
                    cfd.ConfType = confType.Value;
                    // Sheet names are stored exactly as read; ReadAttribInfoDefFile keys its
                    // first-use sets on these strings and passes them on to the sheet readers.
                    cfd.InDefSheet1 = inDefSh1C;
                    cfd.InDefSheet2 = inDefSh2C;
                    cfd.OutTmpSheet = outTmpShC;
                    cfd.RecSheetId = recShIdC;
                    // Rows are appended in sheet order, which sets the order in which their sheets
                    // are read later.
                    confInfoDataList.Add(cfd);
                }
            }

            // 設定タイプ１が定義されているかのチェック
            int ctype1Cnt = GetConfTypeCount(ClsComLib.ConfType.Type1);
            // The type 1 count is checked only after all rows pass. The file must hold exactly one
            // type 1 entry: zero or more than one is rejected, even though each row was
            // individually valid.
            if (ctype1Cnt == 0)
            {
                MessageBox.Show("属性情報定義ファイル [設定情報定義]" + Environment.NewLine + Environment.NewLine +
                    "設定タイプ1の定義がありません。",
                    ClsComLib.COM_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            // 設定タイプ１は１つのみかのチェック
            if (ctype1Cnt > 1)
            {
                MessageBox.Show("属性情報定義ファイル [設定情報定義]" + Environment.NewLine + Environment.NewLine +
                    "設定タイプ1は1つしか定義できません。",
                    ClsComLib.COM_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            // On success confInfoDataList holds one entry per row read, before the first blank
            // Conf_ID.
            return true;
        }

        /// <summary> 設定情報定義リストの対象情報定義数を返す
        /// </summary>
        /// <param name="confType">設定定義</param>
        int GetConfTypeCount(ClsComLib.ConfType confType)
        {
            int ret = 0;
            // A linear count over the loaded list; it reflects only what ReadConfInfoSheet has
            // added so far in the current read.
            foreach (ClsConfInfoData cfd in confInfoDataList)
            {
                if (cfd.ConfType == confType) ret++;
            }
            return ret;
        }
    }
}
