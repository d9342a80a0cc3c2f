/*
 * Every frame, after other updates, places this object above the target and keeps it upright.
 */
using UnityEngine;

public class CrownController : MonoBehaviour
{
    public Transform target;

    private void LateUpdate() {
        float rotateAngle = target.eulerAngles.z;

        // (-sin θ, cos θ)·0.48 is the target's local up direction after rotation by θ. At θ=0 the
        // object sits 1.98 units straight above the target.
        Vector3 newPosition = new Vector3(-0.48f * Mathf.Sin(rotateAngle * Mathf.Deg2Rad) + target.position.x, 
            0.48f * Mathf.Cos(rotateAngle * Mathf.Deg2Rad) + target.position.y + 1.5f, 0);
        transform.position = newPosition;
        transform.rotation = Quaternion.identity;
    }
}
