/*
 * Shows the first table of an XML data set as a details list view whose rows come from a DataView.
 * Load builds the view and the columns. A new row filter or a click on a column header updates the
 * view, and FillTable then rebuilds every item.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using System.IO;

namespace FendeBex.CS {
	public class DataListView : System.Windows.Forms.ListView {
		private System.ComponentModel.Container components = null;
		DataTable m_data;
		DataView m_viewOfData;
		int m_columnSorted = 0;
		/// <summary>
		/// Kept apart from the view so that a filter set before Load is applied when Load builds
		/// the view.
		/// </summary>
		string m_rowFilter = "";

		public DataListView() {
			InitializeComponent();
			SetupControl();
		}

		public string RowFilter {
			get {
				return m_rowFilter;
			}
			set {
				m_rowFilter = value;
				if ( m_viewOfData == null )
					return;
				m_viewOfData.RowFilter = m_rowFilter;
				FillTable();
			}
		}

		public void Load( string xmldata ) {
			DataSet data = new DataSet();

			StringReader reader = new StringReader( xmldata );
			data.ReadXml( reader );
			reader.Close();

			m_data = data.Tables[0];
			m_viewOfData = new DataView( m_data );
			m_viewOfData.RowFilter = m_rowFilter;
            
			Columns.Clear();
			for ( int i = 0; i < m_data.Columns.Count; i++ ) {
				int width = 130;
				Columns.Add( m_data.Columns[ i ].ColumnName,
					width,
					HorizontalAlignment.Left );
			}
			FillTable();
		}

		protected override void Dispose( bool disposing ) {
			if ( disposing && components != null )
				components.Dispose();
			base.Dispose( disposing );
		}

		protected void SetupControl () {
			View = View.Details;
			this.Font = new Font( "Verdana", 8 );
			FullRowSelect = true;
			this.BackColor = Color.Beige;
			base.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler (this.SortData);
		}

		private void InitializeComponent() {

		}

		private void SortData( object sender, System.Windows.Forms.ColumnClickEventArgs e ) {
			PrepareSortedDataView( e.Column );
			FillTable();
		}

		private void PrepareSortedDataView( int colPos ) {
			m_viewOfData.Sort = m_data.Columns[ colPos ].ColumnName;			

			// A second click on the same column adds DESC and stores -1, so a third click sorts
			// ascending again; because the field starts at 0, a first click on column 0 sorts
			// descending.
			if ( m_columnSorted == colPos ) {
				m_viewOfData.Sort += " DESC";
				m_columnSorted = -1;
			} else 
				m_columnSorted = colPos;
		}

		private void FillTable() {
			Items.Clear();
			for ( int i = 0; i < m_viewOfData.Count; i++ ) {
				ListViewItem li = null;

				for ( int j = 0; j < m_viewOfData.Table.Columns.Count; j++ ) {
					// Column 0 becomes the item's text and later columns become its subitems,
					// matching the headers made in Load.
					string value = m_viewOfData[ i ][ j ].ToString();
					if ( j == 0 )
						li = Items.Add( value );
					else
						li.SubItems.Add( value );
				}
			}		
		}
	}
}
