using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>
/// Effects that animate the UI over frames: the pond's flying coins, particles ordered and clipped
/// with NGUI panels, and effects that end on their own.
/// </summary>
public class EffectsTests
{
    static int Coins()
    {
        return EngineLoop.Roots.Count(r => r.name == "anim_gold" && r.activeSelf);
    }

    static bool Spark()
    {
        return UI.UIRoot.GetComponentsInChildren<Transform>(true).Any(t => t.name.StartsWith("Eff_getgold_1"));
    }

    /// <summary>
    /// The pond hall, its help and gold-pig popups closed.
    /// </summary>
    static GameRun Pond()
    {
        var run = ShopTests.Lobby(false);
        run.Do("click 04_yyc");
        run.WaitFor("lb_fishpool_lv");
        run.Do("click btn_close");
        run.Do("wait 0.2");
        run.Do("click btn_close");
        run.Do("wait 0.2");
        return run;
    }

    [Fact]
    public void PondHarvestCoinsFlyToGoldIcon()
    {
        var run = Pond();
        run.Do("click yyc_fish_101");
        run.Do("click item_progress");
        run.WaitFor("\nspr_gold <gold_");
        Assert.Equal(5, Coins());
        Assert.False(Spark());
        // Each coin spins through its sprites at 18 a second (AnimSprite, looping).
        SpriteRenderer coin = EngineLoop.Roots.First(r => r.name == "anim_gold" && r.activeSelf).GetComponentInChildren<SpriteRenderer>(true);
        string frame = coin.sprite.name;
        run.Do("wait 0.1");
        Assert.NotEqual(frame, coin.sprite.name);
        // A bounce, then a flight at GoldSpeed to the gold icon (within 3 s), where a spark shows
        // for 3 s.
        for (int i = 0; i < 30 && Coins() > 0; i++)
        {
            run.Do("wait 0.1");
        }
        Assert.Equal(0, Coins());
        Assert.True(Spark());
        run.Do("wait 3.1");
        Assert.False(Spark());
    }

    [Fact]
    public void PondWaterFlowsAndGoldIconsBob()
    {
        var run = Pond();
        UI_YYC_MainHall hall = UI.GetUI<UI_YYC_MainHall>();
        UITexture water = hall.mTfGameSceneBG.GetComponent<UITexture>();
        Transform icon = hall.GetComponentsInChildren<AnimScale>().First().transform;
        float x = water.uvRect.x;
        float y = icon.localPosition.y;
        // AnimUV scrolls the water 0.02 of the texture a second; AnimScale moves the icon up to
        // 20 and back every 3.6 s.
        run.Do("wait 1");
        Assert.InRange(water.uvRect.x - x, 0.019f, 0.022f);
        Assert.NotEqual(y, icon.localPosition.y);
        Assert.InRange(icon.localPosition.y, 0f, 20f);
    }

    [Fact]
    public void GoldSparkSpinsWhileShown()
    {
        var run = Pond();
        run.Do("click yyc_fish_101");
        run.Do("click item_progress");
        for (int i = 0; i < 40 && !Spark(); i++)
        {
            run.Do("wait 0.1");
        }
        Transform spark = UI.UIRoot.GetComponentsInChildren<Transform>(true).First(t => t.name.StartsWith("Eff_getgold_1"));
        float angle = spark.localEulerAngles.y;
        // AutoRotate on the prefab: 3.6 degrees a second about local Y.
        run.Do("wait 1");
        Assert.InRange(spark.localEulerAngles.y - angle, 3.4f, 3.8f);
    }

    [Fact]
    public void VipGlowFollowsItsFramesDrawCall()
    {
        var run = ShopTests.Lobby(false);
        UISprite frame = UI.GetUI<UI_Mainmenu>().mSprFrame;
        Renderer glow = frame.transform.Find("__eff_vip_frame").GetComponent<Renderer>();
        int queue = frame.drawCall.renderQueue;
        Assert.Equal(queue, glow.material.renderQueue);
        // The login screen's panel, before the lobby's, goes 0.1 s after the lobby opens: the
        // lobby's draw call moves and the glow follows, also under the rank screen.
        run.Do("click btn_rank");
        run.WaitFor("self_rank");
        run.Do("wait 0.2");
        Assert.NotEqual(queue, frame.drawCall.renderQueue);
        Assert.Equal(frame.drawCall.renderQueue, glow.material.renderQueue);
        Assert.Equal(frame.drawCall.sortingOrder, glow.sortingOrder);
    }

