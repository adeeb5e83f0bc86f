namespace GoodsEditor
{
    /// <summary>
    /// Whether GoodsEditForm adds a new product or edits a stored one.
    /// </summary>
    internal enum EditMode
    {
        Add,
        Edit
    }
}
