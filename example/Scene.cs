// The game's scene, as Unity would load it: its objects, wired as the inspector would.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public static class Scene
{
    public static void Load()
    {
        Engine.Clear();
        GameController.instance = null;
        Camera.main = new GameObject("Main Camera").AddComponent<Camera>();

        var game = new GameObject("GameController");
        game.AddComponent<AudioSource>();
        var gameController = game.AddComponent<GameController>();
        gameController.stateGame = StateGame.RunningGame;
        gameController.bgImg = new GameObject("Background").AddComponent<Image>();
        gameController.bg = new[] { new Sprite(), new Sprite() };
        gameController.bows = new GameObject[30];
        for (int i = 0; i < gameController.bows.Length; i++)
        {
            gameController.bows[i] = new GameObject("Bow" + i);
            var bow = gameController.bows[i].AddComponent<BowScript>();
            bow.isDoubleArrowDiscrete = i % 5 == 1;
            bow.isDoubleArrowTogether = i % 5 == 2;
            bow.isTrippleArrowDiscrete = i % 5 == 3;
            bow.isTrippleArrowTogether = i % 5 == 4;
        }
        new GameObject("SoundAndAudioManager").AddComponent<SoundAndAudioManager>();

        var ui = new GameObject("UIManager").AddComponent<UIManager>();
        ui.progressBarLevel = new GameObject("LevelBar").AddComponent<Image>();
        ui.scoreTxt = new GameObject("Score").AddComponent<Text>();
        ui.shieldTxt = new GameObject("Shield").AddComponent<Text>();
        ui.healTxt = new GameObject("Heal").AddComponent<Text>();
        ui.bossWarning = new GameObject("BossWarning");
        ui.bossWarning.SetActive(false);
        ui.animTutorial = new GameObject("TutorialHand").AddComponent<Animator>();
        ui.animTutorial.gameObject.SetActive(false);

        var manager = new GameObject("Manager").AddComponent<Manager>();
        manager.characterTF = new GameObject("Characters").transform;
        manager.startExpEnough = 3;
        manager.damageEnemy = 1;
        manager.hpEnemy = 3;
        manager.dataBoss = new ScriptableObjectDataBoss { listBosses = new List<Boss1> { new Boss1 { hp = 20, damage = 3 } } };
        var arrow = new GameObject("Arrow");
        arrow.AddComponent<Rigidbody2D>();
        Engine.Prefab(arrow);
        manager.player1 = NewStickMan<StickMan>("Player", arrow);
        manager.player1.transform.SetParent(manager.characterTF);
        manager.player1.transform.position = new Vector3(-6, -2, 0);
        manager.enemy = NewStickMan<EnemyController>("Enemy", arrow);
        manager.enemy.gameObject.tag = "Enemy";
        manager.enemy.accelAngle = 120;
        manager.enemy.accelForce = 20;
        manager.enemy.postionEnemys = new[] { new PostionEnemy { minXAndY = new Vector2(4, -3), maxXAndY = new Vector2(7, 0) } };
        Engine.Prefab(manager.enemy.gameObject);
        Object.Instantiate(manager.enemy, manager.characterTF).transform.position = new Vector3(6, -2, 0);

        new GameObject("Crown").AddComponent<CrownController>().target = manager.player1.transform;
        var banner = new GameObject("BannerManager").AddComponent<BannerManager>();
        banner.panelBanner = new[] { new RectTransform() };
        banner.bgDark = new[] { new RectTransform() };
    }

    // The enemies under characterTF, dead or alive, in the order they came.
    public static List<EnemyController> Enemies()
    {
        var enemies = new List<EnemyController>();
        for (int i = 0; i < Manager.instance.characterTF.childCount; i++)
            if (Manager.instance.characterTF.GetChild(i).GetComponent<EnemyController>() is EnemyController enemy) enemies.Add(enemy);
        return enemies;
    }

    static T NewStickMan<T>(string name, GameObject arrow) where T : StickMan, new()
    {
        var stickMan = new GameObject(name).AddComponent<T>();
        stickMan.hp = 3;
        stickMan.bow = Child(stickMan.gameObject, "Bow").AddComponent<BowScript>();
        stickMan.bow.BowShaft = Child(stickMan.bow.gameObject, "BowShaft");
        stickMan.bow.arrow = arrow;
        stickMan.stickManAnimation = stickMan.gameObject.AddComponent<StickManAnimation>();
        stickMan.stickManAnimation.animator = stickMan.gameObject.AddComponent<Animator>();
        stickMan.healthBar = Child(Child(stickMan.gameObject, "HealthBarFrame"), "HealthBar").AddComponent<Image>();
        stickMan.effectShield = Child(stickMan.gameObject, "Shield");
        stickMan.effectShield.SetActive(false);
        return stickMan;
    }

    static GameObject Child(GameObject parent, string name)
    {
        var child = new GameObject(name);
        child.transform.SetParent(parent.transform);
        return child;
    }
}
