/*
 * End-to-end tests that start the built TotalExplorer.dll in a detached tmux session of 120 by 40
 * cells. They send key names and poll the captured screen until the expected text appears. Each
 * instance rebuilds the strom tree and puts a small xdg-open script first on the program's PATH,
 * so opening a file only writes its path to otevreno.txt. Each instance also uses its own tmux
 * socket named after relace, so Dispose kills only that server. Tests place the cursor with Otevri
 * and Priprav, act with single keys and check the result on screen and on disk.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using Xunit;

namespace TotalExplorer.Tests
{
    /// <summary>
    /// The jobs, through the built program in tmux at 120x40, as its user runs it.
    /// Each test gets a fresh tree: strom/zdroj (slozka/pod/hluboko.txt, soubor.txt) and strom/cil (jiny.txt).
    /// </summary>
    public class TerminalTests : IDisposable
    {
        /// <summary>
        /// The test output folder, which holds TotalExplorer.dll and receives the tree, the opener
        /// and its output file.
        /// </summary>
        private static readonly string Zaklad = AppContext.BaseDirectory;
        private readonly string strom = Path.Combine(Zaklad, "strom");
        private readonly string zdroj;
        private readonly string cil;
        private readonly string otevreno = Path.Combine(Zaklad, "otevreno.txt");
        /// <summary>
        /// Unique per instance; it names both the tmux session and its socket file in the temp
        /// folder.
        /// </summary>
        private readonly string relace = "totalexplorer-tests-" + Guid.NewGuid().ToString("N");

        public TerminalTests()
        {
            // The tree and the opener's output sit in the shared output folder, so whatever an
            // earlier test left is removed first.
            if (Directory.Exists(strom))
                Directory.Delete(strom, true);
            File.Delete(otevreno);
            zdroj = Path.Combine(strom, "zdroj");
            cil = Path.Combine(strom, "cil");
            Directory.CreateDirectory(Path.Combine(zdroj, "slozka", "pod"));
            File.WriteAllText(Path.Combine(zdroj, "slozka", "pod", "hluboko.txt"), "h");
            File.WriteAllText(Path.Combine(zdroj, "soubor.txt"), "s");
            Directory.CreateDirectory(cil);
            File.WriteAllText(Path.Combine(cil, "jiny.txt"), "j");

            // The system's opener, as the program finds it on its PATH: it notes what it was given.
            string oteviracka = Path.Combine(Zaklad, "oteviracka");
            Directory.CreateDirectory(oteviracka);
            string xdgOpen = Path.Combine(oteviracka, "xdg-open");
            // printf '%s' writes the first argument with no newline, so the file holds exactly the
            // path handed over.
            File.WriteAllText(xdgOpen, "#!/bin/sh\nprintf '%s' \"$1\" > '" + otevreno + "'\n");
            File.SetUnixFileMode(xdgOpen, UnixFileMode.UserRead | UnixFileMode.UserWrite | UnixFileMode.UserExecute);

            Tmux("new-session", "-d", "-s", relace, "-x", "120", "-y", "40", "env",
                "PATH=" + oteviracka + ":" + Environment.GetEnvironmentVariable("PATH"),
                "dotnet", Path.Combine(Zaklad, "TotalExplorer.dll"));
            // Startup counts as done once Disk / shows twice, once per pane.
            CekejNa("Disk /", 2);
        }

        public void Dispose()
        {
            Tmux("kill-server");
            File.Delete(Path.Combine(Path.GetTempPath(), relace));
        }

        [Fact]
        public void StartShowsBothPanesAtRoot()
        {
            string[] radky = CekejNa("Disk /", 2).Split('\n');
            // Each pane draws its own frame, so the top row has two ┌ corners and row 39, the last
            // of 40, has two └.
            Assert.Equal(2, radky[0].Count(z => z == '┌'));
            Assert.Equal(2, radky[39].Count(z => z == '└'));
        }

        [Fact]
        public void EnterOpensFolderAndParentRowGoesUp()
        {
            // "../" and 38 files are one row more than the 38 inside the frame: the last file shows by scrolling.
            string mnoho = Path.Combine(strom, "mnoho");
            Directory.CreateDirectory(mnoho);
            for (int i = 10; i < 48; i++)
                File.WriteAllText(Path.Combine(mnoho, i + ".txt"), "");
            Otevri(strom);
            // strom lists cil, mnoho, zdroj: Down, Down, Up moves -1, 0, 1, 0 and Enter opens cil;
            // the next Enter, on the parent row, returns to strom.
            Klavesy("Down", "Down", "Up", "Enter");
            CekejNa("jiny.txt");
            Klavesy("Enter");
            CekejNa("./zdroj");
            // Index 1 is mnoho; inside it 38 Downs move from -1 to 37, the last file, 47.txt.
            Klavesy("Down", "Down", "Enter");
            CekejNa("10.txt");
            Klavesy(Enumerable.Repeat("Down", 38).ToArray());
            CekejNa("47.txt");
        }

        [Fact]
        public void EnterOnFileHandsItToOpenerAndGoesOn()
        {
            Otevri(zdroj);
            CekejNa("soubor.txt");
            // Folder slozka is index 0, so two Downs from the parent row land on soubor.txt.
            Klavesy("Down", "Down", "Enter");
            // Waits for content, not just the file, because the shell redirect creates the file
            // before printf writes to it.
            Cekej(() => File.Exists(otevreno) && File.ReadAllText(otevreno).Length > 0, () => "opener");
            Assert.Equal(Path.Combine(zdroj, "soubor.txt"), File.ReadAllText(otevreno));
            // The test expects this Enter to act on the parent row and bring the pane back to
            // strom.
            Klavesy("Enter");
            CekejNa("./zdroj");
        }

        [Fact]
        public void TabSwitchesPaneSoCopyGoesIntoFirst()
        {
            Priprav();
            // Tab makes pane 2, in cil, active; Down selects jiny.txt and c copies it into the
            // other pane's folder, zdroj.
            Klavesy("Tab", "Down", "c");
            CekejNa("Opravdu chcete zkopírovat soubor");
            Klavesy("Enter");
            CekejNa("Soubor byl zkopírován");
            Assert.True(File.Exists(Path.Combine(zdroj, "jiny.txt")));
        }

        [Fact]
        public void CopyCopiesFileAndFolderWithSubfolders()
        {
            Priprav();
            Klavesy("Down", "Down", "c");
            CekejNa("Opravdu chcete zkopírovat soubor");
            Klavesy("Enter");
            CekejNa("Soubor byl zkopírován");
            // Space closes the message and Up moves to slozka, whose whole subtree is copied while
            // the source stays.
            Klavesy("Space", "Up", "c");
            CekejNa("Opravdu chcete zkopírovat složku");
            Klavesy("Enter");
            CekejNa("Adresář byl zkopírován");
            Assert.Equal("s", File.ReadAllText(Path.Combine(cil, "soubor.txt")));
            Assert.Equal("h", File.ReadAllText(Path.Combine(cil, "slozka", "pod", "hluboko.txt")));
            Assert.True(File.Exists(Path.Combine(zdroj, "slozka", "pod", "hluboko.txt")));
        }

        [Fact]
        public void MoveMovesFile()
        {
            Directory.CreateDirectory(Path.Combine(cil, "prazdna", "vnitrni"));
            Priprav();
            Klavesy("Down", "Down", "m");
            CekejNa("Opravdu chcete přesunout soubor");
            Klavesy("Enter");
            CekejNa("Soubor byl přesunut");
            Assert.True(File.Exists(Path.Combine(cil, "soubor.txt")));
            Assert.False(File.Exists(Path.Combine(zdroj, "soubor.txt")));

            // Both panes in cil: a folder moved into the folder it is in is refused, not copied onto itself and deleted.
            Klavesy("Space", "Up", "Enter", "Down", "Enter");
            // Both panes now list prazdna, so the text must appear twice.
            CekejNa("./prazdna", 2);
            // Down selects prazdna; the other pane shows the same folder, so the move must be
            // refused.
            Klavesy("Down", "m");
            CekejNa("Opravdu chcete");
            Klavesy("Enter");
            CekejNa("Adresář se nepodařilo přesunout");
            Assert.True(Directory.Exists(Path.Combine(cil, "prazdna", "vnitrni")));
        }

        [Fact]
        public void DeleteDeletesFolder()
        {
            Priprav();
            Klavesy("Down", "d");
            CekejNa("Opravdu chcete smazat složku");
            Klavesy("Enter");
            CekejNa("Složka byla smazána");
            Assert.False(Directory.Exists(Path.Combine(zdroj, "slozka")));
        }

        [Fact]
        public void NoInQuestionLeavesFilesAlone()
        {
            Priprav();
            foreach (string klavesa in new[] { "c", "m", "d" })
            {
                // zdroj has two entries and the cursor stops at index 1, so two Downs reach
                // soubor.txt wherever the last round left the cursor.
                Klavesy("Down", "Down", klavesa);
                CekejNa("Opravdu chcete");
                // Down picks the second answer, which must leave the files alone and show the
                // continue prompt.
                Klavesy("Down", "Enter");
                CekejNa("Pro pokračování stiskněte mezerník");
                Klavesy("Space");
                CekejNa("./slozka");
            }
            Assert.True(File.Exists(Path.Combine(zdroj, "soubor.txt")));
            // cil must still hold only jiny.txt, so neither the copy nor the move reached it.
            Assert.Equal(new[] { "jiny.txt" }, Directory.GetFileSystemEntries(cil).Select(Path.GetFileName));
        }

        [Fact]
        public void CopyOnParentRowRefuses()
        {
            Priprav();
            // Priprav leaves the cursor on the parent row, which copy refuses.
            Klavesy("c");
            CekejNa("Kořenový adresář nelze zkopírovat!");
            Assert.Single(Directory.GetFileSystemEntries(cil));
        }

        [Fact]
        public void F1ShowsHelp()
        {
            Klavesy("F1");
            CekejNa("Klávesou TAB přepínáte mezi okny");
            Klavesy("Space");
            CekejNa("Disk /", 2);
        }

        [Fact]
        public void F5SetsActivePaneToDisk()
        {
            Otevri(zdroj);
            CekejNa("soubor.txt");
            Klavesy("F5");
            CekejNa("Vyberte disk pro aktuální okno (1):");
            // Presses Down as many times as / stands after the first entry of
            // Directory.GetLogicalDrives, which relies on the chooser listing drives in that
            // order.
            Klavesy(Enumerable.Repeat("Down", Array.IndexOf(Directory.GetLogicalDrives(), "/")).Append("Enter").Append("Space").ToArray());
            CekejNa("Disk /", 2);
        }

        /// <summary>
        /// Pane 1 in zdroj, pane 2 in cil, pane 1 active on its "../" row.
        /// </summary>
        private void Priprav()
        {
            Otevri(zdroj);
            CekejNa("soubor.txt");
            Klavesy("Tab");
            Otevri(cil);
            CekejNa("jiny.txt");
            Klavesy("Tab");
        }

        /// <summary>
        /// Walks the active pane from "/" into the folder, counting Down presses in the order the pane lists folders.
        /// </summary>
        private void Otevri(string slozka)
        {
            // Each step starts on the parent row, -1, so a folder at sorted index n needs n + 1
            // Downs before Enter.
            string cesta = "/";
            foreach (string cast in slozka.Split('/', StringSplitOptions.RemoveEmptyEntries))
            {
                int index = new DirectoryInfo(cesta).GetDirectories().OrderBy(x => x.Name).ToList().FindIndex(x => x.Name == cast);
                Klavesy(Enumerable.Repeat("Down", index + 1).Append("Enter").ToArray());
                cesta = Path.Combine(cesta, cast);
            }
        }

        private void Klavesy(params string[] klavesy)
        {
            Tmux(new[] { "send-keys", "-t", relace }.Concat(klavesy).ToArray());
        }

        /// <summary>
        /// Returns the last captured screen; splitting on the text gives one more piece than it has
        /// occurrences, so the check needs at least kolikrat of them.
        /// </summary>
        private string CekejNa(string text, int kolikrat = 1)
        {
            string obrazovka = "";
            Cekej(() =>
            {
                obrazovka = Tmux("capture-pane", "-p", "-t", relace);
                return obrazovka.Split(text).Length > kolikrat;
            }, () => text + "\n" + obrazovka);
            return obrazovka;
        }

        private static void Cekej(Func<bool> podminka, Func<string> co)
        {
            Stopwatch hodiny = Stopwatch.StartNew();
            while (!podminka())
            {
                // Polls every 100 ms; after 30 seconds the assert fails with co's text, which
                // CekejNa sets to the awaited text and the last screen.
                Assert.True(hodiny.Elapsed < TimeSpan.FromSeconds(30), "Not seen in 30 s: " + co());
                Thread.Sleep(100);
            }
        }

        private string Tmux(params string[] argumenty)
        {
            ProcessStartInfo info = new ProcessStartInfo("tmux") { RedirectStandardOutput = true, RedirectStandardError = true };
            // -u makes tmux use UTF-8 for the frame characters, -f /dev/null skips any user
            // config, and -S keeps every call on this test's own server socket.
            foreach (string argument in new[] { "-u", "-f", "/dev/null", "-S", Path.Combine(Path.GetTempPath(), relace) }.Concat(argumenty))
                info.ArgumentList.Add(argument);
            using Process tmux = Process.Start(info);
            // Output is read to the end before waiting, so a full pipe cannot stall tmux on exit.
            string vystup = tmux.StandardOutput.ReadToEnd();
            tmux.WaitForExit();
            return vystup;
        }
    }
}
