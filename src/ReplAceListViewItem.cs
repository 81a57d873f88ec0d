using System.Windows.Forms;

/// <summary>
/// A row of the file list or the plan list whose copy keeps each column's text and Tag.
/// Mono's ListViewItem.Clone leaves the copy's columns attached to the original row, so a list
/// shows none of them, and drops their Tags (the code pages and line endings of the file list).
/// The program's jobs copy rows with Clone, so the rows it creates are of this class.
/// </summary>
public class ReplAceListViewItem : ListViewItem
{
    public ReplAceListViewItem(string[] pItems) : base(pItems)
    {
    }

    /// <summary>
    /// The texts and Tags of all columns, the check and the Tag; the Name is not copied, as
    /// ListViewItem.Clone does not copy it.
    /// </summary>
    public override object Clone()
    {
        string[]            sTexts = new string[SubItems.Count];
        ReplAceListViewItem oItem = null;

        for (int i = 0; i < SubItems.Count; i++)
        {
            sTexts[i] = SubItems[i].Text;
        }
        oItem = new ReplAceListViewItem(sTexts);
        for (int i = 0; i < SubItems.Count; i++)
        {
            oItem.SubItems[i].Tag = SubItems[i].Tag;
        }
        oItem.Checked = Checked;
        oItem.Tag = Tag;
        return oItem;
    }
}
