using UnityEngine;

public class RedSpawn : MonoBehaviour
{
    public GameObject redbubble; // Prefab obiektu
    public float delay = 0.1f; // Opóźnienie między spawnami
    public bool shouldSpawn = true; // Flaga do rozpoczęcia spawnu
    public Vector2 areaSize = new Vector2(40f, 5f); // Rozmiar obszaru spawnu (szerokość, wysokość)
    public int numberOfObjects = 10; // Liczba obiektów do wygenerowania
    public float spawnInterval = 0.5f; // Czas między wygenerowaniami obiektów
    private int spawnedCount=0; // Licznik wygenerowanych obiektów
    
    void Start()
    {
        
        StartCoroutine(SpawnObjects());
    }

    void Update()
    {
        
    }

    // Coroutine do spawnowania obiektów
    System.Collections.IEnumerator SpawnObjects()
    {
        while (true)
        {
            // Zakończ, jeśli jest już tyle obiektów, ile trzeba wygenerować
            if (spawnedCount >= numberOfObjects)
            {
                // Ending here means later DecreaseCounter calls never restart spawning; the count
                // only frees slots while the loop still runs.
                yield break;
            }

            // Oblicz losową pozycję
            var randomX = Random.Range(-areaSize.x / 2f, areaSize.x / 2f);
            var randomY = Random.Range(7f, 15f);
            var position = new Vector3(randomX, randomY, 0f);

            // Spawnuj obiekt
            var spawned = Instantiate(redbubble, position, Quaternion.identity);
            spawnedCount++; // Zwiększ licznik
            // Each instance decrements once on destruction, pairing with the increment above, so
            // spawnedCount tracks live bubbles rather than total spawns.
            spawned.AddComponent<ObjectDestructorScript>().manager = this;

            // Czekaj przed wygenerowaniem kolejnego obiektu
            yield return new WaitForSeconds(spawnInterval);
        }
    }

    public void DecreaseCounter()
    {
        spawnedCount--;
    }
}
