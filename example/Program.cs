// Does the loading program's part: creates the draw method, calls it with the key=value
// arguments and prints what is left in the drawing.
using MainFormWithIterface;
using Mrx.Plugin;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Example
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            IDrawMethod method = new DrawMethod_UT_Y_NCQJ_R_N.DrawMethod_UT_Y_NCQJ_R_N();
            var (names, call) = method.DrawMethod();
            Console.WriteLine("names: " + string.Join(", ", names));
            var s = new Dictionary<string, string>();
            var d = new Dictionary<string, double>();
            // Each argument is split at its first '=' only, so "name=a=b" gives the key "name" and
            // the value "a=b".
            foreach (var arg in args)
            {
                var pair = arg.Split(new[] { '=' }, 2);
                // Values that parse as invariant-culture floats go to the number table and all
                // others go to the string table. So "W=5" lands in d as 5, while "color=Red" lands
                // in s. A later argument with the same key overwrites the earlier one in that
                // table.
                if (double.TryParse(pair[1], NumberStyles.Float, CultureInfo.InvariantCulture, out double number))
                {
                    d[pair[0]] = number;
                }
                else
                {
                    s[pair[0]] = pair[1];
                }
            }
            // A failing call is reported rather than rethrown, so any objects it created before
            // failing are still listed below.
            try
            {
                call(s, d, new List<ulong>());
            }
            catch (Exception e)
            {
                Console.WriteLine(e.GetType().Name + ": " + e.Message);
            }
            // Objects is sorted by id, so objects print in ascending id order.
            foreach (var item in CCreateObject.Objects)
            {
                var o = item.Value;
                Console.WriteLine("object " + item.Key + ", colour " + (o.Color == null ? "none" : string.Join(",", o.Color)) + ", " + o.Vertices.Count + " vertices:");
                foreach (var p in o.Vertices)
                {
                    Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "  ({0:0.###}, {1:0.###}, {2:0.###})", p.X, p.Y, p.Z));
                }
                Console.WriteLine("xdata: " + string.Join(", ", o.XData.Select(x => x.Key + "=" + x.Value)));
            }
        }
    }
}
