namespace AxMSRPPaintCallerExample
{
    using System;
    using System.Windows.Forms;
    using AxMSRPPaintCaller;

    /// <summary>
    /// A window that edits the picture file named on the command line in Paint through the MsPaintCallerCtrl control.
    /// </summary>
    public class Program : Form
    {
        private AxMsPaintCallerCtrl paintCaller = new AxMsPaintCallerCtrl(); // The control that calls Paint
        private Label status = new Label(); // What the control last reported
        private string filePath; // The picture file from the command line
        private int updates; // How many new pictures have arrived

        /// <summary>
        /// Initializes a new instance of the <see cref="Program"/> class.
        /// </summary>
        /// <param name="filePath">The picture file to edit.</param>
        public Program(string filePath)
        {
            this.filePath = filePath;
            Button edit = new Button { Text = "Edit", Top = 30 };
            edit.Click += (sender, e) => this.paintCaller.DoEdit();
            Button save = new Button { Text = "Save", Top = 30, Left = 80 };
            save.Click += (sender, e) => this.paintCaller.DoSavePicture();
            this.status.Width = 280;
            this.paintCaller.Top = 60;
            this.paintCaller.PaintUpdated += this.OnPaintUpdated;
            this.paintCaller.PaintClosed += (sender, e) => this.status.Text = "Paint closed";
            this.Controls.AddRange(new Control[] { this.status, edit, save, this.paintCaller });
        }

        /// <summary>
        /// ActiveX controls need a single-threaded apartment, and AxHost throws a
        /// ThreadStateException when it is created on any other thread.
        /// </summary>
        [STAThread]
        public static void Main(string[] args)
        {
            // Without a file there is nothing to give the control, so no window is opened.
            if (args.Length == 0)
            {
                MessageBox.Show("Usage: Example picture-file", "AxMSRPPaintCaller example");
                return;
            }

            Application.Run(new Program(args[0]));
        }

        /// <summary>
        /// Hands the picture file to the control once the window, and so the control, exists.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // This runs here and not in the constructor because ocx is null until the control is
            // created. Before that, the call throws InvalidActiveXStateException. By OnLoad, the
            // form and its controls have been created.
            this.paintCaller.SetInitialPictureFilePath(ref this.filePath);
        }

        private void OnPaintUpdated(object sender, __MsPaintCallerCtrl_PaintUpdatedEvent e)
        {
            // The first picture shows as 1, and each later PaintUpdated adds one.
            this.updates++;
            this.status.Text = string.Format("New picture {0}: {1} x {2}", this.updates, e.newPicture.Width, e.newPicture.Height);
        }
    }
}
