// Stand-in for the line-drawing helper: each line is recorded with its colour in the frame's draw
// list (EngineHost.Drawn), beside the GUI draws.
using UnityEngine;

public static class GLDebug
{
    public static void DrawLine(Vector3 start, Vector3 end, Color color, float duration, bool depthTest)
        => EngineHost.Drawn.Add("line " + start + " " + end + " " + color);

    public static void DrawRay(Vector3 start, Vector3 dir, Color color, float duration, bool depthTest)
        => DrawLine(start, start + dir, color, duration, depthTest);
}
