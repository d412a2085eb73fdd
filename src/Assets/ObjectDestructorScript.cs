using UnityEngine;

public class ObjectDestructorScript : MonoBehaviour
{
    public RedSpawn manager; // Referencja do menedżera

    /// <summary>
    /// Also runs on scene unload, so the spawner's count drops then too.
    /// </summary>
    private void OnDestroy()
    {
        if (manager != null)
        {
            // Zgłoś zniszczenie do menedżera
            manager.DecreaseCounter();
        }
    }
}
