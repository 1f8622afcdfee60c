/*
 * Drives Word through COM interop to read and rewrite the text of a document's paragraphs and
 * text-bearing shapes, and to bring a document up in a visible Word window at a chosen paragraph
 * or shape. A caller starts Word with OpenApplication, opens a file with OpenWord, reads or
 * updates through the paragraph and shape methods, then closes with CloseWord or CloseWordAsSave
 * and ends with CloseApplication. The private fields hold the current application, document, range
 * and shapes; methods overwrite them as they go, and ReleaseObject hands every non-null one back.
 * Paragraphs are addressed by a 1-based position in Content.Paragraphs, shapes by name.
 */
using System;

using System.Reflection;
using Microsoft.Office.Interop;
using Microsoft.Office.Interop.Word;
using System.Runtime.InteropServices;

using info.valdarix.Common.data;
using System.Collections.Generic;
using System.Linq;
using info.valdarix.Common.api;

namespace info.valdarix.Common.api
{
	/// <summary>
	/// ワードAPI
	/// </summary>
	public class WordApi
	{
		/// <summary>
		/// Shared COM references: OpenApplication or ActiveDocument fills _app, OpenWord or
		/// ActiveDocument fills _doc, and the read and update methods overwrite _rng, _shapes and
		/// _shape with whatever they touched last.
		/// </summary>
		private Microsoft.Office.Interop.Word.Application _app = null;
		private Microsoft.Office.Interop.Word.Document _doc = null;
		private Microsoft.Office.Interop.Word.Range _rng = null;
		private Microsoft.Office.Interop.Word.Shapes _shapes = null;
		private Microsoft.Office.Interop.Word.Shape _shape = null;
		
		/// <summary>
		/// Starts a new Word instance into _app; if creation throws, the message is logged and
		/// false is returned. It must succeed before OpenWord, which dereferences _app.
		/// </summary>
		public bool OpenApplication()
		{
			LogUtil.Trace("OpenApplication start", false);
			try {
				// アプリを非表示で起動
				this._app = new Microsoft.Office.Interop.Word.Application();
				return true;
			} catch (Exception ex) {
				LogUtil.Error(ex.Message, false);
				return false;
			}
		}
		
		/// <summary>
		/// Quits Word with every Quit argument left as Missing, then releases the stored
		/// references; ReleaseObject runs even when _app is null.
		/// </summary>
		public void CloseApplication()
		{
			LogUtil.Trace("CloseApplication start/end", false);
			if (this._app != null) {
				object missing = System.Reflection.Missing.Value;
				object SaveChanges = missing;
				object OriginalFormat = missing;
				object RouteDocument = missing;

                this._app.Quit(ref SaveChanges, ref OriginalFormat, ref RouteDocument);
			}
			
			this.ReleaseObject();
		}
		
		/// <summary>
		/// Passes each non-null COM field to GarlariaUtil.ReleaseComObject from the narrowest
		/// (shape) to the widest (application), then forces a garbage collection.
		/// </summary>
		public void ReleaseObject()
		{
			if (this._shape != null) {
				GarlariaUtil.ReleaseComObject(this._shape);
			}
			if (this._shapes != null) {
				GarlariaUtil.ReleaseComObject(this._shapes);
			}
			if (this._rng != null) {
				GarlariaUtil.ReleaseComObject(this._rng);
			}
			if (this._doc != null) {
				GarlariaUtil.ReleaseComObject(this._doc);
			}
			if (this._app != null) {
				GarlariaUtil.ReleaseComObject(this._app);
			}

			System.GC.Collect();
		}
		
