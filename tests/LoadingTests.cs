using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class LoadingTests
{
    [Fact]
    public void LoadingAsksForOneInterstitialAndOpensMainAfterSixSeconds()
    {
        SceneManager.builders["Loading"] = () =>
        {
            new GameObject("Loading").AddComponent<Loading_Script>();
            new GameObject("AdsManager").AddComponent<AdsManager>();
        };
        SceneManager.LoadScene("Loading");
        Engine.Run(5.98f);
        Assert.Equal(1, AdsManager.Instance.interstitials);
        Assert.Equal("Loading", SceneManager.GetActiveScene().name);
        Engine.Run(0.02f);
        Assert.Equal("Main", SceneManager.GetActiveScene().name);
    }
}
