/*
 * Holds the fixed layout tables that say where headings and values sit on the editing and output
 * worksheets, and the small types those tables are built from. For each configuration type,
 * ClsAttribInfo keeps a header anchor and a data anchor as ClsPos row and column pairs, plus
 * column lists as ClsItemDef arrays that carry a heading text, a visibility flag and a width.
 * ClsPos marks one cell. ClsNestedPos adds the cell of a parent heading and sets HasParent, so a
 * grouped heading can be told apart from a top-level one. ClsConfInfoData is a mutable record for
 * one configuration entry; it names its sheets and carries its loaded definition and values as
 * untyped objects. The tables are static readonly, which fixes the array references only, so array
 * elements and the settable ClsPos properties of these shared instances can still be changed at
 * run time.
 */
using System.Windows.Forms;

namespace ZENVATRA
{
	/*==========================================================================
	 * クラス名　：ClsAttribInfo
	 * 概　　要　：属性情報取得管理クラス定義
	 * 作　成　日：2013/09/24
	 * 更　新　日：
	 * ========================================================================*/
	public partial class ClsAttribInfo
	{
		/*==========================================================================
		 * クラス名　：ClsAttribInfo
		 * 概　　要　：属性情報取得管理クラス
		 * 作　成　日：2013/09/24
		 * 更　新　日：
		 * ========================================================================*/

		// 設定情報シートデータ位置情報の定義
		private static readonly ClsPos CONFINFO_ST_HEADER_POS      = new ClsPos( 3, 1);
		/// <summary>
		/// The data anchor sits one row below the header anchor at (3,1), so this sheet reads as a
		/// heading row followed by data rows in the same columns.
		/// </summary>
		private static readonly ClsPos CONFINFO_ST_DATA_POS        = new ClsPos( 4, 1);

		// 編集用シート 設定情報（企画編集用様式 設定情報）データ項目定義
		public static readonly ClsItemDef[] INDEF_ST1_CONFTYPE1_2_ITEM1 =  new ClsItemDef[]
		{
			new ClsItemDef("Conf_ID"),
			new ClsItemDef("設定情報"),
            new ClsItemDef("階層1"),
            new ClsItemDef("階層2"),
            new ClsItemDef("シートタイトル")
		};

		// 編集用シート 属性項目定義
		private static readonly ClsPos INDEF_ST1_CONFTYPE1_2_HEADER1_POS  = new ClsPos(1,11);
		/// <summary>
		/// Unlike most pairs in this class, header (1,11) and data (1,12) share a row and differ by
		/// one column, so this block's heading and values run side by side rather than stacked.
		/// </summary>
		private static readonly ClsPos INDEF_ST1_CONFTYPE1_2_DATA1_POS    = new ClsPos(1,12);

		/// <summary>
		/// Only the first three columns pass true for Visible and a width (120, 260, 80); the other
		/// seven keep the constructor defaults, hidden with width 0.
		/// </summary>
		public static readonly ClsItemDef[] INDEF_ST1_CONFTYPE1_2_ITEM2 = new ClsItemDef[]
		{
			new ClsItemDef("作業カテゴリ", true, 120),
			new ClsItemDef("項目", true, 260),
			new ClsItemDef("Item_ID", true, 80),
			new ClsItemDef("基本事項、測定事項"),
			new ClsItemDef("解析過程に係る情報"),
			new ClsItemDef("品質を説明する情報"),
			new ClsItemDef("属性付与対象"),
			new ClsItemDef("データ型"),
			new ClsItemDef("参照先"),
			new ClsItemDef("入力区分")
        };


		// 編集用シート 出力スキーマ定義
		private static readonly ClsPos INDEF_ST1_CONFTYPE1_2_HEADER2_POS      = new ClsPos( 4, 2);
		/// <summary>
		/// Data starts at row 6, two rows below the header at row 4, which leaves one row between
		/// the heading and the first value.
		/// </summary>
		private static readonly ClsPos INDEF_ST1_CONFTYPE1_2_DATA2_POS        = new ClsPos( 6, 2);

		// 出力用シート 設定情報（企画編集用様式 属性名）項目定義
		public static readonly ClsItemDef[] OUTTMP_ST_CONFTYPE1_ITEM = new ClsItemDef[]
		{
		    new ClsItemDef("項目", true),
		    new ClsItemDef("Item_ID", true),
		    new ClsItemDef("設定値", true)
		};

		// 出力用シート 設定情報（企画編集用様式 設定情報）位置情報定義
		private static readonly ClsPos OUTTMP_ST_CONFTYPE1_HEADER_POS = new ClsPos(1, 1);
		/// <summary>
		/// The heading is at row 1 and values start directly beneath it at row 2; the CONFTYPE2
		/// output pair below uses the same two anchors.
		/// </summary>
		private static readonly ClsPos OUTTMP_ST_CONFTYPE1_DATA_POS   = new ClsPos(2, 1);


