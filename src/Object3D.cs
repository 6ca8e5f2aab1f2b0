using System;
using System.Windows.Media.Media3D;
using System.Drawing;
using System.Collections.Generic;

namespace PlanetsAndOrbs
{

    /// <summary>
    /// Base class for all objects
    /// </summary>
    public abstract class Object3D
    {
        /// <summary>
        /// Returns how far along the ray the first hit lies; a negative value means no hit. The
        /// render loop ignores negative values and keeps the smallest non-negative one.
        /// </summary>
        public abstract double distance(Vector3D origin, Vector3D ray);
        /// <summary>
        /// Origin arrives as the hit point. Returning true ends the ray, and emission is then the
        /// final light. Returning false means the ray goes on in its changed direction: emission is
        /// added, and filter scales all later light.
        /// </summary>
        public abstract bool trace(ref Vector3D origin, ref Vector3D ray, out Vector3D filter, out Vector3D emission);

        protected bool opaque()
        {
            return true;
        }

        /// <summary>
        /// Reflect ray around normal, ray changed, result is reflection coeficient if
        /// we would use fresnel formulas
        /// </summary>
        /// <param name="ray"></param>
        /// <param name="normal"></param>
        /// <returns></returns>
        protected double reflect(ref Vector3D ray, Vector3D normal)
        {
            // For unit vectors, tmp is the cosine between normal and ray. Negating the normal
            // leaves normal*tmp unchanged, so an inward normal reflects the same way. Example: ray
            // (0,-1,0) on normal (0,1,0) gives tmp -1, ray (0,1,0), result 1. A grazing ray gives
            // nearly 0.
            double tmp = Vector3D.DotProduct(normal, ray);
            ray -= normal * (2.0 * tmp);
            ray.Normalize();
            return Math.Abs(tmp);
        }



        /// <summary>
        /// Normalize two colors so two time its maximal component won't be more
        /// than 1. This ensures any object won't reflect more light than it
        /// absorbs
        /// </summary>
        /// <param name="c1"></param>
        /// <param name="c2"></param>
        protected void normalizeColors(ref Vector3D c1, ref Vector3D c2)
        {
            // Scales both colours by the largest channel of their sum, so filter plus emission
            // stays at most 1 per channel while their ratio is kept. Example: (0.8,0.2,0.2) and
            // (0.4,0.1,0.1) sum to a max of 1.2 and become (0.67,0.17,0.17) and (0.33,0.08,0.08).
            Vector3D t = Vector3D.Add(c1, c2);
            double max = t.X;
            if (max < t.Y)
                max = t.Y;
            if (max < t.Z)
                max = t.Z;

            if (max > 1)
            {
                c1 = c1 / max;
                c2 = c2 / max;
            }
        }
    }

    /// <summary>
    /// A World class - an object that colors all directions recieved by rays
    /// </summary>
    public abstract class World : Object3D
    {
        /// <summary>
        /// Never negative, so the world is picked whenever no other object is hit, and any real hit
        /// is closer.
        /// </summary>
        public override double distance(Vector3D origin, Vector3D direction)
        {
            // this is actually infinity, very-very far away
            return 1e10;
        }
    }

    /// <summary>
    /// a Color World - that colors all directions blending a sky color and a horizont color
    /// </summary>
    public class ColorWorld : World
    {
        private Vector3D vSkyColor_;
        private Vector3D vHorizontColor_;

        public ColorWorld(Color sky, Color horizont)
        {
            vSkyColor_ = PixelRenderer.color2V3D(sky);
            vHorizontColor_ = PixelRenderer.color2V3D(horizont);
        }

        public override bool trace(ref Vector3D origin, ref Vector3D ray, 
                out Vector3D filter, out Vector3D emission)
        {
            // The ray ends here, so nothing is filtered.
            filter = new Vector3D();
            // A ray straight up or down gets the pure sky colour and a level ray the horizon
            // colour. Example: ray.Y 0.5 gives half of each. This assumes a unit ray.
            double horizont = Math.Abs(ray.Y);
            emission = vSkyColor_ * horizont + vHorizontColor_ * (1.0 - horizont);
            return true;
        }
    }

    /// <summary>
    /// An Image World that projects an image to a sphere
    /// </summary>
    public class ImageWorld : World
    {
        Bitmap skyImage_;
        public ImageWorld(Bitmap skyImage)
        {
            skyImage_ = skyImage;

        }

