/*
 * Supplies user-facing strings in Japanese or English, chosen at read time from the one shared
 * static field Lang. LANG names the language values, STR_BOOL holds text forms of booleans,
 * MESSAGE holds numbered notice (I) and error (E) texts, and COMMON_TEXT holds captions,
 * file-dialog filters and a start page address. Each text property's getter compares Lang with
 * LANG.ENG on every read, so no initialisation order is needed and a change to Lang shows up in
 * the next read. Any value other than exactly LANG.ENG, including null, yields the Japanese text.
 */
using System;
using System.Linq;

namespace info.valdarix.Common.data
{
    /// <summary>
    /// All members are static or const, so callers reach them through the type name and its nested
    /// classes, for example GarlariaConst.MESSAGE.I0001, never through an instance.
    /// </summary>
    public class GarlariaConst
    {
        //標準言語を日本とする
        public static string Lang = LANG.JPN;
        /// <summary>
        /// These are the values meant for the Lang field above. Getters compare with the string ==
        /// operator, which is an ordinal, case-sensitive value comparison, so "english" or "ENG" is
        /// not equal to ENG and selects the Japanese text.
        /// </summary>
        public static class LANG
        {
            /// <summary>
            /// Lang starts with this value. Every getter tests only for ENG, so the exact text of
            /// JPN never decides a branch, and any non-ENG value behaves just like it.
            /// </summary>
            public const string JPN = "Japanese";
            /// <summary>
            /// This is the single value that switches the getters to English. Because it is const,
            /// its text is copied into any assembly compiled against it, so changing it means
            /// rebuilding those assemblies too.
            /// </summary>
            public const string ENG = "English";
        }
        /// <summary>
        /// These fixed texts do not depend on Lang. They equal what bool.ToString() returns for
        /// true and false, so they can be compared directly with that output.
        /// </summary>
        public static class STR_BOOL
        {
            public const string TRUE = "True";
            public const string FALSE = "False";
        }
        public static class MESSAGE
        {
            public static string I0001
            {
                get
                {
                    // The test runs again on each read, so text fetched earlier keeps its old
                    // language while the next read follows the current Lang. For example, after
                    // Lang = LANG.ENG this returns the English sentence, and after Lang = LANG.JPN
                    // or Lang = null it returns the Japanese one.
                    if (Lang == LANG.ENG)
                    {
                        return "The file is read.";
                    }
                    else // default is JPN
                    {
                        return "ファイル読込中です・・・。";
                    }
                }
            }
            /// <summary>
            /// Together with I0001 and I0003, this covers the three stages of reading a file: in
            /// progress, cancelled and completed.
            /// </summary>
            public static string I0002
            {
                get
                {
                    if (Lang == LANG.ENG)
                    {
                        return "File reading was canceled.";
                    }
                    else // default is JPN
                    {
                        return "ファイル読込がキャンセルされました。";
                    }
                }
            }
            public static string I0003
            {
                get
                {
                    if (Lang == LANG.ENG)
                    {
                        return "File reading was completed.";
                    }
                    else // default is JPN
                    {
                        return "ファイル読込が完了しました。";
                    }
                }
            }
            /// <summary>
            /// This needs one format argument. For example, string.Format(I0004, "1") with Lang at
            /// ENG gives "Please choose the 1 Excel file."; in the Japanese text the argument comes
            /// first, before the words for Excel file.
            /// </summary>
            public static string I0004
            {
                get
                {
                    if (Lang == LANG.ENG)
                    {
                        return "Please choose the {0} Excel file.";
                    }
                    else // default is JPN
                    {
                        return "{0}のエクセルファイルを選択してください。";
                    }
                }
            }
            public static string I0005
            {
                get
                {
                    if (Lang == LANG.ENG)
                    {
                        return "Please specify a folder.";
                    }
                    else // default is JPN
                    {
                        return "フォルダを指定してください。";
                    }
                }
            }
            public static string I0006
            {
                get
                {
                    if (Lang == LANG.ENG)
                    {
                        return "There is no candidate for updating.";
                    }
                    else // default is JPN
                    {
                        return "更新対象がありません。";
                    }
                }
            }
            /// <summary>
            /// I0007, I0008 and I0014 share the same English sentence. Only their Japanese texts
            /// differ, naming cells, shapes and no specific target in turn for items whose edit
            /// checkbox is ON.
            /// </summary>
            public static string I0007
            {
                get
                {
                    if (Lang == LANG.ENG)
                    {
                        return "The checked information is changed.";
                    }
                    else // default is JPN
                    {
                        return "編集のチェックボックスが「ON」となっているセルの情報を変更します。";
                    }
                }
            }
            public static string I0008
            {
                get
                {
                    if (Lang == LANG.ENG)
                    {
                        return "The checked information is changed.";
                    }
                    else // default is JPN
                    {
                        return "編集のチェックボックスが「ON」となっているシェイプの情報を変更します。";
                    }
                }
            }
            /// <summary>
            /// The leading newline puts this question on its own line when it is concatenated after
            /// another message, so I0007 + I0009 reads as two lines.
            /// </summary>
            public static string I0009
            {
                get
                {
                    if (Lang == LANG.ENG)
                    {
                        return "\nMay I update an Excel file? ";
                    }
                    else // default is JPN
                    {
                        return "\n実際のExcelファイルを更新しても良いですか？";
                    }
                }
            }
            /// <summary>
            /// This also starts with a newline so it can be appended as a trailing note. The
            /// Japanese text warns that updating a grouped shape removes every grouping on that
            /// sheet.
            /// </summary>
            public static string I0010
            {
                get
                {
                    if (Lang == LANG.ENG)
                    {
                        return "\n※）All grouping is canceled.";
                    }
                    else // default is JPN
                    {
                        return "\n※注）グループ化されているシェイプを更新する際に、そのシートのグループ化は全て解除されます。";
                    }
                }
            }
            /// <summary>
            /// Unlike the texts just before it, this is a short phrase with no leading newline and
            /// no placeholder.
            /// </summary>
            public static string I0011
            {
                get
                {
                    if (Lang == LANG.ENG)
                    {
                        return "The check of updating";
                    }
                    else // default is JPN
                    {
                        return "更新の確認";
                    }
                }
            }
            public static string I0012
            {
                get
                {
                    if (Lang == LANG.ENG)
                    {
                        return "Updating was completed.";
                    }
                    else // default is JPN
                    {
                        return "更新が完了しました。";
                    }
                }
            }
            public static string I0013
            {
                get
                {
                    if (Lang == LANG.ENG)
                    {
                        return "Updating was canceled.";
                    }
                    else // default is JPN
                    {
                        return "更新がキャンセルされました。";
                    }
                }
            }
            public static string I0014
            {
                get
                {
                    if (Lang == LANG.ENG)
                    {
                        return "The checked information is changed.";
                    }
                    else // default is JPN
                    {
                        return "編集のチェックボックスが「ON」となっている情報を変更します。";
                    }
                }
            }
            /// <summary>
            /// This is the document counterpart of I0009: its Japanese text refers to a Word file,
            /// while its English text is word for word that of I0009.
            /// </summary>
            public static string I0015
            {
                get
                {
                    if (Lang == LANG.ENG)
                    {
                        return "\nMay I update an Excel file? ";
                    }
                    else // default is JPN
                    {
                        return "\n実際のWordファイルを更新しても良いですか？";
                    }
                }
            }
            /// <summary>
            /// This is the counterpart of I0010. Its Japanese note speaks of the document instead
            /// of the sheet, and its English text equals I0010's.
            /// </summary>
            public static string I0016
            {
                get
                {
                    if (Lang == LANG.ENG)
                    {
                        return "\n※）All grouping is canceled.";
                    }
                    else // default is JPN
                    {
                        return "\n※注）グループ化されているシェイプを更新する際に、そのドキュメントのグループ化は全て解除されます。";
                    }
                }
            }
            /// <summary>
            /// The English text is a short title while the Japanese text is a full sentence, and
            /// the same holds for I0018.
            /// </summary>
            public static string I0017
            {
                get
                {
                    if (Lang == LANG.ENG)
                    {
                        return "Search File";
                    }
                    else // default is JPN
                    {
                        return "ファイルを検索します。";
                    }
                }
            }
            public static string I0018
            {
                get
                {
                    if (Lang == LANG.ENG)
                    {
                        return "Update File";
                    }
                    else // default is JPN
                    {
                        return "ファイルを更新します。";
                    }
                }
            }
            /// <summary>
            /// This takes three format arguments in order: the item's name, its present value and
            /// the value to write. For example, string.Format(I0019, "A1", "x", "y") with ENG ends
            /// with the lines "[x]" and "[y]", each value in square brackets on its own line after
            /// a label line.
            /// </summary>
            public static string I0019
            {
                get
                {
                    if (Lang == LANG.ENG)
                    {
                        return "The value of {0} has been changed from the time of search.\nMay I update?\nThe present value=\n[{1}]\nThe value to update=\n[{2}]";
                    }
                    else // default is JPN
                    {
                        return "検索時より、{0}の値が変更されています。\n更新しても良いですか？\n現在の値=\n[{1}]\n更新する値=\n[{2}]";
                    }
                }
            }
            /// <summary>
            /// The text tells the user the change applies from the next start. The getters here
            /// read Lang each time, so how soon a screen changes depends on when it fetches its
            /// text again.
            /// </summary>
            public static string I0020
            {
                get
                {
                    if (Lang == LANG.ENG)
                    {
                        return "Language is changed from a start-up next time.";
                    }
                    else // default is JPN
                    {
                        return "次回起動時より、言語設定が反映されます。";
                    }
                }
            }