		/// <summary>
		/// Opens fileName into _doc with Word hidden, passing Type.Missing for every optional Open
		/// argument except the file name and the read-only flag. Returns 1 on success and -1 after
		/// logging when anything throws, including a null _app; on failure _doc keeps its previous
		/// value.
		/// </summary>
		public int OpenWord(string fileName, bool readOnly = true)
		{
			try {
				this._app.Application.Visible = false;

                object FileName = fileName;
                object ConfirmConversions = Type.Missing;
                object ReadOnly = readOnly;
                object AddToRecentFiles = Type.Missing;
                object PasswordDocument = Type.Missing;
                object PasswordTemplate = Type.Missing;
                object Revert = Type.Missing;
                object WritePasswordDocument = Type.Missing;
                object WritePasswordTemplate = Type.Missing;
                object Format = Type.Missing;
                object Encoding = Type.Missing;
                object Visible = Type.Missing;
                object OpenAndRepair = Type.Missing;
                object DocumentDirection = Type.Missing;
                object NoEncodingDialog = Type.Missing;
                object XMLTransform = Type.Missing;

                this._doc = this._app.Documents.Open(ref FileName,
													ref ConfirmConversions,
													ref ReadOnly,
													ref AddToRecentFiles,
													ref PasswordDocument,
													ref PasswordTemplate,
													ref Revert,
													ref WritePasswordDocument,
													ref WritePasswordTemplate,
													ref Format,
													ref Encoding,
													ref Visible,
													ref OpenAndRepair,
													ref DocumentDirection,
													ref NoEncodingDialog,
													ref XMLTransform);

				return 1;
			} catch (Exception ex) {
				LogUtil.Error(ex.Message, false);
				return -1;
			}
		}
		
		/// <summary>
		/// Closes the current document and discards changes; _doc is neither released nor cleared
		/// here.
		/// </summary>
		public void CloseWord()
		{
            if (this._doc != null) {
                object SaveChanges = false;
                object OriginalFormat = Type.Missing;
                object RouteDocument = Type.Missing;

                this._doc.Close(ref SaveChanges, ref OriginalFormat, ref RouteDocument);
            }
		}

        /// <summary>
        /// Same as CloseWord, but changes are saved when the document closes.
        /// </summary>
        public void CloseWordAsSave()
        {
            if (this._doc != null)
            {
                object SaveChanges = true;
                object OriginalFormat = Type.Missing;
                object RouteDocument = Type.Missing;

                this._doc.Close(ref SaveChanges, ref OriginalFormat, ref RouteDocument);
            }
        }

        /// <summary>
        /// Characters treated as non-text in Word range text. removeChar_T is the same list without
        /// '\r', so shape text keeps its line breaks for ChgTextData_T to turn into '\n'.
        /// </summary>
        char[] removeChar = new char[] { '\x01', '\x02', '\x05', '\x07', '\f', '\r', '\x15' };
        char[] removeChar_T = new char[] { '\x01', '\x02', '\x05', '\x07', '\f', '\x15' };

        /// <summary>
        /// 内容を取得する
        /// </summary>
        /// <returns></returns>
        public List<string> GetString()
		{
			int	contentsNo = 1;
			List<string> values = new List<string>();
			
			// Element i of the result holds paragraph i+1, the same 1-based numbering that
			// GetTextData and UpdateTextData take, with control characters stripped by
			// ChgTextData; _rng is left on the last paragraph.
			foreach (Paragraph para in this._doc.Content.Paragraphs) {
				this._rng = para.Range;
                values.Add(this.ChgTextData(this._rng.Text));
				
				contentsNo++;
			}

			return values;
		}

