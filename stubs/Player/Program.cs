// The start: does Unity's player part (paths from the options, the first scene, the frame loop, the log on the console).
using System;
using System.IO;
using System.Threading;
using UnityEngine;

static class Program
{
    static int Main(string[] args)
    {
        string data = Directory.GetCurrentDirectory();
        string persistent = Path.Combine(Path.GetTempPath(), "game-persistent");
        int frames = -1;
        for (int i = 0; i + 1 < args.Length; i += 2)
        {
            if (args[i] == "--data") data = Path.GetFullPath(args[i + 1]);
            else if (args[i] == "--persistent") persistent = Path.GetFullPath(args[i + 1]);
            else if (args[i] == "--frames") frames = int.Parse(args[i + 1]);
            else { Console.Error.WriteLine("usage: Player [--data <folder holding StreamingAssets>] [--persistent <writable folder>] [--frames <N>]"); return 2; }
        }
        Directory.CreateDirectory(persistent);
        Application.dataPath = data.Replace('\\', '/');
        Application.persistentDataPath = persistent.Replace('\\', '/');
        FrameLoop.firstScene = FirstScene;
        FrameLoop.LoadFirstScene();
        while (frames < 0 || FrameLoop.frame < frames)
        {
            FrameLoop.Step();
            Thread.Sleep((int)(FrameLoop.step * 1000));
        }
        Debug.Log("Player: ended after " + FrameLoop.frame + " frames");
        return 0;
    }

    // The first scene's contents, built anew on each scene load: one GameObject holding Begin.
    static void FirstScene()
    {
        new GameObject("Begin").AddComponent<Begin>();
    }
}
