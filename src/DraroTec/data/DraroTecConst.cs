/*
 * Supplies the display strings for the search tool's grids, menus, tabs and option labels in
 * English or Japanese, plus fixed keys and codes that do not vary by language. Each localized
 * property compares Lang, which is not declared here and is reached through the base class, with
 * "English" on every read. Changing Lang therefore takes effect on the next access, and any other
 * value, including "english" in lower case, yields the Japanese text. The nested static classes
 * group the strings by where they are used.
 */
namespace info.valdarix.DraroTec.data
{
	using System;
	using info.valdarix.Common.data;
	
	public class DraroTecConst : GarlariaConst
	{
		/// <summary>
		/// Holds no instance state; every member is static or nested, so the constructor has
		/// nothing to set up.
		/// </summary>
		public DraroTecConst()
		{
		}
		
		/// <summary>
		/// Column header texts for the result grid. NO and CONTENTS_NO return the same string in
		/// either language, so only the remaining headers actually change with Lang.
		/// </summary>
		public static class RESULT_GRID_COL_NAME
		{
			/// <summary>
			/// The English text is 'edit', not the 'Select' key that RESULT_NAME.SELECT uses, so
			/// this header cannot stand in for that key.
			/// </summary>
			public static string SELECT
			{
				get
				{
					if (Lang == "English") {
						return "edit";
					} else {
						return "編集";
					}
				}
			}
			
			/// <summary>
			/// Both branches give 'No.', which differs from RESULT_NAME.NO ('No') by its trailing
			/// period.
			/// </summary>
			public static string NO
			{
				get
				{
					if (Lang == "English") {
						return "No.";
					} else {
						return "No.";
					}
				}
			}
			
			public static string PATH_NAME
			{
				get
				{
					if (Lang == "English") {
						return "PathName";
					} else {
						return "パス名";
					}
				}
			}
			
			public static string FILE_NAME
			{
				get
				{
					if (Lang == "English") {
						return "FileName";
					} else {
						return "ファイル名";
					}
				}
			}
			
			public static string SHEET_NAME
			{
				get
				{
					if (Lang == "English") {
						return "SheetName";
					} else {
						return "シート名";
					}
				}
			}
			
			public static string CELL
			{
				get
				{
					if (Lang == "English") {
						return "Cell";
					} else {
						return "セル";
					}
				}
			}
			
			public static string SHAPE
			{
				get
				{
					if (Lang == "English") {
						return "Shape";
					} else {
						return "シェイプ";
					}
				}
			}
			
			/// <summary>
			/// Identical in both languages and equal to RESULT_NAME.CONTENTS_NO.
			/// </summary>
			public static string CONTENTS_NO
			{
				get
				{
					if (Lang == "English") {
						return "ContentsNo";
					} else {
						return "ContentsNo";
					}
				}
			}
			
			/// <summary>
			/// The English VALUE and EDIT_VALUE texts equal the RESULT_NAME keys of the same names;
			/// the Japanese ones do not.
			/// </summary>
			public static string VALUE
			{
				get
				{
					if (Lang == "English") {
						return "Value";
					} else {
						return "値";
					}
				}
			}
			
			public static string EDIT_VALUE
			{
				get
				{
					if (Lang == "English") {
						return "EditValue";
					} else {
						return "編集値";
					}
				}
			}
		}
		
		/// <summary>
		/// Menu, tab, label and button texts. Some entries repeat strings held elsewhere: CELL
		/// matches RESULT_GRID_COL_NAME.CELL, CHK_SHEET_NAME matches its SHEET_NAME, and
		/// TEXTBOX_SHAPE matches SEARCH_TARGET.STR_SHAPE, so editing one copy leaves the others
		/// unchanged.
		/// </summary>
		public static class TEXT
		{
			public static string MENU_NEW_CONDITION
			{
				get
				{
					if (Lang == "English") {
						return "Search";
					} else {
						return "検索";
					}
				}
			}
			
			/// <summary>
			/// Product names stay the same in both languages; the PowerPoint entry below differs
			/// because it adds the word for search.
			/// </summary>
			public static string MENU_EXCEL_SEARCH
			{
				get
				{
					if (Lang == "English") {
						return "Excel";
					} else {
						return "Excel";
					}
				}
			}
			
			public static string MENU_WORD_SEARCH
			{
				get
				{
					if (Lang == "English") {
						return "Word";
					} else {
						return "Word";
					}
				}
			}
			
			public static string MENU_POWERPOINT_SEARCH
			{
				get
				{
					if (Lang == "English") {
						return "PowerPoint Search";
					} else {
						return "PowerPoint検索";
					}
				}
			}
			
			public static string SEARCH_CONDITION
			{
				get
				{
					if (Lang == "English") {
						return "Condition";
					} else {
						return "検索条件";
					}
				}
			}
			
			public static string RESULT
			{
				get
				{
					if (Lang == "English") {
						return "Result";
					} else {
						return "検索結果";
					}
				}
			}
			
