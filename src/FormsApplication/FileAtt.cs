/*
 * One entry of the thumbnail list (MainForm.files): the file's path, its modification time, its
 * extension and its index in the list.
 */
using System;

namespace FormsApplication
{
    public class FileAtt
    {
        public string Name { get; set; }
        public DateTime Date { get; set; }
        public string Ext { get; set; }
        public int ImageIndex { get; set; }
    }
}