        /// <summary>
        /// Only rays above the horizon are mapped. The image row runs linearly in ray.Y, from row 0
        /// for a ray straight up to Height-1 at the horizon.
        /// </summary>
        public override bool trace(ref Vector3D origin, ref Vector3D ray,
                out Vector3D filter, out Vector3D emission)
        {
            filter = new Vector3D();
            // nothing below the horizont
            if (ray.Y <= 0 )
            {
                emission = new Vector3D();
                return true;
            }

            // OR we can let the image have x,y size ratio 1:1, which seems good.
            // but then for top and bottom spheres we shall have ugly color distortions

            // we will use projection made with 2:1 x:y resolution
            // and place the image on the sphere
            
            // this is height created by pure rotation - independent from x,z
            int yPixel = (int)( (skyImage_.Height-1) * (1.0 - ray.Y) );
            // ray of light projected to xz plane
            Vector3D projected = new Vector3D(ray.X, 0, ray.Z);
            // A ray straight up has no projection; any column then lies at the top.
            if (projected.LengthSquared > 0)
                projected.Normalize();

            double angle;       // angle from 0 to 2*PI
            // Asin is taken of the smaller component, which stays within about 0.707, and the
            // branch adds a quadrant offset so that angle covers 0..1 around the horizon.
            // Examples: +Z gives 0.5, -X gives 0.25, +X gives 0.75, -Z gives 1.
            if ( Math.Abs(projected.X) < Math.Abs(projected.Z))
            {
                angle = Math.Asin(projected.X) / Math.PI / 2.0; // -0.25 .. 0.25;
                if (projected.Z > 0)
                    angle += 0.5;   // 0.25 .. 0.75;
                else
                    angle = (projected.X < 0) ? -angle : 1.0 - angle;
            }
            else
            {
                angle = Math.Asin(projected.Z) / Math.PI / 2.0;
                angle = (projected.X < 0) ? 0.25 + angle : 0.75-angle;  // 0..1;
            }

            // Angle in 0..1 keeps the column within 0..Width-1.
            int xPixel = (int)((skyImage_.Width-1) * angle) ;
            emission = PixelRenderer.color2V3D(skyImage_.GetPixel(xPixel, yPixel));
            return true;
        }
    }

    /// <summary>
    /// A sphere - without info about its internals
    /// </summary>
    public abstract class Sphere : Object3D
    {
        protected Vector3D center_;
        protected Vector3D vRadius_;
        protected double radius_;

        public Sphere(Vector3D center, double radius)
        {
            center_ = center;
            radius_ = radius;
        }

        /// <summary>
        /// Distance - simple formulas that return the smaller distance, -1 means there is no hit
        /// </summary>
        /// <param name="origin"></param>
        /// <param name="ray"></param>
        /// <returns></returns>
        public override double distance(Vector3D origin, Vector3D ray)
        {
            // Solves |origin + t*ray - center| = radius for a unit ray: s is the projection of the
            // centre onto the ray, and semi is the discriminant. Example: origin 0, ray (0,0,1),
            // centre (0,0,5), radius 1 gives s 5, semi 1, roots 4 and 6, and 4 is returned.
            Vector3D tmpR= center_ - origin;
            double s = Vector3D.DotProduct(ray, tmpR);
            double r2 = tmpR.LengthSquared;
            double semi = s*s - r2 + radius_*radius_;

            if (semi<0)
                return (-1);    // the ray don't hit the sphere

            double sqrtSemi = Math.Sqrt(semi);
            double tmp1 = s + sqrtSemi;
            // Both roots lie behind the origin.
            if (tmp1 <= 0)
                return (-1);

            double tmp0 = s - sqrtSemi;
            // opaque() always returns true here, so an origin inside or on the sphere counts as a
            // miss rather than returning the far exit point.
            if (tmp0 <= 0 && opaque())
                return (-1);
            return tmp0;
        }
    }

    /// <summary>
    /// A sphere that doesn't absorb any light and colors shadows of other objects
    /// also - color the sphere with its color
    /// </summary>
    class ColoredSphere : Sphere
    {
        // color that sphere generates for all incoming rays
        private Vector3D color_;

        public ColoredSphere(Vector3D center, float radius, System.Drawing.Color color) 
            : base(center, radius)
        {
            color_ = PixelRenderer.color2V3D(color);
        }

        /// <summary>
        /// trace function
        /// </summary>
        /// <param name="origin"></param>
        /// <param name="ray"></param>
        /// <param name="filter"></param>
        /// <param name="emission"></param>
        /// <returns></returns>
        public override bool trace(ref Vector3D origin, ref Vector3D direction, 
                out Vector3D filter, out Vector3D emission)
        {
            filter = new Vector3D();
            // the only reflected ray - by the color we should create
            Vector3D normalized = Vector3D.Subtract(center_, origin);
            // Origin lies on the surface, so dividing by the radius gives a unit inward normal
            // without a square root. Cos is 1 for a head-on hit.
            normalized = Vector3D.Divide(normalized, radius_);
            float cos = (float)Vector3D.DotProduct(normalized, direction);
            emission = Vector3D.Multiply(color_, cos);
            return true;
        }
    }

    /// <summary>
    /// A glass sphere that doesn't reflect any rays. It always makes refraction
    /// and for that it just filters R,G,B components incoming depending on angle
    /// </summary>
    class GlassSphere : Sphere
    {
        // action - attenuation of r,g,b
        Vector3D filter_;
        // some glasses color its internals with its colors
        Vector3D emission_;

        /// <summary>
        /// Filter and emission are scaled together so their sum stays at most 1 per channel.
        /// </summary>
        public GlassSphere(Vector3D center, float radius, System.Drawing.Color filter, System.Drawing.Color emission)
            : base(center, radius)
        {
            filter_ = PixelRenderer.color2V3D(filter);
            emission_ = PixelRenderer.color2V3D(emission);
            normalizeColors(ref filter_, ref emission_);
        }

