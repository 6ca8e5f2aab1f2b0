/*
 * Checks PixelRenderer's colours through render, whose second argument points the ray further up
 * as it grows more negative: 0 is level and -π/2 is straight up. Each test sets the sky and
 * horizon colours, then calls regenerateObjects with a seeded Random before rendering, and again
 * after the sky image changes. The sky image is also traced directly through ImageWorld.
 */
using System;
using System.Drawing;
using System.Windows.Media.Media3D;
using Xunit;

namespace PlanetsAndOrbs.Tests
{
    public class RenderTests
    {
        static void AssertColor(Color expected, Color actual)
        {
            // channels go through float maths and are truncated, so they may come back one less
            Assert.InRange(expected.R - actual.R, 0, 1);
            Assert.InRange(expected.G - actual.G, 0, 1);
            Assert.InRange(expected.B - actual.B, 0, 1);
        }

        static PixelRenderer Renderer()
        {
            var renderer = new PixelRenderer();
            renderer.SkyColor = Color.FromArgb(40, 80, 200);
            renderer.HorizontColor = Color.FromArgb(250, 140, 20);
            return renderer;
        }

        [Fact]
        public void RenderGivesEveryPixelOfAScene()
        {
            var renderer = Renderer();
            renderer.regenerateObjects(12, new Random(5));
            var colors = new System.Collections.Generic.HashSet<Color>();
            // A 16 by 8 grid stepping 0.1, so x runs from -0.8 to 0.7 and y from -0.4 to 0.3.
            for (int y = -4; y < 4; ++y)
                for (int x = -8; x < 8; ++x)
                    colors.Add(renderer.render(x * 0.1, y * 0.1));
            // Requires only at least two distinct colours across the grid, not any particular one.
            Assert.True(colors.Count > 1);
        }

        [Fact]
        public void ColourWorldGivesHorizonColourLevelAndSkyColourStraightUp()
        {
            var renderer = Renderer();
            renderer.regenerateObjects(0, new Random(1));
            AssertColor(Color.FromArgb(250, 140, 20), renderer.render(0, 0));
            AssertColor(Color.FromArgb(40, 80, 200), renderer.render(0, -Math.PI / 2));
        }

        [Fact]
        public void SkyImageColoursTheSkyUntilItIsCleared()
        {
            var renderer = Renderer();
            var sky = new Bitmap(4, 2);
            for (int x = 0; x < 4; ++x)
            {
                sky.SetPixel(x, 0, Color.FromArgb(255, 10, 200, 30));
                sky.SetPixel(x, 1, Color.FromArgb(255, 200, 10, 30));
            }
            renderer.SkyImage = sky;
            renderer.regenerateObjects(0, new Random(1));
            AssertColor(Color.FromArgb(10, 200, 30), renderer.render(0, -Math.PI / 2));
            // a ray exactly straight up, as a mirror can send it, reads the top row too
            var origin = new Vector3D();
            var up = new Vector3D(0, 1, 0);
            Vector3D filter, emission;
            // Row 0 holds green 200, so the emission's Y channel is 200 / 255, about 0.784.
            Assert.True(new ImageWorld(sky).trace(ref origin, ref up, out filter, out emission));
            Assert.Equal(200 / 255.0, emission.Y, 6);

            renderer.SkyImage = null;
            renderer.regenerateObjects(0, new Random(1));
            AssertColor(Color.FromArgb(40, 80, 200), renderer.render(0, -Math.PI / 2));
        }
    }
}
