/*
 * Wraps a folder picker dialog with the new-folder button hidden and the given text as its
 * description. Setting SelectedPath before Show preselects a folder; after Show returns true, it
 * holds the chosen one.
 */
using System.Windows.Forms ;
using System.Runtime.CompilerServices;

namespace SEForms.Forms
{
	internal class 
		SEFolderDialog : SEBase
	{
		#region Constructors
		public SEFolderDialog(string text)
		{
            _innerControl = new System.Windows.Forms.FolderBrowserDialog();
			(_innerControl as FolderBrowserDialog).ShowNewFolderButton = false;
			(_innerControl as FolderBrowserDialog).Description = text;
		}
		#endregion

		#region Public Properties
		public string SelectedPath
		{
			get { return (_innerControl as FolderBrowserDialog).SelectedPath; }
			set { (_innerControl as FolderBrowserDialog).SelectedPath = value; }
		}

		public bool Show()
		{
			// Returns true only when the user confirms with OK.
			return ((_innerControl as FolderBrowserDialog).ShowDialog() == DialogResult.OK);
		}
		#endregion
	}//class
}
