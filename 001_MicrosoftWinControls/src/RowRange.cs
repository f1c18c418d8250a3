/*
 * Stores a from/to row index pair, each starting at -1 until assigned.
 */
namespace Microsoft.WinControls 
{
	public class RowRange
	{
		public int FromIndex = -1;
		public int ToIndex = -1;
	}
}