		// 出力用シート 設定情報（企画編集用様式 属性名）項目定義
		public static readonly ClsItemDef[] OUTTMP_ST_CONFTYPE2_ITEM = new ClsItemDef[]
		{
            new ClsItemDef("作業カテゴリ", true),
            new ClsItemDef("項目", true),
            new ClsItemDef("Item_ID", true),
            new ClsItemDef("設定値", true)
        };
        // 出力用シート 設定情報（企画編集用様式 属性名）位置情報定義
        private static readonly ClsPos OUTTMP_ST_CONFTYPE2_HEADER_POS = new ClsPos(1, 1);
		/// <summary>
		/// Same anchors as the CONFTYPE1 output pair; the two layouts differ only in the leading
		/// 作業カテゴリ column, which gives four visible columns instead of three.
		/// </summary>
		private static readonly ClsPos OUTTMP_ST_CONFTYPE2_DATA_POS = new ClsPos(2, 1);


		// 編集用シート 類型の定義（品質自動評価分類定義）定義
		private static readonly ClsPos INDEF_ST1_CONFTYPE3_HEADER1_POS = new ClsPos(1, 1);
		/// <summary>
		/// Header (1,1) and data (1,2) form a side-by-side pair, like the attribute block above.
		/// </summary>
		private static readonly ClsPos INDEF_ST1_CONFTYPE3_DATA1_POS   = new ClsPos(1, 2);

		/// <summary>
		/// Twelve columns, all hidden with width 0. The empty names at indexes 0, 2 and 4 take the
		/// places where the older array below has its number columns, so indexes 0 to 6 of both
		/// arrays line up one for one, each ending at 設定値.
		/// </summary>
		public static readonly ClsItemDef[] INDEF_ST1_CONFTYPE3_ITEM2 = new ClsItemDef[]
		{
			new ClsItemDef(""),
			new ClsItemDef("対象地質"),
			new ClsItemDef(""),
			new ClsItemDef("調査基準1"),
			new ClsItemDef(""),
			new ClsItemDef("調査基準2"),
            new ClsItemDef("設定値"),
			new ClsItemDef("A"),
			new ClsItemDef("B"),
			new ClsItemDef("C"),
			new ClsItemDef("D"),
			new ClsItemDef("基準定義")
        };

        /// <summary>
        /// Seven columns. It matches the first seven of the array above but lacks the A to D and
        /// 基準定義 columns that follow index 6 there.
        /// </summary>
        public static readonly ClsItemDef[] INDEF_ST1_CONFTYPE3_OLDITEM2 = new ClsItemDef[]
        {
            new ClsItemDef("対象地質No"),
            new ClsItemDef("対象地質"),
            new ClsItemDef("調査基準1No"),
            new ClsItemDef("調査基準1"),
            new ClsItemDef("調査基準2No"),
            new ClsItemDef("調査基準2"),
            new ClsItemDef("設定値")
        };

		// 編集用シート 出力品質自動評価分類コード定義
		private static readonly ClsPos INDEF_ST1_CONFTYPE3_HEADER2_POS = new ClsPos(2, 1);
		/// <summary>
		/// The heading is in row 2 and data starts in row 3, both in column 1.
		/// </summary>
		private static readonly ClsPos INDEF_ST1_CONFTYPE3_DATA2_POS   = new ClsPos(3, 1);


		// 編集用シート 品質自動評価で用いられる用語定義　追加　2013/10/9
		private static readonly ClsPos INDEF_ST2_CONFTYPE3_HEADER1_POS = new ClsPos(1, 1);
		/// <summary>
		/// Heading at row 1 and values from row 2, both in column 1.
		/// </summary>
		private static readonly ClsPos INDEF_ST2_CONFTYPE3_DATA1_POS = new ClsPos(2, 1);

		/// <summary>
		/// A single column with the constructor defaults, hidden and width 0.
		/// </summary>
		public static readonly ClsItemDef[] INDEF_ST2_CONFTYPE3_ITEM2 = new ClsItemDef[]
		{
			new ClsItemDef("品質の目安の補足コメント"),
		};

		// 編集用シート 品質自動評価で用いられる用語定義　定義
		private static readonly ClsPos INDEF_ST2_CONFTYPE3_HEADER2_POS = new ClsPos(1, 5);
		/// <summary>
		/// Same one-row gap as the pair above, but anchored in column 5 instead of column 1.
		/// </summary>
		private static readonly ClsPos INDEF_ST2_CONFTYPE3_DATA2_POS   = new ClsPos(2, 5);


		// 編集用シート 品質自動評価分類定義　定義
		private static readonly ClsPos INDEF_ST1_CONFTYPE4_HEADER1_POS = new ClsPos(1, 1);
		/// <summary>
		/// Header and data share row 1 and sit one column apart, at columns 1 and 2.
		/// </summary>
		private static readonly ClsPos INDEF_ST1_CONFTYPE4_DATA1_POS   = new ClsPos(1, 2);

