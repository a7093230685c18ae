using UnityEngine;
using PathologicalGames;
public class RecycleObj : MonoBehaviour
{
    public string poolName;
    public float timeExist;
    void OnEnable()
    {
        // Each enable schedules its own despawn timeExist seconds later.
        Invoke("Deactive", timeExist);
    }
    void Deactive()
    {
        if (this.gameObject.activeInHierarchy)
            PoolManager.Pools[poolName].Despawn(transform);
    }
}
