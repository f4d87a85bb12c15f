// Stand-in for the GrapeCity ElTabelle grid: a DataGridView with the members this screen calls.
using System.Windows.Forms;

namespace GrapeCity.Win.ElTabelle
{
	public enum EditType { Insert, Update }

	public class MultiRowSheet : DataGridView
	{
		public EditType EditType;

		public MultiRowSheet()
		{
			AllowUserToAddRows = false;
		}

		public int MaxMRows {
			get { return RowCount; }
			set { RowCount = value; }
		}

		public void Clear()
		{
			Rows.Clear();
		}
	}
}
