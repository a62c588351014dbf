/*
 * Loads a four-row XML fixture into DataListView and checks columns, sorting and filtering through
 * the visible rows.
 */
using System.Linq;
using System.Windows.Forms;
using FendeBex.CS;
using Xunit;

public class DataListViewTests {
	/// <summary>
	/// Each p element becomes a row, and two rows share Paris, so the sort tests also show how tied
	/// rows are ordered.
	/// </summary>
	const string People = "<r><p><name>A</name><city>Rome</city></p><p><name>B</name><city>Paris</city></p>"
		+ "<p><name>C</name><city>Oslo</city></p><p><name>D</name><city>Paris</city></p></r>";

	class ClickableList : DataListView {
		public void ClickHeader( int column ) {
			// OnColumnClick is protected, so this subclass lets the tests fire the header-click
			// sort.
			OnColumnClick( new ColumnClickEventArgs( column ) );
		}
	}

	static string Rows( ListView list ) {
		// Joins each item's first two cells, e.g. "A,Rome;B,Paris", so one comparison checks both
		// order and content.
		return string.Join( ";", list.Items.Cast<ListViewItem>().Select( item => item.Text + "," + item.SubItems[ 1 ].Text ) );
	}

	[Fact]
	public void LoadShowsFirstTableAndReplacesIt() {
		var list = new DataListView();
		list.Load( People );
		Assert.Equal( new[] { "name", "city" }, list.Columns.Cast<ColumnHeader>().Select( c => c.Text ) );
		Assert.Equal( 130, list.Columns[ 1 ].Width );
		Assert.Equal( "A,Rome;B,Paris;C,Oslo;D,Paris", Rows( list ) );

		// A second Load replaces the columns and rows rather than appending to them.
		list.Load( "<t><c><id>7</id><x>8</x></c></t>" );
		Assert.Equal( new[] { "id", "x" }, list.Columns.Cast<ColumnHeader>().Select( c => c.Text ) );
		Assert.Equal( "7,8", Rows( list ) );
	}

	[Fact]
	public void HeaderClickSortsThenSortsDescending() {
		var list = new ClickableList();
		list.Load( People );
		list.ClickHeader( 1 );
		Assert.Equal( "C,Oslo;B,Paris;D,Paris;A,Rome", Rows( list ) );
		// A repeat click on the same column reverses the order.
		list.ClickHeader( 1 );
		Assert.Equal( "A,Rome;B,Paris;D,Paris;C,Oslo", Rows( list ) );
	}

	[Fact]
	public void RowFilterShowsMatchingRowsBeforeAndAfterLoadAndKeepsSort() {
		var list = new ClickableList();
		// A filter set before Load still applies to the rows loaded afterwards.
		list.RowFilter = "city = 'Paris'";
		list.Load( People );
		Assert.Equal( "B,Paris;D,Paris", Rows( list ) );

		list.ClickHeader( 1 );
		list.ClickHeader( 1 );
		// The new filter keeps the descending city sort.
		list.RowFilter = "city <> 'Rome'";
		Assert.Equal( "B,Paris;D,Paris;C,Oslo", Rows( list ) );
	}
}