        /// <summary>
        /// trace function
        /// </summary>
        /// <param name="origin"></param>
        /// <param name="ray"></param>
        /// <param name="filter"></param>
        /// <param name="emission"></param>
        /// <returns></returns>
        public override bool trace(ref Vector3D origin, ref Vector3D direction, 
                out Vector3D filter, out Vector3D emission)
        {
            Vector3D normalized = Vector3D.Subtract(center_, origin);
            normalized = Vector3D.Divide(normalized, radius_);
            float cos = (float)Vector3D.DotProduct(normalized, direction);
            // The ray goes on through the glass in its own direction, filtered by the angle.
            filter = Vector3D.Multiply(filter_, cos);
            emission = Vector3D.Multiply(emission_, cos);
            return false;
        }
    }

    /// <summary>
    /// a Mirror (reflecting sphere) - not just a reflection of rays, but near the direct 
    /// line from end to star we can get a pair with another reflection vector
    /// /t: (I-(2NxI)N) (l+-a-(2Nxa)N)
    /// </summary>
    class MirrorSphere : Sphere
    {
        // action - attenuation of r,g,b
        Vector3D filter_;
        // some mirrors color something with its colors
        Vector3D emission_;


        public MirrorSphere(Vector3D center, float radius, System.Drawing.Color filter, System.Drawing.Color emission)
            : base(center, radius)
        {
            filter_ = PixelRenderer.color2V3D(filter);
            emission_ = PixelRenderer.color2V3D(emission);
            normalizeColors(ref filter_, ref emission_);
        }

        /// <summary>
        /// trace function
        /// </summary>
        /// <param name="origin"></param>
        /// <param name="ray"></param>
        /// <param name="filter"></param>
        /// <param name="emission"></param>
        /// <returns></returns>
        public override bool trace(ref Vector3D origin, ref Vector3D ray, 
                out Vector3D filter, out Vector3D emission)
        {
            // now the normalized normal of our sphere
            Vector3D normalized = Vector3D.Subtract(center_, origin);
            // This normal points inward, which reflect() accepts because the reflected direction
            // does not depend on the normal's sign.
            normalized.Normalize();

            // now create a reflection
            double reflectionPower = reflect(ref ray, normalized);

            // Head-on (power 1) shows only the mirror's own colour and passes nothing through.
            // Grazing (power near 0) passes mostly filtered reflected light. Example: power 0.25
            // keeps 0.75 of filter_.
            emission = emission_ * reflectionPower;
            filter = filter_ * (1.0 - reflectionPower);
            return false;
        }
    }

    /// <summary>
    /// The waters of the planet - a gofofractal function of many drops with random
    /// height - ripped from Ray Tracing From Groud Up
    /// </summary>
    class Water : Object3D
    {
        // color effect of water
        Vector3D filter_;
        // color emission of water - it never will go to zero :=)
        Vector3D emission_;

        // locations of drops :-)
        List<Vector3D> drops_ = new List<Vector3D>();

        // constructor adds initial drops and leaves the rest
        public Water(System.Drawing.Color filter, System.Drawing.Color emission, Random r)
        {
            filter_ = PixelRenderer.color2V3D(filter);
            emission_ = PixelRenderer.color2V3D(emission);

            normalizeColors(ref  filter_, ref emission_);

            // Drop positions run from -5.0 to 14.9 in x and z, on the plane y = 0.
            for (int i = 0; i < 5; ++i)
                drops_.Add(new Vector3D((r.Next(200) - 50)/10.0f, 0, 
                    (r.Next(200) - 50)/10.0f));
        }
        /// <summary>
        /// The plane y = 0 is hit only by downward rays. Example: origin.Y 3 and ray.Y -0.5 give
        /// distance 6.
        /// </summary>
        public override double distance(Vector3D origin, Vector3D ray)
        {
            if (ray.Y >= 0)
                return -1;
            return -origin.Y / ray.Y;
        }

        public override bool trace(ref Vector3D origin, ref Vector3D ray, 
                out Vector3D filter, out Vector3D emission)
        {
            // start with y-oriented normal
            Vector3D normal = new Vector3D(0, 1, 0);
            // Each drop tilts the normal horizontally away from it by sin(2d)/(d*d+1), a ripple
            // that fades with distance. Example: d = 1 gives 0.909*0.5, about 0.45.
            foreach (Vector3D drop in drops_)
            {
                Vector3D dist = origin - drop;
                double distance = dist.Length;
                double power = 1.0 /(dist.LengthSquared + 1);
                dist.Normalize();
                normal += dist * ((Math.Sin(2*distance)) * power);
            }
            normal.Normalize();

            // The reflected ray is sent back upward, and the plane is never hit twice in a row
            // because the last hit object is skipped.
            double reflectionPower = reflect(ref ray, normal);


            filter = filter_ * (1.0 - reflectionPower);
            emission = emission_ * reflectionPower;
            return false;
        }
    }
}