		// 編集用シート 品質自動評価品質の目安定義　定義
		private static readonly ClsPos INDEF_ST1_CONFTYPE4_HEADER2_POS = new ClsPos(1, 4);
		/// <summary>
		/// Header (1,4) and data (1,5) again share a row and sit one column apart.
		/// </summary>
		private static readonly ClsPos INDEF_ST1_CONFTYPE4_DATA2_POS   = new ClsPos(1, 5);

		/// <summary>
		/// Five visible-or-hidden columns: 項目3 at index 3 is the only one left hidden with width 0,
		/// while index 1 is visible with width 120 but has an empty heading.
		/// </summary>
		public static readonly ClsItemDef[] INDEF_ST1_CONFTYPE4_ITEM3 = new ClsItemDef[]
		{
			new ClsItemDef("項目1", true, 100),
			new ClsItemDef("", true, 120),
			new ClsItemDef("項目2", true, 350),
			new ClsItemDef("項目3"),
			new ClsItemDef("項目4", true, 350)
		};

		// 編集用シート 品質自動評価品質の目安定義　定義
		private static readonly ClsPos INDEF_ST1_CONFTYPE4_HEADER3_POS = new ClsPos(2, 1);
		/// <summary>
		/// The heading is at row 2 and data starts at row 3, both in column 1.
		/// </summary>
		private static readonly ClsPos INDEF_ST1_CONFTYPE4_DATA3_POS   = new ClsPos(3, 1);

		/// <summary>
		/// Two columns, both hidden with width 0.
		/// </summary>
		public static readonly ClsItemDef[] INDEF_ST2_CONFTYPE4_ITEM = new ClsItemDef[]
		{
			new ClsItemDef("項目"),
			new ClsItemDef("タイトル")
		};
		// 編集用シート 出力品質自動評価品質の目安コメント定義
		private static readonly ClsPos INDEF_ST2_CONFTYPE4_HEADER_POS = new ClsPos(1, 1);
		/// <summary>
		/// Heading at (1,1) and values from (2,1).
		/// </summary>
		private static readonly ClsPos INDEF_ST2_CONFTYPE4_DATA_POS   = new ClsPos(2, 1);


		/// <summary>
		/// Nineteen labels: ID, the circled numbers 1 to 17, and No. The header position array
		/// below also has nineteen entries, so the two can be read index by index, pairing ID with
		/// (2,2) and No with (62,24).
		/// </summary>
		private static readonly string[] INDEF_ST1_CONFTYPE5_ITEM = new string[]
        {
            "ID", "①", "②", "③", "④", "⑤", "⑥", "⑦", "⑧", "⑨", "⑩", "⑪", "⑫", "⑬", "⑭", "⑮", "⑯", "⑰","No"
        };

		// 編集用シート 評価基準の定義（テンプレート定義）定義
		private static readonly ClsPos[] INDEF_ST1_CONFTYPE5_HEADER_POS = new ClsPos[]
		{
		     new ClsPos(2, 2),
		     new ClsPos(4, 2),
		     new ClsPos(5, 2),
		     new ClsPos(6, 2),
		     new ClsPos(4, 16),
		     new ClsPos(5, 16),
		     new ClsPos(6, 16),
		     new ClsPos(8, 2),
		     new ClsPos(37, 2),
		     new ClsPos(38, 2),
		     new ClsPos(39, 2),
		     new ClsPos(40, 2),
		     new ClsPos(41, 2),
		     new ClsPos(37, 16),
		     new ClsPos(39, 16),
		     new ClsPos(40, 16),
		     new ClsPos(41, 16),
		     new ClsPos(43, 2),
                     new ClsPos(62, 24)
		};

		// 編集用シート 出力品質自動評価基準定義
		private static readonly ClsPos INDEF_ST1_CONFTYPE5_DATA_POS    = new ClsPos( 2, 4);