            /// <summary>
            /// A statement and a question are joined by \n inside one string, and there are no
            /// placeholders, so the value can be shown as it is.
            /// </summary>
            public static string I0021
            {
                get
                {
                    if (Lang == LANG.ENG)
                    {
                        return "The target Excel file is opened and the background color of the cell of difference is edited.\nMay I edit?";
                    }
                    else // default is JPN
                    {
                        return "対象のExcelファイルを開いて、差分のセルの背景色を編集します。\n編集しても良いですか？";
                    }
                }
            }
            public static string I0022
            {
                get
                {
                    if (Lang == LANG.ENG)
                    {
                        return "May I cancel?";
                    }
                    else // default is JPN
                    {
                        return "キャンセルしても良いですか？";
                    }
                }
            }
            public static string I0023
            {
                get
                {
                    if (Lang == LANG.ENG)
                    {
                        return "Confirm";
                    }
                    else // default is JPN
                    {
                        return "確認";
                    }
                }
            }
            /// <summary>
            /// This takes two format arguments, {0} the source folder and {1} the destination
            /// folder, each on its own line after the question. For example, string.Format(I0024,
            /// "C:\\a", "D:\\b") puts those two paths on lines two and three.
            /// </summary>
            public static string I0024
            {
                get
                {
                    if (Lang == LANG.ENG)
                    {
                        return "May I back up?\nBackupSrcDir:{0}\nBackupDestDir:{1}";
                    }
                    else // default is JPN
                    {
                        return "バックアップしても良いですか？\nバックアップ対象フォルダ：{0}\nバックアップ先フォルダ：{1}";
                    }
                }
            }
            /// <summary>
            /// I0025, I0026 and I0028 are generic notices with no placeholders. I0025 and I0028
            /// both report cancellation and differ only in wording; the Japanese I0025 has no
            /// closing full stop.
            /// </summary>
            public static string I0025
            {
                get
                {
                    if (Lang == LANG.ENG)
                    {
                        return "It canceled.";
                    }
                    else // default is JPN
                    {
                        return "キャンセルしました";
                    }
                }
            }
            public static string I0026
            {
                get
                {
                    if (Lang == LANG.ENG)
                    {
                        return "It completed.";
                    }
                    else // default is JPN
                    {
                        return "完了しました";
                    }
                }
            }
            /// <summary>
            /// This takes one count argument. For example, string.Format(I0027, 12) with ENG gives
            /// "BackupCount[12]".
            /// </summary>
            public static string I0027
            {
                get
                {
                    if (Lang == LANG.ENG)
                    {
                        return "BackupCount[{0}]";
                    }
                    else // default is JPN
                    {
                        return "バックアップ対象：[{0}]件";
                    }
                }
            }
            public static string I0028
            {
                get
                {
                    if (Lang == LANG.ENG)
                    {
                        return "It was canceled.";
                    }
                    else // default is JPN
                    {
                        return "キャンセルされました。";
                    }
                }
            }
            /// <summary>
            /// The file name inside the corner brackets is literal text, not a placeholder, so
            /// renaming that file means editing both strings here and those in E0033.
            /// </summary>
            public static string I0029
            {
                get
                {
                    if (Lang == LANG.ENG)
                    {
                        return "「FileInfoList.txt」 was created.";
                    }
                    else // default is JPN
                    {
                        return "「FileInfoList.txt」を作成しました。";
                    }
                }
            }
            /// <summary>
            /// This takes two counts, {0} for successes and {1} for failures. For example,
            /// string.Format(I0030, 5, 1) with ENG gives "It backed up [5] affairs.(※[1]
            /// failures)".
            /// </summary>
            public static string I0030
            {
                get
                {
                    if (Lang == LANG.ENG)
                    {
                        return "It backed up [{0}] affairs.(※[{1}] failures)";
                    }
                    else // default is JPN
                    {
                        return "[{0}]件バックアップしました。（※失敗[{1}]件）";
                    }
                }
            }
            /// <summary>
            /// This takes one count argument, like I0027 but for restoring.
            /// </summary>
            public static string I0031
            {
                get
                {
                    if (Lang == LANG.ENG)
                    {
                        return "Restoration: [{0}] affairs";
                    }
                    else // default is JPN
                    {
                        return "復元対象：[{0}]件";
                    }
                }
            }
            /// <summary>
            /// Two arguments sit in adjacent brackets at the end. The sentence does not say what
            /// each is, so the caller's argument order alone decides what appears where.
            /// </summary>
            public static string I0032
            {
                get
                {
                    if (Lang == LANG.ENG)
                    {
                        return "Since a restoring agency file did not exist, it was not able to restore.[{0}][{1}]";
                    }
                    else // default is JPN
                    {
                        return "復元元ファイルが存在しない為、復元できませんでした。[{0}][{1}]";
                    }
                }
            }
            /// <summary>
            /// This has the same layout as I0030. For example, string.Format(I0033, 7, 0) with ENG
            /// gives "[7] affairs reverted.(※[0] failures)".
            /// </summary>
            public static string I0033
            {
                get
                {
                    if (Lang == LANG.ENG)
                    {
                        return "[{0}] affairs reverted.(※[{1}] failures)";
                    }
                    else // default is JPN
                    {
                        return "[{0}]件復元しました。（※失敗[{1}]件）";
                    }
                }
            }
            /// <summary>
            /// This takes three arguments on separate lines: {0} the restore source, {1} the
            /// restore destination and {2} the restore folder. Unlike I0024 it needs three values,
            /// or string.Format throws.
            /// </summary>
            public static string I0034
            {
                get
                {
                    if (Lang == LANG.ENG)
                    {
                        return "May I restore?\nRestoreSrcDir:{0}\nRestoreDestDir:{1}\nRestoreDir:{2}";
                    }
                    else // default is JPN
                    {
                        return "復元しても良いですか？\n復元対象フォルダ：{0}\n復元先フォルダ：{1}\n復元フォルダ：{2}";
                    }
                }
            }
            /// <summary>
            /// Error texts follow. Several come in pairs for comparison file 1 and file 2, from
            /// E0005/E0006 through E0009/E0010.
            /// </summary>
            public static string E0001
            {
                get
                {
                    if (Lang == LANG.ENG)
                    {
                        return "The folder does not exist.";
                    }
                    else // default is JPN
                    {
                        return "検索フォルダが存在しません。";
                    }
                }
            }
            public static string E0002
            {
                get
                {
                    if (Lang == LANG.ENG)
                    {
                        return "Targeted search is not specified.";
                    }
                    else // default is JPN
                    {
                        return "検索対象が指定されていません。";
                    }
                }
            }
            /// <summary>
            /// E0002 and E0003 keep a missing search target apart from missing search conditions.
            /// </summary>
            public static string E0003
            {
                get
                {
                    if (Lang == LANG.ENG)
                    {
                        return "Search condition is not specified.";
                    }
                    else // default is JPN
                    {
                        return "検索条件が指定されていません。";
                    }
                }
            }
            public static string E0005
            {
                get
                {
                    if (Lang == LANG.ENG)
                    {
                        return "The comparison file 1 does not exist.";
                    }
                    else // default is JPN
                    {
                        return "比較ファイル１が存在しません。";
                    }
                }
            }
            public static string E0006
            {
                get
                {
                    if (Lang == LANG.ENG)
                    {
                        return "The comparison file 2 does not exist.";
                    }
                    else // default is JPN
                    {
                        return "比較ファイル２が存在しません。";
                    }
                }
            }
            public static string E0007
            {
                get
                {
                    if (Lang == LANG.ENG)
                    {
                        return "The sheet name of the comparison file 1 is not specified.";
                    }
                    else // default is JPN
                    {
                        return "比較ファイル１のシート名が指定されていません。";
                    }
                }
            }
            public static string E0008
            {
                get
                {
                    if (Lang == LANG.ENG)
                    {
                        return "The sheet name of the comparison file 2 is not specified.";
                    }
                    else // default is JPN
                    {
                        return "比較ファイル２のシート名が指定されていません。";
                    }
                }
            }
            public static string E0009
            {
                get
                {
                    if (Lang == LANG.ENG)
                    {
                        return "The sheet in which data does not exist in the comparison file 1 is chosen.";
                    }
                    else // default is JPN
                    {
                        return "比較ファイル１にデータが存在しないシートが選択されています。";
                    }
                }
            }
            public static string E0010
            {
                get
                {
                    if (Lang == LANG.ENG)
                    {
                        return "The sheet in which data does not exist in the comparison file 2 is chosen.";
                    }
                    else // default is JPN
                    {
                        return "比較ファイル２にデータが存在しないシートが選択されています。";
                    }
                }
            }
            /// <summary>
            /// E0011 to E0013 concern the sheet choice without naming which comparison file,
            /// whereas E0007 to E0010 name file 1 or file 2.
            /// </summary>
            public static string E0011
            {
                get
                {
                    if (Lang == LANG.ENG)
                    {
                        return "The sheet not existing is chosen.";
                    }
                    else // default is JPN
                    {
                        return "存在しないシートが選択されています。";
                    }
                }
            }
            public static string E0012
            {
                get
                {
                    if (Lang == LANG.ENG)
                    {
                        return "The sheet of a comparison file is not chosen.";
                    }
                    else // default is JPN
                    {
                        return "比較ファイルのシートが選択されていません。";
                    }
                }
            }
            public static string E0013
            {
                get
                {
                    if (Lang == LANG.ENG)
                    {
                        return "The data of the specified sheet does not exist.";
                    }
                    else // default is JPN
                    {
                        return "指定されたシートのデータが存在しません。";
                    }
                }
            }
            public static string E0014
            {
                get
                {
                    if (Lang == LANG.ENG)
                    {
                        return "The comparison file does not exist.";
                    }
                    else // default is JPN
                    {
                        return "比較ファイルが存在しません。";
                    }
                }
            }
            /// <summary>
            /// The Japanese text says another screen is already reading an Excel file, while the
            /// English text states only that two reads cannot run at once.
            /// </summary>
            public static string E0015
            {
                get
                {
                    if (Lang == LANG.ENG)
                    {
                        return "An Excel file cannot be read simultaneously.";
                    }
                    else // default is JPN
                    {
                        return "他の画面でExcelファイルを読込中の為、同時に読込できません。";
                    }
                }
            }
            /// <summary>
            /// E0016 to E0018 report a target file that is not specified or does not exist; E0018
            /// is the document counterpart of E0017.
            /// </summary>
            public static string E0016
            {
                get
                {
                    if (Lang == LANG.ENG)
                    {
                        return "The Excel file for comparison is not specified.";
                    }
                    else // default is JPN
                    {
                        return "比較対象のExcelファイルが指定されていません。";
                    }
                }
            }
            public static string E0017
            {
                get
                {
                    if (Lang == LANG.ENG)
                    {
                        return "The Excel file does not exist.";
                    }
                    else // default is JPN
                    {
                        return "対象のExcelファイルが存在しません。";
                    }
                }
            }
            public static string E0018
            {
                get
                {
                    if (Lang == LANG.ENG)
                    {
                        return "The Word file does not exist.";
                    }
                    else // default is JPN
                    {
                        return "対象のWordファイルが存在しません。";
                    }
                }
            }
            /// <summary>
            /// This is a bare title-like phrase without punctuation in both languages.
            /// </summary>
            public static string E0019
            {
                get
                {
                    if (Lang == LANG.ENG)
                    {
                        return "Exclusion error";
                    }
                    else // default is JPN
                    {
                        return "排他エラー";
                    }
                }
            }
            /// <summary>
            /// This takes one argument naming the setting whose value was invalid. For example,
            /// string.Format(E0020, "Lang") with ENG begins "Since the preset value of [Lang]".
            /// </summary>
            public static string E0020
            {
                get
                {
                    if (Lang == LANG.ENG)
                    {
                        return "Since the preset value of [{0}] was inaccurate, it was not able to read and do.";
                    }
                    else // default is JPN
                    {
                        return "[{0}]の設定値が不正の為、読み込みできませんでした。";
                    }
                }
            }
            /// <summary>
            /// E0021 and E0022 differ only in naming the left versus the right data.
            /// </summary>
            public static string E0021
            {
                get
                {
                    if (Lang == LANG.ENG)
                    {
                        return "Please set up data (left).";
                    }
                    else // default is JPN
                    {
                        return "データ（左）を設定してください。";
                    }
                }
            }
            public static string E0022
            {
                get
                {
                    if (Lang == LANG.ENG)
                    {
                        return "Please set up data (right).";
                    }
                    else // default is JPN
                    {
                        return "データ（右）を設定してください。";
                    }
                }
            }
            /// <summary>
            /// This takes one argument, shown in brackets after the sentence.
            /// </summary>
            public static string E0023
            {
                get
                {
                    if (Lang == LANG.ENG)
                    {
                        return "Data read and was not made.[{0}]";
                    }
                    else // default is JPN
                    {
                        return "データが読み込みできませんでした。[{0}]";
                    }
                }
            }
            /// <summary>
            /// E0024 to E0029 cover backup input: missing source, missing destination, nonexistent
            /// source, nonexistent destination, a destination under the source, and invalid
            /// characters in the backup name.
            /// </summary>
            public static string E0024
            {
                get
                {
                    if (Lang == LANG.ENG)
                    {
                        return "Please specify the folder for backup.";
                    }
                    else // default is JPN
                    {
                        return "バックアップ対象フォルダを指定してください。";
                    }
                }
            }
            public static string E0025
            {
                get
                {
                    if (Lang == LANG.ENG)
                    {
                        return "Please specify a backup destination folder.";
                    }
                    else // default is JPN
                    {
                        return "バックアップ先フォルダを指定してください。";
                    }
                }
            }
            public static string E0026
            {
                get
                {
                    if (Lang == LANG.ENG)
                    {
                        return "The folder for backup does not exist.";
                    }
                    else // default is JPN
                    {
                        return "バックアップ対象フォルダが存在しません。";
                    }
                }
            }
            public static string E0027
            {
                get
                {
                    if (Lang == LANG.ENG)
                    {
                        return "A backup destination folder does not exist.";
                    }
                    else // default is JPN
                    {
                        return "バックアップ先フォルダが存在しません。";
                    }
                }
            }
            public static string E0028
            {
                get
                {
                    if (Lang == LANG.ENG)
                    {
                        return "The folder subordinate for backup cannot back up.";
                    }
                    else // default is JPN
                    {
                        return "バックアップ対象フォルダ配下には、バックアップできません。";
                    }
                }
            }
            public static string E0029
            {
                get
                {
                    if (Lang == LANG.ENG)
                    {
                        return "The character which cannot be used for a backup name as a folder name is inputted.";
                    }
                    else // default is JPN
                    {
                        return "バックアップ名にフォルダ名として利用できない文字が入力されています。";
                    }
                }
            }
            /// <summary>
            /// The 40-character limit is written only into these two strings and nothing in this
            /// class checks a length, so a different limit means editing both texts.
            /// </summary>
            public static string E0030
            {
                get
                {
                    if (Lang == LANG.ENG)
                    {
                        return "Please input into a backup name within 40 characters.";
                    }
                    else // default is JPN
                    {
                        return "バックアップ名には４０文字以内で入力して下さい。";
                    }
                }
            }
            /// <summary>
            /// E0031 to E0035 are the restore counterparts. The English texts quote folder names in
            /// corner brackets, while the Japanese texts use plain words.
            /// </summary>
            public static string E0031
            {
                get
                {
                    if (Lang == LANG.ENG)
                    {
                        return "Please specify 「RestoreSrcDir」";
                    }
                    else // default is JPN
                    {
                        return "復元対象フォルダを指定してください。";
                    }
                }
            }
            public static string E0032
            {
                get
                {
                    if (Lang == LANG.ENG)
                    {
                        return "「RestoreSrcDir」 does not exist.";
                    }
                    else // default is JPN
                    {
                        return "復元対象フォルダが存在しません。";
                    }
                }
            }
            public static string E0033
            {
                get
                {
                    if (Lang == LANG.ENG)
                    {
                        return "「RestoreSrc(FileInfoList.txt)」 does not exist.";
                    }
                    else // default is JPN
                    {
                        return "復元対象（FileInfoList.txt）が存在しません。";
                    }
                }
            }
            public static string E0034
            {
                get
                {
                    if (Lang == LANG.ENG)
                    {
                        return "「RestoreSrc」 does not exist.";
                    }
                    else // default is JPN
                    {
                        return "復元対象が存在しません。";
                    }
                }
            }
            public static string E0035
            {
                get
                {
                    if (Lang == LANG.ENG)
                    {
                        return "Please specify 「RestoreDestDir」";
                    }
                    else // default is JPN
                    {
                        return "復元先フォルダを指定してください。";
                    }
                }
            }
            /// <summary>
            /// E0036 to E0038 ask for a local folder as the backup source, the backup destination
            /// and the restore source, in that order.
            /// </summary>
            public static string E0036
            {
                get
                {
                    if (Lang == LANG.ENG)
                    {
                        return "Please specify a local folder as the folder for backup.";
                    }
                    else // default is JPN
                    {
                        return "バックアップ対象フォルダには、ローカルフォルダを指定してください。";
                    }
                }
            }
            public static string E0037
            {
                get
                {
                    if (Lang == LANG.ENG)
                    {
                        return "Please specify a local folder as a backup destination folder.";
                    }
                    else // default is JPN
                    {
                        return "バックアップ先フォルダには、ローカルフォルダを指定してください。";
                    }
                }
            }
            public static string E0038
            {
                get
                {
                    if (Lang == LANG.ENG)
                    {
                        return "Please specify a local folder as 「RestoreSrcDir」";
                    }
                    else // default is JPN
                    {
                        return "復元対象フォルダには、ローカルフォルダを指定してください。";
                    }
                }
            }
        }

