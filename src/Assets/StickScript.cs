using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class StickScript : MonoBehaviour
{
    public float delay = 0.1f; // Delay between each spawn
    public GameObject bubble; // Reference to the prefab (the object to instantiate)
    public int numberOfObjects = 3; // Number of objects to instantiate

    private bool isMousePressed = false; // Track if the mouse is pressed
    private bool isMouseOnObject = false; // Track if the mouse is over the object

    public bool shouldSpawn=false;

    void Start()
    {

    }
    void Update()
    {
        if (shouldSpawn == true)
        {
            StartCoroutine(SpawnObjects());
            // Cleared immediately so one trigger starts one burst; further triggers start
            // overlapping bursts.
            shouldSpawn= false;
        }
        // Move the stick when the mouse is pressed over it
        if (isMousePressed && isMouseOnObject)
        {
            Vector3 mousePosition = Input.mousePosition;
            mousePosition = Camera.main.ScreenToWorldPoint(mousePosition);
            mousePosition.z = transform.position.z; 

            transform.position = mousePosition;
        }

    }

    void OnMouseDown()
    {
        isMousePressed = true; // Mouse is pressed
        
    }

    void OnMouseUp()
    {
        isMousePressed = false;
    }

    void OnMouseEnter()
    {
        isMouseOnObject = true;
    }

    void OnMouseExit()
    {
        isMouseOnObject = false;
    }

    IEnumerator SpawnObjects()
    {
        for (int i = 0; i < numberOfObjects; i++)
        {
            // Each bubble orbits where it spawned, so dragging mid-burst spreads the centers; 3
            // bubbles with 0.1 s delay span about 0.2 s.
            Instantiate(bubble, transform.position, transform.rotation);
            yield return new WaitForSeconds(delay);
        }
    }

    void OnTriggerEnter2D(Collider2D collider)
    {
        shouldSpawn = true; // Something has entered the trigger collider
    }
}
