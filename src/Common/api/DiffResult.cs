using System;

namespace info.valdarix.Common.api
{
    /// <summary>
    /// 比較結果の保持
    /// </summary>
    [Serializable]
    public class DiffResult
    {
        /// <summary>比較行の一致、不一致情報</summary>
        public bool Mod;
        /// <summary>比較前の開始行</summary>
        public int OrgStart;
        /// <summary>比較後の開始行</summary>
        public int ModStart;
        /// <summary>比較前の行数</summary>
        public int OrgLength;
        /// <summary>比較後の行数</summary>
        public int ModLength;

        ///<summary> 比較結果の情報をセットする
        /// 行削除と行追加の場合は、行数は常に0 </summary>
        /// <param name="modified">trueの場合は不一致</param>
        /// <param name="orgStart">比較前の開始行</param>
        /// <param name="modStart">比較後の開始行</param>
        public DiffResult(bool modified, int orgStart, int modStart)
        {
            // OrgLength and ModLength keep their default value of 0 in this overload. This matches
            // the added-line and deleted-line case described above.
            Mod = modified;
            OrgStart = orgStart;
            ModStart = modStart;
            //行削除と行追加の場合は、行数は常に0 
        }

        /// <summary>
        /// 比較結果の情報をセットする
        /// 行削除と行追加の場合は、行数は常に0
        /// </summary>
        /// <param name="modified">trueの場合は不一致</param>
        /// <param name="orgStart">比較前の開始行</param>
        /// <param name="orgLength">比較前の行数</param>
        /// <param name="modStart">比較後の開始行</param>
        /// <param name="modLength">比較後の行数</param>
        public DiffResult(bool modified, int orgStart, int orgLength, int modStart, int modLength)
        {
            // No check is made that the starts or lengths are non-negative. Values are stored as
            // given.
            Mod = modified;
            OrgStart = orgStart;
            OrgLength = orgLength;
            ModStart = modStart;
            ModLength = modLength;
        }

        /// <summary>文字列形式にして返す</summary>
        public override String ToString()
        {
            // For example, Mod=true, OrgStart=3, OrgLength=0, ModStart=5, ModLength=2 gives "Mod,
            // OrgStart:3, OrgLen:0, ModStart:5, ModLen:2".
            return ((Mod)? "Mod" : "Same") + ", OrgStart:" + OrgStart + ", OrgLen:" + OrgLength
                 + ", ModStart:" + ModStart + ", ModLen:" + ModLength;
        }
    }
}
