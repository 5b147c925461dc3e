/*
 * Registers a drawing routine named UT_Y_NCQJ_R_N whose callback turns named dimensions into one
 * solid in the drawing. The callback computes four x positions and their y offsets, and builds
 * four closed rectangular profiles, each lying in a plane of constant x. It lofts the profiles in
 * two pairs, unites the two solids and deletes the profiles. It then rotates and places the result
 * and tags it with every input value and a colour.
 */
using MainFormWithIterface;
using Mrx.Plugin;
using System;
using System.Collections.Generic;
using System.Drawing;

namespace DrawMethod_UT_Y_NCQJ_R_N
{
    public class DrawMethod_UT_Y_NCQJ_R_N : IDrawMethod
    {
        /// <summary>
        /// Returns the routine's name and its callback; the callback reads text values from s and
        /// numbers from d.
        /// </summary>
        public (string[] names, Action<Dictionary<string, string>, Dictionary<string, double>, List<ulong>> call) DrawMethod()
        {
            return (

                new string[] { "UT_Y_NCQJ_R_N" },
                (s, d, tempIds) =>
                {
                    // Every key read from d or s must be present, or the indexer throws
                    // KeyNotFoundException before anything is drawn.
                    double CQL = d["CQL"];
                    double H = d["H"];
                    double JCJBW = d["JCJBW"];
                    double NCQJH1 = d["NCQJH1"];
                    double NCQMH2 = d["NCQMH2"];
                    double NCQW1 = d["NCQW1"];
                    double NCQW2 = d["NCQW2"];
                    double TMH1 = d["TMH1"];
                    double W = d["W"];
                    // Both angles arrive in degrees and are converted to radians for Math.Cos and
                    // Math.Tan, whereas the bearing 北偏角 below is passed on unconverted.
                    double a = d["a"] * Math.PI / 180;
                    double P = d["P"] * Math.PI / 180;
                    double BP = d["BP"];

                    // Since tmpH is H + TMH1, the term tmpH - TMH1 on the temPt1X1 line reduces
                    // back to H.
                    double tmpH = H + TMH1;
                    double tmpW = NCQW1 + NCQW2;
                    double tmpW1 = tmpW + NCQMH2 / BP;
                    // Worked example: with a = 90 degrees, |π/2 - a| is 0, cos is 1 and tan(P)
                    // scales (tmpW1 - W); if P is 0 the result is just H.
                    double temPt1X1 = tmpH - TMH1 - (tmpW1 - W) / Math.Cos(Math.Abs(Math.PI / 2 - a)) * Math.Tan(P);

                    // The NCQMH2 + temPt1X1 height divided by BP gives a horizontal run, which is
                    // added to tmpW and one JCJBW; temPt3X1 then adds a second JCJBW.
                    double temPt2X1 = (NCQMH2 + temPt1X1) / BP + tmpW + JCJBW;
                    double temPt3X1 = temPt2X1 + JCJBW;
                    // Each profile's y start is its x times tan(|π/2 - a|), so the profiles shear
                    // along y with distance; at a = 90 degrees all three offsets are zero.
                    double NCQBHJK1 = temPt2X1 * Math.Tan(Math.Abs(Math.PI / 2 - a));
                    double NCQBHJK2 = NCQW1 * Math.Tan(Math.Abs(Math.PI / 2 - a));
                    double NCQBHJK3 = temPt3X1 * Math.Tan(Math.Abs(Math.PI / 2 - a));
                    // The pts1 and pts2 profiles span z from -(tmpH + NCQJH1) down one further
                    // NCQJH1. This puts them directly below the band used by pts3 and pts4.
                    double NCQSDW1SJK = tmpH + NCQJH1;

                    double x = d["x"];
                    double y = d["y"];
                    double z = d["z"];
                    double beiPianJiao = d["北偏角"];
                    //右下
                    var pts1 = new Mrx.Plugin.Point[]
                    {
                        new Mrx.Plugin.Point(temPt3X1,NCQBHJK3,-NCQSDW1SJK),
                        new Mrx.Plugin.Point(temPt3X1,NCQBHJK3 + CQL,-NCQSDW1SJK),
                        new Mrx.Plugin.Point(temPt3X1,NCQBHJK3 + CQL,-NCQSDW1SJK-NCQJH1),
                        new Mrx.Plugin.Point(temPt3X1,NCQBHJK3,-NCQSDW1SJK-NCQJH1),
                    };
                    //左上
                    var pts2 = new Mrx.Plugin.Point[]
                    {
                         new Mrx.Plugin.Point(NCQW1,NCQBHJK2,-NCQSDW1SJK),
                         new Mrx.Plugin.Point(NCQW1,NCQBHJK2 + CQL,-NCQSDW1SJK),
                         new Mrx.Plugin.Point(NCQW1,NCQBHJK2 + CQL,-NCQSDW1SJK-NCQJH1),
                         new Mrx.Plugin.Point(NCQW1,NCQBHJK2,-NCQSDW1SJK-NCQJH1),
                    };
                    //右上
                    var pts3 = new Mrx.Plugin.Point[]
                    {
                        new Mrx.Plugin.Point(temPt2X1,NCQBHJK1,-tmpH),
                        new Mrx.Plugin.Point(temPt2X1,NCQBHJK1 + CQL,-tmpH),
                        new Mrx.Plugin.Point(temPt2X1,NCQBHJK1 + CQL,-tmpH - NCQJH1),
                        new Mrx.Plugin.Point(temPt2X1,NCQBHJK1,-tmpH-NCQJH1),
                    };
                    //左下 
                    var pts4 = new Mrx.Plugin.Point[]
                    {
                         new Mrx.Plugin.Point(NCQW1,NCQBHJK2,-tmpH),
                         new Mrx.Plugin.Point(NCQW1, NCQBHJK2 + CQL,-tmpH),
                         new Mrx.Plugin.Point(NCQW1, NCQBHJK2 + CQL,-tmpH - NCQJH1),
                         new Mrx.Plugin.Point(NCQW1,NCQBHJK2,-tmpH - NCQJH1),
                    };
                    // Each rectangle runs CQL along y and NCQJH1 down in z; true closes the
                    // polyline.
                    var id1 = CCreateObject.CreatePline(ref pts1[0], pts1.Length, true);
                    var id2 = CCreateObject.CreatePline(ref pts2[0], pts2.Length, true);
                    var id3 = CCreateObject.CreatePline(ref pts3[0], pts3.Length, true);
                    var id4 = CCreateObject.CreatePline(ref pts4[0], pts4.Length, true);
                    var ids1 = new ulong[] { id1, id2 };
                    var ids2 = new ulong[] { id3, id4 };

                    // Each loft joins profiles at the same depth band: pts1 to pts2 and pts3 to
                    // pts4.
                    var s1 = CCreateObject.LoftSolid(ref ids1[0], ids1.Length);
                    var s2 = CCreateObject.LoftSolid(ref ids2[0], ids2.Length);
                    var ss = new[] { s1, s2 };
                    var id = CCreateObject.BoolUnion(ref ss[0], ss.Length);

                    // The profile polylines are only loft inputs, so they are removed once the
                    // united solid exists.
                    CCreateObject.ObjectDelete(id1);
                    CCreateObject.ObjectDelete(id2);
                    CCreateObject.ObjectDelete(id3);
                    CCreateObject.ObjectDelete(id4);
                    // The rotation by 北偏角 happens before the move, while the solid is still in its
                    // local coordinates.
                    CCreateObject.ObjectTransform_Z(id, beiPianJiao);
                    CCreateObject.ObjectMove(id, default(Mrx.Plugin.Point), new Mrx.Plugin.Point(x, y, z));
                    foreach (var item in s)
                    {
                        Tools.AddXData(id, item.Key, item.Value);
                    }
                    // Numbers are stored as text through ToString, alongside the string values.
                    foreach (var item in d)
                    {
                        Tools.AddXData(id, item.Key, item.Value.ToString());
                    }
                    // s["color"] is parsed as an HTML colour, such as a name or #RRGGBB.
                    var color = (Color)new System.Web.UI.WebControls.WebColorConverter().ConvertFromString(s["color"]);
                    Tools.SetObjectColor(id, color.R, color.G, color.B);
                });
        }
    }
}
