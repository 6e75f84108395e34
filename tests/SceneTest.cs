/*
 * Base for the scene tests: the constructor restores engine and global settings to a known state,
 * Load builds a level and advances one frame, and Log captures an action's console output.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from an empty engine and default settings, and loads the example's scene.
/// </summary>
public abstract class SceneTest
{
    protected SceneTest()
    {
        EngineHost.Reset();
        Screen.width = 1080;
        Screen.height = 1920;
        Application.platform = RuntimePlatform.Android;
        Renmera_script.IS_PRODUCTION = false;
        Renmera_script.MG_APP_IS_SANDBOX = false;
        GooglePlayManager.Instance.answerLater = false;
    }

    protected static GameScene Load(Renmera_script.LEVELS level = Renmera_script.LEVELS.HOME)
    {
        GameScene scene = GameScene.Build(level);
        EngineHost.Frame();
        return scene;
    }

    protected static string Log(Action action)
    {
        TextWriter console = Console.Out;
        StringWriter log = new StringWriter();
        Console.SetOut(log);
        try
        {
            action();
        }
        finally
        {
            // Restoring in finally keeps a throwing action from leaving later output redirected;
            // the exception then propagates and the captured text is discarded.
            Console.SetOut(console);
        }
        return log.ToString();
    }
}
