/*
 * Builds one output workbook from the entries in confInfoDataList. For each entry with data to
 * save, a template worksheet is copied from the attribute-definition workbook under a derived
 * name, and a type-specific writer fills it from that entry's configured values. The value for
 * ClsComLib.COM_ITEM_ID is read once from the type-1 entry at confType1Index and passed to most
 * writers. Once every entry is processed, the workbook is saved, the ModelOverview folder under
 * the application base directory is removed, and the status label is updated. Most writers clone a
 * prototype row or column at a fixed template position, fill the clones, then delete the prototype
 * so the clones shift into its place.
 */
using ClosedXML.Excel;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace ZENVATRA
{
    public partial class ClsAttribInfo
    {
        /// <summary>
        /// Returns true after saving, or false after showing the exception message. A failure in
        /// any entry abandons the whole save, so no partial file is written. An entry whose
        /// ConfType matches no case is skipped.
        /// </summary>
        public bool WriteRecSheetFile(ToolStripStatusLabel mess, int confType1Index, string attribInfoDefFile, string recSheetFile)
        {
            try
            {
                using XLWorkbook book = new(XLEventTracking.Disabled);
                // The entry at confType1Index must hold a ClsConfType1ConfValue, or this cast
                // throws before any sheet is produced.
                string comId = ((ClsConfType1ConfValue)confInfoDataList[confType1Index].ConfValueObj).GetItemConfValue(ClsComLib.COM_ITEM_ID);
                foreach (ClsConfInfoData confInfoData in confInfoDataList)
                {
                    mess.Text = string.Format(ClsComLib.COM_STS_MESS_SAVE_CONF, confInfoData.ConfInfo);
                    // DoEvents pumps pending window messages so the new status text repaints
                    // during the long loop; the wait cursor is set again after each pump.
                    Application.DoEvents();
                    Cursor.Current = Cursors.WaitCursor;
                    switch (confInfoData.ConfType)
                    {
                        case ClsComLib.ConfType.Type1:
                            {
                                ClsConfType1_2InDef confType1_2InDef = (ClsConfType1_2InDef)confInfoData.InDefObj;
                                ClsConfType1ConfValue confType1ConfValue = (ClsConfType1ConfValue)confInfoData.ConfValueObj;
                                // Level selections are fetched with 1-based indices (1, 2), while
                                // GetSheetTitle takes the 0-based level (0, 1).
                                string value2 = confType1_2InDef.GetSheetTitle(0, confType1ConfValue.GetInDefDataSelIndex(1));
                                string value3 = confType1_2InDef.GetSheetTitle(1, confType1ConfValue.GetInDefDataSelIndex(2));
                                // Example: RecSheetId "R1" with titles "A" and "B" gives the sheet
                                // name "R1_A_B".
                                string outTmpSheet = confInfoData.RecSheetId + "_" + value2 + "_" + value3;
                                mess.Text = string.Format(ClsComLib.COM_STS_MESS_SAVE_PROC, confInfoData.ConfInfo, outTmpSheet);
                                Application.DoEvents();
                                Cursor.Current = Cursors.WaitCursor;
                                // The definition file is reopened for every copy, and the copied
                                // sheet stays in book after this source workbook is disposed. A
                                // missing template sheet name throws and ends the save.
                                using (XLWorkbook outTmpBook = new(attribInfoDefFile, XLEventTracking.Disabled))
                                {
                                    _ = outTmpBook.Worksheet(confInfoData.OutTmpSheet).CopyTo(book, outTmpSheet);
                                }
                                WriteRecSheetConfType1(book, outTmpSheet, confType1_2InDef, confType1ConfValue);
                            }
                            break;
                        case ClsComLib.ConfType.Type2:
                            {
                                ClsConfType1_2InDef confType1_2InDef = (ClsConfType1_2InDef)confInfoData.InDefObj;
                                ClsConfType2ConfValue confType2ConfValue = (ClsConfType2ConfValue)confInfoData.ConfValueObj;
                                // Type-2 sheets also need the type-1 and type-5 values, found by
                                // their fixed IDs, to resolve CCI_ITEM and SSS_ITEM references.
                                ClsConfType1ConfValue confType1ConfValue = (ClsConfType1ConfValue)GetConfValue(ClsComLib.COM_TYPE1_CONF_ID);
                                ClsConfType5ConfValue confType5ConfValue = (ClsConfType5ConfValue)GetConfValue(ClsComLib.COM_TYPE5_CONF_ID);
                                // Every level1/level2 definition pair is visited, but a sheet is
                                // produced only for pairs that IsLevel2Configured reports as
                                // configured, one sheet per pair.
                                for (int i = 0; i < confType1_2InDef.GetConfType1_2InDefCount(); i++)
                                {
                                    string level1 = confType1_2InDef.GetLevel1(i);
                                    for (int j = 0; j < confType1_2InDef.GetConfType1_2InDefListCount(i); j++)
                                    {
                                        if (confType2ConfValue.IsLevel2Configured(level1, j))
                                        {
                                            ClsConfType1_2InDefData confType1_2InDefData = confType1_2InDef.GetConfType1_2InDef(i, j);
                                            // Unlike type 1, the name uses the definition's own
                                            // SheetTitle, for example "R1_Title".
                                            string outTmpSheet = confInfoData.RecSheetId + "_" + confType1_2InDefData.SheetTitle;
                                            mess.Text = string.Format(ClsComLib.COM_STS_MESS_SAVE_PROC, confInfoData.ConfInfo, outTmpSheet);
                                            Application.DoEvents();
                                            Cursor.Current = Cursors.WaitCursor;
                                            using (XLWorkbook outTmpBook = new(attribInfoDefFile, XLEventTracking.Disabled))
                                            {
                                                outTmpBook.Worksheet(confInfoData.OutTmpSheet).CopyTo(book, outTmpSheet);
                                            }
                                            WriteRecSheetConfType2(book, outTmpSheet, comId, confType1_2InDefData.ItemList, confType2ConfValue.GetConfValueSub(level1, j), confType1ConfValue, confType5ConfValue);
                                        }
                                    }
                                }
                            }
                            break;
                        case ClsComLib.ConfType.Type3:
                            {
                                ClsConfType3ConfValue confType3ConfValue = (ClsConfType3ConfValue)confInfoData.ConfValueObj;
                                // Type 3 is written only when its set status is true. Its template
                                // comes from InDefSheet1 rather than OutTmpSheet, and the sheet is
                                // named RecSheetId alone.
                                if (confType3ConfValue.GetSetStatus())
                                {
                                    string inDefSheet = confInfoData.RecSheetId;
                                    mess.Text = string.Format(ClsComLib.COM_STS_MESS_SAVE_PROC, confInfoData.ConfInfo, inDefSheet);
                                    Application.DoEvents();
                                    Cursor.Current = Cursors.WaitCursor;
                                    using (XLWorkbook inDefBook1 = new(attribInfoDefFile, XLEventTracking.Disabled))
                                    {
                                        inDefBook1.Worksheet(confInfoData.InDefSheet1).CopyTo(book, inDefSheet);
                                    }
                                    WriteRecSheetConfType3(book, inDefSheet, comId, confType3ConfValue);
                                }
                            }
                            break;
                        case ClsComLib.ConfType.Type4:
                            {
                                ClsConfType4InDef confType4InDef = (ClsConfType4InDef)confInfoData.InDefObj;
                                ClsConfType4ConfValue confType4ConfValue = (ClsConfType4ConfValue)confInfoData.ConfValueObj;
                                // A type-4 entry with no value sets produces no sheet. From here
                                // on, the definition workbook is opened without the event-tracking
                                // argument.
                                if (confType4ConfValue.GetConfValueDataCount() > 0)
                                {
                                    string inDefSheet = confInfoData.RecSheetId;
                                    mess.Text = string.Format(ClsComLib.COM_STS_MESS_SAVE_PROC, confInfoData.ConfInfo, inDefSheet);
                                    Application.DoEvents();
                                    Cursor.Current = Cursors.WaitCursor;
                                    using (XLWorkbook inDefBook1 = new(attribInfoDefFile))
                                    {
                                        _ = inDefBook1.Worksheet(confInfoData.InDefSheet1).CopyTo(book, inDefSheet);
                                    }
                                    WriteRecSheetConfType4(book, inDefSheet, comId, confType4InDef, confType4ConfValue);
                                }
                            }
                            break;
                        case ClsComLib.ConfType.Type5:
                            {
                                // The cast result is discarded, but a mismatched InDefObj still
                                // throws here before anything is copied.
                                _ = (ClsConfType5InDef)confInfoData.InDefObj;
                                ClsConfType5ConfValue confType5ConfValue = (ClsConfType5ConfValue)confInfoData.ConfValueObj;
                                // Type 5 is skipped when it holds no sheet numbers.
                                if (confType5ConfValue.GetConfValueSheetNoCount() > 0)
                                {
                                    string inDefSheet = confInfoData.RecSheetId;
                                    mess.Text = string.Format(ClsComLib.COM_STS_MESS_SAVE_PROC, confInfoData.ConfInfo, inDefSheet);
                                    Application.DoEvents();
                                    Cursor.Current = Cursors.WaitCursor;
                                    using (XLWorkbook inDefBook1 = new(attribInfoDefFile))
                                    {
                                        _ = inDefBook1.Worksheet(confInfoData.InDefSheet1).CopyTo(book, inDefSheet);
                                    }
                                    WriteRecSheetConfType5(book, inDefSheet, comId, confType5ConfValue);
                                }
                            }
                            break;
                        case ClsComLib.ConfType.Type6:
                            {
                                ClsConfType6InDef confType6InDef = (ClsConfType6InDef)confInfoData.InDefObj;
                                ClsConfType6ConfValue confType6ConfValue = (ClsConfType6ConfValue)confInfoData.ConfValueObj;
                                if (confType6ConfValue.GetConfValueDataCount() > 0)
                                {
                                    string outTmpSheet = confInfoData.RecSheetId;
                                    mess.Text = string.Format(ClsComLib.COM_STS_MESS_SAVE_PROC, confInfoData.ConfInfo, outTmpSheet);
                                    Application.DoEvents();
                                    Cursor.Current = Cursors.WaitCursor;
                                    using (XLWorkbook outTmpBook = new(attribInfoDefFile, XLEventTracking.Disabled))
                                    {
                                        _ = outTmpBook.Worksheet(confInfoData.OutTmpSheet).CopyTo(book, outTmpSheet);
                                    }
                                    // Type 6 receives the definition list itself rather than the
                                    // definition object.
                                    WriteRecSheetConfType6(book, outTmpSheet, comId, confType6InDef.GetConfType6InDef(), confType6ConfValue);
                                }
                            }
                            break;
                        case ClsComLib.ConfType.Type7:
                            {
                                ClsConfType7InDef confType7InDef = (ClsConfType7InDef)confInfoData.InDefObj;
                                ClsConfType7ConfValue confType7ConfValue = (ClsConfType7ConfValue)confInfoData.ConfValueObj;
                                if (confType7ConfValue.GetConfValueDataCount() > 0)
                                {
                                    string inDefSheet = confInfoData.RecSheetId;
                                    mess.Text = string.Format(ClsComLib.COM_STS_MESS_SAVE_PROC, confInfoData.ConfInfo, inDefSheet);
                                    Application.DoEvents();
                                    Cursor.Current = Cursors.WaitCursor;
                                    using (XLWorkbook inDefBook1 = new(attribInfoDefFile))
                                    {
                                        _ = inDefBook1.Worksheet(confInfoData.InDefSheet1).CopyTo(book, inDefSheet);
                                    }
                                    WriteRecSheetConfType7(book, inDefSheet, comId, confType7InDef, confType7ConfValue);
                                }
                            }
                            break;
                        case ClsComLib.ConfType.Type8:
                            {
                                _ = (ClsConfType8InDef)confInfoData.InDefObj;
                                ClsConfType8ConfValue confType8ConfValue = (ClsConfType8ConfValue)confInfoData.ConfValueObj;
                                // Type 8 has no emptiness check, so its sheet is always written.
                                // Its copy is the only one that passes an explicit position
                                // argument.
                                string inDefSheet = confInfoData.RecSheetId;
                                mess.Text = string.Format(ClsComLib.COM_STS_MESS_SAVE_PROC, confInfoData.ConfInfo, inDefSheet);
                                Application.DoEvents();
                                Cursor.Current = Cursors.WaitCursor;
                                using (XLWorkbook inDefBook1 = new(attribInfoDefFile))
                                {
                                    _ = inDefBook1.Worksheet(confInfoData.InDefSheet1).CopyTo(book, inDefSheet, 0);
                                }
                                WriteRecSheetConfType8(book, inDefSheet, comId, confType8ConfValue);
                            }
                            break;
                    }
                }
                // The folder is deleted only after the save succeeds. If the deletion throws, the
                // catch still reports failure even though the file was written.
                book.SaveAs(recSheetFile);
                string outModelOverviewPath = AppDomain.CurrentDomain.BaseDirectory + "ModelOverview";
                if (Directory.Exists(outModelOverviewPath))
                {
                    Directory.Delete(outModelOverviewPath, true);
                }
                mess.Text = ClsComLib.COM_STS_MESS_SAVE_END;
            }
            catch (Exception ex)
            {
                mess.Text = ClsComLib.COM_STS_MESS_SAVE_ERR;
                _ = MessageBox.Show(ex.Message, ClsComLib.COM_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            return true;
        }
        /// <summary>
        /// Collects the items of the definition selected at each level, keeping only the first
        /// occurrence of each ItemId. The list is sorted with ClsConfType1_2InDefItemDataComparer
        /// and written as one row per item below the prototype row.
        /// </summary>
        private void WriteRecSheetConfType1(XLWorkbook book, string sheetName, ClsConfType1_2InDef confType1_2InDef, ClsConfType1ConfValue confType1ConfValue)
        {
            List<ClsConfType1_2InDefItemData> itemList = new();
            int confType1InDefCount = confType1_2InDef.GetConfType1_2InDefCount();
            for (int i = 0; i < confType1InDefCount; i++)
            {
                // Level i uses selection index i + 1. A null result, presumably meaning no
                // definition for that selection, adds nothing.
                ClsConfType1_2InDefData confType1_2InDefData = confType1_2InDef.GetConfType1_2InDef(i, confType1ConfValue.GetInDefDataSelIndex(i + 1));
                if (confType1_2InDefData != null)
                {
                    foreach (ClsConfType1_2InDefItemData item in confType1_2InDefData.ItemList)
                    {
                        // When two levels share an ItemId, the item from the earlier level wins,
                        // because later duplicates are found and dropped.
                        if (itemList.Find((ClsConfType1_2InDefItemData findItem) => findItem.ItemId == item.ItemId) == null)
                        {
                            itemList.Add(item);
                        }
                    }
                }
            }

            ClsConfType1_2InDefItemDataComparer comparer = new();
            itemList.Sort(comparer);

            IXLWorksheet ws = book.Worksheet(sheetName);

            // Example: if the data position is row 5, column 2, items go to rows 6, 7 and so on,
            // with Item in column 2, ItemId in column 3 and the value in column 4. After row 5 is
            // deleted they occupy rows 5, 6 and so on.
            IXLRow row = ws.Row(OUTTMP_ST_CONFTYPE1_DATA_POS.Row);
            int lastCol = OUTTMP_ST_CONFTYPE1_DATA_POS.Col;
            int itemCol = OUTTMP_ST_CONFTYPE1_DATA_POS.Col + 1;
            int confValCol = OUTTMP_ST_CONFTYPE1_DATA_POS.Col + 2;


            for (int i = 0; i < itemList.Count(); i++)
            {
                int lastRow = OUTTMP_ST_CONFTYPE1_DATA_POS.Row + 1 + i;
                // Copying the prototype row first gives each new row the template's formatting
                // before the values overwrite its cells.
                row.CopyTo(ws.Row(lastRow));
                ws.Cell(lastRow, lastCol).SetValue(itemList[i].Item);
                ws.Cell(lastRow, itemCol).SetValue(itemList[i].ItemId);
                ws.Cell(lastRow, confValCol).SetValue(confType1ConfValue.GetItemConfValue(itemList[i].ItemId));
            }

            // Deleting the prototype shifts every written row up by one; with no items, only the
            // prototype disappears.
            row.Delete();

            ws.ShowGridLines = false;
        }
        /// <summary>
        /// Lays out one value column per configured data set, titled in the header row, and one row
        /// per item. Each cell is filled from this sub-value, the type-1 values, the type-5 values,
        /// or comId, depending on the item.
        /// </summary>
        private void WriteRecSheetConfType2(XLWorkbook book, string sheetName, string comId, List<ClsConfType1_2InDefItemData> itemList, ClsConfType2ConfValueSub confType2ConfValueSub, ClsConfType1ConfValue confType1ConfValue, ClsConfType5ConfValue confType5ConfValue)
        {
            IXLWorksheet ws = book.Worksheet(sheetName);

            // Only the first SSS_NO item counts. If there is none, every entry of no stays null,
            // and those nulls become the type-5 lookup keys for SSS_ITEM rows.
            string sss_no_item_id = "";
            for (int i = 0; i < itemList.Count; i++)
            {
                if (itemList[i].ItemDataType == ClsComLib.ItemDataType.SSS_NO)
                {
                    sss_no_item_id = itemList[i].ItemId;
                    break;
                }
            }
            // no[j] holds the SSS_NO item's value in data set j, so each column looks up type-5
            // values under its own number.
            string[] no = new string[confType2ConfValueSub.GetConfValueDataCount()];
            if (sss_no_item_id != "")
            {
                for (int i = 0; i < confType2ConfValueSub.GetConfValueDataCount(); i++)
                {
                    no[i] = confType2ConfValueSub.GetItemConfValue(i, sss_no_item_id);
                }
            }

            // startCol is the last column of the fixed header block. Example: header column 2 with
            // four header items gives startCol 5, so clones go to columns 6, 7 and so on, then
            // shift back to 5, 6 and so on when column 5 is deleted.
            int startCol = OUTTMP_ST_CONFTYPE2_HEADER_POS.Col + OUTTMP_ST_CONFTYPE2_ITEM.Count() - 1;
            var startColumn = ws.Column(startCol);
            for (int i = 0; i < confType2ConfValueSub.GetConfValueDataCount(); i++)
            {
                int addCol = startCol + 1 + i;
                startColumn.CopyTo(ws.Column(addCol));
                ws.Cell(OUTTMP_ST_CONFTYPE2_HEADER_POS.Row, addCol).SetValue(confType2ConfValueSub.GetConfValueTitle(i));
            }
            startColumn.Delete();

            var srcRow = ws.Row(OUTTMP_ST_CONFTYPE2_DATA_POS.Row);
            int addCategory = OUTTMP_ST_CONFTYPE2_DATA_POS.Col;
            int addItem = OUTTMP_ST_CONFTYPE2_DATA_POS.Col + 1;
            int addId = OUTTMP_ST_CONFTYPE2_DATA_POS.Col + 2;
            // Rows are written after the prototype column is deleted, so DATA_POS.Col + 3 must
            // equal startCol for values to line up under their titles; with data column 2 this
            // gives 5.
            int startConfValCol = OUTTMP_ST_CONFTYPE2_DATA_POS.Col + 3;
            for (int i = 0; i < itemList.Count(); i++)
            {
                int addRow = OUTTMP_ST_CONFTYPE2_DATA_POS.Row + 1 + i;
                srcRow.CopyTo(ws.Row(addRow));
                ws.Cell(addRow, addCategory).SetValue(itemList[i].Category);
                ws.Cell(addRow, addItem).SetValue(itemList[i].Item);
                ws.Cell(addRow, addId).SetValue(itemList[i].ItemId);
                for (int j = 0; j < confType2ConfValueSub.GetConfValueDataCount(); j++)
                {
                    // The COM_ITEM_ID row repeats comId in every data-set column.
                    if (itemList[i].ItemId == ClsComLib.COM_ITEM_ID)
                    {
                        ws.Cell(addRow, startConfValCol + j).SetValue(comId);
                    }
                    else if (itemList[i].ItemDataType == ClsComLib.ItemDataType.CCI_ITEM)
                    {
                        // CCI_ITEM rows show the type-1 value of the referenced item, which is the
                        // same in every column.
                        string confItemId = itemList[i].Reference;
                        ws.Cell(addRow, startConfValCol + j).SetValue(confType1ConfValue.GetItemConfValue(confItemId));
                    }
                    else if (itemList[i].ItemDataType == ClsComLib.ItemDataType.SSS_ITEM)
                    {
                        string itemId = itemList[i].Reference;
                        // SSS_ITEM rows look up type-5 values by this column's number and the
                        // referenced item ID.
                        ws.Cell(addRow, startConfValCol + j).SetValue(confType5ConfValue.GetConfValue(no[j], itemId));
                    }
                    else
                    {
                        // All other items take their own value from data set j.
                        ws.Cell(addRow, startConfValCol + j).SetValue(confType2ConfValueSub.GetItemConfValue(j, itemList[i].ItemId));
                    }
                }
            }
            // Deleting the prototype row moves the item rows up into its place.
            srcRow.Delete();

            ws.ShowGridLines = false;
        }
        /// <summary>
        /// Writes comId to one fixed cell, then fills the value column of each template row from
        /// the type-3 values, using a key built from that row's three label cells.
        /// </summary>
        private void WriteRecSheetConfType3(XLWorkbook book, string sheetName, string comId, ClsConfType3ConfValue confType3ConfValue)
        {
            IXLWorksheet ws = book.Worksheet(sheetName);

            ws.Cell(INDEF_ST1_CONFTYPE3_DATA1_POS.Row, INDEF_ST1_CONFTYPE3_DATA1_POS.Col).SetValue(comId);

            int col1 = INDEF_ST1_CONFTYPE3_DATA2_POS.Col;
            int col2 = INDEF_ST1_CONFTYPE3_DATA2_POS.Col + 2;
            int col3 = INDEF_ST1_CONFTYPE3_DATA2_POS.Col + 4;
            // The three label columns and the value column sit two columns apart: Col, Col + 2,
            // Col + 4 and Col + 6.
            int col4 = INDEF_ST1_CONFTYPE3_DATA2_POS.Col + 6;
            // The first column must have at least one used cell; otherwise LastCellUsed yields
            // null, this line throws, and the caller reports the save as failed.
            int lRow = ws.Column(col1).LastCellUsed().Address.RowNumber;
            for (int row = INDEF_ST1_CONFTYPE3_DATA2_POS.Row; row <= lRow; row++)
            {
                // Blank cells read as empty strings here.
                string val1 = ws.Cell(row, col1).Value.ToString() ?? "";
                string val2 = ws.Cell(row, col2).Value.ToString() ?? "";
                string val3 = ws.Cell(row, col3).Value.ToString() ?? "";

                // The first row with a blank first column ends the scan, even if rows further down
                // are used.
                if (val1 == "")
                {
                    break;
                }
                string type3key = ClsConfType3Com.CreateConfType3Key(val1, val2, val3);
                string confVal = confType3ConfValue.GetConfValue(type3key);
                ws.Cell(row, col4).SetValue(confVal);
            }

            ws.ShowGridLines = false;
        }

        /// <summary>
        /// The template holds header rows and a definition block of confType4InDef1.Count rows
        /// starting at DATA3_POS.Row. Each value set appends a section below: header row 1 with
        /// comId and title, header row 3, a copy of every definition row with that set's value, and
        /// one blank row. Merges are then rebuilt, everything from row 1 through the block is
        /// deleted, and value cells get a dropdown list.
        /// </summary>
        private void WriteRecSheetConfType4(XLWorkbook book, string sheetName, string comId, ClsConfType4InDef confType4InDef, ClsConfType4ConfValue confType4ConfValue)
        {
            IXLWorksheet ws = book.Worksheet(sheetName);

            IXLRow headerRow1 = ws.Row(INDEF_ST1_CONFTYPE4_HEADER1_POS.Row);
            IXLRow headerRow3 = ws.Row(INDEF_ST1_CONFTYPE4_HEADER3_POS.Row);

            // Header row 3 is filled before any copying so that every section's copy carries these
            // header texts.
            for (int i = 0; i < INDEF_ST1_CONFTYPE4_ITEM3.Count(); i++)
            {
                int col = INDEF_ST1_CONFTYPE4_HEADER3_POS.Col + i;
                ws.Cell(INDEF_ST1_CONFTYPE4_HEADER3_POS.Row, col).SetValue(confType4InDef.GetItemHeader(INDEF_ST1_CONFTYPE4_ITEM3[i].ItemName));
            }

            List<ClsConfType4InDefData> confType4InDef1 = confType4InDef.GetConfType4InDef();

            int col1 = INDEF_ST1_CONFTYPE4_DATA1_POS.Col;
            int col2 = INDEF_ST1_CONFTYPE4_DATA2_POS.Col;
            int col3 = INDEF_ST1_CONFTYPE4_DATA3_POS.Col;
            int col4 = INDEF_ST1_CONFTYPE4_DATA3_POS.Col + 1;
            int col5 = INDEF_ST1_CONFTYPE4_DATA3_POS.Col + 2;
            int col6 = INDEF_ST1_CONFTYPE4_DATA3_POS.Col + 3;
            // Example: DATA3_POS.Row 10 with four definitions gives a block in rows 10 to 13. The
            // first section then uses row 14 for header 1, row 15 for header 3, rows 16 to 19 for
            // definitions and row 20 as the blank, and the next section starts at row 21.
            int srcRow = INDEF_ST1_CONFTYPE4_DATA3_POS.Row + confType4InDef1.Count();

            for (int i = 0; i < confType4ConfValue.GetConfValueDataCount(); i++)
            {
                headerRow1.CopyTo(ws.Row(srcRow));
                ws.Cell(srcRow, col1).SetValue(comId);
                ws.Cell(srcRow, col2).SetValue(confType4ConfValue.GetConfValueTitle(i));

                srcRow = srcRow + 1;
                headerRow3.CopyTo(ws.Row(srcRow));
                srcRow = srcRow + 1;

                // Each of the three label columns tracks one pending merge: the copied anchor cell
                // and the far corner matching the source merge's shape.
                bool caseFlg1 = false, caseFlg2 = false, caseFlg3 = false;
                IXLCell cell1 = null, cell11 = null, cell2 = null, cell22 = null, cell3 = null, cell33 = null;

                for (int j = 0; j < confType4InDef1.Count(); j++)
                {
                    int row = INDEF_ST1_CONFTYPE4_DATA3_POS.Row + j;
                    ws.Row(row).CopyTo(ws.Row(srcRow));
                    string val1 = ws.Cell(srcRow, col3).Value.ToString() ?? "";
                    string val2 = ws.Cell(srcRow, col4).Value.ToString() ?? "";
                    string val3 = ws.Cell(srcRow, col5).Value.ToString() ?? "";
                    if (val1 != "")
                    {
                        // A new non-blank label closes the previous merge in that column, because
                        // every row that merge spans has been copied by then. Blank continuation
                        // rows leave it open.
                        if (caseFlg1)
                        {
                            ws.Range(cell1, cell11).Merge(false);
                            caseFlg1 = false;
                            cell1 = null;
                            cell11 = null;
                        }
                        if (ws.Cell(row, col3).IsMerged())
                        {
                            IXLRange rng = ws.Cell(row, col3).MergedRange();
                            // rowmerge and colmerge are the height and width minus one. Example: a
                            // source merge over rows 10 to 12 of one column gives rowmerge 2, so
                            // an anchor copied to row 16 merges rows 16 to 18.
                            int rowmerge = rng.LastRow().RowNumber() - rng.FirstRow().RowNumber();
                            int colmerge = rng.LastColumn().ColumnNumber() - rng.FirstColumn().ColumnNumber();
                            caseFlg1 = true;
                            cell1 = ws.Cell(srcRow, col3);
                            cell11 = ws.Cell(srcRow + rowmerge, col3 + colmerge);
                        }
                    }
                    if (val2 != "")
                    {
                        if (caseFlg2)
                        {
                            ws.Range(cell2, cell22).Merge(false);
                            caseFlg2 = false;
                            cell2 = null;
                            cell22 = null;
                        }
                        if (ws.Cell(row, col4).IsMerged())
                        {
                            IXLRange rng = ws.Cell(row, col4).MergedRange();
                            int rowmerge = rng.LastRow().RowNumber() - rng.FirstRow().RowNumber();
                            int colmerge = rng.LastColumn().ColumnNumber() - rng.FirstColumn().ColumnNumber();
                            caseFlg2 = true;
                            cell2 = ws.Cell(srcRow, col4);
                            cell22 = ws.Cell(srcRow + rowmerge, col4 + colmerge);
                        }
                    }
                    if (val3 != "")
                    {
                        if (caseFlg3)
                        {
                            ws.Range(cell3, cell33).Merge(false);
                            caseFlg3 = false;
                            cell3 = null;
                            cell33 = null;
                        }
                        if (ws.Cell(row, col5).IsMerged())
                        {
                            IXLRange rng = ws.Cell(row, col5).MergedRange();
                            int rowmerge = rng.LastRow().RowNumber() - rng.FirstRow().RowNumber();
                            int colmerge = rng.LastColumn().ColumnNumber() - rng.FirstColumn().ColumnNumber();
                            caseFlg3 = true;
                            cell3 = ws.Cell(srcRow, col5);
                            cell33 = ws.Cell(srcRow + rowmerge, col5 + colmerge);
                        }
                    }
                    // An empty value leaves whatever the copied definition row already had in the
                    // value column.
                    string confValue = confType4ConfValue.GetConfValue(i, confType4InDef1[j].ConfType4Key);
                    if (confValue != "")
                    {
                        ws.Cell(srcRow, col6).SetValue(confValue);
                    }
                    srcRow = srcRow + 1;
                }

                // Merges still open when the set's last definition row is reached are closed here.
                if (caseFlg1)
                {
                    ws.Range(cell1, cell11).Merge(false);
                }
                if (caseFlg2)
                {
                    ws.Range(cell2, cell22).Merge(false);
                }
                if (caseFlg3)
                {
                    ws.Range(cell3, cell33).Merge(false);
                }
                // Skips one row so sections are separated by a blank line.
                srcRow = srcRow + 1;
            }

            // Removes every row from 1 through the definition block's last row, so the first
            // appended section moves to the top. In the example, rows 1 to 13 go and the section
            // at row 14 becomes row 1.
            ws.Rows(1, INDEF_ST1_CONFTYPE4_DATA3_POS.Row + confType4InDef1.Count() - 1).Delete();

            // The list items are comma-joined and wrapped in double quotes, giving an inline list
            // source for the validation.
            var check1Range = "\"" + string.Join(",", ClsComLib.COM_DATATYPE_CHECK1_ITEM) + "\"";

            // The scan runs from DATA3_POS.Row in the new row numbering down to the last used cell
            // of the value column.
            int lastRow = ws.Column(col6).LastCellUsed().Address.RowNumber;
            for (int rows = INDEF_ST1_CONFTYPE4_DATA3_POS.Row; rows <= lastRow; rows++)
            {
                // Blank cells and cells holding either header text, the fixed literal or the
                // header of the fourth ITEM3 entry, get no dropdown.
                if (ws.Cell(rows, col6).Value.ToString() != "" &&
                    ws.Cell(rows, col6).Value.ToString() != "名称"
                    && ws.Cell(rows, col6).Value.ToString() != confType4InDef.GetItemHeader(INDEF_ST1_CONFTYPE4_ITEM3[3].ItemName))
                {
                    // The true argument shows the list as an in-cell dropdown.
                    ws.Cell(rows, col6).DataValidation.List(check1Range, true);
                }
            }

            ws.ShowGridLines = false;
        }
    }
}
