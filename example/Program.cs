// A saved game past the tutorial, the scene, and frames played as the engine would.
using System;
using UnityEngine;

PlayerPrefs.SetInt("IsPlayTutorial", 1);
PlayerPrefs.SetInt("Level", 12);
PlayerPrefs.SetInt("Sound", 1);
Scene.Load();
Engine.Frame(1 / 60f);
var effect = new GameObject("HitEffect").AddComponent<ParticleSystem>();
for (int frame = 2; frame <= 1500; frame++)
{
    EnemyController enemy = Scene.Enemies().FindLast(stickMan => !stickMan.isDie);
    GameObject arrow = enemy?.bow.curArrow;
    Engine.Frame(1 / 60f);
    if (arrow != null && enemy.bow.curArrow == null)
        Console.WriteLine($"{Time.time:F2}s {enemy.gameObject.name} fires: angle {enemy.bow.angleAutoFire * Mathf.Rad2Deg:F1}, force {enemy.bow.forceAutoFire:F2}, velocity {(Vector3)arrow.GetComponent<Rigidbody2D>().velocity}");
    // The player's arrow (its script is not among these) strikes the enemy's head every five seconds.
    if (frame % 300 == 0 && enemy != null)
    {
        enemy.GetHit(enemy.curHp, "Head", effect, effect, 0);
        Console.WriteLine($"{Time.time:F2}s headshot: {enemy.gameObject.name} (hp {enemy.hp}) dies");
    }
}
var game = GameController.instance;
Console.WriteLine($"gold {game.gold}, score {game.score}, exp {game.exp}, level {game.level}");
