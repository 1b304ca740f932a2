/*
 * UI.EnterUI reads Path by reflection when it opens a marked window class; the attribute applies
 * to classes only.
 */
using System;

/// <summary>
/// 窗口的预制路径和所属游戏；没有标记的窗口按类名在 Prefabs/UI 下查找
/// </summary>
[AttributeUsage(AttributeTargets.Class)]
public class UIWindowAttribute : Attribute
{
    public string Path;
    public GameEnum Game;

    public UIWindowAttribute(string path, GameEnum game)
    {
        Path = path;
        Game = game;
    }
}