        /// <summary>
        /// シェイプの一覧を取得する
        /// </summary>
        /// <returns></returns>
        public ShapeDataList GetShapeDataList()
        {
            // Names and parent groups are collected before UnGroup runs, because ungrouping
            // dissolves the groups and only the flat shapes remain afterwards.
            ShapeDataList sdl = new ShapeDataList();

            // シェイプ名と親グループ名を取得する
            List<ShapeInfo> siList = this.GetShapeList();

            // 移動しているシェイプはグループ化されていないので解除する
            UnGroup();

            // Only text boxes, auto shapes and callouts whose HasText is nonzero become entries,
            // each paired with the group name recorded earlier, or with an empty string when the
            // name is not in siList. When two shapes share a name the first siList entry wins, and
            // group members were added there ahead of their group.
            this._shapes = this._doc.Shapes;

            System.Collections.IEnumerator ie = this._shapes.GetEnumerator();
            while (ie.MoveNext()) {
                try {
                    this._shape = (Shape)ie.Current;

                    LogUtil.Trace("oShape.Name=" + this._shape.Name, false);
                    LogUtil.Trace("NooShape.Type" + this._shape.Type.ToString(), false);

                    if (this._shape.Type == Microsoft.Office.Core.MsoShapeType.msoTextBox ||
                        this._shape.Type == Microsoft.Office.Core.MsoShapeType.msoAutoShape ||
                        this._shape.Type == Microsoft.Office.Core.MsoShapeType.msoCallout) {
                        
                        if (this._shape.TextFrame.HasText != 0) {
                            string nm = this._shape.Name;
                            
                            this._rng = this._shape.TextFrame.TextRange;
                            ShapeInfo si = siList.Where(x => x.Name == nm).FirstOrDefault();

                            string parentName = si != null ? si.ParentName : string.Empty;

                            sdl.AddShapeData(0, this._shape.Name, this.ChgTextData_T(this._rng.Text), parentName);
                        }
                    } else {
                        LogUtil.Trace("No TextData", false);
                    }
                } catch (COMException cex) {
                    LogUtil.Trace(cex.Message, false);
                    continue;   // 例外発生時は次のシェイプを表示する
                }
            }

            return sdl;
        }

        /// <summary>
        /// Ungroups every top-level group, repeating passes until one finds no group, capped at 100
        /// passes. A group nested inside another is still a group once its parent is released, so a
        /// later pass catches it if the current enumeration did not: for two levels, the loop ends
        /// at the latest on the third pass, which finds nothing.
        /// </summary>
        private void UnGroup()
        {
            // GroupItem対象シェイプを個別にして取得する
            // GroupItem開放後にGroupItem対象シェイプを継続使用するとCOMException発生
            for (int retryCount = 0; retryCount < 100; retryCount++) {
                bool isUnGroup = false;
                foreach (Shape sp in this._doc.Shapes) {
                    if (sp.Type == Microsoft.Office.Core.MsoShapeType.msoGroup) {
                        sp.Ungroup();
                        isUnGroup = true;
                    }
                }
                if (isUnGroup == false) {
                    break;
                }
            }
        }

        /// <summary>
        /// シェイプリストを取得する
        /// </summary>
        /// <returns></returns>
        private List<ShapeInfo> GetShapeList()
        {
            // Every top-level shape gets one entry from the one-argument ShapeInfo constructor; a
            // group also contributes its members, listed ahead of the group itself.
            List<ShapeInfo> siList = new List<ShapeInfo>();

            // シェイプ名と親グループ名を設定する
            foreach (Shape sp in this._doc.Shapes) {
                if (sp.Type == Microsoft.Office.Core.MsoShapeType.msoGroup) {
                    List<ShapeInfo> list = this.GetShapeList(sp, sp.Name);
                    siList.AddRange(list);
                }
                ShapeInfo si = new ShapeInfo(sp.Name);
                siList.Add(si);
            }
            return siList;
        }

        /// <summary>
        /// シェイプリストを再帰的に取得する
        /// </summary>
        /// <returns></returns>
        private List<ShapeInfo> GetShapeList(Shape sp, string groupName)
        {
            // groupName is passed down unchanged, so members at any depth, and nested groups
            // themselves, record the outermost group's name rather than their direct parent's.
            List<ShapeInfo> siList = new List<ShapeInfo>();

            // シェイプ名と親グループ名を設定する
            foreach (Shape gsp in sp.GroupItems) {
                if (gsp.Type == Microsoft.Office.Core.MsoShapeType.msoGroup) {
                    List<ShapeInfo> list = this.GetShapeList(gsp, groupName);
                    siList.AddRange(list);
                }
                ShapeInfo si = new ShapeInfo(gsp.Name, groupName);
                siList.Add(si);
            }
            return siList;
        }

