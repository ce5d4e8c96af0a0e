/*
 * Unit tests that drive Viewport, its row formatting and Helper.DirectoryCopy directly, each in a
 * fresh temporary folder that Dispose deletes with all its contents. The viewport test sets the
 * static Global fields before each step, because the viewport reads the cursor and Enter state
 * from there and writes the adjusted cursor back.
 */
using System;
using System.IO;
using Xunit;

// Viewport and the terminal tests share Global and the test folder: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TotalExplorer.Tests
{
    /// <summary>
    /// The rules under the jobs, on the classes themselves.
    /// </summary>
    public class PravidlaTests : IDisposable
    {
        private readonly string slozka = Directory.CreateTempSubdirectory("totalexplorer").FullName;

        public void Dispose()
        {
            Directory.Delete(slozka, true);
        }

        [Fact]
        public void ViewportKeepsCursorInRangeAndEnterChangesFolder()
        {
            Directory.CreateDirectory(Path.Combine(slozka, "a"));
            Directory.CreateDirectory(Path.Combine(slozka, "b"));
            File.WriteAllText(Path.Combine(slozka, "c.txt"), "c");
            // Global is static and keeps values from earlier tests, so the active pane and the
            // Enter flag are set before the viewport is built.
            Global.usingIdViewport = 0;
            Global.enter = false;

            // The folder holds three entries, a, b and c.txt, so 10 is pulled down to the last
            // index, 2, and -5 is pulled up to -1, the row above the first entry.
            Global.cursorIndex = 10;
            Viewport vp = new Viewport(0, slozka, 7);
            Assert.Equal(2, Global.cursorIndex);
            Global.cursorIndex = -5;
            vp.Update();
            Assert.Equal(-1, Global.cursorIndex);

            // Index 1 is folder b; Enter opens it and puts the cursor back on -1, so the next
            // Enter, on that row, returns to the parent.
            Global.cursorIndex = 1;
            Global.enter = true;
            vp.Update();
            Assert.Equal(Path.Combine(slozka, "b"), vp.aktualniSlozka.FullName);
            Assert.Equal(-1, Global.cursorIndex);

            Global.enter = true;
            vp.Update();
            Assert.Equal(slozka, vp.aktualniSlozka.FullName);
        }

        [Fact]
        public void RowShowsSizeInUnitsAndCutsLongNames()
        {
            Viewport vp = new Viewport(0, slozka, 7);
            string Velikost(int bajty)
            {
                string soubor = Path.Combine(slozka, bajty + ".bin");
                File.WriteAllBytes(soubor, new byte[bajty]);
                return vp.GetSize(new FileInfo(soubor));
            }

            // Sizes step by 1024: 500 stays in bytes, 2048 shows as 2 KB and 3145728 as 3 MB.
            Assert.Equal("500 B", Velikost(500));
            Assert.Equal("2 KB", Velikost(2048));
            Assert.Equal("3 MB", Velikost(3 * 1024 * 1024));
            // A 14-character name passes unchanged; the 16-character one keeps its first 14 and
            // gets ~ for the rest.
            Assert.Equal("abcdefghijklmn", vp.CheckLength("abcdefghijklmn"));
            Assert.Equal("abcdefghijklmn~", vp.CheckLength("abcdefghijklmnop"));
        }

        [Fact]
        public void DirectoryCopyCopiesWholeTreeAndOverwritesNothing()
        {
            string zdroj = Path.Combine(slozka, "zdroj");
            string cil = Path.Combine(slozka, "cil");
            Directory.CreateDirectory(Path.Combine(zdroj, "pod", "hloub"));
            File.WriteAllText(Path.Combine(zdroj, "a.txt"), "a");
            File.WriteAllText(Path.Combine(zdroj, "pod", "hloub", "b.txt"), "b");

            Helper.DirectoryCopy(zdroj, cil);

            Assert.Equal("a", File.ReadAllText(Path.Combine(cil, "a.txt")));
            Assert.Equal("b", File.ReadAllText(Path.Combine(cil, "pod", "hloub", "b.txt")));
            // Copying again onto the finished copy throws IOException instead of replacing its
            // files.
            Assert.Throws<IOException>(() => Helper.DirectoryCopy(zdroj, cil));
        }
    }
}
