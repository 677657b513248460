using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Pixel work on colouring textures.
/// </summary>
public static class Texture2dUtilities
{
    /// <summary>
    /// Fills the area around the pixel at point with color: every pixel reachable from it (up,
    /// down, left or right) without crossing an outline pixel. The cached colours and the texture
    /// both change, and the texture is applied. A point on the outline fills nothing. colors and
    /// outline hold one entry per pixel, row by row from the bottom.
    /// </summary>
    public static void DoFloodFill(ref Texture2D texture, ref Color32[] colors, Vector2 point, ref bool[] outline, Color32 color)
    {
        int width = texture.width;
        int height = texture.height;
        int x = Mathf.Clamp((int)point.x, 0, width - 1);
        int y = Mathf.Clamp((int)point.y, 0, height - 1);
        int start = y * width + x;
        if (outline[start])
        {
            return;
        }

        bool[] visited = new bool[colors.Length];
        Stack<int> pending = new Stack<int>();
        pending.Push(start);
        visited[start] = true;
        while (pending.Count > 0)
        {
            int index = pending.Pop();
            colors[index] = color;
            int px = index % width;
            int py = index / width;
            if (px > 0)
            {
                Visit(index - 1, outline, visited, pending);
            }
            if (px < width - 1)
            {
                Visit(index + 1, outline, visited, pending);
            }
            if (py > 0)
            {
                Visit(index - width, outline, visited, pending);
            }
            if (py < height - 1)
            {
                Visit(index + width, outline, visited, pending);
            }
        }

        texture.SetPixels32(colors);
        texture.Apply();
    }

    static void Visit(int index, bool[] outline, bool[] visited, Stack<int> pending)
    {
        if (!visited[index] && !outline[index])
        {
            visited[index] = true;
            pending.Push(index);
        }
    }
}
