namespace Mbox2Pst
{
    /// <summary>
    /// One row of the source file grid; FileName is its only column.
    /// </summary>
    public class csSourceFilesGrid
    {
        public string FileName { get; set; }
    }
}
