// Stand-in for the CAD system's API: an in-memory drawing whose objects are lists of vertices
// with xdata and a colour. It is not the real CAD system and does no geometry beyond that.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Mrx.Plugin
{
    public struct Point
    {
        public double X, Y, Z;

        public Point(double x, double y, double z)
        {
            X = x;
            Y = y;
            Z = z;
        }
    }

    public class DrawingObject
    {
        public List<Point> Vertices = new List<Point>();
        public Dictionary<string, string> XData = new Dictionary<string, string>();
        // Red, green and blue; null until the object is coloured.
        public byte[] Color;
    }

    public static class CCreateObject
    {
        public static readonly SortedDictionary<ulong, DrawingObject> Objects = new SortedDictionary<ulong, DrawingObject>();
        private static ulong lastId;

        private static ulong Add(IEnumerable<Point> vertices)
        {
            Objects[++lastId] = new DrawingObject { Vertices = vertices.ToList() };
            return lastId;
        }

        // "ref first, count" hands over count consecutive elements of an array.
        private static unsafe T[] Read<T>(ref T first, int count) where T : unmanaged
        {
            var items = new T[count];
            fixed (T* p = &first)
            {
                for (int i = 0; i < count; i++)
                {
                    items[i] = p[i];
                }
            }
            return items;
        }

        public static ulong CreatePline(ref Point first, int count, bool closed)
        {
            return Add(Read(ref first, count));
        }

        public static ulong LoftSolid(ref ulong first, int count)
        {
            return Add(Read(ref first, count).SelectMany(id => Objects[id].Vertices));
        }

        public static ulong BoolUnion(ref ulong first, int count)
        {
            var ids = Read(ref first, count);
            var id = Add(ids.SelectMany(i => Objects[i].Vertices));
            foreach (var i in ids)
            {
                Objects.Remove(i);
            }
            return id;
        }

        public static void ObjectDelete(ulong id)
        {
            Objects.Remove(id);
        }

        public static void ObjectTransform_Z(ulong id, double angle)
        {
            double r = angle * Math.PI / 180, cos = Math.Cos(r), sin = Math.Sin(r);
            var o = Objects[id];
            o.Vertices = o.Vertices.Select(p => new Point(p.X * cos - p.Y * sin, p.X * sin + p.Y * cos, p.Z)).ToList();
        }

        public static void ObjectMove(ulong id, Point from, Point to)
        {
            var o = Objects[id];
            o.Vertices = o.Vertices.Select(p => new Point(p.X + to.X - from.X, p.Y + to.Y - from.Y, p.Z + to.Z - from.Z)).ToList();
        }
    }
}
