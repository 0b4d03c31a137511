// Stands in for Janus Web GridEX (Janus.Web.GridEX): the settings enums the web client sets.
namespace Janus.Web.GridEX
{
    public enum VisualStyle { Standard, Office2003 }

    public enum OperationMode { SingleRun }

    public enum RowStateMode { SetsColor }

    public enum ChildLoadingMode { Bind, Editable }

    /// <summary>How a hierarchical grid finds the children of a row (here: in the same table).</summary>
    public enum HierarchicalMode { SelfReference }

    public enum HierarchicalGroupMode { AllParentRows }

    public enum Appearance { Standard, Flat }

    /// <summary>What a cell shows: its text, an image, a link, or an image before the text.</summary>
    public enum ColumnType { Text, Image, Link, ImageAndText }

    public enum RowType { Record }

    public enum SortOrder { Ascending, Descending }
}