		/// <summary>
		/// Each value anchor in this group shares its row with a header anchor and sits further
		/// right: header (4,2) pairs with value (4,5), (5,2) with (5,5), and (6,2) with (6,5).
		/// </summary>
		private static readonly ClsPos INDEF_ST1_CONFTYPE5_DATA1_POS    = new ClsPos( 4, 5);
		private static readonly ClsPos INDEF_ST1_CONFTYPE5_DATA2_POS    = new ClsPos( 5, 5);
		private static readonly ClsPos INDEF_ST1_CONFTYPE5_DATA3_POS    = new ClsPos( 6, 5);
		/// <summary>
		/// The right-hand group uses header column 16 and value column 21, and its rows 4 to 6
		/// mirror the left-hand group.
		/// </summary>
		private static readonly ClsPos INDEF_ST1_CONFTYPE5_DATA4_POS    = new ClsPos( 4,21);
		/// <summary>
		/// Row 5 on the right carries two value cells, at columns 21 and 27, against the single
		/// header at (5,16).
		/// </summary>
		private static readonly ClsPos INDEF_ST1_CONFTYPE5_DATA5_1_POS  = new ClsPos( 5,21);
		private static readonly ClsPos INDEF_ST1_CONFTYPE5_DATA5_2_POS  = new ClsPos( 5,27);
		private static readonly ClsPos INDEF_ST1_CONFTYPE5_DATA6_POS    = new ClsPos( 6,21);
		/// <summary>
		/// The value for the heading at (8,2) starts two rows lower and one column right, at
		/// (10,3), rather than on the heading's own row.
		/// </summary>
		private static readonly ClsPos INDEF_ST1_CONFTYPE5_DATA7_POS    = new ClsPos(10, 3);
		/// <summary>
		/// Rows 37 to 41 repeat the side-by-side pattern, with values at column 7 against headers
		/// at column 2.
		/// </summary>
		private static readonly ClsPos INDEF_ST1_CONFTYPE5_DATA8_POS    = new ClsPos(37, 7);
		private static readonly ClsPos INDEF_ST1_CONFTYPE5_DATA9_POS    = new ClsPos(38, 7);
		private static readonly ClsPos INDEF_ST1_CONFTYPE5_DATA10_POS   = new ClsPos(39, 7);
		/// <summary>
		/// Row 40 has two value cells, at columns 8 and 11, both to the right of the column 7 used
		/// by its neighbours on rows 37 to 39 and 41.
		/// </summary>
		private static readonly ClsPos INDEF_ST1_CONFTYPE5_DATA11_1_POS = new ClsPos(40, 8);
		private static readonly ClsPos INDEF_ST1_CONFTYPE5_DATA11_2_POS = new ClsPos(40,11);
		private static readonly ClsPos INDEF_ST1_CONFTYPE5_DATA12_POS   = new ClsPos(41, 7);
		/// <summary>
		/// Row 37 on the right has three value cells, at columns 21, 24 and 27, for the header at
		/// (37,16).
		/// </summary>
		private static readonly ClsPos INDEF_ST1_CONFTYPE5_DATA13_1_POS = new ClsPos(37,21);
		private static readonly ClsPos INDEF_ST1_CONFTYPE5_DATA13_2_POS = new ClsPos(37,24);
        private static readonly ClsPos INDEF_ST1_CONFTYPE5_DATA13_3_POS = new ClsPos(37,27);

        /// <summary>
        /// Same row as DATA13_3_POS but one column further left, at (37,26) against (37,27).
        /// </summary>
        private static readonly ClsPos INDEF_ST1_CONFTYPE5_DATA13_3_POS_OLD = new ClsPos(37, 26);
		/// <summary>
		/// Row 38 holds two value cells, at columns 21 and 25, though the header list has no
		/// right-hand entry on row 38.
		/// </summary>
		private static readonly ClsPos INDEF_ST1_CONFTYPE5_DATA13_4_POS = new ClsPos(38,21);
        private static readonly ClsPos INDEF_ST1_CONFTYPE5_DATA13_5_POS = new ClsPos(38,25);
        /// <summary>
        /// Row 39 carries values at columns 21 and 26 against the header at (39,16).
        /// </summary>
        private static readonly ClsPos INDEF_ST1_CONFTYPE5_DATA14_1_POS = new ClsPos(39,21);
		private static readonly ClsPos INDEF_ST1_CONFTYPE5_DATA14_2_POS = new ClsPos(39,26);
		private static readonly ClsPos INDEF_ST1_CONFTYPE5_DATA15_POS   = new ClsPos(40,21);
		private static readonly ClsPos INDEF_ST1_CONFTYPE5_DATA16_POS   = new ClsPos(41,21);
        /// <summary>
        /// Sits one row below its header at (43,2), in the same column, rather than beside it.
        /// </summary>
        private static readonly ClsPos INDEF_ST1_CONFTYPE5_DATA17_POS = new ClsPos(44, 2); // 追加　2013/10/8
        /// <summary>
        /// Two columns right of the last header anchor at (62,24), on the same row.
        /// </summary>
        private static readonly ClsPos INDEF_ST1_CONFTYPE5_DATA18_POS = new ClsPos(62, 26);


		/// <summary>
		/// Two visible columns: No with width 35 and 解説 with width 380.
		/// </summary>
		public static readonly ClsItemDef[] INDEF_ST2_CONFTYPE5_ITEM = new ClsItemDef[]
{
	new ClsItemDef("No",true,35),
    new ClsItemDef("解説",true,380)
};
		// 編集用シート 出力品質自動評価評価基準コメント定義
		private static readonly ClsPos INDEF_ST2_CONFTYPE5_HEADER_POS = new ClsPos(1, 1);
		/// <summary>
		/// Heading at (1,1) and values from (2,1).
		/// </summary>
		private static readonly ClsPos INDEF_ST2_CONFTYPE5_DATA_POS   = new ClsPos(2, 1);