    [Fact]
    public void PondBagFishModelDrawsWithItsName()
    {
        var run = Pond();
        run.Do("click btn_bag");
        run.WaitFor("lb_itemname");
        run.Do("click item_info#8");
        UI_YYC_Bag bag = UI.GetUI<UI_YYC_Bag>();
        Renderer model = bag.mFishContent.GetComponentInChildren<Renderer>();
        // The model's queue sits at the name label's draw call, one step higher (add 1).
        Assert.Equal(bag.mLbName.drawCall.renderQueue + 1, model.material.renderQueue);
    }

    [Fact]
    public void VipGlowReplaysItsParticles()
    {
        var run = ShopTests.Lobby(false);
        UISprite frame = UI.GetUI<UI_Mainmenu>().mSprFrame;
        ParticleSystem glow = frame.transform.Find("__eff_vip_frame").GetComponent<ParticleSystem>();
        // A burst (its view): alone it would stop after duration + lifetime (10 s).
        for (int i = 0; i < 25; i++)
        {
            run.Do("wait 1");
            Assert.False(glow.isStopped);
        }
    }

    [Fact]
    public void DraggingTurnsTheBagFishModel()
    {
        var run = Pond();
        run.Do("click btn_bag");
        run.WaitFor("lb_itemname");
        run.Do("click item_info#8");
        UI_YYC_Bag bag = UI.GetUI<UI_YYC_Bag>();
        Transform model = bag.mFishContent.GetChild(0);
        float angle = model.eulerAngles.y;
        // DragRotate turns the fish content (its view's mTfFish): 100 pixels right turn it 30 degrees back.
        run.Do("drag fish_content 100 0");
        Assert.Equal((angle + 330) % 360, model.eulerAngles.y, 2);
    }

    [Fact]
    public void RankRowsClipToTheScrollView()
    {
        var run = ShopTests.Lobby(false);
        run.Do("click btn_rank");
        run.WaitFor("self_rank");
        UIScrollView scroll = UI.GetUI<UI_Rank>().GetComponentInChildren<UIScrollView>();
        run.Do("click menu_hongbao");
        run.Do("wait 0.6");
        PSOrder[] rows = scroll.GetComponentsInChildren<PSOrder>();
        Assert.NotEmpty(rows);
        Assert.All(rows, row => Assert.Equal("Mobile/Particles/UIClipAlpha", row.GetComponent<Renderer>().material.shader.name));
    }

    [Fact]
    public void EffectsEndOnTheirOwn()
    {
        var run = new GameRun(false);
        GameObject prefab = Resources.Load<GameObject>("Prefabs/Effects/Eff_bullet_hit");
        int done = 0;
        // No object: the callback runs at once.
        AutoDisable.Begin(null, 1, () => done++);
        Assert.Equal(1, done);
        GameObject shown = Object.Instantiate(prefab);
        shown.SetActive(false);
        AutoDisable.Begin(shown, 1, () => done++);
        Assert.True(shown.activeSelf);
        run.Do("wait 0.9");
        Assert.True(shown.activeSelf);
        run.Do("wait 0.2");
        Assert.False(shown.activeSelf);
        run.Do("wait 0.5");
        Assert.Equal(2, done);

        // A non-looping particle effect (0.5 s and 0.5 s of lifetime) is destroyed once it stopped,
        // and calls back once.
        GameObject burst = Object.Instantiate(prefab);
        PSLife.Begin(burst, () => done++);
        run.Do("wait 0.9");
        Assert.True(burst != null);
        run.Do("wait 0.2");
        Assert.True(burst == null);
        Assert.Equal(3, done);

        // A sound object goes back to the pool (hidden) after its time; without a path it stays.
        GameObject sound = new GameObject("sound");
        GameObject kept = new GameObject("kept");
        AudioHide.SetAutoHide(sound, "Audio/hit", 0.5f);
        AudioHide.SetAutoHide(kept, "", 0.5f);
        run.Do("wait 0.4");
        Assert.True(sound.activeSelf);
        run.Do("wait 0.2");
        Assert.False(sound.activeSelf);
        Assert.True(kept.activeSelf);
    }
}
