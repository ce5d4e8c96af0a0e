/*
 * Holds one text row of a pane's scrolling listing; extension and size stay empty for rows that
 * are not files.
 */
namespace TotalExplorer
{
    class KomboRadek
    {
        public string Name;
        public string Extension;
        public string Size;

        public KomboRadek(string name, string extension = "", string size = "")
        {
            this.Name = name;
            this.Extension = extension;
            this.Size = size;
        }
    
    }
}