        // 編集用シート 定義情報（検査処理定義）定義
        public static readonly ClsItemDef[] INDEF_ST1_CONFTYPE6_ITEM = new ClsItemDef[]
        {
            new ClsItemDef("Item_ID", true, 80),
            new ClsItemDef("項目", true, 260),
            new ClsItemDef("データ型"),
            new ClsItemDef("入力区分"),
            new ClsItemDef("解説", true, 330),
            new ClsItemDef("備考", true, 260)
        };

		// 編集用シート 出力検査処理定義定義
		private static readonly ClsPos INDEF_ST1_CONFTYPE6_HEADER_POS = new ClsPos(1, 1);
		/// <summary>
		/// Heading at row 1 and values from row 2. In the six-column list above, データ型 and 入力区分 keep
		/// the hidden defaults, and the other four are visible with widths.
		/// </summary>
		private static readonly ClsPos INDEF_ST1_CONFTYPE6_DATA_POS   = new ClsPos(2, 1);



		// 出力用シート 定義情報（入力データ（検査処理用）共通定義シート）項目定義
		public static readonly ClsItemDef[] OUTTMP_ST_CONFTYPE6_ITEM1 = new ClsItemDef[]
		{
			new ClsItemDef("共通ID")
		};

		// 出力用シート 定義情報（入力データ（検査処理用）共通定義シート）位置情報定義
		private static readonly ClsPos OUTTMP_ST_CONFTYPE6_HEADER1_POS = new ClsPos(1, 1);
		/// <summary>
		/// Header (1,1) and data (1,2) share row 1 and sit side by side.
		/// </summary>
		private static readonly ClsPos OUTTMP_ST_CONFTYPE6_DATA1_POS   = new ClsPos(1, 2);

		// 出力用シート 定義情報（入力データ（検査処理用）共通名称シート）項目定義
		public static readonly ClsItemDef[] OUTTMP_ST_CONFTYPE6_ITEM2 = new ClsItemDef[]
		{
			new ClsItemDef("名称")
		};

		// 出力用シート 定義情報（入力データ（検査処理用）共通名称シート）位置情報定義
		private static readonly ClsPos OUTTMP_ST_CONFTYPE6_HEADER2_POS = new ClsPos(1, 4);
		/// <summary>
		/// Same side-by-side layout as the pair above, moved to columns 4 and 5 of row 1.
		/// </summary>
		private static readonly ClsPos OUTTMP_ST_CONFTYPE6_DATA2_POS   = new ClsPos(1, 5);

		// 出力用シート 定義情報（入力データ（検査処理用）個別定義シート）項目定義
		public static readonly ClsItemDef[] OUTTMP_ST_CONFTYPE6_ITEM3 = new ClsItemDef[]
		{
			new ClsItemDef("Item_ID", true),
			new ClsItemDef("項目", true),
			new ClsItemDef("設定値", true),
			new ClsItemDef(""),
			new ClsItemDef("解説", true),
			new ClsItemDef("備考", true)
		};

		// 出力用シート 定義情報（入力データ（検査処理用）個別定義シート）位置情報定義
		private static readonly ClsPos OUTTMP_ST_CONFTYPE6_HEADER3_POS = new ClsPos(2, 1);
		/// <summary>
		/// The heading is at row 2 and data from row 3. The six-column list above has an unnamed
		/// column at index 3, between 設定値 and 解説, that is left hidden with width 0.
		/// </summary>
		private static readonly ClsPos OUTTMP_ST_CONFTYPE6_DATA3_POS   = new ClsPos(3, 1);


		// 編集用シート 検査処理定義定義
		private static readonly ClsPos INDEF_ST1_CONFTYPE7_HEADER1_POS = new ClsPos( 1, 1);
		/// <summary>
		/// Header and data share row 1, at columns 1 and 2.
		/// </summary>
		private static readonly ClsPos INDEF_ST1_CONFTYPE7_DATA1_POS   = new ClsPos( 1, 2);
		/// <summary>
		/// First of two heading rows over the same eight columns. 項目3 at index 3 sits over the
		/// sub-headings 項目3_1 to 項目3_4 that the next array places at indexes 3 to 6. Every column
		/// here is visible with its own width, from 30 to 350.
		/// </summary>
		public static readonly ClsItemDef[] INDEF_ST1_CONFTYPE7_ITEM2_1 = new ClsItemDef[]
		{
			new ClsItemDef("項目1", true, 30),
			new ClsItemDef("", true, 220),
			new ClsItemDef("項目2", true, 330),
			new ClsItemDef("項目3", true, 70),
			new ClsItemDef("", true, 350),
			new ClsItemDef("", true, 110),
			new ClsItemDef("", true, 160),
			new ClsItemDef("項目4", true, 350)
		};

