using UnityEngine;

public enum StateStickMan { Idle, Shooting }

public class StickManAnimation : MonoBehaviour
{
    public StateStickMan stateStickMan;
    public Animator animator;

    public void OnShooting() {
        animator.Play("Shooting");
    }

    public void OnIdle() {
        animator.Play("Idle");
    }
}
