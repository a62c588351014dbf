/*
 * Opens a window listing the data file named by the first argument, with a text box above for row
 * filters.
 */
using System.IO;
using System.Windows.Forms;
using FendeBex.CS;

static class Program {
	static void Main( string[] args ) {
		Form form = new Form();
		DataListView list = new DataListView();
		list.Dock = DockStyle.Fill;
		TextBox filter = new TextBox();
		filter.Dock = DockStyle.Top;
		filter.KeyDown += ( sender, e ) => {
			// Only Enter applies the filter, not each keystroke.
			if ( e.KeyCode == Keys.Enter )
				list.RowFilter = filter.Text;
		};
		form.Controls.Add( list );
		form.Controls.Add( filter );
		list.Load( File.ReadAllText( args[ 0 ] ) );
		Application.Run( form );
	}
}
