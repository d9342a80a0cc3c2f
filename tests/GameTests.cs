using System;
using UnityEngine;
using Xunit;

public class GameTests
{
    static EnemyController Load(int level = 12, int isPlayTutorial = 1)
    {
        PlayerPrefs.SetInt("Level", level);
        PlayerPrefs.SetInt("IsPlayTutorial", isPlayTutorial);
        Scene.Load();
        Engine.Frame(0.02f);
        return Scene.Enemies()[0];
    }

    static void Run(float seconds, Func<bool> until = null)
    {
        for (float t = 0; t < seconds && until?.Invoke() != true; t += 0.02f) Engine.Frame(0.02f);
    }

    static ParticleSystem Effect() => new GameObject("Effect").AddComponent<ParticleSystem>();

    [Fact]
    public void GameStartLoadsTheSavedGameAndSortsTheBows()
    {
        PlayerPrefs.SetInt("Gold", 40);
        Load(7);
        GameController game = GameController.instance;
        Assert.Equal(7, game.level);
        Assert.Equal(40, game.gold);
        Assert.Contains(game.bgImg.sprite, game.bg);
        Assert.Equal(5, game.height, 3);
        Assert.Equal(80 / 9f, game.width, 3);
        Assert.Same(game.GetComponent<AudioSource>(), SoundAndAudioManager.instance.audioSource);
        Assert.Equal(new[] { 0, 5, 10, 15, 20, 25 }, game.bow1);
        Assert.Equal(new[] { 1, 6, 11, 16, 21, 26 }, game.bow2Discrete);
        Assert.Equal(new[] { 2, 7, 12, 17, 22, 27 }, game.bow2Together);
        Assert.Equal(new[] { 3, 8, 13, 18, 23, 28 }, game.bow3Discrete);
        Assert.Equal(new[] { 4, 9, 14, 19, 24, 29 }, game.bow3Together);
    }

    [Fact]
    public void EnemyShootsAtThePlayerThenNocksANewArrow()
    {
        EnemyController enemy = Load();
        GameObject arrow = enemy.bow.curArrow;
        Run(30, () => enemy.bow.curArrow == null);
        Assert.Equal(StateStickMan.Shooting, enemy.stickManAnimation.stateStickMan);
        Assert.Null(arrow.transform.parent);
        Assert.True(arrow.GetComponent<Rigidbody2D>().velocity.x < 0);
        Run(1.1f);
        Assert.NotNull(enemy.bow.curArrow);
        Assert.Equal(StateStickMan.Idle, enemy.stickManAnimation.stateStickMan);
    }

    [Fact]
    public void EnemyNeverShootsInTheTutorialOrFrozen()
    {
        EnemyController enemy = Load(12, 0);
        GameObject arrow = enemy.bow.curArrow;
        Run(15);
        Assert.Same(arrow, enemy.bow.curArrow);
        enemy = Load();
        enemy.isFreeze = true;
        arrow = enemy.bow.curArrow;
        Run(15);
        Assert.Same(arrow, enemy.bow.curArrow);
    }

    [Fact]
    public void ExactAimFallsOntoThePlayer()
    {
        EnemyController enemy = Load();
        Manager.instance.player1.transform.position = new Vector3(-5, 1, 0);
        enemy.bow.CaculateAngleAndForceToTarget(false);
        Vector3 start = enemy.bow.BowShaft.transform.position;
        float time = (start.x + 5) / enemy.bow.forceAutoFire;
        float rise = Mathf.Tan(enemy.bow.angleAutoFire) * enemy.bow.forceAutoFire * time;
        Assert.Equal(1, start.y + rise + Physics2D.gravity.y * time * time / 2, 3);
    }

    [Fact]
    public void EnemyHitLosesHpThenDiesAndPaysAHeadshot()
    {
        EnemyController enemy = Load();
        GameController game = GameController.instance;
        game.shield = 4;
        int gold = game.gold, score = game.score, headshots = PlayerPrefs.GetInt("HeadshotCount");
        ParticleSystem body = Effect(), head = Effect();
        enemy.GetHit(1, "Body", body, head, 30);
        Assert.Equal(2, enemy.curHp);
        Assert.True(body.isPlaying && !head.isPlaying);
        Assert.Equal(30, body.transform.eulerAngles.z, 3);
        Run(1);
        Assert.Equal(2 / 3f, enemy.healthBar.fillAmount, 3);
        enemy.GetHit(2, "Head", body, head, 0);
        Assert.True(enemy.isDie && head.isPlaying);
        Assert.False(enemy.healthBar.transform.parent.gameObject.activeSelf);
        Assert.Equal(gold + 2, PlayerPrefs.GetInt("Gold"));
        Assert.Equal(score + 24, game.score);
        Assert.Equal(2, game.exp);
        Assert.Equal(headshots + 1, PlayerPrefs.GetInt("HeadshotCount"));
        Assert.Equal(game.score.ToString(), UIManager.instance.scoreTxt.text);
        Assert.Equal("4", UIManager.instance.shieldTxt.text);
        Assert.Equal(game.heal.ToString(), UIManager.instance.healTxt.text);
    }

