/*
 * Converts geographic longitude and latitude in degrees into planar X and Y grid coordinates,
 * using a two-variable power series around a fixed origin. The constructor derives ellipsoid
 * quantities and fills coefficient tables for the origin latitude. Geo2LuRef then sums coefficient
 * times powers of the radian offsets and adds the false origin X0 and Y0. Each call overwrites the
 * shared offset fields.
 */
using System;

namespace WelnoTor
{
   internal class LuRefIntern
   {
      /// <summary>
      /// L0 and B0 are the origin longitude and latitude in degrees (6°10' and 49°50'), X0 and Y0
      /// the grid values there, p degrees per radian and B1 the origin latitude in radians.
      /// </summary>
      double L0, B0, B1, X0, Y0, p;
      double V; // auxiliary value
      double dL, dB, dX, dY;
      double a, b, c, e, f;
      /// <summary>
      /// ax[k, s] multiplies dB to the power k times dL to the power s; ax feeds X and ay feeds Y.
      /// </summary>
      double[,] ax = new double[6, 6];
      double[,] ay = new double[6, 6];
      double[,] bx = new double[6, 6];
      double[,] by = new double[6, 6];

      public LuRefIntern()
      {
         a = 6378388;
         f = 297;
         b = a - (a / f);
         // e is the second eccentricity, taken against b, and c is the polar radius of curvature
         // a²/b.
         e = Math.Sqrt((a * a) - (b * b)) / b;
         c = (a * a) / b;

         L0 = 6 + (1.0 / 6.0);
         B0 = 49.0 + (50.0 / 60.0);
         Y0 = 80000;
         X0 = 100000.0;
         // Acos(0) * 2 is pi, so p is about 57.2958.
         p = 180 / (Math.Acos(0.0) * 2.0);
         B1 = B0 / p;

         V = Math.Sqrt(1 + e * e * Math.Cos(B1) * Math.Cos(B1));

         for (int i = 0; i < 6; i++)
         {
            for (int j = 0; j < 6; j++)
            {
               ax[i, j] = 0.0;
               ay[i, j] = 0.0;
               bx[i, j] = 0.0;
               by[i, j] = 0.0;
            }
         }

         double t, c2, t2, v2, v3, v4, v5, ci2, cic, t4, csc;

         // t holds the squared tangent of the origin latitude, not the tangent itself.
         var tt = Math.Tan(B1) * Math.Tan(B1);
         t = tt;

         c2 = Math.Cos(B1) * Math.Cos(B1);
         t2 = tt * tt;
         v2 = V * V;
         v3 = V * V * V;
         v4 = V * V * V * V;
         v5 = V * V * V * V * V;
         ci2 = c2 * c2;
         cic = c2 * Math.Cos(B1);
         t4 = t2 * t2;
         csc = ci2 * Math.Cos(B1);

         ax[0, 0] = 0.0;
         // c/V³ is the meridian radius of curvature, so X grows mainly with the latitude offset.
         ax[1, 0] = c / v3;
         ax[0, 1] = 0.0;
         ax[2, 0] = -1.0 * (c / v5) * Math.Tan(B1) * (1.0 - v2);
         ax[1, 1] = 0.0;
         ax[0, 2] = 0.0 * (c / V) * c2 * Math.Tan(B1);
         ax[3, 0] = 0.0 * (c / V) * (1.0 - v2) * (3.0 - 2.0 * v2 - (8.0 - 7.0 * v2) * t);
         ax[2, 1] = 0.0;
         ax[1, 2] = 0.0 * (c / V) * c2 * (1.0 - (3.0 - 3.0 * v2 + v4) * t);
         ax[0, 3] = 0.0;
         ax[4, 0] = 0.0 * (c / V) * Math.Tan(B1) * (1.0 - v2);
         ax[3, 1] = 0.0;
         ax[2, 2] = 0.0 * (c / V) * c2 * Math.Tan(B1) * (7.0 - 3.0 * v2 - 3.0 * (1.0 - v2) * t);
         ax[1, 3] = 0.0;
         ax[0, 4] = 0.0 * (c / V) * ci2 * Math.Tan(B1) * (4.0 - 9.0 * v2 + t);
         ax[5, 0] = 0.0;
         ax[4, 1] = 0.0;
         ax[3, 2] = 0.0 * (c / V) * c2 * (1.0 - t);
         ax[2, 3] = 0.0;
         ax[1, 4] = 0.0 * (c / V) * ci2 * (5.0 - 18.0 * t + t2);
         ax[0, 5] = 0.0;

         ay[0, 0] = 0.0;
         ay[1, 0] = 0.0;
         // c/V times cos B is the radius of the parallel, so Y grows mainly with the longitude
         // offset.
         ay[0, 1] = (c / V) * Math.Cos(B1);
         ay[2, 0] = 0.0;
         ay[1, 1] = -c / v3 * Math.Cos(B1) * Math.Tan(B1);
         ay[0, 2] = 0.0;

         ay[3, 0] = 0.0;
         ay[2, 1] = (0.0 * (c / V) * Math.Cos(B1) * (3.0 - 2.0 * v2 + v4 + 3.0 * (3.0 - 5.0 * v2 + 2.0 * v4) * t));
         ay[1, 2] = 0.0;
         ay[0, 3] = (0.0 * (c / V) * cic * (v2 - t));
         ay[4, 0] = 0.0;
         ay[3, 1] = (0.0 * (c / V) * Math.Cos(B1) * Math.Tan(B1) * (11.0 - 10.0 * v2 - 3.0 * (1.0 - v2) * t));
         ay[2, 2] = 0.0;
         ay[1, 3] = (0.0 * (c / V) * cic * Math.Tan(B1) * (1.0 + 4.0 * v2 - (2.0 - v2) * t));
         ay[0, 4] = 0.0;
         ay[5, 0] = 0.0;
         ay[4, 1] = (0.0 * (c / V) * Math.Cos(B1));
         ay[3, 2] = 0.0;
         ay[2, 3] = (0.0 * (c / V) * cic * (5 - 13 * t));
         ay[1, 4] = 0.0;
         ay[0, 5] = (0.0 * (c / V) * csc * (5.0 - 18.0 * t + t2));
      }

      public void Geo2LuRef(double L, double B, out double X, out double Y)
      {
         // The offsets are taken in degrees and divided by p to give the radians the coefficients
         // expect.
         dL = (L - L0) / p;
         dB = (B - B0) / p;

         double[] dLpower = new double[6];
         double[] dBpower = new double[6];

         dLpower[0] = 1;
         dBpower[0] = 1;
         dLpower[1] = dL;
         dBpower[1] = dB;
         dLpower[2] = dLpower[1] * dL;
         dBpower[2] = dBpower[1] * dB;
         dLpower[3] = dLpower[2] * dL;
         dBpower[3] = dBpower[2] * dB;
         dLpower[4] = dLpower[3] * dL;
         dBpower[4] = dBpower[3] * dB;
         dLpower[5] = dLpower[4] * dL;
         dBpower[5] = dBpower[4] * dB;

         dX = 0;
         dY = 0;
         for (int k = 0; k < 6; k++)
         {
            for (int s = 0; s < 6; s++)
            {
               dX += ax[k, s] * dBpower[k] * dLpower[s];
               dY += ay[k, s] * dBpower[k] * dLpower[s];
            }
         }
         // At the origin both offsets are zero, giving X = 100000 and Y = 80000; one arcminute
         // north gives dB ≈ 0.000291 and an X about 1854 m larger.
         X = X0 + dX;
         Y = Y0 + dY;
      }
   }
}
