using UnityEngine;

public class BowScript : MonoBehaviour
{
    public bool isDoubleArrowDiscrete, isDoubleArrowTogether, isTrippleArrowDiscrete, isTrippleArrowTogether;
    public GameObject BowShaft;
    public GameObject arrow;
    [HideInInspector] public GameObject curArrow;
    [HideInInspector] public bool drawingBow;
    [HideInInspector] public float angleAutoFire, forceAutoFire;

    public void BeginBowDraw(bool drawing) {
        curArrow = Instantiate(arrow, BowShaft.transform);
        drawingBow = drawing;
    }

    public void EnemyContinueBowDraw(Vector3 direction, bool isEnemy, float force) {
        BowShaft.transform.localRotation = Quaternion.Euler(0, 0, Mathf.Atan2(direction.y, direction.x) * Mathf.Rad2Deg);
    }

    public void FireArrow(Vector3 velocity, bool isEnemy) {
        if (isEnemy) {
            velocity.x = -velocity.x;
        }
        curArrow.transform.SetParent(null);
        curArrow.GetComponent<Rigidbody2D>().velocity = velocity;
        curArrow = null;
    }

    // The enemy faces left: the arrow leaves at (-1, tan angle) * force and falls under gravity onto the target.
    public void CaculateAngleAndForceToTarget(bool isRandom) {
        Vector3 target = Manager.instance.player1.transform.position;
        if (isRandom) {
            target.y += Random.Range(-2f, 2f);
        }
        Vector3 start = BowShaft.transform.position;
        float distance = start.x - target.x;
        angleAutoFire = Mathf.Atan((target.y - start.y) / distance + 1);
        forceAutoFire = Mathf.Sqrt(-Physics2D.gravity.y * distance / 2);
    }
}