        /// <summary>
        /// These are captions for labels, buttons, menus and dialogs, plus two file filters and a
        /// start page address, all chosen by the same Lang test as MESSAGE. The last three members
        /// are fields instead.
        /// </summary>
        public static class COMMON_TEXT
        {
            /// <summary>
            /// In Japanese this is a counter word read after a number, giving the ordinal of a
            /// column, while the English text is a parenthesised word. The Japanese for LINE refers
            /// to a column, not a line.
            /// </summary>
            public static string LINE
            {
                get
                {
                    if (Lang == LANG.ENG)
                    {
                        return "(line)";
                    }
                    else // default is JPN
                    {
                        return "列目";
                    }
                }
            }
            /// <summary>
            /// In Japanese this follows a number, so 5 followed by this reads as the fifth row; the
            /// English text wraps the word in parentheses.
            /// </summary>
            public static string ROW
            {
                get
                {
                    if (Lang == LANG.ENG)
                    {
                        return "(row)";
                    }
                    else // default is JPN
                    {
                        return "行目";
                    }
                }
            }
            /// <summary>
            /// LINE_NO and ROW_NO both end in "No." in each language.
            /// </summary>
            public static string LINE_NO
            {
                get
                {
                    if (Lang == LANG.ENG)
                    {
                        return "LineNo.";
                    }
                    else // default is JPN
                    {
                        return "列No.";
                    }
                }
            }
            public static string ROW_NO
            {
                get
                {
                    if (Lang == LANG.ENG)
                    {
                        return "RowNo.";
                    }
                    else // default is JPN
                    {
                        return "行No.";
                    }
                }
            }

