/*
 * Drives the form through its render button, reading the caption as its state: "Stop" while a
 * render runs and "Start" once it ends. Messages are pumped by hand under an installed WinForms
 * context so that posted work reaches this thread. A finished render must leave a picture
 * repainted on that thread, and a render stopped at once must keep that picture.
 */
using System;
using System.Diagnostics;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace PlanetsAndOrbs.Tests
{
    public class MainFormTests
    {
        static void PumpUntilDone(Button pbRender)
        {
            var clock = Stopwatch.StartNew();
            // Bounded to one minute so a render that never ends fails the assertion below rather
            // than hanging the run.
            while (pbRender.Text != "Start" && clock.Elapsed < TimeSpan.FromMinutes(1))
                Application.DoEvents();
            Assert.Equal("Start", pbRender.Text);
        }

        [Fact]
        public void RenderButtonRendersAndStopsWithoutLosingTheEarlierPicture()
        {
            var context = SynchronizationContext.Current;
            // as Application.Run would, so the worker reports back to this thread
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            try
            {
                using (var form = new MainForm())
                {
                    form.Show();
                    var pbRender = (Button)form.Controls.Find("pbRender", true)[0];
                    var picture = (PictureBox)form.Controls.Find("picture", true)[0];

                    // the picture is to be repainted from this, its own thread
                    var shownOnOwnThread = false;
                    // Each invalidation overwrites the flag, so only the last one decides.
                    picture.Invalidated += (s, e) => shownOnOwnThread = !picture.InvokeRequired;
                    pbRender.PerformClick();
                    Assert.Equal("Stop", pbRender.Text);
                    PumpUntilDone(pbRender);
                    var rendered = picture.Image;
                    Assert.NotNull(rendered);
                    Assert.True(shownOnOwnThread);

                    pbRender.PerformClick();
                    Assert.Equal("Stop", pbRender.Text);
                    pbRender.PerformClick();
                    PumpUntilDone(pbRender);
                    // Same compares references, so even an equal copy of the picture would fail.
                    Assert.Same(rendered, picture.Image);
                }
            }
            finally
            {
                SynchronizationContext.SetSynchronizationContext(context);
            }
        }
    }
}