		/// <summary>
		/// Second heading row, matching the first array index for index. Each entry is hidden with
		/// width 0, so only the first array carries visibility and widths.
		/// </summary>
		public static readonly ClsItemDef[] INDEF_ST1_CONFTYPE7_ITEM2_2 = new ClsItemDef[]
		{
			new ClsItemDef(""),
			new ClsItemDef(""),
			new ClsItemDef(""),
			new ClsItemDef("項目3_1"),
			new ClsItemDef("項目3_2"),
			new ClsItemDef("項目3_3"),
			new ClsItemDef("項目3_4"),
			new ClsItemDef("")
		};

		// 編集用シート 出力品質自動評価評価基準定義
		private static readonly ClsPos INDEF_ST1_CONFTYPE7_HEADER2_1_POS = new ClsPos(2, 1);
		/// <summary>
		/// The second heading row sits directly below the first, at row 3.
		/// </summary>
		private static readonly ClsPos INDEF_ST1_CONFTYPE7_HEADER2_2_POS = new ClsPos(3, 1);
		/// <summary>
		/// Data begins at row 5, two rows below the second heading row.
		/// </summary>
		private static readonly ClsPos INDEF_ST1_CONFTYPE7_DATA2_POS     = new ClsPos(5, 1);

		/// <summary>
		/// Four columns, all hidden with width 0.
		/// </summary>
		public static readonly ClsItemDef[] INDEF_ST1_CONFTYPE7_ITEM3 = new ClsItemDef[]
		{
			new ClsItemDef("項目5"),
			new ClsItemDef("項目6"),
			new ClsItemDef("項目7"),
			new ClsItemDef("項目8")
		};

		// 編集用シート 品質自動評価評価基準　定義
		private static readonly ClsPos INDEF_ST1_CONFTYPE7_HEADER3_POS = new ClsPos(0, 4);
		/// <summary>
		/// Both anchors use row 0, while every other anchor in this class starts at row 1 or below;
		/// data is one column right of the header.
		/// </summary>
		private static readonly ClsPos INDEF_ST1_CONFTYPE7_DATA3_POS   = new ClsPos(0, 5);


		// 編集用シート 評価基準コメント定義
		public static readonly ClsItemDef[] INDEF_ST2_CONFTYPE7_ITEM = new ClsItemDef[]
{
	new ClsItemDef("項目"),
    new ClsItemDef("タイトル")
};
		// 編集用シート 出力品質自動評価評価基準コメント定義
		private static readonly ClsPos INDEF_ST2_CONFTYPE7_HEADER_POS = new ClsPos(1, 1);
		/// <summary>
		/// Heading at (1,1) and values from (2,1).
		/// </summary>
		private static readonly ClsPos INDEF_ST2_CONFTYPE7_DATA_POS   = new ClsPos(2, 1);


		// 編集用シート 評価基準の定義（品質自動評価分類定義２）定義
		private static readonly ClsPos INDEF_ST1_CONFTYPE8_HEADER1_POS = new ClsPos(1, 1);
		/// <summary>
		/// The two arrays that follow each hold 24 anchors for rows 3 and 5 to 27, with row 4
		/// skipped. Each data anchor sits in column 3 on its header's row. Grouped headings are
		/// ClsNestedPos in column 2 that point back to their group's first row in column 1; for
		/// example, rows 14 to 19 all name (14,1) as parent, and rows 20 to 27 name (20,1).
		/// </summary>
		private static readonly ClsPos INDEF_ST1_CONFTYPE8_DATA1_POS   = new ClsPos(1, 2);


