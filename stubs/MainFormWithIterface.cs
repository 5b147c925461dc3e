// Stand-in for the loading program's part: the interface it finds draw methods through, and its
// helpers that write to the drawing. It is not the real loading program.
using Mrx.Plugin;
using System;
using System.Collections.Generic;

namespace MainFormWithIterface
{
    public interface IDrawMethod
    {
        (string[] names, Action<Dictionary<string, string>, Dictionary<string, double>, List<ulong>> call) DrawMethod();
    }

    public static class Tools
    {
        public static void AddXData(ulong id, string key, string value)
        {
            CCreateObject.Objects[id].XData[key] = value;
        }

        public static void SetObjectColor(ulong id, byte r, byte g, byte b)
        {
            CCreateObject.Objects[id].Color = new byte[] { r, g, b };
        }
    }
}
