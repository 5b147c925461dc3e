/*
 * Tests that the draw method, given the inputs below, leaves exactly one object in the in-memory
 * drawing, and check its vertex count, coordinate ranges, xdata and colour. A second test removes
 * inputs one at a time to show what is left in the drawing when the call fails part way. Each test
 * gets a fresh instance, and its constructor empties the shared drawing first.
 */
using MainFormWithIterface;
using Mrx.Plugin;
using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace Tests
{
    public class DrawMethodTests
    {
        private readonly Action<Dictionary<string, string>, Dictionary<string, double>, List<ulong>> call;
        private readonly Dictionary<string, string> s = new Dictionary<string, string> { { "color", "Red" } };
        /// <summary>
        /// Sixteen numbers plus the one string give the 17 xdata entries expected below.
        /// </summary>
        private readonly Dictionary<string, double> d = new Dictionary<string, double>
        {
            { "CQL", 2 }, { "H", 10 }, { "JCJBW", 1 }, { "NCQJH1", 1.5 }, { "NCQMH2", 2 }, { "NCQW1", 3 },
            { "NCQW2", 4 }, { "TMH1", 0.5 }, { "W", 5 }, { "a", 60 }, { "P", 10 }, { "BP", 2 },
            { "x", 100 }, { "y", 200 }, { "z", 5 }, { "北偏角", 30 },
        };

        public DrawMethodTests()
        {
            // Objects is static and shared by every test, so it must be emptied here. Ids keep
            // counting up, so the tests use Single rather than a fixed id.
            CCreateObject.Objects.Clear();
            IDrawMethod method = new DrawMethod_UT_Y_NCQJ_R_N.DrawMethod_UT_Y_NCQJ_R_N();
            var drawMethod = method.DrawMethod();
            Assert.Equal(new[] { "UT_Y_NCQJ_R_N" }, drawMethod.names);
            call = drawMethod.call;
        }

        [Fact]
        public void DrawsOneTurnedMovedColouredSolid()
        {
            call(s, d, new List<ulong>());

            var o = Assert.Single(CCreateObject.Objects).Value;
            Assert.Equal(16, o.Vertices.Count);
            // Worked out by hand: outlines at X 3, 13.6946 and 14.6946 (slanted in Y by tan 30°),
            // turned 30° about Z, then moved by (100, 200, 5).
            Assert.Equal(108.483927, o.Vertices[0].X, 5);
            Assert.Equal(214.694593, o.Vertices[0].Y, 5);
            Assert.Equal(100.732051, o.Vertices.Min(p => p.X), 5);
            Assert.Equal(108.483927, o.Vertices.Max(p => p.X), 5);
            Assert.Equal(203.0, o.Vertices.Min(p => p.Y), 5);
            Assert.Equal(216.426644, o.Vertices.Max(p => p.Y), 5);
            Assert.Equal(-8.5, o.Vertices.Min(p => p.Z), 5);
            Assert.Equal(-5.5, o.Vertices.Max(p => p.Z), 5);
            Assert.Equal(17, o.XData.Count);
            Assert.Equal("Red", o.XData["color"]);
            // Passes only if every key in d has xdata equal to its number's ToString text.
            Assert.Equal(d.Keys, d.Keys.Where(k => o.XData[k] == d[k].ToString()));
            Assert.Equal(new byte[] { 255, 0, 0 }, o.Color);
        }

        [Fact]
        public void MissingInputsThrow()
        {
            d.Remove("W");
            // Without W the call fails before adding any object, so the drawing stays empty.
            Assert.Throws<KeyNotFoundException>(() => call(s, d, new List<ulong>()));
            Assert.Empty(CCreateObject.Objects);

            d["W"] = 5;
            s.Clear();
            // Without color the call still fails, but one object is left with the 16 numeric xdata
            // entries and no colour. So the string lookup comes after the numbers are stored and
            // before colouring.
            Assert.Throws<KeyNotFoundException>(() => call(s, d, new List<ulong>()));
            var o = Assert.Single(CCreateObject.Objects).Value;
            Assert.Equal(16, o.XData.Count);
            Assert.Null(o.Color);
        }
    }
}