			public static string SEARCH_STRING
			{
				get
				{
					if (Lang == "English") {
						return "Search string";
					} else {
						return "検索する文字列";
					}
				}
			}
			
			public static string SEARCH_FILE
			{
				get
				{
					if (Lang == "English") {
						return "Search file";
					} else {
						return "検索するファイル";
					}
				}
			}
			
			public static string SEARCH_FOLDER
			{
				get
				{
					if (Lang == "English") {
						return "Search folder";
					} else {
						return "検索するフォルダ";
					}
				}
			}
			
			public static string SEARCH_OPTION
			{
				get
				{
					if (Lang == "English") {
						return "Search option";
					} else {
						return "検索オプション";
					}
				}
			}
			
			public static string REGULAR_EXP
			{
				get
				{
					if (Lang == "English") {
						return "Regular expression";
					} else {
						return "正規表現";
					}
				}
			}
			
			public static string DISTINCT_UC_LC
			{
				get
				{
					if (Lang == "English") {
						return "Distinction(UCase / LCase)";
					} else {
						return "大文字・小文字の区別";
					}
				}
			}
			
			public static string CELL_MATCH
			{
				get
				{
					if (Lang == "English") {
						return "Cell (text) is full match.";
					} else {
						return "セル（テキスト）が完全一致";
					}
				}
			}
			
			public static string TEXT_DATA
			{
				get
				{
					if (Lang == "English") {
						return "Text Data (Low Speed)";
					} else {
						return "テキストでデータ取得（低速）";
					}
				}
			}
			
			public static string GET_FONT
			{
				get
				{
					if (Lang == "English") {
						return "Get Color・Strikethrough";
					} else {
						return "文字色・取消線を取得";
					}
				}
			}
			
			/// <summary>
			/// The English text begins with a space and the Japanese one with a full-width
			/// parenthesis, so either reads as a trailing note when placed after other text.
			/// </summary>
			public static string LBL_GET_FONT2
			{
				get
				{
					if (Lang == "English") {
						return " (Low Speed / Not Update)";
					} else {
						return "（低速・更新不可）";
					}
				}
			}
			
			public static string SEARCH_SUBFOLDER
			{
				get
				{
					if (Lang == "English") {
						return "Search subfolder, too";
					} else {
						return "サブフォルダも検索";
					}
				}
			}
			
			public static string TARGET_SEARCH
			{
				get
				{
					if (Lang == "English") {
						return "Targeted search";
					} else {
						return "検索対象";
					}
				}
			}
			
			public static string CHK_SHEET_NAME
			{
				get
				{
					if (Lang == "English") {
						return "SheetName";
					} else {
						return "シート名";
					}
				}
			}
			
			public static string CELL
			{
				get
				{
					if (Lang == "English") {
						return "Cell";
					} else {
						return "セル";
					}
				}
			}
			
			public static string RD_TEXT
			{
				get
				{
					if (Lang == "English") {
						return "Text";
					} else {
						return "テキスト";
					}
				}
			}
			
			public static string TEXTBOX_SHAPE
			{
				get
				{
					if (Lang == "English") {
						return "TextBox・Shape";
					} else {
						return "テキストボックス・図形";
					}
				}
			}
			
			public static string SEARCH
			{
				get
				{
					if (Lang == "English") {
						return "Search";
					} else {
						return "検索";
					}
				}
			}
			
			public static string STRING
			{
				get
				{
					if (Lang == "English") {
						return "String";
					} else {
						return "文字列";
					}
				}
			}
			
			public static string NUMBER
			{
				get
				{
					if (Lang == "English") {
						return "Number";
					} else {
						return "数値";
					}
				}
			}
			
			public static string DATE
			{
				get
				{
					if (Lang == "English") {
						return "Date";
					} else {
						return "日付";
					}
				}
			}
			
			/// <summary>
			/// Date and time unit labels: English gives abbreviations ending in a period, Japanese
			/// a single character each.
			/// </summary>
			public static string YEAR
			{
				get
				{
					if (Lang == "English") {
						return "yr.";
					} else {
						return "年";
					}
				}
			}
			
			public static string MONTH
			{
				get
				{
					if (Lang == "English") {
						return "mo.";
					} else {
						return "月";
					}
				}
			}
			
			public static string DAY
			{
				get
				{
					if (Lang == "English") {
						return "d.";
					} else {
						return "日";
					}
				}
			}
			
			public static string HOUR
			{
				get
				{
					if (Lang == "English") {
						return "h.";
					} else {
						return "時";
					}
				}
			}
			
			public static string MIN
			{
				get
				{
					if (Lang == "English") {
						return "min.";
					} else {
						return "分";
					}
				}
			}
			
			public static string SEC
			{
				get
				{
					if (Lang == "English") {
						return "s.";
					} else {
						return "秒";
					}
				}
			}
			
			public static string EDIT_VIEW
			{
				get
				{
					if (Lang == "English") {
						return "Edit View";
					} else {
						return "編集用View";
					}
				}
			}
			
			public static string REPLACE_ALL
			{
				get
				{
					if (Lang == "English") {
						return "Replace all";
					} else {
						return "一括置換";
					}
				}
			}
			