        /// <summary>
        /// テキストデータを取得する
        /// </summary>
        /// <param name="contentsNo">位置</param>
        /// <returns></returns>
        public string GetTextData(int contentsNo)
        {
            // 行番号を初期化
            int line = 1;

            // contentsNo is 1-based; 0, a negative number, or one past the last paragraph leaves
            // value empty. Example: contentsNo 2 stops on the second paragraph, returns its text
            // without control characters and dumps it to the console.
            string value = string.Empty;

            foreach (Paragraph para in this._doc.Content.Paragraphs) {
                if (contentsNo == line) {
                    this._rng = para.Range;

                    value = this.ChgTextData(this._rng.Text);
                    ShowTextDataAll(line, this._rng.Text);
                    break;
                }

                // 行番号カウントアップ
                line++;
            }

            return value;
        }

        /// <summary>
        /// シェイプデータを取得する
        /// </summary>
        /// <param name="shapeName">位置</param>
        /// <returns></returns>
        public string GetShapeData(string shapeName, bool isUnGroup)
        {
            // Returns null, not an empty string, when no matching text-bearing shape is found.
            // Without isUnGroup only top-level shapes are searched, so a shape still inside a
            // group never matches. A matching shape with no text does not end the search; a later
            // shape with the same name can still match.
            string value = null;

            // 移動しているシェイプはグループ化されていないので解除する
            if (isUnGroup) {
                UnGroup();
            }

            this._shapes = this._doc.Shapes;
            System.Collections.IEnumerator ie = this._shapes.GetEnumerator();
            while (ie.MoveNext()) {
                try {
                    this._shape = (Shape)ie.Current;

                    if (this._shape.Type == Microsoft.Office.Core.MsoShapeType.msoTextBox ||
                        this._shape.Type == Microsoft.Office.Core.MsoShapeType.msoAutoShape ||
                        this._shape.Type == Microsoft.Office.Core.MsoShapeType.msoCallout) {
                        if (this._shape.Name == shapeName) {
                            TextFrame tf = this._shape.TextFrame;
                            if (tf.HasText != 0) {
                                this._rng = tf.TextRange;

                                value = this.ChgTextData_T(this._rng.Text);
                                ShowTextDataAll(-1, this._rng.Text);
                                break;
                            }
                        }
                    }
                } catch (COMException cex) {
                    LogUtil.Trace(cex.Message, false);
                    continue;   // 例外発生時は次のシェイプを表示する
                }
            }
            return value;
        }

        /// <summary>
        /// テキストデータを更新する
        /// </summary>
        /// <param name="contentsNo"></param>
        /// <param name="value"></param>
        public void UpdateTextData(int contentsNo, string value)
        {
            // An out-of-range contentsNo matches no paragraph, and nothing is changed.
            int line = 1; // 行番号

            foreach (Paragraph para in this._doc.Content.Paragraphs) {
                if (contentsNo == line) {
                    this._rng = para.Range;
                    this._rng.Select();

                    // The paragraph is rebuilt as its leading control run plus value plus its
                    // trailing control run, so text 'abc\r' with value 'xyz' becomes 'xyz\r' and
                    // the paragraph mark survives. The alignment is read before Text is assigned
                    // and written back afterwards, so the paragraph keeps it.
                    WdParagraphAlignment align = this._rng.ParagraphFormat.Alignment;
                    this._rng.Text = this.ChgTextData(this._rng.Text, true) + value + this.ChgTextData(this._rng.Text, false);
                    this._rng.ParagraphFormat.Alignment = align;

                    break;
                }

                // 行番号をカウントアップ
                line++;
            }
        }

