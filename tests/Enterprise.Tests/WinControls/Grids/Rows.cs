using System.Collections.Generic;
using System.Linq;

namespace Enterprise.Tests.WinControls.Grids
{
    // The rows the grid tests bind: an id, a name and the few fields the controls read.
    public class Row
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string Kind { get; set; }
        public string ParentId { get; set; }
        public string On { get; set; }
        public decimal Price { get; set; }

        public static List<Row> Named(params string[] names)
        {
            return names.Select((name, i) => new Row { Id = (i + 1).ToString(), Name = name, On = "0" }).ToList();
        }
    }
}
