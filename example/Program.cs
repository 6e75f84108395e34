using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The start: does Unity's part. It loads the game's scene, creates the iCloud storage, sets a live
/// op on offer in the home shop, runs three seconds of frames and prints what is on screen, as the
/// stand-in for the renderer.
/// </summary>
public static class Program
{
    public static void Main()
    {
        GameScene scene = GameScene.Build(Renmera_script.LEVELS.HOME);
        EngineHost.Frame();

        IOSCloudStorageController cloud = new IOSCloudStorageController();
        cloud.onCloudStorageReceivedKey += value => Console.WriteLine("iCloud bestFortune: " + value);
        cloud.WriteKey("bestFortune", 1500000f);
        cloud.ReadKey("bestFortune");

        CanvasScreenSceneSplash.Instance.LoadSceneBackground(Renmera_script.LEVELS.HOME);

        LiveOp starter = new LiveOp
        {
            title_token = "LIVEOP_TITLE_STARTER",
            price = new LiveOpPrice { discount_number = 40, diamonds = 300, iap_id = GameScene.StoreProductID },
            rewards = new List<LiveOpReward>
            {
                new LiveOpReward { type = "DIAMONDS", pivot = new LiveOpPivot { value = 500 } },
                new LiveOpReward { type = "HOURS_FUTURE", pivot = new LiveOpPivot { value = 48 } }
            }
        };
        scene.OfferLiveOp(starter, "iap", 2 * 3600f);
        scene.LiveOpCard.ActivateCountdown();

        EngineHost.Run(3f);

        Console.WriteLine("On screen after " + Time.time.ToString("0.0") + " s:");
        foreach (Transform root in EngineHost.SceneRoots)
            Print(root, "");
    }

    static void Print(Transform transform, string indent)
    {
        if (!transform.gameObject.activeSelf)
            return;
        Text text = transform.GetComponent<Text>();
        Image image = transform.GetComponent<Image>();
        Console.WriteLine(indent + transform.gameObject.name
            + (text != null ? ": \"" + text.text + "\"" : "")
            + (image != null && image.sprite != null ? " [" + image.sprite.name + "]" : ""));
        for (int i = 0; i < transform.childCount; i++)
            Print(transform.GetChild(i), indent + "  ");
    }
}
