/*
 * Builds a table of longest-common-subsequence lengths from the string ends backwards, then walks
 * both strings forwards, emitting alternating runs of equal and changed characters.
 */
using System;
using System.Collections.Generic;

namespace info.valdarix.DraroTec.api
{
	/// <summary>
	/// 文字単位の差分を求める
	/// </summary>
	public static class DiffMgr
	{
		/// <summary>
		/// org と mod を文字単位で比較し、一致部分と変更部分を順に返す。
		/// 変更部分の OrgStart/OrgLength と ModStart/ModLength がそれぞれの文字列上の範囲になる。
		/// </summary>
		public static DiffResult[] DiffChar(string org, string mod)
		{
			org = org ?? string.Empty;
			mod = mod ?? string.Empty;

			// 最長共通部分列の長さ（i, j 以降）
			int[,] lcs = new int[org.Length + 1, mod.Length + 1];
			for (int i = org.Length - 1; i >= 0; i--)
			{
				for (int j = mod.Length - 1; j >= 0; j--)
				{
					// lcs[i, j] is the subsequence length of org from i and mod from j; the row
					// and column past each end stay zero.
					lcs[i, j] = org[i] == mod[j] ? lcs[i + 1, j + 1] + 1 : Math.Max(lcs[i + 1, j], lcs[i, j + 1]);
				}
			}

			List<DiffResult> results = new List<DiffResult>();
			int o = 0, m = 0;
			while (o < org.Length || m < mod.Length)
			{
				int os = o, ms = m;
				if (o < org.Length && m < mod.Length && org[o] == mod[m])
				{
					while (o < org.Length && m < mod.Length && org[o] == mod[m])
					{
						o++;
						m++;
					}
					results.Add(new DiffResult(false, os, o - os, ms, m - ms));
					continue;
				}
				while ((o < org.Length || m < mod.Length) && !(o < org.Length && m < mod.Length && org[o] == mod[m]))
				{
					// Ties step through org first. For org "abc" and mod "axc" this gives equal at
					// 0 for 1, changed org 1 for 1 against mod 1 for 1, then equal at 2 for 1.
					if (m >= mod.Length || (o < org.Length && lcs[o + 1, m] >= lcs[o, m + 1]))
					{
						o++;
					}
					else
					{
						m++;
					}
				}
				results.Add(new DiffResult(true, os, o - os, ms, m - ms));
			}
			return results.ToArray();
		}
	}
}