    [Fact]
    public void ShieldTakesTheNextHits()
    {
        EnemyController enemy = Load();
        enemy.GetShieldItem(2, true);
        Assert.True(enemy.effectShield.activeSelf);
        enemy.GetHit(5, "Head", Effect(), Effect(), 0);
        enemy.GetHit(5, "Head", Effect(), Effect(), 0);
        Assert.Equal(3, enemy.curHp);
        Assert.False(enemy.effectShield.activeSelf);
        enemy.GetHit(5, "Head", Effect(), Effect(), 0);
        Assert.True(enemy.isDie);
    }

    [Fact]
    public void BombedEnemyPaysOneCoinTheLevelAndOneExp()
    {
        EnemyController enemy = Load();
        GameController game = GameController.instance;
        int gold = game.gold, score = game.score;
        enemy.GetBomb(3);
        Assert.True(enemy.isDie);
        Assert.Equal(gold + 1, game.gold);
        Assert.Equal(score + 12, game.score);
        Assert.Equal(1, game.exp);
    }

    [Fact]
    public void DeathBringsANewEnemyInItsPlace()
    {
        EnemyController enemy = Load();
        int count = PlayerPrefs.GetInt("EnemyCount");
        UIManager.instance.animTutorial.gameObject.SetActive(true);
        enemy.GetBomb(3);
        Assert.Equal(count + 1, PlayerPrefs.GetInt("EnemyCount"));
        Assert.Equal(1 / 5f, UIManager.instance.progressBarLevel.fillAmount, 3);
        Assert.False(UIManager.instance.animTutorial.gameObject.activeSelf);
        Assert.Equal(1, GameController.instance.isSpawnSuperHintFire);
        Run(1.1f);
        EnemyController next = Scene.Enemies()[1];
        Assert.Equal(enemy.transform.position.x, next.transform.position.x);
        Assert.Equal(3, next.curHp);
        Assert.Same(next.transform, next.bow.transform.parent);
        Run(1.5f);
        Assert.Equal(new[] { next }, Scene.Enemies());
        Load(40).GetBomb(3);
        Assert.Equal(1 / 17f, UIManager.instance.progressBarLevel.fillAmount, 3);
    }

    [Fact]
    public void EnoughExpBringsTheBossFromItsDataOnce()
    {
        EnemyController enemy = Load();
        GameController.instance.exp = 10;
        enemy.GetBomb(3);
        Run(1.1f);
        EnemyController boss = Scene.Enemies()[1];
        Assert.True(UIManager.instance.bossWarning.activeSelf);
        Assert.Equal(20, boss.curHp);
        Assert.Equal(3, boss.damage);
        boss.GetBomb(20);
        Run(3);
        Assert.Empty(Scene.Enemies());
    }

    [Fact]
    public void CrownStaysUprightOverTheTurnedHead()
    {
        Load();
        Transform player = Manager.instance.player1.transform;
        var crown = new GameObject("Crown").AddComponent<CrownController>();
        crown.target = player;
        crown.transform.rotation = Quaternion.Euler(0, 0, 45);
        player.rotation = Quaternion.Euler(0, 0, 90);
        Engine.Frame(0.02f);
        Assert.Equal(-6.48f, crown.transform.position.x, 3);
        Assert.Equal(-0.5f, crown.transform.position.y, 3);
        Assert.Equal(0, crown.transform.eulerAngles.z);
    }

    [Fact]
    public void InfoPanelFollowsItsParent()
    {
        var info = new GameObject("Info").AddComponent<InfoCharStoreUI>();
        info.parent = new GameObject("Character").transform;
        info.parent.position = new Vector3(2, 3, 0);
        Engine.Frame(0.02f);
        Assert.Equal(3, info.transform.position.y);
    }

    [Fact]
    public void BannerMakesRoomInEachPanel()
    {
        var banner = new GameObject("Banner").AddComponent<BannerManager>();
        banner.panelBanner = new[] { new RectTransform() };
        banner.bgDark = new[] { new RectTransform() };
        banner.SetUIHaveBanner();
        Assert.Equal(-50, banner.panelBanner[0].offsetMax.y);
        Assert.Equal(60, banner.bgDark[0].offsetMax.y);
    }

    [Fact]
    public void GamePlayProcessMirrorsAnglesAndCrossesCircles()
    {
        Assert.Equal(Mathf.PI - 0.5f, GamePlayProcess.CaculateAngle(0.5f), 5);
        Assert.Equal(0.5f - Mathf.PI, GamePlayProcess.CaculateAngle(-0.5f), 5);
        Assert.Equal(new Vector2(4, -3), GamePlayProcess.FindCircleIntersection(0, 0, 5, 8, 0, 5, true));
        Assert.Equal(new Vector2(4, 3), GamePlayProcess.FindCircleIntersection(0, 0, 5, 8, 0, 5, false));
        bool? connected = null;
        var check = GamePlayProcess.CheckInternetConnection(result => connected = result);
        while (check.MoveNext()) { }
        Assert.False(connected);
    }
}
