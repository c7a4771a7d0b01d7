/*
 * Drives the game's Android bridge through one UnityInteractor and checks the requests it records:
 * full-screen ads are held back inside the configured gap, banners stop once RemoveAds is set, and
 * a purchase answers its callback.
 */
using System.Linq;
using AndroidSide;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class BridgeTests
{
    /// <summary>
    /// Type of the newest recorded request, or -1 when none is recorded.
    /// </summary>
    static int Last() => Interactor.Requests.Count == 0 ? -1 : Interactor.Requests.Last().type;

    [Fact]
    public void RequestsReachTheAndroidSideAndAnswersTheSender()
    {
        Engine.Reset(1280, 720, null, null);
        Engine.Build(() => new GameObject("UnityInteractor").AddComponent<UnityInteractor>()._fTimeGapForEachAd = 1f);
        Interactor.Requests.Clear();

        UnityInteractor.Send(eInteractionType.eMORE_GAMES, null, null, null);
        Assert.Equal(9, Last());

        UnityInteractor.Send(eInteractionType.eSHOW_FULL_SCREEN_AD, null, null, null);
        Assert.Equal(3, Last());
        Interactor.Requests.Clear();
        // 30 steps of 1/60 s make half a second, inside the 1 s gap, so the next ad is held back;
        // 31 more make 61/60 s, past it.
        for (int i = 0; i < 30; i++) Engine.Step(1f / 60);
        UnityInteractor.Send(eInteractionType.eSHOW_FULL_SCREEN_AD, null, null, null);
        Assert.Empty(Interactor.Requests);
        for (int i = 0; i < 31; i++) Engine.Step(1f / 60);
        UnityInteractor.Send(eInteractionType.eSHOW_FULL_SCREEN_AD, null, null, null);
        Assert.Equal(3, Last());

        PlayerPrefs.SetInt("RemoveAds", 1);
        Interactor.Requests.Clear();
        UnityInteractor.Send(eInteractionType.eSHOW_BANNER_BOTTOM_AD, null, null, null);
        Assert.Empty(Interactor.Requests);

        string answer = null;
        // The callback receives InApp,2,FALSE.
        UnityInteractor.Send(eInteractionType.eIN_APP_PURCHASE, "2", null, s => answer = s);
        Assert.Equal((12, "2", (string)null), Interactor.Requests.Single());
        Assert.Equal("InApp,2,FALSE", answer);
        Assert.Empty(Engine.Errors);
    }
}
