/*
 * Loads attribute-definition sheets and record-sheet workbooks through ClosedXML into the objects
 * held by each ClsConfInfoData in confInfoDataList. The two ReadInDefSheet methods fill definition
 * objects (InDefObj) from the definition workbook. InitConfValue then builds a fresh value object
 * (ConfValueObj) for each entry, pre-seeded for types 2 and 3 from their definitions.
 * ReadRecSheetFile opens a record-sheet file, picks the worksheet each entry expects, and hands it
 * to a per-type ReadRecSheetConfType method that first checks the header layout and then copies
 * cell values in. Any layout or data problem is shown in a message box and ends reading with
 * false.
 */
using ClosedXML.Excel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace ZENVATRA
{
    public partial class ClsAttribInfo
    {
        /// <summary>
        /// Fills the type-7 definition object already stored in confInfoData.InDefObj, so that
        /// object must exist before this call. Header/detail pairs are read from the sheet named by
        /// InDefSheet2. Returns false after a message if the layout check fails or a header
        /// repeats. Pairs read before a failure stay in the object.
        /// </summary>
        private bool ReadInDefSheet2ConfType7(XLWorkbook book, ClsConfInfoData confInfoData, bool isCheck)
        {
            string sheetName = confInfoData.InDefSheet2;
            IXLWorksheet sheet = book.Worksheet(sheetName);
            //レイアウトチェック
            if (isCheck)
            {
                // Only runs when isCheck is true: each expected item name must sit in the header
                // row, one column per item, starting at the header position's column.
                for (int iCount = 0; iCount < INDEF_ST2_CONFTYPE7_ITEM.Count(); iCount++)
                {
                    int col = INDEF_ST2_CONFTYPE7_HEADER_POS.Col + iCount;
                    if (sheet.Cell(INDEF_ST2_CONFTYPE7_HEADER_POS.Row, col).Value.ToString() != INDEF_ST2_CONFTYPE7_ITEM[iCount].ItemName)
                    {
                        MessageBox.Show("属性情報定義ファイル" + Environment.NewLine + Environment.NewLine + sheetName + "シートのレイアウト[項目]が不正です。", ClsComLib.COM_TITLE,MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                }
            }
            //変数
            ClsConfType7InDef confType7InDef = (ClsConfType7InDef)confInfoData.InDefObj;
            // Records every header seen so far; HashSet.Add returns false for a repeat, which is
            // how duplicates are caught below.
            HashSet<string> headerSet = new HashSet<string>();
            int col1 = INDEF_ST2_CONFTYPE7_DATA_POS.Col;
            int col2 = INDEF_ST2_CONFTYPE7_DATA_POS.Col + 1;
            // The last used cell of the header column bounds the loop; a blank header inside that
            // range ends reading earlier.
            int rowLast = sheet.Column(col1).LastCellUsed().Address.RowNumber;
            for(int iRow = INDEF_ST2_CONFTYPE7_DATA_POS.Row; iRow <= rowLast; iRow++)
            {
                //明細
                string header = sheet.Cell(iRow, col1).Value.ToString();
                // Unifies line breaks in the detail text. Every line break first becomes "\n",
                // then each "\n" becomes Environment.NewLine, so on Windows both "a\nb" and
                // "a\r\nb" end up as "a\r\nb" and nothing is doubled.
                string detail = sheet.Cell(iRow, col2).Value.ToString().Replace(Environment.NewLine,"\n").Replace("\n", Environment.NewLine);
                if(header == "")
                {
                    // The first row with a blank header ends the list, even if later rows hold
                    // data.
                    break;
                }
                //重複チェック
                if(!headerSet.Add(header))
                {
                    // The message names the first item's label and the sheet row of the repeated
                    // header, then reading stops.
                    MessageBox.Show("属性情報定義ファイル [" + sheetName + "]" + Environment.NewLine + Environment.NewLine + INDEF_ST2_CONFTYPE7_ITEM[0].ItemName + "の値が重複しています。(" + iRow + "行目)", ClsComLib.COM_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                confType7InDef.SetItemHeader(header, detail);
            }
            // Stores the same object back into InDefObj; it is the instance that was cast from
            // InDefObj above.
            confInfoData.InDefObj = confType7InDef;
            return true;
        }

        /// <summary>
        /// Builds a new type-8 definition object from the sheet named by InDefSheet1 and stores it
        /// in confInfoData.InDefObj. The item headers are taken from the fixed cell positions in
        /// INDEF_ST1_CONFTYPE8_HEADER_POS. Returns false only when the optional layout check fails.
        /// </summary>
        private bool ReadInDefSheet1ConfType8(XLWorkbook book, ClsConfInfoData confInfoData, bool isCheck)
        {
            string sheetName = confInfoData.InDefSheet1;
            IXLWorksheet sheet = book.Worksheet(sheetName);
            //レイアウトチェック
            if (isCheck)
            {
                for (int iCount = 0; iCount < INDEF_ST1_CONFTYPE8_ITEM1.Count(); iCount++)
                {
                    int col = INDEF_ST1_CONFTYPE8_HEADER1_POS.Col + iCount;
                    if (sheet.Cell(INDEF_ST1_CONFTYPE8_HEADER1_POS.Row, col).Value.ToString() != INDEF_ST1_CONFTYPE8_ITEM1[iCount].ItemName)
                    {
                        MessageBox.Show("属性情報定義ファイル" + Environment.NewLine + Environment.NewLine + sheetName + "のレイアウト[共通ID]が不正です。", ClsComLib.COM_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                }
            }
            //変数
            ClsConfType8InDef confType8InDef = new ClsConfType8InDef();
            // The new definition is given this entry's ConfId and ConfInfo before any headers are
            // added.
            confType8InDef.SetConfType8ConfInfo(confInfoData.ConfId, confInfoData.ConfInfo);
            // InDefObj points at the new object before it is filled; the loop below adds headers
            // to that same instance.
            confInfoData.InDefObj = confType8InDef;
            for (int iCount = 0; iCount < INDEF_ST1_CONFTYPE8_HEADER_POS.Length; iCount++)
            {
                ClsPos pos = INDEF_ST1_CONFTYPE8_HEADER_POS[iCount];
                string itemName = sheet.Cell(pos.Row, pos.Col).Value.ToString();
                // A position with a parent gets the parent cell's text as a prefix. For example,
                // parent cell "A" and own cell "B" give the item name "A,B".
                if(pos.HasParent)
                {
                    ClsNestedPos posNest = (ClsNestedPos)pos;
                    itemName = sheet.Cell(posNest.ParentRow, posNest.ParentCol).Value.ToString() + "," + itemName;
                }
                // Every configured position adds a header, even when its cell is empty.
                confType8InDef.AddItemHeader(pos,itemName);
            }
            return true;
        }
        /// <summary>
        /// Replaces ConfValueObj on each entry with an empty value object of the matching type.
        /// Types 2 and 3 cast InDefObj, so their definitions must be loaded first. ReadRecSheetFile
        /// casts ConfValueObj, so this must run before it.
        /// </summary>
        public void InitConfValue()
        {
            foreach(ClsConfInfoData confInfoData in confInfoDataList)
            {
                ClsConfType1_2InDef confType1_2InDef;
                ClsConfType3InDef confType3InDef;
                // Entries whose ConfType matches no case keep their current ConfValueObj.
                switch (confInfoData.ConfType)
                {
                    case ClsComLib.ConfType.Type1:
                        ClsConfType1ConfValue confType1ConfValue = new ClsConfType1ConfValue();
                        confInfoData.ConfValueObj = confType1ConfValue;
                        break;
                    case ClsComLib.ConfType.Type2:
                        ClsConfType2ConfValue confType2ConfValue = new ClsConfType2ConfValue();
                        confType1_2InDef = (ClsConfType1_2InDef)confInfoData.InDefObj;
                        // Creates one value slot for each definition row. The slot is keyed by the
                        // level-1 value and the row's index within that level's list. For example,
                        // a level with three rows gets slots 0, 1 and 2.
                        for(int id = 0;id < confType1_2InDef.GetConfType1_2InDefCount();id++)
                        {
                            string id1 = confType1_2InDef.GetLevel1(id);
                            List<ClsConfType1_2InDefData> confList = confType1_2InDef.GetConfType1_2InDefList(id);
                            for (int id2 = 0; id2 < confList.Count(); id2++)
                            {
                                confType2ConfValue.SetConfValueSub(id1, id2);
                            }
                        }
                        confInfoData.ConfValueObj = confType2ConfValue;
                        break;
                    case ClsComLib.ConfType.Type3:
                        //3次元モデル変数設定
                        ClsConfType3ConfValue confType3ConfValue = new ClsConfType3ConfValue();
                        confType3InDef = (ClsConfType3InDef)confInfoData.InDefObj;
                        //キーを設定する
                        for (int iCount = 0; iCount < confType3InDef.GetConfType3KeyCount(); iCount++)
                        {
                            // Registers each key from the type-3 definition with an empty value.
                            // The true flag is used only here. ReadRecSheetConfType3 later calls
                            // SetConfValue with false and counts its rows against
                            // GetConfType3KeyCount.
                            string confType3Key = confType3InDef.GetConfType3Key(iCount);
                            confType3ConfValue.SetConfValue(confType3Key, "", true);
                        }
                        confInfoData.ConfValueObj = confType3ConfValue;
                        break;
                    case ClsComLib.ConfType.Type4:
                        ClsConfType4ConfValue confType4ConfValue = new ClsConfType4ConfValue();
                        confInfoData.ConfValueObj = confType4ConfValue;
                        break;
                    case ClsComLib.ConfType.Type5:
                        ClsConfType5ConfValue confType5ConfValue = new ClsConfType5ConfValue();
                        confInfoData.ConfValueObj = confType5ConfValue;
                        break;
                    case ClsComLib.ConfType.Type6:
                        ClsConfType6ConfValue confType6ConfValue = new ClsConfType6ConfValue();
                        confInfoData.ConfValueObj = confType6ConfValue;
                        break;
                    case ClsComLib.ConfType.Type7:
                        ClsConfType7ConfValue confType7ConfValue = new ClsConfType7ConfValue();
                        confInfoData.ConfValueObj = confType7ConfValue;
                        break;
                    case ClsComLib.ConfType.Type8:
                        ClsConfType8ConfValue confType8ConfValue = new ClsConfType8ConfValue();
                        confInfoData.ConfValueObj = confType8ConfValue;
                        break;
                    // Other types get no value object.
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// 記録シートファイルの読込み
        /// </summary>
        /// <param name="recSheetFile">記録シートファイル名</param>
        /// <returns>成功:true、失敗：false</returns>
        public bool ReadRecSheetFile(string recSheetFile)
        {
            //属性情報定義情報
            ClsConfType1_2InDef confType1_2InDef = null;
            ClsConfType4InDef confType4InDef = null;
            ClsConfType7InDef confType7InDef = null;
            //属性情報設定タブ情報
            ClsConfType1ConfValue confType1ConfValue = null;
            ClsConfType2ConfValue confType2ConfValue = null;
            ClsConfType3ConfValue confType3ConfValue = null;
            ClsConfType4ConfValue confType4ConfValue = null;
            ClsConfType5ConfValue confType5ConfValue = null;
            ClsConfType6ConfValue confType6ConfValue = null;
            ClsConfType7ConfValue confType7ConfValue = null;
            ClsConfType8ConfValue confType8ConfValue = null;
            // The same variable receives whichever worksheet TryGetWorksheet finds for the current
            // entry.
            IXLWorksheet sheet;
            // Set only when a type-5 sheet was actually read, so image loading below runs only in
            // that case.
            bool isConfType5 = false;
            try
            {
                // Event tracking is turned off when the workbook opens. The using block closes the
                // workbook on every path out, including the early false returns.
                using (var book = new XLWorkbook(recSheetFile, XLEventTracking.Disabled))
                {
                    // Entries are handled in list order. A missing worksheet is skipped silently;
                    // only a failed layout or data check stops the whole read.
                    foreach (ClsConfInfoData confInfoData in confInfoDataList)
                    {
                        switch(confInfoData.ConfType)
                        {
                            case ClsComLib.ConfType.Type1:
                                confType1_2InDef = (ClsConfType1_2InDef)confInfoData.InDefObj;
                                confType1ConfValue = (ClsConfType1ConfValue)confInfoData.ConfValueObj;
                                // The definition lists candidate sheet titles for this record
                                // sheet ID. Only the first title found in the workbook is read.
                                foreach(ClsConfType1InDefSheetTitle sheetTitle in confType1_2InDef.GetConfType1InDefSheetTitleList(confInfoData.RecSheetId))
                                {
                                    if (book.TryGetWorksheet(sheetTitle.SheetTitle, out sheet))
                                    {
                                        if (!ReadRecSheetConfType1(sheet, confType1ConfValue))
                                        {
                                            return false;
                                        }
                                        //初期選択項目を更新する
                                        confType1ConfValue.SetInDefDataSelIndex(1, sheetTitle.InDefDataIndex1);
                                        // After reading, the selection indices 1 and 2 are set
                                        // from that sheet title's definition data, and the status
                                        // is refreshed.
                                        confType1ConfValue.SetInDefDataSelIndex(2, sheetTitle.InDefDataIndex2);
                                        //ステータス更新
                                        confType1ConfValue.ConfSetStatus();
                                        // Stops after the first matching sheet, so later candidate
                                        // titles are ignored.
                                        break;
                                    }
                                }
                                break;
                            case ClsComLib.ConfType.Type2:
                                confType1_2InDef = (ClsConfType1_2InDef)confInfoData.InDefObj;
                                confType2ConfValue = (ClsConfType2ConfValue)confInfoData.ConfValueObj;
                                // Walks every level-1 group and every definition row inside it.
                                // The row's index matches the slot InitConfValue created for it.
                                for(int iLevel1 = 0;iLevel1 < confType1_2InDef.GetConfType1_2InDefCount();iLevel1++)
                                {
                                    string level1 = confType1_2InDef.GetLevel1(iLevel1);
                                    List<ClsConfType1_2InDefData> level1List = confType1_2InDef.GetConfType1_2InDefList(iLevel1);
                                    for(int iInDefData=0;iInDefData < level1List.Count();iInDefData++)
                                    {
                                        //SSS_NO項目を探す
                                        string sssNoItemId = "";
                                        // Takes the ID of the first item typed SSS_NO. It stays
                                        // empty when the row has none.
                                        foreach(ClsConfType1_2InDefItemData item in level1List[iInDefData].ItemList)
                                        {
                                            if(item.ItemDataType == ClsComLib.ItemDataType.SSS_NO)
                                            {
                                                sssNoItemId = item.ItemId;
                                                break;
                                            }
                                        }
                                        //有効なブックのみ読む
                                        string title = confInfoData.RecSheetId + "_" + level1List[iInDefData].SheetTitle;
                                        // Rows whose worksheet is absent keep the empty slot from
                                        // InitConfValue.
                                        if (book.TryGetWorksheet(title, out sheet))
                                        {
                                            ClsConfType2ConfValueSub confType2ConfValueSub = confType2ConfValue.GetConfValueSub(level1, iInDefData);
                                            if (!ReadRecSheetConfType2(sheet, confType2ConfValueSub,sssNoItemId))
                                            {
                                                return false;
                                            }
                                        }
                                    }
                                }
                                break;
                            case ClsComLib.ConfType.Type3:
                                confType3ConfValue = (ClsConfType3ConfValue)confInfoData.ConfValueObj;
                                // Types 3 to 7 each look for a worksheet named exactly after the
                                // record sheet ID.
                                if (book.TryGetWorksheet(confInfoData.RecSheetId, out sheet))
                                {
                                    if (!ReadRecSheetConfType3(sheet, confType3ConfValue))
                                    {
                                        return false;
                                    }
                                }
                                break;
                            case ClsComLib.ConfType.Type4:
                                confType4InDef = (ClsConfType4InDef)confInfoData.InDefObj;
                                confType4ConfValue = (ClsConfType4ConfValue)confInfoData.ConfValueObj;
                                if (book.TryGetWorksheet(confInfoData.RecSheetId, out sheet))
                                {
                                    if (!ReadRecSheetConfType4(sheet, confType4InDef,confType4ConfValue))
                                    {
                                        return false;
                                    }
                                }
                                break;
                            case ClsComLib.ConfType.Type5:
                                // This variable is overwritten by each type-5 entry, so the image
                                // step below gets the value object of the last type-5 entry
                                // processed.
                                confType5ConfValue = (ClsConfType5ConfValue)confInfoData.ConfValueObj;
                                if (book.TryGetWorksheet(confInfoData.RecSheetId, out sheet))
                                {
                                    if (!ReadRecSheetConfType5(sheet, confType5ConfValue))
                                    {
                                        return false;
                                    }
                                    // Marks that a type-5 sheet was read. Image loading has to
                                    // wait until the workbook is closed.
                                    isConfType5 = true;
                                }
                                break;
                            case ClsComLib.ConfType.Type6:
                                confType6ConfValue = (ClsConfType6ConfValue)confInfoData.ConfValueObj;
                                if (book.TryGetWorksheet(confInfoData.RecSheetId, out sheet))
                                {
                                    if (!ReadRecSheetConfType6(sheet, confType6ConfValue))
                                    {
                                        return false;
                                    }
                                }
                                break;
                            case ClsComLib.ConfType.Type7:
                                confType7InDef = (ClsConfType7InDef)confInfoData.InDefObj;
                                confType7ConfValue = (ClsConfType7ConfValue)confInfoData.ConfValueObj;
                                if (book.TryGetWorksheet(confInfoData.RecSheetId, out sheet))
                                {
                                    if (!ReadRecSheetConfType7(sheet, confType7InDef,confType7ConfValue))
                                    {
                                        return false;
                                    }
                                }
                                break;
                            case ClsComLib.ConfType.Type8:
                                confType8ConfValue = (ClsConfType8ConfValue)confInfoData.ConfValueObj;
                                //新形式が見つからない場合、旧形式シートもチェック
                                if (book.TryGetWorksheet(confInfoData.RecSheetId, out sheet))
                                {
                                    if (!ReadRecSheetConfType8(sheet, confType8ConfValue))
                                    {
                                        return false;
                                    }
                                }
                                else if(book.TryGetWorksheet(INDEF_ST1_CONFTYPE8_OLDSHEET_NAME, out sheet))
                                {
                                    // The old-format sheet is read only when no sheet carries the
                                    // record sheet ID. The value object is flagged so it knows the
                                    // layout is the old one.
                                    confType8ConfValue.SetOldFormat(true);
                                    if (!ReadRecSheetConfType8(sheet, confType8ConfValue))
                                    {
                                        return false;
                                    }
                                }
                                break;
                            default:
                                break;
                        }
                    }
                }
                // Runs after the using block has closed the workbook; GetConfType5Image is given
                // the file path, not the open book.
                if(isConfType5)
                {
                    //画像情報の取得
                    GetConfType5Image(recSheetFile, confType5ConfValue);
                }
            }
            catch (Exception ex)
            {
                // Any exception while opening or reading, including one from the per-type readers,
                // is shown as its message text and the method returns false.
                MessageBox.Show(ex.Message, ClsComLib.COM_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            return true;
        }
        /// <summary>
        /// Reads item ID/value rows from a type-1 record sheet into the value object. Fails if the
        /// layout differs or no common ID value is present.
        /// </summary>
        private bool ReadRecSheetConfType1(IXLWorksheet sheet, ClsConfType1ConfValue confType1ConfValue)
        {
            //レイアウトチェック
            for (int iCount = 0; iCount < OUTTMP_ST_CONFTYPE1_ITEM.Count(); iCount++)
            {
                int col = OUTTMP_ST_CONFTYPE1_HEADER_POS.Col + iCount;
                if (sheet.Cell(OUTTMP_ST_CONFTYPE1_HEADER_POS.Row, col).Value.ToString() != OUTTMP_ST_CONFTYPE1_ITEM[iCount].ItemName)
                {
                    MessageBox.Show("記録シートファイル [" + sheet.Name + "]" + Environment.NewLine + Environment.NewLine + "属性情報定義ファイルに定義されているレイアウトと一致していません。", ClsComLib.COM_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }
            int colValueStart = OUTTMP_ST_CONFTYPE1_DATA_POS.Col;
            int colValueEnd1 = OUTTMP_ST_CONFTYPE1_DATA_POS.Col + 1;
            int colValueEnd2 = OUTTMP_ST_CONFTYPE1_DATA_POS.Col + 2;
            // The data range ends at the last used cell of the ID column; a blank ID inside that
            // range stops reading earlier.
            int rowValueLast = sheet.Column(colValueStart).LastCellUsed().Address.RowNumber;
            for (int iRow = OUTTMP_ST_CONFTYPE1_DATA_POS.Row; iRow <= rowValueLast; iRow++)
            {
                //値
                string id = sheet.Cell(iRow, colValueStart).Value.ToString();
                string itemId = sheet.Cell(iRow, colValueEnd1).Value.ToString();
                string itemConf = sheet.Cell(iRow, colValueEnd2).Value.ToString();
                if (id == "") { break; }                //空白行の場合は何もしない
                // Upper-cases the item ID and converts full-width characters to half-width, so
                // "ａｂ" and "ab" both match as "AB".
                itemId = Microsoft.VisualBasic.Strings.StrConv(itemId.ToUpper(), Microsoft.VisualBasic.VbStrConv.Narrow, 0);
                if (itemConf == "")                        //廃止した属性の場合は何もしない
                {
                    // A row with an empty value is skipped, except for the common ID, which must
                    // have a value.
                    if (itemId == ClsComLib.COM_ITEM_ID)
                    {
                        MessageBox.Show("記録シートファイル [" + sheet.Name + "]" + Environment.NewLine + Environment.NewLine + "共通IDの値が設定されていないファイルです。", ClsComLib.COM_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                    continue;
                }
                //設定値のセット
                if (!confType1ConfValue.IsExistItem(itemId))
                {
                    // The first row for an item ID wins; later rows with the same normalized ID
                    // are ignored.
                    confType1ConfValue.SetItemConfValue(itemId, itemConf);
                }
            }
            // Also catches a sheet that has no common ID row at all, since blank-valued common ID
            // rows have already returned false.
            if(!confType1ConfValue.IsExistItem(ClsComLib.COM_ITEM_ID))
            {
                MessageBox.Show("記録シートファイル [" + sheet.Name + "]" + Environment.NewLine + Environment.NewLine + "共通IDが設定されていないファイルです。", ClsComLib.COM_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Reads a type-2 record sheet into one value slot. The header row lists fixed columns
        /// followed by a variable number of attribute columns. Each attribute column becomes a
        /// value dataset, and each row supplies one item's value per dataset. sssNoItemId marks the
        /// item whose values switch the slot to use the type-5 model.
        /// </summary>
        private bool ReadRecSheetConfType2(IXLWorksheet sheet, ClsConfType2ConfValueSub confType2ConfValueSub,string sssNoItemId)
        {
            //OUTTMP_ST_CONFTYPE2 シート読み込み
            // OUTTMP_ST_CONFTYPE2 レイアウトチェック
            for (int iCount = 0; iCount < OUTTMP_ST_CONFTYPE2_ITEM.Count() - 1; iCount++)                //-1 は、「色」を外すため　対象外
            {
                // Only the first Count()-1 items are checked, so the last listed item is not
                // required to appear.
                int col = OUTTMP_ST_CONFTYPE2_HEADER_POS.Col + iCount;
                if (sheet.Cell(OUTTMP_ST_CONFTYPE2_HEADER_POS.Row, col).Value.ToString() != OUTTMP_ST_CONFTYPE2_ITEM[iCount].ItemName)
                {
                    MessageBox.Show("記録シートファイル [" + sheet.Name + "]" + Environment.NewLine + Environment.NewLine + "属性情報定義ファイルに定義されているレイアウトと一致していません。", ClsComLib.COM_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }
            //属性情報レイアウト部
            confType2ConfValueSub.ClearConfValueData();
            // Existing datasets are cleared first, so colNo counts from 0 and matches the index of
            // each dataset added below.
            int colNo = 0;
            // Attribute titles start right after the checked fixed columns. For example, header
            // column 2 with 5 items puts the first title in column 6.
            int colAtribedf = OUTTMP_ST_CONFTYPE2_HEADER_POS.Col + OUTTMP_ST_CONFTYPE2_ITEM.Count() - 1;        //-1 は、「色」を外すため　対象外
            // The scan runs to the last used cell of the header row and stops at the first blank
            // title.
            int colLast = sheet.Row(OUTTMP_ST_CONFTYPE2_HEADER_POS.Row).LastCellUsed().Address.ColumnNumber;
            for (int iCol = colAtribedf; iCol <= colLast; iCol++)
            {
                string confType2Title = sheet.Cell(OUTTMP_ST_CONFTYPE2_HEADER_POS.Row, iCol).Value.ToString();
                if (confType2Title == "") { break; }
                confType2ConfValueSub.AddConfValueData();
                confType2ConfValueSub.SetConfValueTitle(colNo, confType2Title);
                colNo++;
            }
            //属性値読込
            int colValueStart = OUTTMP_ST_CONFTYPE2_DATA_POS.Col;
            int colValueEnd = OUTTMP_ST_CONFTYPE2_DATA_POS.Col + 2;
            // Reading stops at the first blank in the ID column, or at its last used cell.
            int rowValueLast = sheet.Column(colValueStart).LastCellUsed().Address.RowNumber;
            for (int iRow = OUTTMP_ST_CONFTYPE2_DATA_POS.Row; iRow <= rowValueLast; iRow++)
            {
                //識別子
                string id = sheet.Cell(iRow, colValueStart).Value.ToString();
                string itemId = sheet.Cell(iRow, colValueEnd).Value.ToString();
                if (id == "") { break; }                //空白行の場合は何もしない
                itemId = Microsoft.VisualBasic.Strings.StrConv(itemId.ToUpper(), Microsoft.VisualBasic.VbStrConv.Narrow, 0);
                if (itemId == ClsComLib.COM_ITEM_ID) { continue; }        //共通IＤは何もしない

                for (int iLoop = 0; iLoop < confType2ConfValueSub.GetConfValueDataCount(); iLoop++)
                {
                    // Dataset iLoop's value sits at the same offset from the data start column.
                    // With data column 2 and 5 items, dataset 0 is read from column 6 and dataset
                    // 1 from column 7.
                    int col = colValueStart + OUTTMP_ST_CONFTYPE2_ITEM.Count() - 1 + iLoop;             //-1 は、「色」を外すため　対象外
                    string val = sheet.Cell(iRow, col).Value.ToString();
                    if (val == "") { continue; }                                                  //値がない列は何もしない
                    // A value already set for this dataset and item is kept; the first row for an
                    // item ID wins.
                    if (confType2ConfValueSub.IsExistItem(iLoop, itemId))
                    {
                        continue;
                    }
                    confType2ConfValueSub.SetItemConfValue(iLoop,itemId, val);
                    //SSS_NOつながりのブックの場合は無条件に3次元地質・地盤モデルを使用する
                    if (itemId == sssNoItemId)
                    {
                        // Called for each non-empty value whose item ID equals the SSS_NO item
                        // found by the caller.
                        confType2ConfValueSub.SetUsedConfType5();
                    }
                }
            }
            return true;
        }
        /// <summary>
        /// Reads a type-3 record sheet. Either the current layout or an older one is accepted; the
        /// older layout is detected from the identifier labels. Each row's style and two layer
        /// numbers form a key whose attribute value is stored. The number of rows read must equal
        /// the number of keys in the value object.
        /// </summary>
        private bool ReadRecSheetConfType3(IXLWorksheet sheet, ClsConfType3ConfValue confType3ConfValue)
        {
            string itemName;
            bool isOldFormat = false;
            //属性情報の読込　項目部
            //レイアウトチェック
            //識別子
            for (int iCount = 0; iCount < INDEF_ST1_CONFTYPE3_ITEM1.Count(); iCount++)
            {
                int row = INDEF_ST1_CONFTYPE3_HEADER1_POS.Row + iCount;
                itemName = sheet.Cell(row, INDEF_ST1_CONFTYPE3_HEADER1_POS.Col).Value.ToString();
                if (itemName != INDEF_ST1_CONFTYPE3_ITEM1[iCount].ItemName)
                {
                    // A label that differs from the current layout is accepted if it equals any
                    // old-layout label. Once found, the sheet is treated as old format.
                    for (int oldCount = 0; oldCount < INDEF_ST1_CONFTYPE3_OLDITEM1.Count(); oldCount++)
                    {
                        if (itemName == INDEF_ST1_CONFTYPE3_OLDITEM1[oldCount].ItemName)
                        {
                            isOldFormat = true;
                        }
                    }
                    if (!isOldFormat)
                    {
                        MessageBox.Show("記録シートファイル [" + sheet.Name + "]" + Environment.NewLine + Environment.NewLine + "属性情報定義ファイルに定義されているレイアウト[共通ID]と一致していません。", ClsComLib.COM_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                }
            }
            // The detail header has different item names in the two formats.
            if (!isOldFormat)
            {
                //明細
                for (int iCount = 0; iCount < INDEF_ST1_CONFTYPE3_ITEM2.Count(); iCount++)
                {
                    int col = INDEF_ST1_CONFTYPE3_HEADER2_POS.Col + iCount;
                    if (sheet.Cell(INDEF_ST1_CONFTYPE3_HEADER2_POS.Row, col).Value.ToString() != INDEF_ST1_CONFTYPE3_ITEM2[iCount].ItemName)
                    {
                        MessageBox.Show("記録シートファイル [" + sheet.Name + "]" + Environment.NewLine + Environment.NewLine + "属性情報定義ファイルに定義されているレイアウト[明細]と一致していません。", ClsComLib.COM_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                }
            }
            else
            {
                for (int iCount = 0; iCount < INDEF_ST1_CONFTYPE3_OLDITEM2.Count(); iCount++)
                {
                    int col = INDEF_ST1_CONFTYPE3_HEADER2_POS.Col + iCount;
                    // In the old format the detail header sits one row above the current position.
                    if (sheet.Cell(INDEF_ST1_CONFTYPE3_HEADER2_POS.Row - 1, col).Value.ToString() != INDEF_ST1_CONFTYPE3_OLDITEM2[iCount].ItemName)
                    {
                        MessageBox.Show("記録シートファイル [" + sheet.Name + "]" + Environment.NewLine + Environment.NewLine + "属性情報定義ファイルに定義されているレイアウト[明細]と一致していません。", ClsComLib.COM_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                }
            }
            int confType3keyCount = 0;
            // Data columns are spaced two apart: the style number, then the two layer numbers,
            // then the attribute value at offset 6.
            int colNo = INDEF_ST1_CONFTYPE3_DATA2_POS.Col;
            int colLayer1 = INDEF_ST1_CONFTYPE3_DATA2_POS.Col + 2;
            int colLayer2 = INDEF_ST1_CONFTYPE3_DATA2_POS.Col + 4;
            int colAtribe = INDEF_ST1_CONFTYPE3_DATA2_POS.Col + 6;
            int rowLast = sheet.Column(colNo).LastCellUsed().Address.RowNumber;
            int rowStart = INDEF_ST1_CONFTYPE3_DATA2_POS.Row;
            if (isOldFormat)
            {
                // Data also starts one row earlier in the old format, in line with the header.
                rowStart = rowStart - 1;
            }
            for (int iRow = rowStart; iRow <= rowLast; iRow++)
            {
                //値
                string style = sheet.Cell(iRow, colNo).Value.ToString();
                string layer1 = sheet.Cell(iRow, colLayer1).Value.ToString();
                string layer2 = sheet.Cell(iRow, colLayer2).Value.ToString();
                string attribe = sheet.Cell(iRow, colAtribe).Value.ToString();
                if (style == "")
                {
                    // A blank style cell ends the data, even before the last used row of that
                    // column.
                    break;
                }
                //属性情報のキーを作る
                string confType3Key = ClsConfType3Com.CreateConfType3Key(style, layer1, layer2);
                // Counted before SetConfValue; a rejected key returns false right away, so the
                // count only matters when every key is accepted.
                confType3keyCount++;
                // The false flag makes this a value update rather than the key registration done
                // in InitConfValue. A false return is reported with the sheet row.
                if (!confType3ConfValue.SetConfValue(confType3Key, attribe, false))
                {
                    MessageBox.Show("記録シートファイル [" + sheet.Name + "]" + Environment.NewLine + Environment.NewLine + "属性情報定義ファイルに定義されているレイアウトの対象地質No/調査基準1No/調査基準2Noと一致していません。(" + iRow + "行目)", ClsComLib.COM_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }
            // Compares the rows read with the keys registered from the definition. For example, 3
            // defined keys and 2 sheet rows give a count error.
            if (confType3ConfValue.GetConfType3KeyCount() != confType3keyCount)
            {
                MessageBox.Show("記録シートファイル [" + sheet.Name + "]" + Environment.NewLine + Environment.NewLine + "属性情報定義ファイルに定義されているレイアウトの対象地質No/調査基準1No/調査基準2Noの数と一致していません。", ClsComLib.COM_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Reads a type-4 record sheet made of repeated blocks. Each block has a name row, a header
        /// row and data rows. Every header row opens a new value dataset titled with the most
        /// recent name. Every data row with an attribute stores a value under a key built from its
        /// layers and style.
        /// </summary>
        private bool ReadRecSheetConfType4(IXLWorksheet sheet, ClsConfType4InDef confType4InDef,ClsConfType4ConfValue confType4ConfValue)
        {
            //比較用項目
            string layer1Before = "";
            string layer2Before = "";
            string layer3Before = "";
            // Becomes 0 at the first block header and goes up by one for each later header.
            int confValueDataIndex = -1;
            string name = "";
            //属性情報の読込　項目部
            //レイアウトチェック
            //識別子
            for (int iCount = 0; iCount < INDEF_ST1_CONFTYPE4_ITEM1.Count(); iCount++)
            {
                int row = INDEF_ST1_CONFTYPE4_HEADER1_POS.Row + iCount;
                if (sheet.Cell(row, INDEF_ST1_CONFTYPE4_HEADER1_POS.Col).Value.ToString() != INDEF_ST1_CONFTYPE4_ITEM1[iCount].ItemName)
                {
                    MessageBox.Show("記録シートファイル [" + sheet.Name + "]" + Environment.NewLine + Environment.NewLine + "属性情報定義ファイルに定義されているレイアウト[共通ID]と一致していません。", ClsComLib.COM_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }
            //地質入力枠数
            for (int iCount = 0; iCount < INDEF_ST1_CONFTYPE4_ITEM2.Count(); iCount++)
            {
                int row = INDEF_ST1_CONFTYPE4_HEADER2_POS.Row + iCount;
                if (sheet.Cell(row, INDEF_ST1_CONFTYPE4_HEADER2_POS.Col).Value.ToString() != INDEF_ST1_CONFTYPE4_ITEM2[iCount].ItemName)
                {
                    MessageBox.Show("記録シートファイル [" + sheet.Name + "]" + Environment.NewLine + Environment.NewLine + "属性情報定義ファイルに定義されているレイアウト[名称]と一致していません。", ClsComLib.COM_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }
            //対象地質No
            for (int iCount = 0; iCount < INDEF_ST1_CONFTYPE4_ITEM3.Count(); iCount++)
            {
                int col = INDEF_ST1_CONFTYPE4_HEADER3_POS.Col + iCount;
                // Header cells get the same line-break unification as the definition text before
                // being compared with the headers stored in the type-4 definition.
                if (sheet.Cell(INDEF_ST1_CONFTYPE4_HEADER3_POS.Row, col).Value.ToString().Replace(Environment.NewLine,"\n").Replace("\n", Environment.NewLine) != confType4InDef.GetItemHeader(INDEF_ST1_CONFTYPE4_ITEM3[iCount].ItemName))
                {
                    MessageBox.Show("記録シートファイル [" + sheet.Name + "]" + Environment.NewLine + Environment.NewLine + "属性情報定義ファイルに定義されているレイアウト[明細]と一致していません。", ClsComLib.COM_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }
            //属性情報部
            int colLayer1Name = INDEF_ST1_CONFTYPE4_HEADER1_POS.Col;
            // Block headers are detected in the header-3 column, not in a data column.
            int colNo = INDEF_ST1_CONFTYPE4_HEADER3_POS.Col;
            int colName = INDEF_ST1_CONFTYPE4_DATA2_POS.Col;
            int colLayer1No = INDEF_ST1_CONFTYPE4_DATA3_POS.Col;
            int colLayer2No = INDEF_ST1_CONFTYPE4_DATA3_POS.Col + 1;
            int colLayer3No = INDEF_ST1_CONFTYPE4_DATA3_POS.Col + 2;
            int colAtribe = INDEF_ST1_CONFTYPE4_DATA3_POS.Col + 3;
            int colStyle = INDEF_ST1_CONFTYPE4_DATA3_POS.Col + 4;
            // The row range is bounded by the attribute column but scanned from row 1. This way
            // the name and header rows above the first data row are also seen.
            int rowLast = sheet.Column(colAtribe).LastCellUsed().Address.RowNumber;
            for (int iRow = 1; iRow <= rowLast; iRow++)
            {
                //値
                string text = sheet.Cell(iRow, colLayer1Name).Value.ToString();
                string header = sheet.Cell(iRow, colNo).Value.ToString().Replace(Environment.NewLine, "\n").Replace("\n", Environment.NewLine);
                string layer1No = sheet.Cell(iRow, colLayer1No).Value.ToString();
                string layer2No = sheet.Cell(iRow, colLayer2No).Value.ToString();
                string layer3No = sheet.Cell(iRow, colLayer3No).Value.ToString();
                string attribe = sheet.Cell(iRow, colAtribe).Value.ToString();
                // Each row is then classified in order: a name label row updates the current name;
                // a row whose header matches the first detail header starts a new dataset; any
                // other row is data.
                string style = sheet.Cell(iRow, colStyle).Value.ToString();

                //地質入力枠名取得
                if (text == INDEF_ST1_CONFTYPE4_ITEM1[0].ItemName)
                {
                    //地質入力枠名
                    name = sheet.Cell(iRow, colName).Value.ToString();
                }
                else if (header == confType4InDef.GetItemHeader(INDEF_ST1_CONFTYPE4_ITEM3[0].ItemName))
                {
                    //対象地質数(ヘッダー)
                    confValueDataIndex++;
                    //地質入力枠の作成
                    confType4ConfValue.AddConfValueData();
                    //ラジオボタンの文字
                    confType4ConfValue.SetConfValueTitle(confValueDataIndex, name);
                }
                else
                {
                    // A data row without an attribute value is skipped and leaves the
                    // carried-forward layers unchanged.
                    if (attribe == "")       //値が存在しない行はスルー
                    {
                        continue;
                    }
                    //地質データ
                    //レイヤ地質情報の作成
                    string layer1 = layer1No;
                    string layer2 = layer2No;
                    string layer3 = layer3No;
                    if (layer1 == "")          //layer1が空白の場合、以前の値を使用する
                    {
                        layer1 = layer1Before;
                    }
                    else
                    {
                        //layer1が空白以外はこれ以降のlayer2,Layer3は初期化する
                        layer1Before = layer1;
                        layer2Before = "";
                        layer3Before = "";
                    }
                    if (layer2 == "")          //layer2が空白の場合、以前の値を使用する
                    {
                        layer2 = layer2Before;
                    }
                    else
                    {
                        //layer2が空白以外はこれ以降のLayer3は初期化する
                        layer2Before = layer2;
                        layer3Before = "";
                    }
                    if (layer3 == "")      //layer3が空白の場合、以前の値を使用する
                    {
                        layer3 = layer3Before;
                    }
                    else
                    {
                        //layer3が空白以外は以前の値として設定する
                        layer3Before = layer3;
                    }
                    // The style cell is read from the row as it stands; it is not carried forward
                    // like the layers.
                    string confType4Key = ClsConfType4Com.CreateConfType4Key(layer1, layer2, layer3, style);
                    // The value goes into the dataset opened by the most recent block header.
                    confType4ConfValue.SetConfValue(confValueDataIndex, confType4Key, attribe);
                }
            }
            // Data rows are not checked against the definition here, so once the three layout
            // checks pass the method always returns true.
            return true;
        }
    }
}