			public static string BTN_OUTPUT_EXCEL
			{
				get
				{
					if (Lang == "English") {
						return "OutputExcel";
					} else {
						return "Excel出力";
					}
				}
			}
			
			public static string CHANGED_STRING
			{
				get
				{
					if (Lang == "English") {
						return "Changed string";
					} else {
						return "置換後の文字列";
					}
				}
			}
			
			/// <summary>
			/// The English text starts with a space, so placed after a number it reads '12 cnt.',
			/// while the Japanese reads '12件' with no space.
			/// </summary>
			public static string COUNT
			{
				get
				{
					if (Lang == "English") {
						return " cnt.";
					} else {
						return "件";
					}
				}
			}
			
			public static string TAB_EXCEL_SEARCH
			{
				get
				{
					if (Lang == "English") {
						return "Search(Excel)";
					} else {
						return "検索(Excel)";
					}
				}
			}
			
			public static string TAB_WORD_SEARCH
			{
				get
				{
					if (Lang == "English") {
						return "Search(Word)";
					} else {
						return "検索(Word)";
					}
				}
			}
			
			public static string TAB_EXCEL_RESULT
			{
				get
				{
					if (Lang == "English") {
						return "Result(Excel)";
					} else {
						return "結果(Excel)";
					}
				}
			}
			
			public static string TAB_WORD_RESULT
			{
				get
				{
					if (Lang == "English") {
						return "Result(Word)";
					} else {
						return "結果(Word)";
					}
				}
			}
			
			public static string EXCEL_CMP_TOOL
			{
				get
				{
					if (Lang == "English") {
						return "Excel Compare Tool";
					} else {
						return "Excel比較ツール";
					}
				}
			}
			
			/// <summary>
			/// Plain static fields rather than Lang-dependent properties or constants, so they are
			/// the same in every language and can be reassigned at run time. Each holds
			/// semicolon-separated wildcard patterns; '*.xls;*.xlsx' matches both Excel extensions.
			/// </summary>
			public static string DEFAULT_EXT_EXCEL = "*.xls;*.xlsx";
			
			public static string DEFAULT_EXT_WORD = "*.doc;*.docx";
			
		}
		
		/// <summary>
		/// Numeric codes 1 to 4 for what a search covers, each paired with an STR_ label below. As
		/// const values they are copied into calling code at compile time, so changing a number
		/// requires rebuilding its users.
		/// </summary>
		public static class SEARCH_TARGET
		{
			public const int SHEET_NAME = 1;
			
			public const int CELL = 2;
			
			public const int TEXT = 3;
			
			public const int SHAPE = 4;
			
			public static string STR_SHEET_NAME
			{
				get
				{
					if (Lang == "English") {
						return "SheetName";
					} else {
						return "シート名";
					}
				}
			}
			
			public static string STR_CELL
			{
				get
				{
					if (Lang == "English") {
						return "Cell";
					} else {
						return "セル";
					}
				}
			}
			
			public static string STR_TEXT
			{
				get
				{
					if (Lang == "English") {
						return "Text";
					} else {
						return "テキスト";
					}
				}
			}
			
			/// <summary>
			/// Same texts as TEXT.TEXTBOX_SHAPE, kept separately.
			/// </summary>
			public static string STR_SHAPE
			{
				get
				{
					if (Lang == "English") {
						return "TextBox・Shape";
					} else {
						return "テキストボックス・図形";
					}
				}
			}
		}
		
		/// <summary>
		/// Fixed keys that stay the same whatever Lang is, unlike the RESULT_GRID_COL_NAME headers.
		/// FULL_FILE_NAME, CELL_X, CELL_Y, SHAPE_IDX and FONT_TEXT have no header text in
		/// RESULT_GRID_COL_NAME.
		/// </summary>
		public static class RESULT_NAME
		{
			public const string SELECT = "Select";
			
			public const string NO = "No";
			
			public const string PATH_NAME = "PathName";
			
			public const string FILE_NAME = "FileName";
			
			public const string FULL_FILE_NAME = "FullFileName";
			
			public const string SHEET_NAME = "SheetName";
			
			public const string CELL = "Cell";
			
			public const string CONTENTS_NO = "ContentsNo";
			
			public const string CELL_X = "Cell_X";
			
			public const string CELL_Y = "Cell_Y";
			
			public const string VALUE = "Value";
			
			public const string EDIT_VALUE = "EditValue";
			
			public const string SHAPE = "Shape";
			
			public const string SHAPE_IDX = "ShapeIdx";
			
			public const string FONT_TEXT = "FontText";
			
		}
		
		/// <summary>
		/// Fixed type names that do not depend on Lang. STRING, DATE and NUMBER equal the English
		/// TEXT labels of the same names, while ERROR has no label in this class.
		/// </summary>
		public static class SEARCH_TYPE
		{
			public const string STRING = "String";
			
			public const string DATE = "Date";
			
			public const string NUMBER = "Number";
			
			public const string ERROR = "Error";
		}
	}
}
