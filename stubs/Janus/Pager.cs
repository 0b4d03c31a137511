// Stands in for Janus Web GridEX (Janus.Web.GridEX): the page navigator above the rows and its panels.
using System.Collections.Generic;
using System.Web;
using System.Web.UI;

namespace Janus.Web.GridEX
{
    /// <summary>A part of the page navigator; this base one only separates its neighbours.</summary>
    public class GridEXPageNavigatorPanel
    {
        internal virtual void Render(HtmlTextWriter writer, GridEX grid)
        {
            writer.Write(" | ");
        }

        internal static void WriteLink(HtmlTextWriter writer, GridEX grid, string text, string argument, bool enabled)
        {
            if (enabled)
                writer.Write("<a href=\"" + HttpUtility.HtmlAttributeEncode(grid.PostBackLink(argument)) + "\">" + HttpUtility.HtmlEncode(text) + "</a> ");
            else
                writer.Write(HttpUtility.HtmlEncode(text) + " ");
        }
    }

    /// <summary>"N items".</summary>
    public class GridEXPageNavigatorItemCountPanel : GridEXPageNavigatorPanel
    {
        public string ItemsText { get; set; } = "items";

        internal override void Render(HtmlTextWriter writer, GridEX grid)
        {
            writer.Write(grid.RowCount + " " + HttpUtility.HtmlEncode(ItemsText));
        }
    }

    public class GridEXPageNavigatorPreviousBlockPanel : GridEXPageNavigatorPanel
    {
        public string PreviousBlockText { get; set; } = "<<";

        internal override void Render(HtmlTextWriter writer, GridEX grid)
        {
            int block = grid.CurrentBlockIndex;
            WriteLink(writer, grid, PreviousBlockText, "Block$" + (block - 1), block > 1);
        }
    }

    public class GridEXPageNavigatorPreviousPagePanel : GridEXPageNavigatorPanel
    {
        public string PreviousPageText { get; set; } = "<";

        internal override void Render(HtmlTextWriter writer, GridEX grid)
        {
            WriteLink(writer, grid, PreviousPageText, "Page$" + (grid.CurrentPageIndex - 1), grid.CurrentPageIndex > 1);
        }
    }

    /// <summary>The pages of the current block, the current one unlinked.</summary>
    public class GridEXPageNavigatorPageSelectorDropDownPanel : GridEXPageNavigatorPanel
    {
        public string PagesSelectorText { get; set; } = "Page";

        /// <summary>
        /// This writes a row of page links, where the Janus panel shows a drop-down list of pages.
        /// </summary>
        internal override void Render(HtmlTextWriter writer, GridEX grid)
        {
            writer.Write(HttpUtility.HtmlEncode(PagesSelectorText) + " ");
            int blockSize = grid.PageNavigatorSettings.PageBlockSize;
            int first = (grid.CurrentBlockIndex - 1) * blockSize + 1;
            for (int p = first; p < first + blockSize && p <= grid.PageCount; p++)
                WriteLink(writer, grid, p.ToString(), "Page$" + p, p != grid.CurrentPageIndex);
        }
    }

    public class GridEXPageNavigatorNextPagePanel : GridEXPageNavigatorPanel
    {
        public string NextPageText { get; set; } = ">";

        internal override void Render(HtmlTextWriter writer, GridEX grid)
        {
            WriteLink(writer, grid, NextPageText, "Page$" + (grid.CurrentPageIndex + 1), grid.CurrentPageIndex < grid.PageCount);
        }
    }

    public class GridEXPageNavigatorNextBlockPanel : GridEXPageNavigatorPanel
    {
        public string NextBlockText { get; set; } = ">>";

        internal override void Render(HtmlTextWriter writer, GridEX grid)
        {
            int block = grid.CurrentBlockIndex;
            int blocks = (grid.PageCount + grid.PageNavigatorSettings.PageBlockSize - 1) / grid.PageNavigatorSettings.PageBlockSize;
            WriteLink(writer, grid, NextBlockText, "Block$" + (block + 1), block < blocks);
        }
    }

    public class GridEXPageNavigatorSettings
    {
        public GridEXPageNavigatorSettings()
        {
            PageSize = 25;
            PageBlockSize = 10;
            TopPageNavigatorPanels = new List<GridEXPageNavigatorPanel>
            {
                new GridEXPageNavigatorItemCountPanel(),
                new GridEXPageNavigatorPanel(),
                new GridEXPageNavigatorPreviousBlockPanel(),
                new GridEXPageNavigatorPreviousPagePanel(),
                new GridEXPageNavigatorPageSelectorDropDownPanel(),
                new GridEXPageNavigatorNextPagePanel(),
                new GridEXPageNavigatorNextBlockPanel()
            };
        }

        /// <summary>Rows on a page (0: all on one page).</summary>
        public int PageSize { get; set; }
        /// <summary>Pages the selector lists at a time.</summary>
        public int PageBlockSize { get; set; }
        /// <summary>Item count, separator, previous block, previous page, page selector, next page, next block.</summary>
        public List<GridEXPageNavigatorPanel> TopPageNavigatorPanels { get; private set; }
    }
}
