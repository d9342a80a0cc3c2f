/*
 * Copies the parent transform's world position onto this object every frame.
 */
using UnityEngine;

public class InfoCharStoreUI : MonoBehaviour
{
    [HideInInspector]
    public Transform parent;

    void Update()
    {
        transform.position = parent.position;
    }
}