            public static string TXT_MENU_TOP_PAGE
            {
                get
                {
                    if (Lang == LANG.ENG)
                    {
                        return "Top Page";
                    }
                    else // default is JPN
                    {
                        return "トップページ";
                    }
                }
            }
            public static string TXT_MENU_HELP
            {
                get
                {
                    if (Lang == LANG.ENG)
                    {
                        return "Help";
                    }
                    else // default is JPN
                    {
                        return "ヘルプ";
                    }
                }
            }
            public static string TXT_MENU_HELP_VERSION
            {
                get
                {
                    if (Lang == LANG.ENG)
                    {
                        return "Version";
                    }
                    else // default is JPN
                    {
                        return "バージョン";
                    }
                }
            }
            public static string TXT_VERSION
            {
                get
                {
                    if (Lang == LANG.ENG)
                    {
                        return "Version Information";
                    }
                    else // default is JPN
                    {
                        return "バージョン情報";
                    }
                }
            }
            public static string LBL_FILE_SELECT
            {
                get
                {
                    if (Lang == LANG.ENG)
                    {
                        return "File selection";
                    }
                    else // default is JPN
                    {
                        return "ファイル選択";
                    }
                }
            }
            public static string BTN_READ_FILE
            {
                get
                {
                    if (Lang == LANG.ENG)
                    {
                        return "Read File";
                    }
                    else // default is JPN
                    {
                        return "ファイル読込";
                    }
                }
            }
            /// <summary>
            /// This caption depends on Lang, while MENU_LANG_INIT at the end holds the same English
            /// word as a fixed field that ignores Lang.
            /// </summary>
            public static string MENU_LANG
            {
                get
                {
                    if (Lang == LANG.ENG)
                    {
                        return "Language";
                    }
                    else // default is JPN
                    {
                        return "言語";
                    }
                }
            }
            //Lang用 言語指定は日本語近辺で呼び出すのは、英語だと意味わからないので
            public static string MENU_JPN
            {
                // This names Japanese in the current interface language, and MENU_JPN_INIT keeps
                // the English name fixed whatever Lang holds.
                get
                {
                    if (Lang == LANG.ENG)
                    {
                        return "Japanese";
                    }
                    else // default is JPN
                    {
                        return "日本語";
                    }
                }
            }
            //Lang用 言語指定は英語近辺で呼び出すのは、日本語だと意味わからないので
            public static string MENU_ENG
            {
                // This follows the same pattern for English, with MENU_ENG_INIT as its fixed
                // counterpart.
                get
                {
                    if (Lang == LANG.ENG)
                    {
                        return "English";
                    }
                    else // default is JPN
                    {
                        return "英語";
                    }
                }
            }
            /// <summary>
            /// Button captions from here on have no placeholders, so they can be assigned to
            /// control text directly.
            /// </summary>
            public static string BTN_CANCEL
            {
                get
                {
                    if (Lang == LANG.ENG)
                    {
                        return "Cancel";
                    }
                    else // default is JPN
                    {
                        return "キャンセル";
                    }
                }
            }
            public static string BTN_CLEAR
            {
                get
                {
                    if (Lang == LANG.ENG)
                    {
                        return "Clear";
                    }
                    else // default is JPN
                    {
                        return "クリア";
                    }
                }
            }
            /// <summary>
            /// One caption covers both selecting all and releasing all, so the same text serves
            /// both states of the toggle.
            /// </summary>
            public static string BTN_ALL_SELECT
            {
                get
                {
                    if (Lang == LANG.ENG)
                    {
                        return "All Select/Release";
                    }
                    else // default is JPN
                    {
                        return "全選択／解除";
                    }
                }
            }
            public static string LBL_SHEET
            {
                get
                {
                    if (Lang == LANG.ENG)
                    {
                        return "Sheet";
                    }
                    else // default is JPN
                    {
                        return "シート";
                    }
                }
            }
            /// <summary>
            /// BTN_DISPLAY and BTN_UNDISPLAYED form a show and hide pair.
            /// </summary>
            public static string BTN_DISPLAY
            {
                get
                {
                    if (Lang == LANG.ENG)
                    {
                        return "Display";
                    }
                    else // default is JPN
                    {
                        return "表示";
                    }
                }
            }
            public static string BTN_UNDISPLAYED
            {
                get
                {
                    if (Lang == LANG.ENG)
                    {
                        return "Undisplayed";
                    }
                    else // default is JPN
                    {
                        return "非表示";
                    }
                }
            }

