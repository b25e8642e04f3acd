namespace sysaRo
{
    using System.Windows.Forms;

    /// <summary>
    /// The main window of the program.
    /// </summary>
    public partial class Form1 : Form
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Form1"/> class.
        /// </summary>
        public Form1()
        {
            this.InitializeComponent();
        }
    }
}