        /// <summary>
        /// シェイプデータを更新する
        /// </summary>
        /// <param name="shapeName"></param>
        /// <param name="value"></param>
        public void UpdateShapeData(string shapeName, string value)
        {
            // Replaces the whole text of the first top-level text box, auto shape or callout named
            // shapeName that already has text. No ungrouping happens here, and a shape with no
            // text is never written.
            this._shapes = this._doc.Shapes;
            System.Collections.IEnumerator ie = this._shapes.GetEnumerator();
            while (ie.MoveNext()) {
                try {
                    this._shape = (Shape)ie.Current;

                    if (this._shape.Type == Microsoft.Office.Core.MsoShapeType.msoTextBox ||
                        this._shape.Type == Microsoft.Office.Core.MsoShapeType.msoAutoShape ||
                        this._shape.Type == Microsoft.Office.Core.MsoShapeType.msoCallout) {
                        if (this._shape.Name == shapeName) {
                            TextFrame tf = this._shape.TextFrame;
                            if (tf.HasText != 0) {
                                this._rng = tf.TextRange;
                                this._rng.Text = value;
                                break;
                            }
                        }
                    }
                } catch (COMException cex) {
                    LogUtil.Trace(cex.Message, false);
                    continue;   // 例外発生時は次のシェイプを表示する
                }
            }
        }

        /// <summary>
        /// Wordで文書を開き、指定の段落を選択する
        /// </summary>
        /// <param name="fileName">ファイル名</param>
        /// <param name="contentsNo">段落の位置（1開始）</param>
        public void ActiveWordForEdit(string fileName, string contentsNo)
        {
            // contentsNo is compared as text with line.ToString(), so '3' selects the third
            // paragraph while '03' or ' 3' selects nothing. Errors are logged, and ReleaseObject
            // runs in finally whatever happens.
            LogUtil.Trace("ActiveWordForEdit start[" + fileName + "][" + contentsNo + "]", false);

            try {
                this.ActiveDocument(fileName);

                int line = 1;
                foreach (Paragraph para in this._doc.Content.Paragraphs) {
                    if (line.ToString() == contentsNo) {
                        this._rng = para.Range;
                        this._rng.Select();
                        break;
                    }
                    line++;
                }
            } catch (Exception ex) {
                LogUtil.Error(ex.Message, false);
            } finally {
                this.ReleaseObject();
            }
        }

        /// <summary>
        /// Wordで文書を開き、指定のシェイプ（グループ内のシェイプはそのグループ）を選択する
        /// </summary>
        /// <param name="fileName">ファイル名</param>
        /// <param name="shapeName">シェイプ名</param>
        /// <param name="groupName">親グループ名</param>
        public void ActiveWordForEditShape(string fileName, string shapeName, string groupName)
        {
            // The group name is tried before the shape name, so a grouped shape is reached through
            // its group, since only top-level shapes are searched. The return on a match still
            // passes through finally.
            LogUtil.Trace("ActiveWordForEditShape start[" + fileName + "][" + shapeName + "][" + groupName + "]", false);

            try {
                this.ActiveDocument(fileName);

                //グループの場合はグループ選択、見つからなければ単独シェイプを選択
                foreach (string name in new string[] { groupName, shapeName }) {
                    if (string.IsNullOrEmpty(name)) {
                        continue;
                    }
                    foreach (Shape sp in this._doc.Shapes) {
                        if (sp.Name == name) {
                            sp.Select();
                            return;
                        }
                    }
                }
            } catch (Exception ex) {
                LogUtil.Error(ex.Message, false);
            } finally {
                this.ReleaseObject();
            }
        }

        /// <summary>
        /// 起動中のWordで開いている文書を探し、なければ開いて、Wordを表示する
        /// </summary>
        private void ActiveDocument(string fileName)
        {
            try {
                // Attaches to a running Word instance; if GetObject throws for any reason, a new
                // instance is started instead.
                this._app = (Microsoft.Office.Interop.Word.Application)Microsoft.VisualBasic.Interaction.GetObject(null, "Word.Application");
            } catch {
                this._app = new Microsoft.Office.Interop.Word.Application();
            }

            // FullName must equal fileName exactly under ordinal string comparison, so a different
            // case or path form counts as not open.
            this._doc = null;
            foreach (Document doc in this._app.Documents) {
                if (doc.FullName == fileName) {
                    this._doc = doc;
                    break;
                }
            }
            //起動中のWordに見つからなかったら、Wordからopen
            if (this._doc == null) {
                // OpenWord opens the file editable and hides Word, so the Visible = true below
                // must come after it. If OpenWord fails, _doc stays null and Activate throws into
                // the caller's catch.
                this.OpenWord(fileName, false);
            }

            this._app.Visible = true;
            this._doc.Activate();
        }