            public static string MENU_EXCEL_EDIT
            {
                get
                {
                    if (Lang == LANG.ENG)
                    {
                        return "Edits by Excel";
                    }
                    else // default is JPN
                    {
                        return "Excelで編集";
                    }
                }
            }
            public static string MENU_WORD_EDIT
            {
                get
                {
                    if (Lang == LANG.ENG)
                    {
                        return "Edits by Word";
                    }
                    else // default is JPN
                    {
                        return "Wordで編集";
                    }
                }
            }

            /// <summary>
            /// This uses the Windows Forms FileDialog.Filter syntax: description|pattern pairs
            /// separated by '|', with patterns inside a pair separated by ';'. The English value
            /// has two pairs, one adding the .xlsm extension and one for all files, and the
            /// Japanese value has one pair with two extensions. An odd number of '|' sections makes
            /// the dialog reject the filter with ArgumentException.
            /// </summary>
            public static string EXCEL_FILE_EXT
            {
                get
                {
                    if (Lang == LANG.ENG)
                    {
                        return "Excel File(*.xls;*.xlsx;*.xlsm)|*.xls;*.xlsx;*.xlsm|All File(*.*)|*.*";
                    }
                    else // default is JPN
                    {
                        return "Excelファイル(*.xls;*.xlsx)|*.xls;*.xlsx";
                    }
                }
            }
            /// <summary>
            /// This has the same filter syntax and shape as EXCEL_FILE_EXT: two pairs in English
            /// and one pair with two extensions in Japanese.
            /// </summary>
            public static string WORD_FILE_EXT
            {
                get
                {
                    if (Lang == LANG.ENG)
                    {
                        return "Word Excel File(*.doc;*.docx;*.docm)|*.doc;*.docx;*.docm|All File(*.*)|*.*";
                    }
                    else // default is JPN
                    {
                        return "Wordファイル(*.doc;*.docx)|*.doc;*.docx";
                    }
                }
            }
            public static string BTN_DEL
            {
                get
                {
                    if (Lang == LANG.ENG)
                    {
                        return "Del";
                    }
                    else // default is JPN
                    {
                        return "削除";
                    }
                }
            }
            public static string BTN_UPDATE
            {
                get
                {
                    if (Lang == LANG.ENG)
                    {
                        return "Update";
                    }
                    else // default is JPN
                    {
                        return "更新";
                    }
                }
            }
            /// <summary>
            /// The progress texts end with three full-width middle dots in both languages, as does
            /// I0001's Japanese text.
            /// </summary>
            public static string TXT_EXE_SEARCH
            {
                get
                {
                    if (Lang == LANG.ENG)
                    {
                        return "Search・・・";
                    }
                    else // default is JPN
                    {
                        return "検索中・・・";
                    }
                }
            }
            public static string TXT_EXE_UPDATE
            {
                get
                {
                    if (Lang == LANG.ENG)
                    {
                        return "Update・・・";
                    }
                    else // default is JPN
                    {
                        return "更新中・・・";
                    }
                }
            }
            /// <summary>
            /// This returns a web address, and the English value is the Japanese one with an extra
            /// language path segment at the end.
            /// </summary>
            public static string TOP_URL
            {
                get
                {
                    if (Lang == LANG.ENG)
                    {
                        return "http://www.doc-tools.example/Eng/";
                    }
                    else // default is JPN
                    {
                        return "http://www.doc-tools.example/";
                    }
                }
            }
            public static string EDIT_CHECK
            {
                get
                {
                    if (Lang == LANG.ENG)
                    {
                        return "Edit check";
                    }
                    else // default is JPN
                    {
                        return "編集確認";
                    }
                }
            }
            /// <summary>
            /// These are plain static fields, not properties. Their English text ignores Lang, and
            /// because they are not readonly any code can reassign them for the whole process.
            /// </summary>
            public static string MENU_LANG_INIT = "Language";
            public static string MENU_JPN_INIT = "Japanese";
            public static string MENU_ENG_INIT = "English";
        }
    }
}
