using System;
using System.Windows.Media.Media3D;
using System.Drawing;

namespace PlanetsAndOrbs
{
    class Planet : Sphere
    {
        // arbitrary north for our planet
        Vector3D north_;

        // x-axis parallel to equator
        Vector3D equator1_;
        
        // y-axis parallel to equator
        Vector3D equator2_;

        // our color Bitmap
        Bitmap mapImage_;

        /// <summary>
        /// The north axis gets x -5..94, y 0..49 and z -50..49 before normalising.
        /// </summary>
        public Planet(Vector3D center, double radius, Bitmap mapImage, Random r)
            : base(center, radius)
        {
            mapImage_ = mapImage;

            // north of our little world :-)
            north_ = new Vector3D((r.Next(100)-5), r.Next(50), (r.Next(100)-50));
            north_.Normalize();
            // Removes the north component, retrying while the result is zero (a random vector
            // parallel to north or zero).
            do
            {
                equator1_ = new Vector3D((r.Next(100)-50), (r.Next(100)-50), (r.Next(100)-50));
                double a = Vector3D.DotProduct(north_, equator1_);
                equator1_ -= north_ * a;
            } while (equator1_.LengthSquared == 0);
            equator1_.Normalize();
            // Both inputs are unit and perpendicular, so the result is a unit vector and completes
            // the frame.
            equator2_ = Vector3D.CrossProduct(equator1_, north_);
        }

        /// <summary>
        /// just return color by latitude and longitude
        /// </summary>
        /// <param name="origin"></param>
        /// <param name="ray"></param>
        /// <param name="filter"></param>
        /// <param name="emission"></param>
        /// <returns></returns>
        public override bool trace(ref Vector3D origin, ref Vector3D ray, out Vector3D filter, out Vector3D emission)
        {
            filter = new Vector3D();

            // we need dot projection of normalized normal vector
            Vector3D normalized = Vector3D.Subtract(center_, origin);
            normalized.Normalize();

            // The normal points inward, so the north pole gives dot -1, asin/PI+0.5 = 0, row 0.
            // The south pole gives the last row.
            int yPixel = (int)((mapImage_.Height-1) * (Math.Asin(Vector3D.DotProduct(normalized, north_)) / Math.PI + 0.5));
            
            // projection to equatorial plane
            Vector3D proj2Equator = new Vector3D(Vector3D.DotProduct(normalized,equator1_),
                Vector3D.DotProduct(normalized,equator2_),0);
            proj2Equator.Normalize();
            // The quadrants map (0,1) to 0.125, (1,0) to 0.375, (0,-1) to 0.625 and (-1,0) to
            // 0.875. At the diagonals both branches give the same value, for example 0.25 at
            // (0.707,0.707).
            double dPixel;
            // check the closest axis
            if (Math.Abs(proj2Equator.X) < Math.Abs(proj2Equator.Y))
            {
                dPixel = Math.Asin(proj2Equator.X) / Math.PI / 2.0; // this is odd angle 
                if (proj2Equator.Y < 0)
                    dPixel = 0.625 - dPixel;
                else
                    dPixel = 0.125 + dPixel;
            }
            else
            {
                dPixel = Math.Asin(proj2Equator.Y) / Math.PI / 2.0; // this is odd angle 
                if (proj2Equator.X < 0)
                    dPixel = 0.875 + dPixel;
                else
                    dPixel = 0.375 - dPixel;
            }
            int xPixel = (int)((mapImage_.Width-1)*dPixel);
            // it will be seen worse with sun light at the other side
            double power = Math.Abs(Vector3D.DotProduct(ray, normalized));
            // Head-on hits show the full map colour and grazing ones fade to gray.
            emission = power * PixelRenderer.color2V3D(mapImage_.GetPixel(xPixel, yPixel)) +
                            (1.0-power) * PixelRenderer.color2V3D(Color.Gray);
            return true;
        }
    }
}
