/*
 * Drives one enemy archer. It waits a delay that depends on the level, rolls whether to shoot,
 * asks the bow for an aim, then turns the bow angle and builds draw force toward that aim over
 * several frames before it releases. Update, Fire and RespawnArrow share the isFire, isCountFire
 * and isFiring flags, which move through waiting, drawing and a one-second cooldown. When a hit or
 * bomb brings curHp to zero, the enemy grants coins, score and exp. DestroyGameObject then spawns
 * either the boss or a replacement enemy at a recorded enemy spot, and removes this object.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class PostionEnemy {
    public Vector2 minXAndY;
    public Vector2 maxXAndY;
}

public class EnemyController : StickMan
{
    public PostionEnemy[] postionEnemys;
    public int idPostion;
    public float damage;
    [SerializeField]
    public float accelAngle;
    [SerializeField]
    public float accelForce;

    /// <summary>
    /// curTime counts up toward waitTime. angleFire and forceFire are the current draw values, in
    /// degrees and force units, and Fire moves them toward the targets rdAngleFire and rdForceFire.
    /// While isFire is true, Update starts no new shot.
    /// </summary>
    private float curTime;
    private bool isFire;
    public bool isCountFire;
    public bool isFiring;
    private float timeFire;
    private float rdAngleFire;
    private float angleFire;
    private float rdForceFire;
    private float forceFire;
    private float waitTime;

    public override IEnumerator DestroyGameObject() {
        effectShield.SetActive(false);
		// The base exp needed grows by 5% per level and is kept between startExpEnough and 15. For
		// example, with startExpEnough 3 at level 30: 3·1.05^29 ≈ 12.35, which rounds to 12.
		float expEnough = Mathf.Clamp(Manager.instance.startExpEnough * Mathf.Pow(1.05f, GameController.instance.level - 1), Manager.instance.startExpEnough, 15);
		expEnough = Mathf.RoundToInt(expEnough);
		if (GameController.instance.level >= 30) {
			// From level 30 on, an extra 1 is added, plus 1 for every full 10 levels above 30.
			// Level 30 adds 1 and level 50 adds 3, because the division is integer.
			expEnough += 1 +  (GameController.instance.level - 30) / 10;
		}
        if (GameController.instance.isPlayTutorial == 1) {
            PlayerPrefs.SetInt("EnemyCount", PlayerPrefs.GetInt("EnemyCount") + 1);
            UIManager.instance.SetProgressBarLevel(expEnough);
        }
        
        if (UIManager.instance.animTutorial.gameObject.activeSelf) {
            UIManager.instance.animTutorial.gameObject.SetActive(false);
            GameController.instance.isSpawnSuperHintFire = 1;
        }
        // The z component of prevPos carries the enemy's idPostion, so one Vector3 holds both the
        // spawn spot and its id.
        Vector3 prevPos = new Vector3();
        yield return new WaitForSeconds(1);
		if (!Manager.instance.isSpawnBoss) {
			// Records each Enemy-tagged child and stops at the first living one. If every enemy is
			// dead, the last one's spot is kept. With no enemy children, prevPos stays at zero.
			for (int i = 0; i < Manager.instance.characterTF.childCount; i++) {
				if (Manager.instance.characterTF.GetChild(i).CompareTag("Enemy")) {
					prevPos = new Vector3(Manager.instance.characterTF.GetChild(i).position.x, Manager.instance.characterTF.GetChild(i).position.y, Manager.instance.characterTF.GetChild(i).GetComponent<EnemyController>().idPostion);
                    if (!Manager.instance.characterTF.GetChild(i).GetComponent<StickMan>().isDie) {
                        break;
                    }
				}
			}

		} else {
			// Once the boss is out, a dying enemy spawns nothing. It is only removed.
			StartCoroutine(DestroyEnemy());
			yield break;
		}
		if (GameController.instance.exp >= expEnough) {
			// The isSpawnBoss check and set ensure that only one boss spawns, even if several
			// enemies die after exp reaches the threshold.
			if (!Manager.instance.isSpawnBoss) {
				Manager.instance.isSpawnBoss = true;
				UIManager.instance.OnBossStartAppear();
                Manager.instance.SpawnStickManBoss((int) prevPos.z, new Vector2(prevPos.x, prevPos.y), isMove);
			}
		} else {
			Manager.instance.RespawnStickManEnemy((int) prevPos.z, new Vector2(prevPos.x, prevPos.y), isMove);
		}
		StartCoroutine(DestroyEnemy());
    }

	public IEnumerator DestroyEnemy() {
		yield return new WaitForSeconds(1.5f);
		Destroy(gameObject);
	}

    /// <summary>
    /// isFire starts true so Update does not aim yet. RespawnArrow(false, 1) clears the flags after
    /// one second without redrawing the bow.
    /// </summary>
    public void Start() {
        base.Start();
        isFire = true;
        StartCoroutine(RespawnArrow(false, 1));
    }

    /// <summary>
    /// Sets both damage and hp, and resets curHp to full.
    /// </summary>
    public void OnStart(float damage, float hp) {
        this.damage = damage;
        this.hp = hp;
        curHp = hp;
    }

    public void Update() { 
        if (GameController.instance.stateGame == StateGame.RunningGame) {
            if (isFreeze) {
                return;
            }
            base.Update();
            // Each frame takes one of three steps: set up a countdown, count toward waitTime and
            // roll for a shot, or continue drawing through Fire.
            if (!isFire && !isDie) {
                if (!isCountFire) {
                    isCountFire = true;
                    isFiring = false;
                    curTime = 0;
                    // At level 1 the delay is 0.6 s. At level 21 it is about 0.6·0.95^20 ≈ 0.215
                    // s. From level 23 on it stays at the 0.2 s floor.
                    waitTime = Mathf.Clamp(0.6f * Mathf.Pow(0.95f, GameController.instance.level - 1), 0.2f, 0.6f);
                    // The draw starts from the bow's current angle with zero force, so Fire
                    // animates from where the bow already points.
                    angleFire = bow.BowShaft.transform.localRotation.eulerAngles.z;
                    forceFire = 0f;
                }
                else if (!isFiring) {
                    curTime += Time.deltaTime;
                    if (curTime >= waitTime && !isDie) {
                        // Shots are rolled only when isPlayTutorial is 1. Otherwise, and on any
                        // failed roll, the flags reset and a new countdown begins.
                        if (GameController.instance.isPlayTutorial == 1) {
                            int rdFire = UnityEngine.Random.Range(0, 100);
                            // Shot chance in percent uses integer halving of the level. Level 10
                            // gives 20, and from level 120 the chance stays at 75.
                            int chanceFire = Mathf.Clamp(15 + GameController.instance.level / 2, 15, 75);
                            if (rdFire < chanceFire) {
                                if (Manager.instance.player1 != null && !Manager.instance.player1.isDie) {
                                    if (GameController.instance.level > 80) {
                                        // Above level 80 the shield chance is 5 + 0.03·level
                                        // percent. At level 100 this gives 8, and the cap of 20
                                        // would need level 500.
                                        float chanceGetShield = Mathf.Clamp(5 + 0.03f * GameController.instance.level, 5, 20);
                                        int rdGetShield = UnityEngine.Random.Range(0, 100);
                                        if (rdGetShield < chanceGetShield) {
                                            GetShieldItem(2, true);
                                        }
                                    }
                                    else if (GameController.instance.level > 50) {
                                        // The arithmetic is integer before clamping. Level 51
                                        // gives 22/10 = 2, level 60 gives 4, and level 80 gives 8.
                                        float chanceGetShield = Mathf.Clamp((2 * (GameController.instance.level - 40) / 10), 2, 10);
                                        int rdGetShield = UnityEngine.Random.Range(0, 100);
                                        if (rdGetShield < chanceGetShield) {
                                            GetShieldItem(2, true);
                                        }
                                    }
                                }
                                float rdExactAim = UnityEngine.Random.Range(0f, 1f);
                                // The chance is 0.02·1.08^level. At level 1 it is about 0.0216,
                                // and from level 36 it stays at the 0.3 cap.
                                float chanceExactAim = Mathf.Clamp(0.02f * Mathf.Pow(1.08f, GameController.instance.level), 0.02f, 0.3f);
                                if (Manager.instance.isRevive) {
                                    chanceExactAim /= 2;
                                }
                                // A roll below the chance calls the bow with false. Any other roll
                                // calls it with true.
                                if (rdExactAim < chanceExactAim) {
                                    bow.CaculateAngleAndForceToTarget(false);
                                } else {
                                    bow.CaculateAngleAndForceToTarget(true);
                                }
                                // The bow returns its angle in radians, so it is converted to
                                // degrees to match angleFire.
                                rdAngleFire = bow.angleAutoFire * Mathf.Rad2Deg;
                                rdForceFire = bow.forceAutoFire;
                                stickManAnimation.stateStickMan = StateStickMan.Shooting;
                                stickManAnimation.OnShooting();
                                Fire();
                                isFiring = true;
                            }
                            else {
                                isCountFire = false;
                                isFiring = false;
                            }
                        }
                        else {
                            isCountFire = false;
                            isFiring = false;
                        }
                    }   
                } else {
                    // While a draw is in progress, Fire runs every frame until it releases the
                    // arrow.
                    Fire();
                }
            }
        }
    }

    /// <summary>
    /// First turns angleFire toward rdAngleFire at accelAngle degrees per second. Only once it
    /// reaches or passes the target does it snap there and start building force at accelForce. Both
    /// values are snapped exactly to their targets, so the equality check below can succeed.
    /// </summary>
    public void Fire() {
        bow.drawingBow = true;
        // Mathf.Sign returns 1 for zero. If the angle already equals the target, it steps past it
        // and is snapped back on the same frame.
        float sign = Mathf.Sign(rdAngleFire - angleFire);
        angleFire += (Time.smoothDeltaTime * accelAngle) * sign;
        if ((sign > 0 && angleFire > rdAngleFire) || (sign < 0 && angleFire < rdAngleFire)) {
            angleFire = rdAngleFire;
            forceFire += Time.smoothDeltaTime * accelForce;
            if (forceFire > rdForceFire) {
                    forceFire = rdForceFire;
                }
        } 
        // The aim direction is (1, tan angle), so the angle in degrees is converted back to
        // radians for Mathf.Tan.
        bow.EnemyContinueBowDraw(new Vector3(1 , Mathf.Tan(angleFire / Mathf.Rad2Deg), 0), true, forceFire);
        if (forceFire == rdForceFire && angleFire == rdAngleFire) {
            // Setting isFire stops Update from drawing again. One second later RespawnArrow
            // redraws the bow and clears the flags.
            isFire = true;
            bow.FireArrow(new Vector3(1 , Mathf.Tan(angleFire / Mathf.Rad2Deg), 0)  * forceFire, true);
            bow.drawingBow = false;
            StartCoroutine(RespawnArrow(true, 1));
        }
    }

    /// <summary>
    /// A dead enemy skips the reset, so its flags stay set and it never fires again.
    /// </summary>
    public IEnumerator RespawnArrow(bool isSpawnArrow, float timeRespawn) {
        yield return new WaitForSeconds(timeRespawn);
        if (!isDie) {
            if (isSpawnArrow) {
                bow.BeginBowDraw(false);
                stickManAnimation.stateStickMan = StateStickMan.Idle;
                stickManAnimation.OnIdle();
            }
            isFire = false;
            isCountFire = false;
            isFiring = false;
        }
    }

    public override void GetHit(float damage, string bodyPart, ParticleSystem effectBody, ParticleSystem effectHead, float angle) {
        base.GetHit(damage, bodyPart, effectBody, effectHead, angle);
        CaculateBonus(bodyPart);
    }

    /// <summary>
    /// Acts only when the hit brought curHp to zero or below. A kill gives 1 coin, 1 exp, and a
    /// score equal to the level.
    /// </summary>
    public override void CaculateBonus(string bodyPart) {
        if (curHp <= 0)
        {
            if (animHeathBar != null) {
                StopCoroutine(animHeathBar);
            }
            healthBar.transform.parent.gameObject.Recycle();
            int coin = 1;
            int score = GameController.instance.level;
            int exp = 1;

            // A headshot doubles the score, coin and exp, and increments the saved HeadshotCount.
            if (bodyPart.Equals("Head"))
            {
                score *= 2;
                coin *= 2;
                exp *= 2;
                PlayerPrefs.SetInt("HeadshotCount", PlayerPrefs.GetInt("HeadshotCount") + 1);
            }
            GameController.instance.exp += exp;

            if (GameController.instance.isVipAccess == 1) {
                // The VIP bonus uses integer halving. A body kill's 1 coin stays 1 (1/2 = 0),
                // while a headshot's 2 coins become 3.
                coin += coin / 2;
            }
            SpawnCoinEffect(coin);
            UIManager.instance.RunEffectScoreModeCampain(score);
            UIManager.instance.SetShieldTxtModeCampain();
            UIManager.instance.SetHealTxtModeCampain();
            StartCoroutine(DestroyGameObject());
        }
    }

    /// <summary>
    /// Handles death like CaculateBonus, but with no headshot doubling or HeadshotCount, and
    /// without updating the shield and heal text.
    /// </summary>
    public override void GetBomb(float damage) {
        base.GetBomb(damage);
        if (curHp <= 0)
        {
            if (animHeathBar != null) {
                StopCoroutine(animHeathBar);
            }
            healthBar.transform.parent.gameObject.Recycle();
            int coin = 1;
            int score = GameController.instance.level;
            int exp = 1;

            if (GameController.instance.isVipAccess == 1)
            {
                coin += coin / 2;
            }

            SpawnCoinEffect(coin);

            GameController.instance.exp += exp;
            UIManager.instance.RunEffectScoreModeCampain(score);
            StartCoroutine(DestroyGameObject());
        }
    }
}
