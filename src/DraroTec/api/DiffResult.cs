/*
 * 差分情報クラスです。
 */
using System;

namespace info.valdarix.DraroTec.api
{
	/**
	 * 差分情報クラスです。
	 */
	[Serializable]
	public class DiffResult
	{
		/**
		 * 変更があったかどうか。
		 */
		public bool Mod;

		/**
		 * 開始行。
		 */
		public int OrgStart;

		/**
		 * 行の長さ。
		 */
		public int OrgLength;

		/**
		 * 開始行。
		 */
		public int ModStart;

		/**
		 * 行の長さ。
		 */
		public int ModLength;

		/**
		 * コンストラクタです。
		 * @param modified 変更があったかどうか。
		 * @param orgStart 開始行。
		 * @param modStart 開始行。
		 */
		public DiffResult(bool modified, int orgStart, int modStart)
		{
			// This constructor leaves OrgLength and ModLength at 0.
			Mod = modified;
			OrgStart = orgStart;
			ModStart = modStart;
		}

		/**
		 * コンストラクタです。
		 * @param modified 変更があったかどうか。
		 * @param orgStart 開始行。
		 * @param orgLength 行の長さ。
		 * @param modStart 開始行。
		 * @param modLength 行の長さ。
		 */
		public DiffResult(bool modified, int orgStart, int orgLength, int modStart, int modLength)
		{
			Mod = modified;
			OrgStart = orgStart;
			OrgLength = orgLength;
			ModStart = modStart;
			ModLength = modLength;
		}

		/// <summary>
		/// 文字列を返す
		/// </summary>
		public override string ToString()
		{
			// For example: "Mod, OrgStart:3, OrgLen:2, ModStart:5, ModLen:1". When Mod is false
			// the text starts with "Same".
			return (Mod ? "Mod" : "Same") + ", OrgStart:" + OrgStart + ", OrgLen:" + OrgLength + ", ModStart:" + ModStart + ", ModLen:" + ModLength;
		}
	}
}
