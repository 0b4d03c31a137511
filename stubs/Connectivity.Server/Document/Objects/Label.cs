// Stand-in for the server core's Connectivity.Document.Objects.Label: a named snapshot of file
// versions, kept in the store (table "Label", its versions in "LabelFile") by LabelService.
using System;
using System.Collections.Generic;

namespace Connectivity.Document.Objects
{
    public partial class Label
    {
        public long LabelId { get; set; }
        public string LabelName { get; set; }
        public string Comment { get; set; }
        public DateTime CreateDate { get; set; }
        public long CreateUserId { get; set; }
        public string CreateUserName { get; set; }
        public int NumFiles { get; set; }
        /// <summary>The file versions (iteration ids) the label holds.</summary>
        public List<long> FileIterationIds { get; set; } = new List<long>();
    }
}
