/*
 * Provides the shared constants, enums and static helpers behind a Windows Forms grid where each
 * row is one attribute with a data type. Text read from elsewhere is turned into enums by the
 * Cnv*ToEnum methods, and SetListItemFormat then shapes each grid cell to fit its type. The
 * Dgv_List_* methods are meant to be called from a form's DataGridView event handlers; row 0 is
 * always exempt, and when no type is passed it is read from the row's "データ型" column. Link cells
 * are read-only, so they are filled through SelFile and stored as paths relative to the record
 * sheet's folder. CheckConfValue later re-checks values, using GetAbsolutePath to resolve those
 * paths.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using System.Runtime.InteropServices;
using Microsoft.VisualBasic;

namespace ZENVATRA
{
    /// <summary>
    /// Holds no instance state: every member is a constant, a static read-only array, a nested enum
    /// or a static method, so callers use it without creating an object.
    /// </summary>
    public class ClsComLib
    {
        # region **************************************** 定数

        /// <summary>
        /// Caption passed to every MessageBox shown by this class, so all of its error dialogs
        /// share one title.
        /// </summary>
        public const string COM_TITLE = "3次元地質・地盤モデル継承シート";

        /// <summary>
        /// Allowed values for the LIST1 data type, shown in this order in the combo box. Index 0 is
        /// the empty string, which stands for "nothing selected", so an empty LIST1 value passes
        /// CheckDataType and is the default that SetListItemFormat assigns.
        /// </summary>
        public readonly static string[] COM_DATATYPE_LIST1_ITEM = new string[]
                                       {""
                                        ,"非常に低い(Very Low)"
                                        ,"低い(Low)"
                                        ,"中程度(Medium)"
                                        ,"高い(High)"
                                        ,"非常に高い(Very High)"
                                       };

        /// <summary>
        /// Allowed values for the CHECK1 data type, in the order a double-click cycles through
        /// them. The three positions line up with the CheckKind members NotCheck, Check and
        /// NotApplicable.
        /// </summary>
        public readonly static string[] COM_DATATYPE_CHECK1_ITEM = new string[]
                                       {"☐"
                                        ,"☑"
                                        ,"－"
                                       };

        /// <summary>
        /// Three display strings whose positions line up with the three ItemInputClass members;
        /// index 0 is empty, matching None.
        /// </summary>
        public readonly static string[] COM_ITEM_INPUT_CLASS_ITEM = new string[]
                               {
                                 "",
                                 "選択",
                                 "必須",
                               };

        /// <summary>
        /// Sixteen circled-numeral labels, indexed 0 to 15.
        /// </summary>
        public readonly static string[] COM_SSS_ITEM_NO = new string[]
                                               {"①"
                                                ,"②"
                                                ,"③"
                                                ,"④"
                                                ,"⑤"
                                                ,"⑥"
                                                ,"⑦"
                                                ,"⑧"
                                                ,"⑨"
                                                ,"⑩"
                                                ,"⑪"
                                                ,"⑫"
                                                ,"⑬"
                                                ,"⑭"
                                                ,"⑮"
                                                ,"⑯"
                                               };

        public const string COM_TYPE1_CONF_ID = "UI0001";
        public const string COM_TYPE5_CONF_ID = "UI0006";
        public const string COM_TYPE2_1_CONF_ID = "UI0002";
        public const string COM_TYPE2_2_CONF_ID = "UI0003";

        public const string COM_ITEM_ID_KIND = "CM";
        /// <summary>
        /// Constant concatenation gives the literal "CM0000001", so changing the prefix also
        /// changes this ID.
        /// </summary>
        public const string COM_ITEM_ID = COM_ITEM_ID_KIND + "0000001";

        public const string COM_STS_MESS_INIT_PROC = "初期処理中です。しばらくお待ちください。";
        public const string COM_STS_MESS_INIT_ERR = "初期処理エラー";
        public const string COM_STS_MESS_SET_ATTIB = "各属性情報を設定してください。";
        public const string COM_STS_MESS_SAVE_BACK = "既存ファイルのバックアップ作成";
        public const string COM_STS_MESS_SAVE_BACK_ERR = "既存ファイルのバックアップ作成エラー";
        /// <summary>
        /// The {0} and {1} placeholders in this message and the next are filled by string.Format at
        /// the call site, so the number of arguments there must match.
        /// </summary>
        public const string COM_STS_MESS_SAVE_CONF = "{0}の登録確認";
        public const string COM_STS_MESS_SAVE_PROC = "{0}({1})を登録中です。";
        public const string COM_STS_MESS_SAVE_END = "登録終了";
        public const string COM_STS_MESS_SAVE_ERR = "登録エラー";

        #endregion

        #region **************************************** 列挙型
        /// <summary>
        /// Parsed from text by CnvConfTypeToEnum; since Enum.TryParse also accepts digits, the
        /// member order fixes the number each name has (None = 0, Type8 = 8).
        /// </summary>
        public enum ConfType
        {
            None,
            Type1,
            Type2,
            Type3,
            Type4,
            Type5,
            Type6,
            Type7,
            Type8,
        } 

        /// <summary>
        /// Controls required-value checking in CheckConfValue: only InputRequired rejects an empty
        /// value; None and Input both allow it.
        /// </summary>
        public enum ItemInputClass
        { 
            None,
            Input,
            InputRequired,
        } 

        /// <summary>
        /// Selects the per-type behavior in the validation, formatting and grid-event helpers.
        /// CnvItemDataTypeToEnum upper-cases its input before parsing, so the upper-case member
        /// names are the ones reachable by name.
        /// </summary>
        public enum ItemDataType
        {
            None,
            STRING,
            DATE,
            INT,
            FLOAT,
            DOUBLE,
            D_LINK,
            R_LINK,
            U_LINK,
            STRING_OR_D_LINK,
            LIST1,
            CHECK1,
            CCI_ITEM,
            SSS_NO,
            SSS_ITEM,
        } 

        /// <summary>
        /// Three states whose order matches the three marks in COM_DATATYPE_CHECK1_ITEM.
        /// </summary>
        public enum CheckKind
        {
            NotCheck,
            Check,
            NotApplicable,
        }
        #endregion **************************************** 列挙型

        #region **************************************** パブリックメソッド

        /// <summary>
        /// Binds to a native export that uses the C calling convention; the caller must supply a
        /// StringBuilder with enough capacity, which GuidToString64 does.
        /// </summary>
        [DllImport("IfcGuid.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static void getString64FromGuid(ref Guid guid, StringBuilder s64);

        /// <summary>
        /// Returns null when the text is not a member name or number; for example "Type3" or "3"
        /// both yield Type3. The IsDefined check is needed because TryParse accepts any integer, so
        /// "42" parses but is rejected. Parsing is case-sensitive, so "type3" returns null.
        /// </summary>
        static public Nullable<ClsComLib.ConfType> CnvConfTypeToEnum(string confTypeValue)
        {
            Nullable<ClsComLib.ConfType> retVal = null;

            if (Enum.TryParse(confTypeValue, out ClsComLib.ConfType result))
            {
                if (Enum.IsDefined(typeof(ClsComLib.ConfType), result))
                {
                    retVal = result;
                }
            }

            return retVal;
        }

        /// <summary>
        /// Works the same way as CnvConfTypeToEnum: a case-sensitive name or a defined numeric
        /// value gives the member, and anything else gives null.
        /// </summary>
        static public Nullable<ClsComLib.ItemInputClass> CnvItemInputClassToEnum(string itemInputClassValue)
        {
            Nullable<ClsComLib.ItemInputClass> retVal = null;

            if (Enum.TryParse(itemInputClassValue, out ClsComLib.ItemInputClass result))
            {
                if (Enum.IsDefined(typeof(ClsComLib.ItemInputClass), result))
                {
                    retVal = result;
                }
            }

            return retVal;
        }

        /// <summary>
        /// Upper-cases the input so "int" or "Int" matches INT, and turns the spaced spelling
        /// "STRING OR D_LINK" into the member name STRING_OR_D_LINK. Because of the upper-casing,
        /// only members spelled in upper case can match by name; a numeric string such as "0" still
        /// parses and passes IsDefined.
        /// </summary>
        static public Nullable<ClsComLib.ItemDataType> CnvItemDataTypeToEnum(string itemDataTypeValue)
        {
            Nullable<ClsComLib.ItemDataType> retVal = null;

            if (Enum.TryParse(itemDataTypeValue.ToUpper().Replace("STRING OR D_LINK", "STRING_OR_D_LINK"), out ClsComLib.ItemDataType result))
            {
                if (Enum.IsDefined(typeof(ClsComLib.ItemDataType), result))
                {
                    retVal = result;
                }
            }

            return retVal;
        }

        /// <summary>
        /// Excelカラム番号をExcelカラム名に変換します
        /// </summary>
        /// <param name="col">Excelカラム番号</param>
        /// <returns>Excelカラム名(英字)</returns>
        static public string CnvExcelColToName(int col)
        {
            // Converts to zero-based so that 'A' + remainder gives the last letter. Recursion on
            // base26 / 26 builds the leading letters: col 28 gives base26 27, which becomes
            // CnvExcelColToName(1) + 'B', then "A" + "B" = "AB". Col 26 gives "Z". Col 0 or a
            // negative col gives "" and ends the recursion.
            int base26 = col - 1;

            if (base26 < 0)
            {
                return "";
            }

            return CnvExcelColToName(base26 / 26) + ((char)('A' + base26 % 26)).ToString();
        }

        /// <summary>
        /// Maps null to "" so that callers can compare grid cell values with "" without checking
        /// for null first.
        /// </summary>
        static public string CnvObjctValueToString(object value)
        {
            if (value == null)
            {
                return "";
            }
            else
            {
                return value.ToString();
            }
        }

        /// <summary>
        /// 属性値とデータ型の整合チェックを行う
        /// </summary>
        /// <param name="itemDataType"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        static public bool CheckDataType(ItemDataType itemDataType, string value)
        {
            // Types that have no case here (STRING, any link type, CCI_ITEM, SSS_*) are always
            // accepted. Unlike CheckConfValue, this method does no full-width-to-ASCII conversion
            // and shows no message, so full-width digits fail INT.
            switch(itemDataType)
            {
                case ItemDataType.DATE:
                    if (!DateTime.TryParse(value, out _))
                    {
                        return false;
                    }
                    break;

                case ItemDataType.INT:
                    if (!int.TryParse(value, out _))
                    {
                        return false;
                    }
                    break;

                case ItemDataType.FLOAT:
                    if (!float.TryParse(value, out _))
                    {
                        return false;
                    }
                    break;

                case ItemDataType.DOUBLE:
                    if (!double.TryParse(value, out _))
                    {
                        return false;
                    }
                    break;

                case ItemDataType.LIST1:
                    // LIST1 and CHECK1 must match one entry of their array exactly, with ordinal
                    // case; the empty string passes LIST1 because it is the first entry.
                    if (Array.IndexOf(COM_DATATYPE_LIST1_ITEM, value) == -1)
                    {
                        return false;
                    }
                    break;

                case ItemDataType.CHECK1:
                    if (Array.IndexOf(COM_DATATYPE_CHECK1_ITEM, value) == -1)
                    {
                        return false;
                    }
                    break;
            }

            return true;
        }

        /// <summary>
        /// Checks one value and reports the first problem in an error MessageBox, returning false;
        /// true means it is acceptable. The required check runs first, and after it every type
        /// accepts an empty value. value is a local copy, so its narrowed form is used only for the
        /// check and is never handed back. recSheetFile, when given, is the file whose folder
        /// relative link paths are resolved against.
        /// </summary>
        static public bool CheckConfValue(string item, ClsComLib.ItemInputClass itemInputClass, ClsComLib.ItemDataType itemDataType, string value, string recSheetFile = "")
        {
            if (itemInputClass == ClsComLib.ItemInputClass.InputRequired)
            {
                if (value == "")
                {
                    MessageBox.Show(item + "が未設定です。", COM_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }

            string filePath;
            switch (itemDataType)
            {
                case ItemDataType.DATE:
                    if (value != "")
                    {
                        // StrConv Narrow turns full-width characters into half-width ones, so for
                        // example a full-width "２０" becomes "20" before it is parsed. The same
                        // step appears in the other numeric, date and URL cases.
                        value = Strings.StrConv(value, VbStrConv.Narrow, 0);

                        if (!DateTime.TryParse(value, out _))
                        {
                            // DateTime.TryParse follows the current culture, so the formats named
                            // in this message are guidance and not the only accepted forms.
                            MessageBox.Show(item + "は日付又は日時を入力してください。" + Environment.NewLine + Environment.NewLine + "日付 : yyyy/MM/dd形式" + Environment.NewLine + "日時 : yyyy/MM/dd HH:mm:ss形式", COM_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return false;
                        }
                    }
                    break;

                case ItemDataType.INT:
                    if (value != "")
                    {
                        value = Strings.StrConv(value, VbStrConv.Narrow, 0);

                        if (!int.TryParse(value, out _))
                        {
                            MessageBox.Show(item + "は整数の値を入力してください。", COM_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return false;
                        }
                    }
                    break;

                case ItemDataType.FLOAT:
                    if (value != "")
                    {
                        value = Strings.StrConv(value, VbStrConv.Narrow, 0);

                        if (!float.TryParse(value, out _))
                        {
                            MessageBox.Show(item + "は浮動小数点数(単精度)の値を入力してください。", COM_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return false;
                        }
                    }
                    break;
                    
                case ItemDataType.DOUBLE:
                    if (value != "")
                    {
                        value = Strings.StrConv(value, VbStrConv.Narrow, 0);

                        if (!double.TryParse(value, out _))
                        {
                            MessageBox.Show(item + "は浮動小数点数(倍精度)の値を入力してください。", COM_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return false;
                        }
                    }
                    break;

                case ItemDataType.D_LINK:
                    if (value != "")
                    {
                        // A link stored relative to the record sheet is resolved against that
                        // file's folder. The trailing backslash matters: without it, Uri
                        // resolution would treat the folder name as a file and resolve against its
                        // parent. If value is already absolute, Uri resolution gives it back
                        // unchanged.
                        if (recSheetFile != "")
                        {
                            filePath = GetAbsolutePath(Path.GetDirectoryName(recSheetFile) + @"\", value);
                        }
                        else
                        {
                            filePath = value;
                        }

                        // If GetAbsolutePath fails, it shows its own error and returns "", which
                        // File.Exists reports as missing, so the user sees a second message about
                        // the file.
                        if (!File.Exists(filePath))
                        {
                            MessageBox.Show(item + "のファイルが存在しません。", COM_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return false;
                        }
                    }
                    break;

                case ItemDataType.R_LINK:
                    if (value != "")
                    {
                        if (recSheetFile != "")
                        {
                            filePath = GetAbsolutePath(Path.GetDirectoryName(recSheetFile) + @"\", value);
                        }
                        else
                        {
                            filePath = value;
                        }

                        if (!File.Exists(filePath))
                        {
                            MessageBox.Show(item + "のファイルが存在しません。", COM_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return false;
                        }
                    }
                    break;

                case ItemDataType.U_LINK:
                    if (value != "")
                    {
                        value = Strings.StrConv(value, VbStrConv.Narrow, 0);

                        if (!Regex.IsMatch(value, @"\As?https?://[-_.!~*'()a-zA-Z0-9;/?:@&=+$,%#]+\z"))
                        {
                            MessageBox.Show(item + "はURLを入力してください。", COM_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return false;
                        }
                    }
                    break;

                case ItemDataType.LIST1:
                    if (value != "")
                    {
                        if (Array.IndexOf(COM_DATATYPE_LIST1_ITEM, value) == -1)
                        {
                            // Builds the message body with one full-width-space-indented line per
                            // allowed value; the first line is blank because entry 0 is the empty
                            // string.
                            string listItem = "";

                            for (int i = 0; i < COM_DATATYPE_LIST1_ITEM.Count(); i++)
                            {
                                listItem += "　" + COM_DATATYPE_LIST1_ITEM[i] + Environment.NewLine;
                            }

                            MessageBox.Show(item + "は下記のいずれかを選択してください。" + Environment.NewLine + Environment.NewLine + listItem, COM_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);

                            return false;
                        }
                    }
                    break;

                case ItemDataType.CHECK1:
                    if (value != "")
                    {
                        if (Array.IndexOf(COM_DATATYPE_CHECK1_ITEM, value) == -1)
                        {
                            string listItem = "";

                            for (int i = 0; i < COM_DATATYPE_CHECK1_ITEM.Count(); i++)
                            {
                                listItem += "　" + COM_DATATYPE_CHECK1_ITEM[i] + Environment.NewLine;
                            }

                            MessageBox.Show(item + "は下記のいずれかを選択してください。" + Environment.NewLine + Environment.NewLine + listItem, COM_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);

                            return false;
                        }
                    }
                    break;
            }

            return true;
        }

        /// <summary>
        /// Resets one cell to the empty form for its data type: it sets alignment, format,
        /// read-only state or a combo box, and gives a starting value. Read-only cells (links,
        /// CHECK1, CCI/SSS items and unknown types) can only be changed through
        /// Dgv_List_CellDoubleClick or cleared by Delete in Dgv_List_KeyDown. sssNoList supplies
        /// the SSS_NO choices.
        /// </summary>
        static public void SetListItemFormat(DataGridView dgv_List, int row, int col, ClsComLib.ItemDataType itemDataType, List<string> sssNoList = null)
        {
            switch (itemDataType)
            {
                case ItemDataType.STRING:
                    dgv_List.Rows[row].Cells[col].Value = "";
                    break;

                case ItemDataType.DATE:
                    dgv_List.Rows[row].Cells[col].Value = "";
                    break;

                case ItemDataType.INT:
                    dgv_List.Rows[row].Cells[col].Style.Alignment = DataGridViewContentAlignment.MiddleRight;
                    // "#,0" adds thousands separators when the cell holds a number, for example
                    // 1234567 shows as "1,234,567". Dgv_List_CellParsing writes INT values in the
                    // same grouped text form.
                    dgv_List.Rows[row].Cells[col].Style.Format = "#,0";
                    dgv_List.Rows[row].Cells[col].Value = "";
                    break;

                case ItemDataType.FLOAT:
                    dgv_List.Rows[row].Cells[col].Style.Alignment = DataGridViewContentAlignment.MiddleRight;
                    dgv_List.Rows[row].Cells[col].Value = "";
                    break;

                case ItemDataType.DOUBLE:
                    dgv_List.Rows[row].Cells[col].Style.Alignment = DataGridViewContentAlignment.MiddleRight;
                    dgv_List.Rows[row].Cells[col].Value = "";
                    break;

                case ItemDataType.D_LINK:
                    // Made read-only so the path can only be picked through the file dialog on
                    // double-click, which stores it relative to the sheet.
                    dgv_List.Rows[row].Cells[col].ReadOnly = true;
                    dgv_List.Rows[row].Cells[col].Value = "";
                    break;

                case ItemDataType.R_LINK:
                    dgv_List.Rows[row].Cells[col].ReadOnly = true;
                    dgv_List.Rows[row].Cells[col].Value = "";
                    break;

                case ItemDataType.U_LINK:
                    dgv_List.Rows[row].Cells[col].Value = "";
                    break;

                case ItemDataType.STRING_OR_D_LINK:
                    dgv_List.Rows[row].Cells[col].Value = "";
                    break;

                case ItemDataType.LIST1:
                    // Assigning a new cell object replaces the existing cell, so it is filled with
                    // items first and its Value is set only after it is in the grid; a combo value
                    // must be one of its items.
                    DataGridViewComboBoxCell dgvCboCellList = new DataGridViewComboBoxCell();
                    dgvCboCellList.FlatStyle = FlatStyle.Flat;

                    for (int i = 0; i < COM_DATATYPE_LIST1_ITEM.Count(); i++)
                    {
                        dgvCboCellList.Items.Add(COM_DATATYPE_LIST1_ITEM[i]);
                    }

                    dgv_List[col, row] = dgvCboCellList;

                    dgv_List[col, row].Value = COM_DATATYPE_LIST1_ITEM[0];
                    break;

                case ItemDataType.CHECK1:
                    // The cell style is set only when the column default differs, so cells in a
                    // column that is already centered get no per-cell style of their own.
                    if (dgv_List.Columns[col].DefaultCellStyle.Alignment != DataGridViewContentAlignment.MiddleCenter)
                    {
                        dgv_List.Rows[row].Cells[col].Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    }
                    dgv_List.Rows[row].Cells[col].ReadOnly = true;
                    // Starts with the first mark in COM_DATATYPE_CHECK1_ITEM; a double-click moves
                    // on to the next one.
                    dgv_List.Rows[row].Cells[col].Value = COM_DATATYPE_CHECK1_ITEM[0];
                    break;

                case ItemDataType.CCI_ITEM:
                    dgv_List.Rows[row].Cells[col].Value = "";
                    dgv_List.Rows[row].Cells[col].ReadOnly = true;
                    break;

                case ItemDataType.SSS_ITEM:
                    dgv_List.Rows[row].Cells[col].Value = "";
                    dgv_List.Rows[row].Cells[col].ReadOnly = true;
                    break;

                case ItemDataType.SSS_NO:
                    DataGridViewComboBoxCell dgvCboCellList2 = new DataGridViewComboBoxCell();
                    dgvCboCellList2.FlatStyle = FlatStyle.Flat;

                    // A leading "" item is added so that the empty value assigned below is a valid
                    // choice. When sssNoList is null, the combo box gets no items at all.
                    if (sssNoList != null)
                    {
                        dgvCboCellList2.Items.Add("");
                        for (int i = 0; i < sssNoList.Count(); i++)
                        {
                            dgvCboCellList2.Items.Add(sssNoList[i]);
                        }
                    }

                    dgv_List[col, row] = dgvCboCellList2;

                    // Uses LIST1 entry 0, which is the empty string, to start the cell with no
                    // selection.
                    dgv_List[col, row].Value = COM_DATATYPE_LIST1_ITEM[0];
                    break;

                default:
                    // Any other type, including None, is locked and blanked so that no free text
                    // is entered for it.
                    dgv_List.Rows[row].Cells[col].ReadOnly = true;
                    dgv_List.Rows[row].Cells[col].Value = "";
                    break;
            }
        }

        /// <summary>
        /// Handles a double-click on a value cell. Link types open a file dialog and store the
        /// chosen path relative to recSheetFile's folder, and CHECK1 moves to the next mark. Cells
        /// in row 0, the header (row -1) and columns before notApplicableColumnCount are ignored.
        /// </summary>
        static public void Dgv_List_CellDoubleClick(Object sender, DataGridViewCellEventArgs e, int notApplicableColumnCount, string recSheetFile, ClsComLib.ItemDataType? itemDataType = null)
        {
            DataGridView dgv_List = (DataGridView)sender;

            if (e.RowIndex < 1 || e.ColumnIndex < notApplicableColumnCount)
            {
                return;
            }

            if (itemDataType == null)
            {
                // When no type is passed, the row's "データ型" cell must hold a boxed ItemDataType,
                // because the cast is a direct unboxing.
                itemDataType = (ClsComLib.ItemDataType)dgv_List.Rows[e.RowIndex].Cells["データ型"].Value;
            }

            if (itemDataType != null)
            {
                switch (itemDataType)
                {
                    case ItemDataType.D_LINK:
                    case ItemDataType.STRING_OR_D_LINK:
                        string title = (string)dgv_List.Rows[e.RowIndex].Cells["項目"].Value + "を選択してください";
                        string filter = "XMLファイル(*.xml)|*.xml|すべてのファイル(*.*)|*.*";
                        int filterIndex = 1;
                        string fileName;
                        string relativePath;
                        // The trailing backslash marks this as a folder, so that both
                        // GetAbsolutePath and GetRelativePath resolve against it and not against
                        // its parent.
                        string absolutePath = Path.GetDirectoryName(recSheetFile) + @"\";
                        string path = (string)dgv_List.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
                        // The cell value is cast to string, so a null cell gives a null path; null
                        // is not equal to "", so that path is then passed to GetAbsolutePath.
                        if (path != "")
                        {
                            fileName = GetAbsolutePath(absolutePath, path);
                        }
                        else
                        {
                            fileName = "";
                        }

                        // The dialog's own existence check is turned off (false), so a typed name
                        // that does not exist is caught by the File.Exists check below with a
                        // specific message, and the cell keeps its old value.
                        if (SelFile(title, filter, filterIndex, ref fileName, false) == DialogResult.OK)
                        {
                            if (!File.Exists(fileName))
                            {
                                MessageBox.Show("指定されたファイル ( " + System.IO.Path.GetFileName(fileName) + " ) が見つかりません。" + Environment.NewLine + "ファイル名を確認してください。", COM_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                return;
                            }

                            // For example, with the sheet in C:\work\ and the choice
                            // C:\work\data\a.xml, the cell stores "data\a.xml". A file on another
                            // drive cannot be made relative, so MakeRelativeUri returns the
                            // absolute form.
                            relativePath = GetRelativePath(absolutePath, fileName);

                            dgv_List.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = relativePath;
                        }
                        break;

                    case ItemDataType.R_LINK:
                        title = (string)dgv_List.Rows[e.RowIndex].Cells["項目"].Value + "を選択してください";
                        // Same flow as the XML link case, but the dialog filters PDF files first.
                        filter = "PDFファイル(*.pdf)|*.pdf|すべてのファイル(*.*)|*.*";
                        filterIndex = 1;
                        absolutePath = Path.GetDirectoryName(recSheetFile) + @"\";
                        path = (string)dgv_List.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
                        if (path != "")
                        {
                            fileName = GetAbsolutePath(absolutePath, path);
                        }
                        else
                        {
                            fileName = "";
                        }

                        if (SelFile(title, filter, filterIndex, ref fileName, false) == DialogResult.OK)
                        {
                            if (!File.Exists(fileName))
                            {
                                MessageBox.Show("指定されたファイル ( " + System.IO.Path.GetFileName(fileName) + " ) が見つかりません。" + Environment.NewLine + "ファイル名を確認してください。", COM_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                return;
                            }

                            relativePath = GetRelativePath(absolutePath, fileName);

                            dgv_List.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = relativePath;
                        }
                        break;

                    case ItemDataType.CHECK1:
                        // A value that is unknown or null gives index -1, which becomes 0 after
                        // adding one. So the sequence is ☐ → ☑ → － → ☐, and any other value resets
                        // to ☐.
                        int itemIndex = Array.IndexOf(COM_DATATYPE_CHECK1_ITEM, CnvObjctValueToString(dgv_List.Rows[e.RowIndex].Cells[e.ColumnIndex].Value));
                        dgv_List.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = COM_DATATYPE_CHECK1_ITEM[(itemIndex + 1) % COM_DATATYPE_CHECK1_ITEM.Length];
                        break;
                }
            }
        }

        /// <summary>
        /// Rejects a badly formed typed value by setting e.Cancel, which keeps the user in the cell
        /// until the value is fixed or cleared. Only cells the user has changed are checked, and
        /// the new row and row 0 are skipped.
        /// </summary>
        static public void Dgv_List_CellValidating(Object sender, DataGridViewCellValidatingEventArgs e, ClsComLib.ItemDataType? itemDataType = null)
        {
            DataGridView dgv_List = (DataGridView)sender;

            if (e.RowIndex == dgv_List.NewRowIndex || !dgv_List.IsCurrentCellDirty)
            {
                return;
            }

            if (e.RowIndex == 0)
            {
                return;
            }

            // FormattedValue is the text as typed, before Dgv_List_CellParsing has turned it into
            // the stored form.
            string value = CnvObjctValueToString(e.FormattedValue);

            if (itemDataType == null)
            {
                itemDataType = (ClsComLib.ItemDataType)dgv_List.Rows[e.RowIndex].Cells["データ型"].Value;
            }

            if (itemDataType != null)
            {
                switch (itemDataType)
                {
                    case ItemDataType.DATE:
                        if (value != "")
                        {
                            // Narrowing here only affects the check; the stored value is narrowed
                            // separately in Dgv_List_CellParsing.
                            value = Strings.StrConv(value, VbStrConv.Narrow, 0);

                            if (!DateTime.TryParse(value, out _))
                            {
                                MessageBox.Show("日付又は日時を入力してください。" + Environment.NewLine + Environment.NewLine + "日付 : yyyy/MM/dd形式" + Environment.NewLine + "日時 : yyyy/MM/dd HH:mm:ss形式", COM_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                e.Cancel = true;
                                return;
                            }
                        }
                        break;

                    case ItemDataType.INT:
                        if (value != "")
                        {
                            value = Strings.StrConv(value, VbStrConv.Narrow, 0);

                            if (!int.TryParse(value, out _))
                            {
                                MessageBox.Show("整数の値を入力してください。", COM_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                e.Cancel = true;
                                return;
                            }
                        }
                        break;

                    case ItemDataType.FLOAT:
                        if (value != "")
                        {
                            value = Strings.StrConv(value, VbStrConv.Narrow, 0);

                            if (!float.TryParse(value, out _))
                            {
                                MessageBox.Show("浮動小数点数(単精度)の値を入力してください。", COM_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                e.Cancel = true;
                                return;
                            }
                        }
                        break;
                        
                    case ItemDataType.DOUBLE:
                        if (value != "")
                        {
                            value = Strings.StrConv(value, VbStrConv.Narrow, 0);

                            if (!double.TryParse(value, out _))
                            {
                                MessageBox.Show("浮動小数点数(倍精度)の値を入力してください。", COM_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                e.Cancel = true;
                                return;
                            }
                        }
                        break;

                    case ItemDataType.U_LINK:
                        if (value != "")
                        {
                            value = Strings.StrConv(value, VbStrConv.Narrow, 0);

                            if (!Regex.IsMatch(value, @"\As?https?://[-_.!~*'()a-zA-Z0-9;/?:@&=+$,%#]+\z"))
                            {
                                MessageBox.Show("URLを入力してください。", COM_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                e.Cancel = true;
                            }
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Normalizes accepted typed text into the stored string form and sets ParsingApplied so
        /// the grid uses e.Value as given. If parsing fails, e.Value is left as typed; the same
        /// rules as Dgv_List_CellValidating decide what is accepted. The same skip rules as
        /// Dgv_List_CellValidating apply here.
        /// </summary>
        static public void Dgv_List_CellParsing(Object sender, DataGridViewCellParsingEventArgs e, ClsComLib.ItemDataType? itemDataType = null)
        {
            DataGridView dgv_List = (DataGridView)sender;

            if (e.RowIndex == dgv_List.NewRowIndex || !dgv_List.IsCurrentCellDirty)
            {
                return;
            }

            if (e.RowIndex == 0)
            {
                return;
            }

            string value = CnvObjctValueToString(e.Value);

            if (itemDataType == null)
            {
                itemDataType = (ClsComLib.ItemDataType)dgv_List.Rows[e.RowIndex].Cells["データ型"].Value;
            }

            if (itemDataType != null)
            {
                switch (itemDataType)
                {
                    case ItemDataType.DATE:
                        if (value != "")
                        {
                            value = Strings.StrConv(value, VbStrConv.Narrow, 0);

                            if (DateTime.TryParse(value, out DateTime dt))
                            {
                                // Decides whether to keep the time part: a colon or a time-unit
                                // kanji in the input keeps "HH:mm:ss", and otherwise only
                                // "yyyy/MM/dd" is stored, dropping any time TryParse may have
                                // read.
                                if (value.IndexOf(":") >= 0 || value.IndexOf("時") >= 0 || value.IndexOf("分") >= 0 || value.IndexOf("秒") >= 0)
                                {
                                    e.Value = dt.ToString("yyyy/MM/dd HH:mm:ss");
                                }
                                else
                                {
                                    e.Value = dt.ToString("yyyy/MM/dd");
                                }
                                e.ParsingApplied = true;
                                return;
                            }
                        }
                        break;

                    case ItemDataType.INT:
                        if (value != "")
                        {
                            value = Strings.StrConv(value, VbStrConv.Narrow, 0);

                            if (int.TryParse(value, out int i))
                            {
                                // Stores grouped text, for example a full-width "１２３４" becomes
                                // "1234" and then "1,234". Since int.TryParse with default styles
                                // rejects a comma, re-entering that stored text later fails to
                                // parse.
                                e.Value = i.ToString("#,0");
                                e.ParsingApplied = true;
                                return;
                            }
                        }
                        break;

                    case ItemDataType.FLOAT:
                        if (value != "")
                        {
                            value = Strings.StrConv(value, VbStrConv.Narrow, 0);

                            if (float.TryParse(value, out float flt))
                            {
                                // float.ToString round-trips the value in the current culture's
                                // default format, so input such as "1.50" is stored as "1.5".
                                e.Value = flt.ToString();
                                e.ParsingApplied = true;
                                return;
                            }
                        }
                        break;

                    case ItemDataType.DOUBLE:
                        if (value != "")
                        {
                            value = Strings.StrConv(value, VbStrConv.Narrow, 0);

                            if (double.TryParse(value, out double dbl))
                            {
                                e.Value = dbl.ToString();
                                e.ParsingApplied = true;
                                return;
                            }
                        }
                        break;

                    case ItemDataType.U_LINK:
                        if (value != "")
                        {
                            value = Strings.StrConv(value, VbStrConv.Narrow, 0);
                            // Only the narrowed text is written back; ParsingApplied is not set,
                            // so the grid still applies its own conversion to e.Value.
                            e.Value = value;
                        }
                        break;

                }
            }
        }

        /// <summary>
        /// Lets Delete clear the current cell when it is editable or is a link cell. Link cells are
        /// read-only, so this is the only way to empty them without the file dialog. Row 0 and an
        /// empty selection are ignored.
        /// </summary>
        static public void Dgv_List_KeyDown(Object sender, KeyEventArgs e, ClsComLib.ItemDataType itemDataType)
        {
            DataGridView dgv_List = (DataGridView)sender;

            if (dgv_List.CurrentCell == null)
            {
                return;
            }

            if (dgv_List.CurrentCell.RowIndex < 1)
            {
                return;
            }

            if (!dgv_List.CurrentCell.ReadOnly || itemDataType == ItemDataType.D_LINK || itemDataType == ItemDataType.R_LINK || itemDataType == ItemDataType.STRING_OR_D_LINK)
            {
                if (e.KeyCode == Keys.Delete)
                {
                    dgv_List.CurrentCell.Value = "";
                }
            }
        }

        /// <summary>
        /// ファイル選択ダイアログからファイルを選択する
        /// </summary>
        /// <param name="title">OpenFileDialogのダイアログタイトル</param>
        /// <param name="filter">OpenFileDialogのフィルタ</param>
        /// <param name="filterIndex">OpenFileDialogのフィルタのインデックス</param>
        /// <param name="fileName">OpenFileDialogのファイル名(初期値にもする)</param>
        /// <returns>ファイル選択ダイアログで選択した結果</returns>
        static public DialogResult SelFile(string title, string filter, int filterIndex, ref string fileName, bool checkFileExists = true)
        {
            // ofd is disposed in the finally block on every path: success, cancel, or the
            // exception that is caught.
            OpenFileDialog ofd = new OpenFileDialog();

            try
            {
                ofd.Title = title;
                if (filter != "")
                {
                    ofd.Filter = filter;
                    ofd.FilterIndex = filterIndex;
                }

                // Both the starting folder and the file name are taken from the current value, so
                // the dialog opens where the existing file sits. Path.GetFullPath can throw on an
                // invalid or overlong path, which leads to the catch below.
                if (fileName != "")
                {
                    ofd.InitialDirectory = Path.GetDirectoryName(Path.GetFullPath(fileName));
                    ofd.FileName = Path.GetFileName(fileName);
                }

                ofd.CheckFileExists = checkFileExists;

                DialogResult retVal = ofd.ShowDialog();
                // fileName is replaced only on OK, so a cancelled dialog leaves the caller's value
                // untouched.
                if (retVal == DialogResult.OK)
                {
                    fileName = ofd.FileName;
                }

                return retVal;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + Environment.NewLine + Environment.NewLine
                              + "【補足】" + Environment.NewLine
                              + "指定されたファイルのパス、またはファイル名が長すぎる可能性があります。", COM_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);

                // Any failure is reported as Cancel, so callers see it the same way as the user
                // cancelling.
                return DialogResult.Cancel;
            }
            finally
            {
                ofd.Dispose();
            }
        }
        
        /// <summary>
        /// 相対パスを取得します
        /// </summary>
        /// <param name="uri1"></param>
        /// <param name="uri2"></param>
        /// <returns></returns>
        static public string GetRelativePath(string uri1, string uri2)
        {
            // uri1 must be a folder ending in a separator for the result to be relative to that
            // folder. Literal '%' characters are first escaped to "%25" so that Uri does not read
            // file-name text such as "%20" as an escape. UnescapeDataString then restores spaces
            // and other escaped characters, and '/' is switched back to the platform separator.
            try
            {
                string replaced_uri1 = uri1.Replace("%", "%25");
                string replaced_uri2 = uri2.Replace("%", "%25");
                Uri u1 = new Uri(replaced_uri1);
                Uri u2 = new Uri(replaced_uri2);

                return Uri.UnescapeDataString(u1.MakeRelativeUri(u2).ToString()).Replace('/', Path.DirectorySeparatorChar)
                       .Replace("%25", "%");
            }
            catch (Exception ex)
            {
                // On any failure (for example a non-absolute uri1), the error is shown and "" is
                // returned, which callers store in the cell.
                MessageBox.Show(ex.Message, COM_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return "";
            }
        }

        /// <summary>
        /// 絶対パスを取得します
        /// </summary>
        /// <param name="uri1"></param>
        /// <param name="uri2"></param>
        /// <returns></returns>
        static public string GetAbsolutePath(string uri1, string uri2)
        {
            // Resolves uri2 against the folder uri1; for example "C:\work\" + "..\a.pdf" gives
            // "C:\a.pdf". If uri2 is already absolute, it is returned as a local path. The '%'
            // escaping mirrors GetRelativePath so the two stay inverse, and any "%25" left in
            // LocalPath is turned back into '%'.
            try
            {
                string replaced_uri1 = uri1.Replace("%", "%25");
                string replaced_uri2 = uri2.Replace("%", "%25");
                Uri u = new Uri(new Uri(replaced_uri1), replaced_uri2);

                return u.LocalPath.Replace("%25", "%");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, COM_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return "";
            }
        }

        /// <summary>
        /// Returns whatever text the native routine writes into the buffer for this GUID.
        /// </summary>
        static public string GuidToString64(Guid guid)
        {
            // The builder starts with a run of spaces so it already has capacity when passed to
            // the native call, which writes into that buffer.
            StringBuilder sb = new StringBuilder("                        ");

            getString64FromGuid(ref guid, sb);

            return sb.ToString();
        }
        #endregion
    }
}
