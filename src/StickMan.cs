using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class StickMan : MonoBehaviour
{
    public float hp;
    [HideInInspector] public float curHp;
    [HideInInspector] public bool isDie, isFreeze, isMove;
    public BowScript bow;
    public StickManAnimation stickManAnimation;
    public GameObject effectShield;
    public Image healthBar;
    [HideInInspector] public Coroutine animHeathBar;
    private int shieldHits;

    public void Start() {
        curHp = hp;
        bow.BeginBowDraw(false);
    }

    public void Update() {
        healthBar.transform.parent.position = transform.position;
    }

    public virtual void GetHit(float damage, string bodyPart, ParticleSystem effectBody, ParticleSystem effectHead, float angle) {
        if (shieldHits > 0) {
            GetShieldItem(shieldHits - 1, effectShield.activeSelf);
            return;
        }
        ParticleSystem effect = bodyPart.Equals("Head") ? effectHead : effectBody;
        effect.transform.rotation = Quaternion.Euler(0, 0, angle);
        effect.Play();
        LoseHp(damage);
    }

    public virtual void GetBomb(float damage) {
        LoseHp(damage);
    }

    private void LoseHp(float damage) {
        curHp -= damage;
        if (animHeathBar != null) {
            StopCoroutine(animHeathBar);
        }
        animHeathBar = StartCoroutine(AnimHeathBar(Mathf.Clamp(curHp / hp, 0, 1)));
        if (curHp <= 0) {
            isDie = true;
        }
    }

    private IEnumerator AnimHeathBar(float fillAmount) {
        while (healthBar.fillAmount > fillAmount) {
            healthBar.fillAmount = Mathf.Clamp(healthBar.fillAmount - Time.deltaTime, fillAmount, 1);
            yield return null;
        }
    }

    public virtual void CaculateBonus(string bodyPart) {
    }

    public virtual IEnumerator DestroyGameObject() {
        Destroy(gameObject);
        yield break;
    }

    public void GetShieldItem(int hits, bool showEffect) {
        shieldHits = hits;
        effectShield.SetActive(showEffect && hits > 0);
    }

    public void SpawnCoinEffect(int coin) {
        GameController.instance.gold += coin;
        PlayerPrefs.SetInt("Gold", GameController.instance.gold);
    }
}
