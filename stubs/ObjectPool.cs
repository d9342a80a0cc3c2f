// Stand-in for the pooling script's Recycle(): the object goes back to the pool, out of play.
using UnityEngine;

public static class ObjectPool
{
    public static void Recycle(this GameObject obj)
    {
        obj.SetActive(false);
    }
}
