/*
 * A value type for one straight segment from point a to point b, carrying its stroke width and
 * color.
 */
using System.Drawing;

namespace VstupniTest
{
    public struct Line { 
        public Point a;
        public Point b;
        public Color color;
        public int width;

        public Line (Point a, Point b,int width = 1, Color? color = null) 
        {
            this.a = a;
            this.b = b;
            this.width = width;
            // A null color falls back to black.
            this.color = color ?? Color.Black;
        }
    }
}
