// Uniformリストデータ
public class UniformListData
{
    public int                  TID = 0;
    /// <summary>
    /// Stored as an integer read from the table, not as display text.
    /// </summary>
    public int                  uniformName;
    public int                  descriptionTID;
    public int                  homeTID = 0;
    public int                  awayTID = 0;
    public string               icon;
    /// <summary>
    /// True only when the table column is exactly 1; any other number gives false.
    /// </summary>
    public bool                 useBackName = false;

    public UniformListData() {}
}
