// Stand-in for DevExpress.Xpf.Grid.TreeListNode (DevExpress is not served here).
namespace DevExpress.Xpf.Grid
{
    /// <summary>
    /// A row of a tree; Content is the data item it shows.
    /// </summary>
    public class TreeListNode
    {
        /// <summary>
        /// Creates the node for a data item.
        /// </summary>
        public TreeListNode(object content)
        {
            Content = content;
        }

        /// <summary>
        /// The data item.
        /// </summary>
        public object Content { get; }
    }
}
