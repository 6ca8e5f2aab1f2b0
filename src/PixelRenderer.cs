using System;
using System.Windows.Media.Media3D;
using System.Collections.Generic;
using System.Drawing;


namespace PlanetsAndOrbs
{
    /// <summary>
    /// translation of a part of GPUI source code for ray tracing
    /// </summary>
    public class PixelRenderer
    {
        private Color skyColor_;
        private Color horizontColor_;
        public Color SkyColor { set { skyColor_ = value; } }
        public Color HorizontColor { set { horizontColor_ = value; } }

        private Bitmap skyImage_ = null;
        public Bitmap SkyImage {set { skyImage_ = value; } }

       
        // view from a point 0, 3, 0
        // for simplicity we should all objects move, putting
        // view point viewer at a focal point
        Vector3D vViewPoint_ = new Vector3D(0,3,0);

        // our right handed coordinate system
        //   y
        //   ^
        //   |   x  f
        //   |  /.
        //   | o--r--> x
        //   | 
        //   z
        // vForward_ now is a focal point
        Vector3D vForward_=new Vector3D(0,0,1);
        // vRight_ is a "right" on a screen - used for rasterization
        Vector3D vRight_=new Vector3D(1,0,0);
        // vUp_ is a "up" on a screen - used for rasterization
        Vector3D vUp_=new Vector3D(0,1,0);

        // regeneration function
        public void regenerateObjects(int objects, Random r)
        {
            // Loaded from the working directory on every regeneration. A missing file makes the
            // Bitmap constructor throw. Each map is shared by all planets of its kind.
            Bitmap moonMap = new System.Drawing.Bitmap("moon.jpg");
            Bitmap earthMap = new System.Drawing.Bitmap("earth.png");
            Bitmap marsMap = new System.Drawing.Bitmap("mars.jpg");
            // The previous scene's maps are released once the new ones are loaded.
            foreach (Bitmap map in maps_)
                map.Dispose();
            maps_ = new Bitmap[] { moonMap, earthMap, marsMap };

            // The world must be in the list so every ray hits something. A set sky image takes
            // precedence over the colours.
            objects_.Clear();
            if (skyImage_!=null)
                objects_.Add(new ImageWorld(skyImage_));                // world with image
            else
                objects_.Add(new ColorWorld(skyColor_, horizontColor_));// world always first :-)
            objects_.Add(new Water(Color.FromArgb(255, r.Next(255), r.Next(255), r.Next(255)),  
                        Color.FromArgb(255, r.Next(127), r.Next(127), r.Next(127)), r));    // always water

            for (int i=0; i<objects; ++i)
            {

                // Positions are relative to the origin: forward -5..24.9, right -15..14.9, up
                // -0.5..7.4.
                Object3D o;
                // vector to a point near our focal point
                Vector3D dirToFocalPointSeen = vForward_ * ((r.Next(300) - 50) / 10.0) +
                    vRight_ * ((r.Next(300) - 150) / 10.0) +
                    vUp_ * ((r.Next(80) - 5) / 10.0);
                // Next(15) gives 0..14: cases 0-2 are planets and the other 12 of 15 are mirrors.
                switch (r.Next(15))    // planets are 3 of 15
                {
                    default:
                        // Radius runs 0.5..1.9.
                        float rad = (r.Next(15)+5) / 10.0f;     // 10 => 1m, 20 => 2m radius
                        // all other are mirror spheres
                        o = new MirrorSphere(
                            dirToFocalPointSeen, rad,
                            Color.FromArgb(255, r.Next(255), r.Next(255), r.Next(255)),
                            Color.FromArgb( 255, r.Next(127), r.Next(127), r.Next(127) ) );
                        break;

                    case 0:
                        o = new Planet(dirToFocalPointSeen, 3, earthMap, r);
                        break;
                    case 1:
                        o = new Planet(dirToFocalPointSeen, 0.8, moonMap, r);
                        break;
                    case 2:
                        o = new Planet(dirToFocalPointSeen, 1.5, marsMap, r);
                        break;
                }
                objects_.Add(o);
            }
        }

        // translation of drawing PixelRenderer class
        public Color render(double x, double y)
        {
            // view point - our cobol coder - with no applet skills. Just do what 
            // manager told him, and wait for new tasks
            // Vector3D is a struct, so moving vPos leaves the view point unchanged.
            Vector3D vPos = vViewPoint_;

            // our focal point
            double tmp = Math.Cos(y);
            // Unit length for any angles. Positive y points down, matching screen rows that grow
            // downward. Example: x = 0, y = 0 gives (0,0,1).
            Vector3D vDir = new Vector3D(
                tmp * Math.Sin(x),
                -Math.Sin(y),
                tmp * Math.Cos(x)
            );

            Object3D lastHit = null;            // object that we'll trace
            Vector3D vAttenuation = new Vector3D(1,1,1);    // attenuation vector
            Vector3D vEmission = new Vector3D(0,0,0);        // emission color vector

            // 100 ray tracing?! don't go far :-)
            Vector3D vFilter;
            Vector3D vLight;
            // Up to 100 bounces: each non-final hit adds its emission weighted by the current
            // attenuation, then multiplies the attenuation by its filter. Running out of bounces
            // returns black.
            for (int depth = 0; depth < 100; ++depth)
            {
                double closestDistance = -1;
                Object3D closestObject = null;
                double distance; // distance to the looked object

                // traverse all objects - and find the one we should trace
                // and for this trace find the closest object that our ray hit
                foreach (Object3D o in objects_)
                {
                    // Skipping the object just left stops a ray from re-hitting its own surface at
                    // distance about 0.
                    if (o == lastHit)   // don't hit yourself
                        continue;

                    distance = o.distance(vPos, vDir);
                    if (distance >= 0 &&
                        (closestDistance < 0 || distance < closestDistance))
                    {
                        closestObject = o;
                        closestDistance = distance;
                    }
                }

                // The world always reports a distance and always ends the ray, so a closest object
                // is always found.
                lastHit = closestObject;
                vPos += vDir * closestDistance;
                if (lastHit.trace(ref(vPos), ref(vDir), out(vFilter), out(vLight)))
                {
                    Vector3D total = new Vector3D(
                        vAttenuation.X * vLight.X,
                        vAttenuation.Y * vLight.Y,
                        vAttenuation.Z * vLight.Z) + vEmission;
                    // FromArgb rejects channels above 255. Keeping filter plus emission at most 1
                    // per channel keeps total within 0..1.
                    return Color.FromArgb(0xff, (int)(total.X*255.0),
                       (int)(total.Y*255.0), (int)(total.Z*255.0));
                }
                vEmission += new Vector3D(
                    vAttenuation.X * vLight.X,
                    vAttenuation.Y * vLight.Y,
                    vAttenuation.Z * vLight.Z);
                vAttenuation = new Vector3D(
                    vAttenuation.X * vFilter.X,
                    vAttenuation.Y * vFilter.Y,
                    vAttenuation.Z * vFilter.Z);
            }
            // there is no point absorbed ray
            return Color.FromArgb(0,0,0);
        }

        // list of objects to trace - we'll traverse all of them recursively.
        // this is good only for little object count
        private List<Object3D> objects_=new List<Object3D>();
        // planet maps of the current scene
        private Bitmap[] maps_ = new Bitmap[0];

        public PixelRenderer()
        {
        }

        // utility commodity function to use mathematically confortable
        // structures of C#
        public static Vector3D color2V3D(System.Drawing.Color c)
        {
            // Maps channels 0..255 to 0..1.
            return new Vector3D( c.R / 255.0f, c.G / 255.0f, c.B / 255.0f );
        }
    }
}
