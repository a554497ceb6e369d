/*
 * A window for converting a G-code file into an .ngc file, and the code takes three steps. The two
 * browse handlers put the chosen paths into the text boxes and the user settings, which are saved
 * at once so they come back on the next start. The process handler reads the paths from the text
 * boxes, not the settings, and copies the input line by line. On each line it moves a ';' comment
 * into parentheses, wraps four M codes in parentheses and turns uppercase E into U. It then
 * appends a fixed closing block.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Shapes;
using System.IO;
using Microsoft;
using Microsoft.Win32;

namespace PostProcessExtruder
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// A private instance rather than Settings1.Default, so the values come from this object's
        /// own load of the user-scoped settings.
        /// </summary>
        private Settings1 Settings = new Settings1();

        public MainWindow()
        {
            InitializeComponent();
            this.InputFile_textBox.Text = Settings.InputFile;
            this.OutputFile_textBox.Text = Settings.OutputFile;
        }

        private void InputFileButton_Click(object sender, RoutedEventArgs e)
        {
            // Configure open file dialog box
            Microsoft.Win32.OpenFileDialog dlg = new Microsoft.Win32.OpenFileDialog();
            dlg.DefaultExt = ".gcode"; // Default file extension
            dlg.Filter = "Craftware GCode Files (*.gcode)|*.gcode|All Files (*.*)|*.*"; // Filter files by extension

            // Show open file dialog box
            bool? result = dlg.ShowDialog();

            // Process open file dialog box results
            if (result == true)
            {
                // The chained assignment sets the text box and the setting to the same path before
                // Save persists it.
                this.Settings.InputFile = this.InputFile_textBox.Text = dlg.FileName;
                this.Settings.Save(); 
            }
        }

        private void OutputFileButton_Click(object sender, RoutedEventArgs e)
        {
            // Configure save file dialog box
            Microsoft.Win32.SaveFileDialog dlg = new Microsoft.Win32.SaveFileDialog();
            // Suggests the input path with its extension swapped, e.g. "part.gcode" becomes
            // "part.ngc".
            dlg.FileName = System.IO.Path.ChangeExtension(this.InputFile_textBox.Text,".ngc" ); // Default file name
            dlg.DefaultExt = ".ngc"; // Default file extension
            dlg.Filter = "GCode Files (.ngc)|*.ngc"; // Filter files by extension

            // Show save file dialog box
            bool? result = dlg.ShowDialog();

            // Process save file dialog box results
            if (result == true)
            {
                this.Settings.OutputFile = this.OutputFile_textBox.Text = dlg.FileName;
                this.Settings.Save();
            }
        }

        private void ProcessButton_Click(object sender, RoutedEventArgs EventArgs)
        {
            // Process that Gcode
            System.IO.StreamReader sr = null;
            System.IO.StreamWriter sw = null;

            try
            {
                sr = new StreamReader(this.InputFile_textBox.Text);
                sw = new StreamWriter(this.OutputFile_textBox.Text);
                bool fReplaceEtoU = false;

                double U = 0;

                while (!sr.EndOfStream)
                {
                    string strOriginal = sr.ReadLine();
                    // Empty lines are dropped from the output, but lines holding only spaces still
                    // go through.
                    if (strOriginal != "")
                    {
                        // Remove Comments
                        String strline, strComments;
                        int p1 = strOriginal.IndexOf(";");

                        if (p1 >= 0)
                        {
                            // For "G1 X5 E2 ;skirt", p1 is 9, so strComments is "skirt" and
                            // strline is "G1 X5 E2 ".
                            strComments = strOriginal.Remove(0, p1 + 1);
                            strline = strOriginal.Remove(p1, strOriginal.Length - p1);

                            // We may have brackets in there
                            strComments = strComments.Replace("(", "");
                            // Parentheses delimit the output comment, so any left inside would end
                            // or nest it early.
                            strComments = strComments.Replace(")", "");

                            // Craftware comments can be much too long. 
                            if (strComments.Length>100)
                                strComments = strComments.Remove(100, strComments.Length - 100);
                        }
                        else
                        {
                            strComments = "";
                            strline = strOriginal;
                        }
                        
                        CommentOutMCode(ref strline, "M106");
                        CommentOutMCode(ref strline, "M190");
                        CommentOutMCode(ref strline, "M109");
                        CommentOutMCode(ref strline, "M140");

                        // Only the code part is rewritten, so an E in the comment text stays as it
                        // is.
                        ReplaceWord('E', 'U', strline, ref strline, ref fReplaceEtoU, ref U);
                        if (strComments.Length > 0) strOriginal = strline + "(" + strComments + ")"; else strOriginal = strline;

                        sw.WriteLine(strOriginal);

                    }
                }
                // Each string already ends in "\n", so WriteLine leaves a blank line after each of
                // these three commands.
                sw.WriteLine("G91Z10\n");
                sw.WriteLine("G90X-30Y-30\n");
                sw.WriteLine("M30\n");

                sr.Close();
                sw.Close();
            }
            catch (Exception e) when (e is System.IO.IOException || e is ArgumentException || e is UnauthorizedAccessException)
            {
                MessageBox.Show("IO Exception Processing Files");
                sr?.Close();
                sw?.Close();
            }
        }

        //return 0 on success, 1 failure
        int ReplaceWord(char w, char w2, string s, ref string r, ref bool flag, ref double x)
        {
            // The search runs on an uppercased copy, but Replace on the original is
            // case-sensitive. So a lowercase 'e' sets flag, yet only uppercase letters change. x
            // is never touched, and the result is always 0.
            string s1 = s.ToUpper(); // ignore case
            r = s;
            flag = false;
            int n = s1.IndexOf(w.ToString());
            if (n >= 0)
            {
                r = r.Replace(w, w2);
                flag = true;
            }
            return 0;
        }

        // comment out an M code
        void CommentOutMCode(ref string s, string v)
        {
            // Wraps every occurrence, e.g. "M106 S255" becomes "(M106) S255".
            s = s.Replace(v, "(" + v + ")");
        }

    }
}
