/*
 * Drives the static config class through a whole cycle inside a fresh temporary working directory.
 * A first start writes the defaults, and a saved history list comes back as numbered keys. Colours
 * are read back by name or as "r, g, b", and any bad value makes the whole file be refused.
 * InitConfig gives null on success, and otherwise a message naming the failing key in brackets.
 */
using System;
using System.Drawing;
using System.IO;
using info.valdarix.DraroTec.data;
using Xunit;

namespace DraroTec.Tests
{
    public class ConfigTests
    {
        [Fact]
        public void ConfigIsWrittenWithDefaultsReadBackAndRefusedWhole()
        {
            string dir = Path.Combine(Path.GetTempPath(), "drarotec-config-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string home = Environment.CurrentDirectory;
            // The config file name is relative, so the test moves the working directory into the
            // new folder. The finally block puts it back even when an assertion throws.
            Environment.CurrentDirectory = dir;
            try
            {
                // First start: no file, so the defaults are written in the order of the order list.
                Assert.Null(DraroTecConfig.InitConfig());
                string[] lines = File.ReadAllLines("DraroTec.config");
                Assert.Equal("Lang=", lines[0]);
                Assert.Contains("ExcelSearchFile2=*.xlsx", lines);
                Assert.Contains("BgColor2=128, 255, 128", lines);
                Assert.True(Array.IndexOf(lines, "ExcelSearchSubDir=True") < Array.IndexOf(lines, "BgColor1=Aqua"));

                // A history list is written back as Key1..KeyN, newest first.
                var history = DraroTecConfig.WordSearchString;
                history.Add("first");
                history.Add("second");
                DraroTecConfig.WordSearchString = history;
                DraroTecConfig.SaveConfig(true);
                lines = File.ReadAllLines("DraroTec.config");
                // "second" was added last, so it is key 1, and "first" must come on the very next
                // line as key 2.
                Assert.Equal(Array.IndexOf(lines, "WordSearchString1=second") + 1, Array.IndexOf(lines, "WordSearchString2=first"));

                File.WriteAllText("DraroTec.config", "BgColor1=Red\nBgColor2=10, 20, 30\n");
                Assert.Null(DraroTecConfig.InitConfig());
                Assert.Equal(Color.Red.ToArgb(), DraroTecConfig.BgColor1.ToArgb());
                Assert.Equal(Color.FromArgb(10, 20, 30), DraroTecConfig.BgColor2);

                // One bad value keeps every default and names the key.
                File.WriteAllText("DraroTec.config", "BgColor1=Red\nExcelSearchSubDir=maybe\n");
                Assert.Contains("[ExcelSearchSubDir]", DraroTecConfig.InitConfig());
                Assert.Equal(Color.Aqua.ToArgb(), DraroTecConfig.BgColor1.ToArgb());
                Assert.True(DraroTecConfig.ExcelSearchSubDir);

                // 300 is outside a colour component's range of 0 to 255, so this file is refused
                // as well.
                File.WriteAllText("DraroTec.config", "BgColor2=300, 0, 0\n");
                Assert.Contains("[BgColor2]", DraroTecConfig.InitConfig());
            }
            finally
            {
                Environment.CurrentDirectory = home;
            }
        }
    }
}
