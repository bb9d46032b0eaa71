/*
 * Modal dialog that asks for one new folder name and checks it before accepting it. btnOk_Click
 * checks the text box contents in order: empty text, then characters from
 * Path.GetInvalidPathChars, then the directory, alternate directory and volume separators. The
 * first failure shows a message, puts focus back in the box and leaves the dialog open. Only a
 * name that passes all checks sets DialogResult to true. The caller then reads FolderName.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Shapes;

namespace SLRemoteFolderDialog
{
    /// <summary>
    /// FolderNameDialog.xaml 的交互逻辑
    /// </summary>
    public partial class FolderNameDialog : Window
    {
        /// <summary>
        /// FolderName defaults to an empty string, and the checks below read the text box directly
        /// rather than this property.
        /// </summary>
        public static readonly DependencyProperty FolderNameProperty = DependencyProperty.Register("FolderName", typeof(string), typeof(FolderNameDialog), new PropertyMetadata(""));
        public string FolderName { get { return (string)GetValue(FolderNameProperty); } set { SetValue(FolderNameProperty, value); } }
        public FolderNameDialog()
        {
            InitializeComponent();
        }

        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            // A name made only of spaces is not empty, so it passes this check.
            if (string.IsNullOrEmpty(txtBoxFolderName.Text))
            {
                MessageBox.Show("Please enter a folder name.", Title, MessageBoxButton.OK, MessageBoxImage.Hand);
                txtBoxFolderName.Focus();
                return;
            }

            // Only the first invalid character found is reported, in the order GetInvalidPathChars
            // returns them.
            foreach (char c in System.IO.Path.GetInvalidPathChars())
            {
                if (txtBoxFolderName.Text.Contains(c))
                {
                    MessageBox.Show(string.Format("Invalid folder name. Folder name mustn't contain symbol: {0}", c), Title, MessageBoxButton.OK, MessageBoxImage.Hand);
                    txtBoxFolderName.Focus();
                    return;
                }
            }

            // The separators are legal in paths, so the loop above does not catch them. In a name
            // they would make a nested or rooted path when the caller combines it with a parent
            // folder.
            if (txtBoxFolderName.Text.Contains(System.IO.Path.DirectorySeparatorChar))
            {
                MessageBox.Show(string.Format("Invalid folder name. Folder name mustn't contain symbol: {0}",System.IO.Path.DirectorySeparatorChar), Title, MessageBoxButton.OK, MessageBoxImage.Hand);
                txtBoxFolderName.Focus();
                return;
            }

            if (txtBoxFolderName.Text.Contains(System.IO.Path.AltDirectorySeparatorChar))
            {
                MessageBox.Show(string.Format("Invalid folder name. Folder name mustn't contain symbol: {0}", System.IO.Path.AltDirectorySeparatorChar), Title, MessageBoxButton.OK, MessageBoxImage.Hand);
                txtBoxFolderName.Focus();
                return;
            }

            if (txtBoxFolderName.Text.Contains(System.IO.Path.VolumeSeparatorChar))
            {
                MessageBox.Show(string.Format("Invalid folder name. Folder name mustn't contain symbol: {0}", System.IO.Path.VolumeSeparatorChar), Title, MessageBoxButton.OK, MessageBoxImage.Hand);
                txtBoxFolderName.Focus();
                return;
            }

            // In a modal window, setting DialogResult ends the dialog and makes ShowDialog return
            // true.
            DialogResult = true;
            this.Close();
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
            this.Close();
        }

        private void this_Loaded(object sender, RoutedEventArgs e)
        {
            // Focus goes to the name box on load, so the user can type at once.
            txtBoxFolderName.Focus();
        }
    }
}
