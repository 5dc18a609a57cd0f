using AntDesign;
using Microsoft.AspNetCore.Components.Web;

namespace DRARIRA.Controls.Controls.DRARIRAAntTree;

/// <summary>A node of a DRARIRATree: the row it shows and its state in the tree.</summary>
public class DRARIRATreeNode<TItem>
{
    public DRARIRATreeNode() { }

    internal DRARIRATreeNode(TreeNode<TItem> node) => Node = node;

    internal TreeNode<TItem> Node { get; }

    public TItem DataItem => Node == null ? default : Node.DataItem;
    public string Key => Node?.Key;
    public bool Selected => Node?.Selected == true;

    public void SetSelected(bool value) => Node?.SetSelected(value);

    internal static DRARIRATreeNode<TItem> Of(TreeNode<TItem> node) => node == null ? null : new(node);
}

/// <summary>What happened to which node of a DRARIRATree.</summary>
public class DRARIRATreeEventArgs<TItem>
{
    internal DRARIRATreeEventArgs(TreeEventArgs<TItem> e)
    {
        Node = DRARIRATreeNode<TItem>.Of(e.Node);
        TargetNode = DRARIRATreeNode<TItem>.Of(e.TargetNode);
        OriginalEvent = e.OriginalEvent;
        DropBelow = e.DropBelow;
    }

    public DRARIRATreeNode<TItem> Node { get; }
    /// <summary>The node a dragged node is dropped on.</summary>
    public DRARIRATreeNode<TItem> TargetNode { get; }
    public MouseEventArgs OriginalEvent { get; }
    public bool DropBelow { get; }
}
