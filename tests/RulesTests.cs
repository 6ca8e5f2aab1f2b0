/*
 * Checks the scene objects' rules one at a time with hand-worked rays. The tests cover where
 * distance finds a sphere or the water, how trace changes the ray through its ref argument and
 * fills filter and emission, and how a Planet lays its map over its sphere. The colours 102 and 51
 * are 0.4 and 0.2 of 255, so each expected channel reads as a colour fraction times the cosine of
 * the hit angle.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Media.Media3D;
using Xunit;

namespace PlanetsAndOrbs.Tests
{
    public class RulesTests
    {
        static readonly Vector3D Origin = new Vector3D();
        static readonly Vector3D Forward = new Vector3D(0, 0, 1);

        [Fact]
        public void SphereDistanceGivesTheNearRootAndMissesOtherwise()
        {
            var ahead = new MirrorSphere(new Vector3D(0, 0, 5), 1, Color.White, Color.Black);
            // Centre at z = 5, radius 1, ray along z from the origin: the roots are 4 and 6, and
            // the nearer one is returned.
            Assert.Equal(4, ahead.distance(Origin, Forward), 9);
            // a ray that passes beside it
            Assert.Equal(-1, ahead.distance(Origin, new Vector3D(0, 1, 0)));
            var behind = new MirrorSphere(new Vector3D(0, 0, -5), 1, Color.White, Color.Black);
            Assert.Equal(-1, behind.distance(Origin, Forward));
            var around = new MirrorSphere(new Vector3D(0, 0, 0.5), 1, Color.White, Color.Black);
            // The origin lies inside this sphere, so one root is negative; the result is -1 even
            // though the far side at 1.5 is ahead.
            Assert.Equal(-1, around.distance(Origin, Forward));
        }

        [Fact]
        public void WaterIsHitOnlyByDownwardRays()
        {
            var water = new Water(Color.Blue, Color.Black, new Random(1));
            var origin = new Vector3D(0, 3, 0);
            // Dropping 0.5 per unit length from height 3 reaches y = 0 after 6.
            Assert.Equal(6, water.distance(origin, new Vector3D(0, -0.5, Math.Sqrt(0.75))), 9);
            Assert.Equal(-1, water.distance(origin, Forward));
            Assert.Equal(-1, water.distance(origin, new Vector3D(0, 1, 0)));
        }

        [Fact]
        public void MirrorSphereReflectsAndSplitsItsColoursByReflectionPower()
        {
            var mirror = new MirrorSphere(new Vector3D(0, 0, 5), 1,
                Color.FromArgb(255, 102, 51, 0), Color.FromArgb(255, 51, 102, 0));
            // hit at 60 degrees from the normal: the reflection power is cos 60 = 0.5
            var hit = new Vector3D(0, 0, 4);
            var ray = new Vector3D(0, -Math.Sqrt(0.75), 0.5);
            Vector3D filter, emission;
            // The normal at (0, 0, 4) is (0, 0, -1), so reflecting flips only Z; trace returns
            // false here.
            Assert.False(mirror.trace(ref hit, ref ray, out filter, out emission));

            Assert.Equal(0, ray.X, 9);
            Assert.Equal(-Math.Sqrt(0.75), ray.Y, 9);
            Assert.Equal(-0.5, ray.Z, 9);
            Assert.Equal(0.4 * 0.5, filter.X, 6);
            Assert.Equal(0.2 * 0.5, filter.Y, 6);
            Assert.Equal(0.2 * 0.5, emission.X, 6);
            Assert.Equal(0.4 * 0.5, emission.Y, 6);
        }

        [Fact]
        public void GlassSphereLetsTheRayThroughFilteredByTheAngle()
        {
            var glass = new GlassSphere(new Vector3D(0, 0, 5), 1,
                Color.FromArgb(255, 102, 51, 0), Color.FromArgb(255, 51, 102, 0));
            // hit at 60 degrees from the normal: cos 60 = 0.5
            var hit = new Vector3D(0, -Math.Sqrt(0.75), 4.5);
            // The hit point lies 1 from the centre, with normal (0, -√0.75, -0.5), so the forward
            // ray meets it at cos 60 = 0.5.
            var ray = Forward;
            Vector3D filter, emission;
            Assert.False(glass.trace(ref hit, ref ray, out filter, out emission));

            Assert.Equal(Forward, ray);
            Assert.Equal(0.4 * 0.5, filter.X, 6);
            Assert.Equal(0.2 * 0.5, filter.Y, 6);
            Assert.Equal(0.2 * 0.5, emission.X, 6);
            Assert.Equal(0.4 * 0.5, emission.Y, 6);
        }

        // gives the queued values first, so a test can choose a planet's north
        class QueuedRandom : Random
        {
            readonly Queue<int> values_;
            public QueuedRandom(params int[] values) { values_ = new Queue<int>(values); }
            /// <summary>
            /// Only this overload is queued; the other Next overloads are not overridden and come
            /// from the base Random.
            /// </summary>
            public override int Next(int maxValue)
            {
                return values_.Count > 0 ? values_.Dequeue() : base.Next(maxValue);
            }
        }

        [Fact]
        public void PlanetMapsItsFirstRowAtTheNorthPoleAndItsLastAtTheSouthPole()
        {
            var map = new Bitmap(4, 3);
            Color[] rows = { Color.Red, Color.Lime, Color.Blue };
            for (int y = 0; y < 3; ++y)
                for (int x = 0; x < 4; ++x)
                    map.SetPixel(x, y, rows[y]);
            // north = (5 - 5, 25, 50 - 50), straight up
            var planet = new Planet(new Vector3D(0, 0, 5), 1, map, new QueuedRandom(5, 25, 50));
            Vector3D filter, emission;

            // Top of the sphere, just off the pole axis; row 0 is red, so only emission X is 1.
            var north = new Vector3D(1e-9, 1, 5);
            var down = new Vector3D(0, -1, 0);
            Assert.True(planet.trace(ref north, ref down, out filter, out emission));
            Assert.Equal(1, emission.X, 6);
            Assert.Equal(0, emission.Z, 6);

            // Bottom of the sphere: the last row is blue, so emission Z is 1 and X is 0.
            var south = new Vector3D(1e-9, -1, 5);
            var up = new Vector3D(0, 1, 0);
            Assert.True(planet.trace(ref south, ref up, out filter, out emission));
            Assert.Equal(0, emission.X, 6);
            Assert.Equal(1, emission.Z, 6);
        }
    }
}