		// 編集用シート 評価基準の定義（品質自動評価分類定義２）定義
		private static readonly ClsPos[] INDEF_ST1_CONFTYPE8_HEADER_POS = new ClsPos[]
		{
		     new ClsPos(3, 1),
		     new ClsPos(5, 1),
		     new ClsPos(6, 1),
		     new ClsNestedPos(7, 2, 7 ,1),
		     new ClsNestedPos(8, 2, 7 ,1),
		     new ClsNestedPos(9, 2, 9, 1),
		     new ClsNestedPos(10,2, 9, 1),
		     new ClsPos(11, 1),
		     new ClsPos(12, 1),
		     new ClsPos(13, 1),
		     new ClsNestedPos(14, 2, 14, 1),
		     new ClsNestedPos(15, 2, 14, 1),
		     new ClsNestedPos(16, 2, 14, 1),
		     new ClsNestedPos(17, 2, 14, 1),
		     new ClsNestedPos(18, 2, 14, 1),
		     new ClsNestedPos(19, 2, 14, 1),
		     new ClsNestedPos(20, 2, 20, 1),
		     new ClsNestedPos(21, 2, 20, 1),
		     new ClsNestedPos(22, 2, 20, 1),
		     new ClsNestedPos(23, 2, 20, 1),
		     new ClsNestedPos(24, 2, 20, 1),
		     new ClsNestedPos(25, 2, 20, 1),
		     new ClsNestedPos(26, 2, 20, 1),
		     new ClsNestedPos(27, 2, 20, 1)
		};
		// 編集用シート 評価基準の定義（テンプレート定義）定義
		public static readonly ClsPos[] INDEF_ST1_CONFTYPE8_DATA_POS = new ClsPos[]
		{
		     new ClsPos(3, 3),
		     new ClsPos(5, 3),
		     new ClsPos(6, 3),
		     new ClsPos(7, 3),
		     new ClsPos(8, 3),
		     new ClsPos(9, 3),
		     new ClsPos(10, 3),
		     new ClsPos(11, 3),
		     new ClsPos(12, 3),
		     new ClsPos(13, 3),
		     new ClsPos(14, 3),
		     new ClsPos(15, 3),
		     new ClsPos(16, 3),
		     new ClsPos(17, 3),
		     new ClsPos(18, 3),
		     new ClsPos(19, 3),
		     new ClsPos(20, 3),
		     new ClsPos(21, 3),
		     new ClsPos(22, 3),
		     new ClsPos(23, 3),
		     new ClsPos(24, 3),
		     new ClsPos(25, 3),
		     new ClsPos(26, 3),
		     new ClsPos(27, 3)
		};

	}

	/*==========================================================================
	 * クラス名　：ClsItemDef
	 * 概　　要　：シート項目情報クラス
	 * 作　成　日：2013/09/24
	 * 更　新　日：
	 * ========================================================================*/
	public class ClsItemDef
	{
		/*==========================================================================
		* クラス名　：ClsItemDef
		* 概　　要　：シート項目情報クラス
		* 作　成　日：2013/09/24
		* 更　新　日：
		* ========================================================================*/
		private string itemName;
		/// <summary>
		/// Set only through the constructor; false unless the caller passes true.
		/// </summary>
		private bool visible;
		/// <summary>
		/// Set only through the constructor; 0 unless the caller passes a width.
		/// </summary>
		private int width;

		public string ItemName
		{
			get
			{
				return itemName;
			}
		}

		public bool Visible
		{
			get
			{
				return visible;
			}
		}

		public int Width
		{
			get
			{
				return width;
			}
		}

		/// <summary>
		/// Only the name is required. A column built from a name alone is hidden with width 0,
		/// which is why many arrays in this file pass only the heading text.
		/// </summary>
		public ClsItemDef(string setItemName, bool setVisible = false, int setWidth = 0)
		{
			// コンストラクタ
			itemName = setItemName;
			visible  = setVisible;
			width    = setWidth;
		}
	}

	/*==========================================================================
	 * クラス名　：ClsConfInfoData
	 * 概　　要　：設定情報データクラス
	 * 作　成　日：2013/09/24
	 * 更　新　日：
	 * ========================================================================*/
	public class ClsConfInfoData
	{
		/*==========================================================================
		// * クラス名　：ClsConfInfoData
		// * 概　　要　：設定情報データクラス
		// * 作　成　日：2013/09/24
		// * 更　新　日：
		// * ========================================================================*/
		private string confId;				// 設定情報ID
		private string confInfo;			// 設定情報
		private string explanation;			// 解説
		private ClsComLib.ConfType confType; // 設定情報タイプ

		private string inDefSheet1;			// 入力用定義シート名１
		private string inDefSheet2;			// 入力用定義シート名２
		private string outTmpSheet;			// 出力用データ格納シート名
		/// <summary>
		/// Left out of the constructor, so it starts as null, not as an empty string like the other
		/// sheet names.
		/// </summary>
		private string recSheetId;          // レコードシートID

		/// <summary>
		/// Typed as object, so readers must cast to whatever definition class was stored; it is
		/// null until assigned.
		/// </summary>
		private object inDefObj;			// 入力用定義情報データ
		/// <summary>
		/// Also typed as object and null until assigned, so callers must check and cast before use.
		/// </summary>
		private object confValueObj;		// 設定値データ

		public string ConfId
		{
			get
			{
				//  設定情報IDプロパティ
				return confId;
			}
			set
			{
				confId = value;
			}
		}

		public string ConfInfo
		{
			get
			{
				// 設定情報プロパティ
				return confInfo;
			}
			set
			{
				confInfo = value;
			}

		}

		public string Explanation
		{
			get
			{
				// 解説プロパティ
				return explanation;
			}
			set
			{
				explanation = value;
			}
		}

		public ClsComLib.ConfType ConfType
		{
			get
			{
				// 設定情報タイププロパティ
				return confType;
			}
			set
			{
				confType = value;
			}
		}

