/*
 * Runs the raytracer from the form. The render button copies the sky and horizon colors into the
 * shared renderer, rebuilds a random scene and starts the background worker; pressing it while the
 * worker is busy asks it to cancel. The worker traces one bitmap the size of the picture box,
 * reports each row as progress, and passes the finished bitmap to the completion handler, which
 * shows it. A chosen sky image is kept on the renderer and takes effect at the next rebuild.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace PlanetsAndOrbs
{
    public partial class MainForm : Form
    {
        #region Variables etc.

        private PixelRenderer renderer = new PixelRenderer();
        private Random r = new Random();

        #endregion
        public MainForm()
        {
            InitializeComponent();
        }

        private void pbRender_Click(object sender, EventArgs e)
        {
            // if background thread is alive - then stop rendering
            if (backgroundWorker.IsBusy)
            {
                backgroundWorker.CancelAsync();
                return;
            }
            // start background rendering
            progress.Maximum = picture.Height - 1;
            renderer.SkyColor = dlgSkyColor.Color;
            renderer.HorizontColor = dlgHorizontColor.Color;
            // The scene is rebuilt only while the worker is idle, because the worker reads this
            // same renderer.
            renderer.regenerateObjects(Convert.ToInt32(numObjects.Value), r);
            backgroundWorker.RunWorkerAsync();
            pbRender.Text = "Stop";
        }

        private void pbSelectFog_Click(object sender, EventArgs e)
        {
            dlgSkyColor.ShowDialog();
            picture.BackColor = dlgSkyColor.Color;
        }

        private void backgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // do rendering
            int width = picture.Width;
            int height = picture.Height;
            Bitmap generated = new Bitmap(width, height);
            int halfX = width / 2;
            int halfY = height / 2;
            // Radians per pixel, with the height spanning PI/2; e.g. height 313 gives about 0.005,
            // so a 706-wide picture spans about 3.54 radians across.
            double pixelCoef = Math.PI / 2.0 / height;  // PI/2 - is a viewing angle
            for (int y=0; y<height; ++y)
            {
                // The value is the row index, not a percentage; the bar's Maximum of height-1
                // makes the last row fill it.
                backgroundWorker.ReportProgress(y);     // zero at top!
                double dY = (y - halfY) * pixelCoef;
                for (int x=0; x<width; ++x)
                {
                    if (backgroundWorker.CancellationPending)
                    {
                        // Returning without a result leaves e.Result null, so the completion
                        // handler keeps the old image.
                        generated.Dispose();
                        return;
                    }
                    // horizontal when 0
                    double dX = (x - halfX) * pixelCoef;
                    generated.SetPixel(x, y, renderer.render(dX, dY));
                }
            }
            // shown in RunWorkerCompleted, on the thread that owns the picture
            e.Result = generated;
        }

        private void backgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            progress.Value = e.ProgressPercentage;
        }

        private void backgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            pbRender.Text = "Start";
            if (e.Error == null && e.Result != null)
                picture.Image = (Image)e.Result;
        }

        private void pbHorizontColor_Click(object sender, EventArgs e)
        {
            dlgHorizontColor.ShowDialog();
        }

        private void pbSkyColor_Click(object sender, EventArgs e)
        {
            dlgSkyColor.ShowDialog();
        }

        private void pbSkyImage_Click(object sender, EventArgs e)
        {
            dlgSkyImage.ShowDialog();
            // An empty file name clears the image, so the next scene uses the color world.
            renderer.SkyImage = string.IsNullOrEmpty(dlgSkyImage.FileName) ? null :
                new Bitmap(dlgSkyImage.FileName);
        }
    }
}
