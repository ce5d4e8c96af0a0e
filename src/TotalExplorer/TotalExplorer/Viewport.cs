/*
 * Keeps one pane's state (its current folder, the sorted folder and file lists of that folder, and
 * a cursor) and draws it as a framed listing at a fixed column offset. Update must run before Draw
 * on each pass: if this pane is the active one, it acts on a pending Enter, then reloads the lists
 * and clamps the shared cursor index. Both panes read the same Global.cursorIndex; the id compared
 * with Global.usingIdViewport decides which pane acts on it, and the other pane is drawn with
 * cursor -1.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace TotalExplorer
{
    class Viewport
    {
        /// <summary>
        /// Matched against Global.usingIdViewport to tell whether this pane is the active one.
        /// </summary>
        private int id;
        public DirectoryInfo aktualniSlozka;
        /// <summary>
        /// slozky and soubory are replaced on each Update, so they describe aktualniSlozka as of
        /// the last reload.
        /// </summary>
        public IList<DirectoryInfo> slozky = new List<DirectoryInfo>();
        public IList<FileInfo> soubory = new List<FileInfo>();
        /// <summary>
        /// posun is the column the frame starts at; every column inside Draw is counted from it.
        /// </summary>
        private int posun = 0;
        /// <summary>
        /// This pane's copy of Global.cursorIndex: -1 is the top row, then folders, then files.
        /// </summary>
        private int cursor = -1;
        public Viewport(int id, string cestaKeSlozce, int posun)
        {
            this.aktualniSlozka = new DirectoryInfo(cestaKeSlozce);
            this.posun = posun;
            this.id = id;
            // Fills the lists before the first Draw; Global.enter starts false, so no navigation
            // happens here.
            Update();
        }
        
        /// <summary>
        /// Updates <see cref="slozky"/> based on <see cref="aktualniSlozka"/>
        /// Gets selected index on cursor
        /// </summary>
        public void Update()
        {
            // Enter is handled against the lists from the previous Update, the ones the user saw,
            // before they are reloaded below.
            cursor = Global.cursorIndex;
            if (Global.usingIdViewport == id)
                if (Global.enter)
                {
                    // Enter on the top row goes up one level; at a drive root GetParent returns
                    // null, so only the cursor is reset.
                    if (cursor == -1 && Directory.GetParent(aktualniSlozka.FullName) != null)
                    {
                        aktualniSlozka = new DirectoryInfo(Directory.GetParent(aktualniSlozka.FullName).ToString());
                    }
                    else if (cursor > -1 && cursor < slozky.Count)
                    {
                        aktualniSlozka = new DirectoryInfo(slozky[cursor].FullName);

                    }
                    else if (cursor >= slozky.Count)
                    {
                        // UseShellExecute hands the file to the operating system shell, which
                        // opens it with the program associated with it.
                        System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(soubory[cursor - slozky.Count].FullName) { UseShellExecute = true });
                    }
                    // After any Enter the cursor goes back to the top row, and the flag is cleared
                    // so that it is acted on only once.
                    cursor = -1;
                    Global.cursorIndex = -1;
                    Global.enter = false;
                }
            slozky.Clear();
            soubory.Clear();
            // If a listing throws, for example on denied access, the lists stay empty from the
            // Clear calls (or only soubory stays empty, if just GetFiles throws), and the pane
            // shows only its top row.
            try
            {
                slozky =
                   aktualniSlozka.GetDirectories().OrderBy(x => x.Name).ToList();
                soubory =
                   aktualniSlozka.GetFiles().OrderBy(x => x.Name).ToList();
            }
            catch (Exception)
            {
            }

            CheckCursorIndex();
        }
        /// <summary>
        /// Draws viewports.
        /// </summary>
        public void Draw()
        {
            // Only the active pane shows the real cursor; the other draws with -1, which
            // highlights its top row.
            if (Global.usingIdViewport != id)
                cursor = -1;
            Console.SetCursorPosition(posun, 0);
            // The top border spans 36 columns, with joints at 20 and 25 and the corner at 35,
            // matching the vertical bars.
            Console.WriteLine("┌───────────────────┬────┬─────────┐");

            for (int i = 1; i < Console.WindowHeight - 1; i++)
            {
                Console.SetCursorPosition(posun, i);
                Console.WriteLine("│");
            }
            for (int i = 1; i < Console.WindowHeight - 1; i++)
            {
                Console.SetCursorPosition(25 + posun, i);
                Console.WriteLine("│");
            }
            for (int i = 1; i < Console.WindowHeight - 1; i++)
            {
                Console.SetCursorPosition(35 + posun, i);
                Console.WriteLine("│");
            }


            // The whole listing fits when the entry count plus two is below the window height.
            // Example: with a height of 30, 27 entries fill rows 2 to 28 under the top row, and
            // row 29 holds the bottom border.
            if (slozky.Count + soubory.Count + 2 < Console.WindowHeight)
            {

                
                Console.SetCursorPosition(1 + posun, 1);
                if (cursor == -1)
                    Console.BackgroundColor = ConsoleColor.DarkCyan;
                // At a drive root there is no parent, so the top row shows "Disk" and the first
                // character of the path instead of "../".
                if (Directory.GetParent(aktualniSlozka.FullName) == null)
                    Console.Write("Disk " + aktualniSlozka.FullName.Substring(0, 1));
                else
                    Console.Write("../");
                Console.BackgroundColor = ConsoleColor.DarkBlue;
                for (int i = 0; i < slozky.Count; i++)
                {
                    if (i == cursor)
                        Console.BackgroundColor = ConsoleColor.DarkCyan;
                    else
                        Console.BackgroundColor = ConsoleColor.DarkBlue;
                    Console.SetCursorPosition(1 + posun, i + 2);

                    // Folders get the "./" prefix only in this mode; the scrolling mode below
                    // shows bare names.
                    Console.Write("./" + CheckLength(slozky[i].Name));

                }
                for (int i = 0; i < soubory.Count; i++)
                {
                    // Files follow the folders, so file i is selected when cursor equals
                    // slozky.Count plus i.
                    if (i == cursor - slozky.Count)
                        Console.BackgroundColor = ConsoleColor.DarkCyan;
                    else
                        Console.BackgroundColor = ConsoleColor.DarkBlue;
                    Console.SetCursorPosition(1 + posun, i + slozky.Count + 2);

                    Console.Write(CheckLength(soubory[i].Name));

                    // The extension starts at column 20 and the size at 26, inside the last two
                    // frame columns.
                    Console.SetCursorPosition(20 + posun, i + slozky.Count + 2);
                    Console.Write(soubory[i].Extension);

                    Console.SetCursorPosition(26 + posun, i + slozky.Count + 2);

                    Console.Write(GetSize(soubory[i]));

                }
                Console.BackgroundColor = ConsoleColor.DarkBlue;
            }

            else
            {
                // When the listing is too long, the top row, folders and files are flattened into
                // one list of KomboRadek so that a single index can scroll over all of them.
                IList<KomboRadek> list = new List<KomboRadek>();
                if (Directory.GetParent(aktualniSlozka.FullName) == null) 
                    list.Add(new KomboRadek("Disk " + aktualniSlozka.FullName.Substring(0, 1)));
                else
                    list.Add(new KomboRadek("../"));
                foreach (DirectoryInfo item in slozky)
                {
                    list.Add(new KomboRadek(item.Name));
                }
                foreach (FileInfo item in soubory)
                {
                    list.Add(new KomboRadek(item.Name, item.Extension, GetSize(item)));
                }

                // index is the cursor's position in that list (the top row is 0), and drawing
                // starts there, so the selected entry is always the first visible row. Example:
                // with a height of 30 and cursor 9, index is 10, and list[10] to list[37] fill
                // rows 1 to 28.
                int index = cursor + 1;
                for (int i = index; i < (index + Console.WindowHeight - 2 < list.Count ? 
                    index + Console.WindowHeight - 2 : list.Count); i++)
                {
                    Console.SetCursorPosition(1 + posun, i - index + 1);
                    if (index == i)
                        Console.BackgroundColor = ConsoleColor.DarkCyan;
                    else
                        Console.BackgroundColor = ConsoleColor.DarkBlue;

                    Console.Write(CheckLength(list[i].Name));

                    Console.SetCursorPosition(20 + posun, i - index + 1);
                    Console.Write(list[i].Extension);

                    Console.SetCursorPosition(26 + posun, i - index + 1);
                    Console.Write(list[i].Size);
                }
            }
            Console.BackgroundColor = ConsoleColor.DarkBlue;

            // Drawn after the rows, so the bar at column 20 lands on top of the first character of
            // each extension written there.
            for (int i = 1; i < Console.WindowHeight - 1; i++)
            {
                Console.SetCursorPosition(20 + posun, i);
                Console.WriteLine("│");
            }

            Console.SetCursorPosition(posun, Console.WindowHeight - 1);
            Console.Write("└───────────────────┴────┴─────────┘");
        }
        /// <summary>
        /// Sets <see cref="Global.cursorIndex"/> to max or min based on how
        /// many elements there should be in viewport
        /// </summary>
        public void CheckCursorIndex()
        {
            if (Global.usingIdViewport == id)
            {
                // Only the active pane clamps and writes back, to a range of -1 up to the entry
                // count minus one. Example: 2 folders and 3 files turn a cursor of 7 into 4, and
                // an empty folder gives -1.
                if (cursor < -1)
                    cursor = -1;
                else if (cursor > slozky.Count + soubory.Count - 1)
                    cursor = slozky.Count + soubory.Count - 1;
                Global.cursorIndex = cursor;
            }
        }
        /// <summary>
        /// Checks length of string and if it too big it cuts it out with "~" sign.
        /// </summary>
        /// <param name="Name">Name to check</param>
        /// <returns></returns>
        public string CheckLength(string Name)
        {
            // Names over 14 characters keep their first 14 plus "~", so a shown name is at most 15
            // wide; a 20-character name becomes its first 14 characters and the tilde.
            if (Name.Length > 14)
            {
                return Name.Substring(0, 14) + "~";
            }
            else
            {
                return Name;
            }
        }
        /// <summary>
        /// Converts bytes to KB, MB or GB for easy read
        /// </summary>
        /// <param name="file">File to get length from and convert it</param>
        /// <returns>String that has b, kb, mb, gb in it</returns>
        public string GetSize(FileInfo file)
        {
            string[] sizes = { "B", "KB", "MB", "GB" };
            double len = file.Length;
            int order = 0;
            // Divides by 1024 until the value is below 1024 or the unit reaches GB, so larger
            // sizes stay in GB. The result is printed with at most two decimals in the current
            // culture. Example: 1536 bytes gives 1.5 KB, and 5,000,000,000 bytes gives about 4.66
            // GB.
            while (len >= 1024 && order + 1 < sizes.Length)
            {
                order++;
                len = len / 1024;
            }
            // Adjust the format string to your preferences. For example "{0:0.#}{1}" would
            // show a single decimal place, and no space.
            return String.Format("{0:0.##} {1}", len, sizes[order]);
        }
    }
}