        /// <summary>
        /// テキストデータをセットアップする
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        private string ChgTextData(string text)
        {
            // Each listed character is first turned into '\n' and then every '\n' is removed, so
            // newlines already in the text go too. Example: 'a\x07b\r' becomes 'ab'.
            foreach (char ch in this.removeChar) {
                text = text.Replace(ch, '\n');
            }

            text = text.Replace("\n", string.Empty);

            return text;
        }
        
        /// <summary>
        /// Listed characters become NUL instead of being removed, then the last character is
        /// dropped and any remaining '\r' becomes '\n'. Example: 'one\rtwo\r' gives 'one\ntwo'.
        /// Substring throws on an empty string; callers only reach this after HasText is nonzero.
        /// </summary>
        private string ChgTextData_T(string text)
        {
            foreach (char ch in this.removeChar_T)
            {
                text = text.Replace(ch, '\x00');
            }

            text = text.Substring(0, text.Length - 1);

            text = text.Replace("\r", "\n");

            return text;
        }

        /// <summary>
        /// 置き換え対象文字判定
        /// </summary>
        /// <param name="ch"></param>
        /// <returns></returns>
        private bool IsRemoveTarget(char ch)
        {
            // Checks against removeChar, so '\r' counts as a target here.
            if (this.removeChar.Contains(ch)) {
                return true;
            } else {
                return false;
            }
        }

        /// <summary>
        /// Returns the unbroken run of removeChar characters at the start (isLeft) or end of the
        /// text, stopping at the first other character. It scans this._rng.Text rather than the
        /// text argument, so _rng must already point at the paragraph being rewritten. Example:
        /// '\x01abc\r' gives '\x01' on the left and '\r' on the right.
        /// </summary>
        private string ChgTextData(string text, bool isLeft)
        {
            string str = string.Empty;

            // リスト化する
            char[] chars = this._rng.Text.ToCharArray();

            for (int i = 0; i < chars.Length; i++)
            {
                char ch = isLeft ? chars[i] : chars[chars.Length - i - 1];

                if (IsRemoveTarget(ch) == false)
                {
                    break;
                }

                if (isLeft)
                {
                    str += ch.ToString();
                }
                else
                {
                    str = ch.ToString() + str;
                }
            }

            // A text made only of these characters, such as an empty paragraph's mark, belongs to
            // the right run alone, so the mark is not written twice.
            if (isLeft && str.Length == chars.Length)
            {
                str = string.Empty;
            }

            return str;
        }

        /// <summary>
        /// テスト用
        /// </summary>
        /// <param name="cntsNo"></param>
        /// <param name="text"></param>
        /// <param name="isShowAsci"></param>
        private void ShowTextDataAll(int cntsNo, string text, bool isShowAsci = true)
        {
            // Debug dump: the first line shows the number padded to four columns and the cleaned
            // text; the second lists each character code of _rng.Text in brackets, so 'ab\r'
            // prints [97][98][13]. Shapes pass -1 as the number.
            Console.WriteLine(cntsNo.ToString().PadRight(4, ' ') + " : " + this.ChgTextData(text));

            if (isShowAsci)
            {
                string str = string.Empty;

                // リスト化する
                char[] chars = this._rng.Text.ToCharArray();

                foreach (char ch in chars)
                {
                    str += "[" + (int)ch +"]";
                }

                Console.WriteLine(cntsNo.ToString().PadRight(4, ' ') + " : " + str);
            }
        }
    }
}