		public string InDefSheet1
		{
			get
			{
				// 入力用定義シート名１プロパティ
				return inDefSheet1;
			}
			set
			{
				inDefSheet1 = value;
			}
		}

		public string InDefSheet2
		{
			get
			{
				// 入力用定義シート名２プロパティ
				return inDefSheet2;
			}
			set
			{
				inDefSheet2 = value;
			}
		}

		public string OutTmpSheet
		{
			get
			{
				// 出力用データ格納シート名プロパティ
				return outTmpSheet;
			}
			set
			{
				outTmpSheet = value;
			}
		}

        public string RecSheetId
        {
            get
            {
                // レコードシートIDプロパティ
                return recSheetId;
            }
            set
            {
                recSheetId = value;
            }
        }

		public object InDefObj
		{
			get
			{
				// 入力用定義情報データプロパティ
				return inDefObj;
			}
			set
			{
				inDefObj = value;
			}
		}

		public object ConfValueObj
		{
			get
			{
				// 設定値データプロパティ
				return confValueObj;
			}
			set
			{
				confValueObj = value;
			}
		}

		/// <summary>
		/// Each string field except recSheetId starts empty and confType starts at ConfType.None,
		/// so callers can test those strings against "" without a null check.
		/// </summary>
		public ClsConfInfoData()
		{
			// コンストラクタ
			confId         = "";							// 空文字
			confInfo       = "";							// 空文字
			explanation    = "";							// 空文字
			confType       = ClsComLib.ConfType.None;   // タイプ判定不可
			inDefSheet1    = "";							// 空文字
			inDefSheet2    = "";							// 空文字
			outTmpSheet    = "";							// 空文字
			inDefObj       = null;						// null
			confValueObj   = null;						// null
        }
	}

    /*==========================================================================
	 * クラス名　：ClsPos
	 * 概　　要　：位置情報クラス
	 * 作　成　日：2013/11/29
	 * 更　新　日：
	 * ========================================================================*/
    public class ClsPos
    {
        /*==========================================================================
         * クラス名　：ClsPos
         * 概　　要　：位置情報クラス
         * 作　成　日：2013/11/29
         * 更　新　日：
         * ========================================================================*/
        protected int row;     //  x軸
        protected int col;     //  y軸
        /// <summary>
        /// Protected so that ClsNestedPos can set it; the public setter below also lets any caller
        /// change it on a plain ClsPos.
        /// </summary>
        protected bool has_parent; // 親情報の有無

        public int Row
        {
            get
            {
                return row;
            }
            set
            {
                row = value;
            }
        }	

        public int Col
        {
            get
            {
                return col;
            }
            set
            {
                col = value;
            }
        }

        public bool HasParent
        {
            get
            {
                return has_parent;
            }
            set
            {
                has_parent = value;
            }
        }

        /// <summary>
        /// Gives the cell (0,0) with HasParent false.
        /// </summary>
        public ClsPos()
        {
            // コンストラクタ
            row = 0;
            col = 0;
            has_parent = false;
        }

        /// <summary>
        /// The parameters share the field names, so this. is needed to assign the fields instead of
        /// the parameters.
        /// </summary>
        public ClsPos(int row, int col)
        {
            this.row = row;
            this.col = col;
            // A plain position never has a parent; only ClsNestedPos turns the flag on.
            has_parent = false;
        }
    }

    /*==========================================================================
	 * クラス名　：ClsNestedPos
	 * 概　　要　：ネスト化された位置情報クラス
	 * 作　成　日：2013/11/30
	 * 更　新　日：
	 * ========================================================================*/
    public class ClsNestedPos : ClsPos
    {
        /// <summary>
        /// Row and column of the parent heading cell, as opposed to the position's own cell held in
        /// the base class.
        /// </summary>
        protected int parent_row;     //  x軸
        protected int parent_col;     //  y軸

        public int ParentRow
        {
            get
            {
                return parent_row;
            }
            set
            {
                parent_row = value;
            }
        }

        public int ParentCol
        {
            get
            {
                return parent_col;
            }
            set
            {
                parent_col = value;
            }
        }

        /// <summary>
        /// base() leaves has_parent false, so a ClsNestedPos built this way reports HasParent as
        /// false and a parent cell of (0,0).
        /// </summary>
        public ClsNestedPos() : base()
        {
            // コンストラクタ
            parent_row = 0;
            parent_col = 0;
        }

        /// <summary>
        /// For example, ClsNestedPos(8, 2, 7, 1) gives Row 8, Col 2, ParentRow 7, ParentCol 1 and
        /// HasParent true.
        /// </summary>
        public ClsNestedPos(int row, int col, int prow, int pcol) : base (row, col)
        {
            // コンストラクタ  

            parent_row = prow;
            parent_col = pcol;
            // Set after the base constructor has run, which cleared it, so this assignment is what
            // marks the position as nested.
            has_parent = true;
        }
    }
}
