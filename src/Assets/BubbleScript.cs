using UnityEngine;
using UnityEngine.SceneManagement;

public class BubbleScript : MonoBehaviour
{
    public float a = 5f; // Horizontal radius of the ellipse
    public float b = 3f; // Vertical radius of the ellipse
    public float minSize = 0.5f;
    public float maxSize = 1.5f;
    public float minSpeed = 0.6f;
    public float maxSpeed = 1f;

    private float angle;
    private Vector3 center;
    private float speed;

    void OnMouseDown()
    {
        Destroy(gameObject);
        
    }
    void Start()
    {
        // Randomize the size of the bubble
        var size = Random.Range(minSize, maxSize);
        transform.localScale = new Vector3(size, size, size);

        // Orbit centers on the spawn point: with a = 5, a bubble placed at (0, 0) appears near (5,
        // 0) on its first frame.
        center = transform.position;

        // Randomize the speed of the bubble
         speed = Random.Range(minSpeed, maxSpeed);
    }

    void Update()
    {
        // Update the angle based on speed and deltaTime
        angle += speed * Time.deltaTime;

        // Ensure the angle stays between 0 and 2π (360 degrees) for a full circle
        if (angle > 2 * Mathf.PI) // 2 * π is a full circle in radians
        {
            // Cos and Sin are periodic, so wrapping bounds the angle without shifting the bubble;
            // one subtraction covers any frame step under 2π.
            angle -= 2 * Mathf.PI;
        }

        // Calculate the new x and y positions using ellipse equations
        float x = center.x + a * Mathf.Cos(angle); // a * cos(angle) for x position
        float y = center.y + b * Mathf.Sin(angle); // b * sin(angle) for y position

        // Update the bubble's position
        transform.position = new Vector3(x, y, center.z);
    }
}
