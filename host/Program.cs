using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Threading;

/// <summary>
/// Does Unity's part: creates the first scene's object holding MainEntrace, runs frames at 30 a second,
/// and carries out the commands typed on standard input (see README).
/// </summary>
public static class Program
{
    public static int Main()
    {
        Console.OutputEncoding = System.Text.Encoding.UTF8;
        var commands = new BlockingCollection<string>();
        var reader = new Thread(() =>
        {
            string line;
            while ((line = Console.In.ReadLine()) != null)
            {
                commands.Add(line);
            }
            commands.CompleteAdding();
        }) { IsBackground = true };
        reader.Start();

        var frames = new FrameRunner();
        new UnityEngine.GameObject("MainEntrace").AddComponent<MainEntrace>();
        frames.Run(1);
        while (!HostCommands.Quit)
        {
            if (commands.TryTake(out string line, (int)(FrameRunner.FrameTime * 1000)))
            {
                HostCommands.Execute(line, frames, Console.Out);
                frames.Run(1);
            }
            else if (commands.IsCompleted)
            {
                break;
            }
            else
            {
                frames.Run(1);
            }
        }
        return 0;
    }
}
