/*
 * Floating text that rises, fades out and destroys itself, turned to match the main camera's
 * rotation. setup sets the text, font size, fade rate and rise speed. Update moves the text up,
 * lowers alpha each frame and deletes the object once alpha reaches zero.
 */
using UnityEngine;

[RequireComponent(typeof(TextMesh))]

public class RisingText : MonoBehaviour
{
    public Color color = Color.white;

    Vector3 crds_delta;

    float alpha;
    float life_loss;

    Camera cam;

    public void setup(string points, float duration, float rise_speed, int fontsize)
    {
        GetComponent<TextMesh>().text = points.ToString();
        GetComponent<TextMesh>().fontSize = fontsize;

        // Fade rate per second: a duration of 2 gives 0.5, so alpha drops from 1 to 0 in 2
        // seconds.
        life_loss = 1 / duration;

        crds_delta = new Vector3(0, rise_speed, 0);
    }

    void Start()
    {
        alpha = 1f;
        // Finds the camera by the object name Main Camera; Update reads it every frame.
        cam = GameObject.Find("Main Camera").GetComponent<Camera>();
        crds_delta = new Vector3(0, 1, 0);
        life_loss = 0.5f;
    }

    void Update()
    {
        transform.Translate(crds_delta * Time.deltaTime);
        alpha -= Time.deltaTime * life_loss;

        // Reading material gives this renderer its own material copy, so fading one text does not
        // affect others that share the material.
        GetComponent<Renderer>().material.color = new Color(color.r, color.g, color.b, alpha);

        if (alpha <= 0)
        {
            Destroy(gameObject);
        }

        transform.LookAt(cam.transform.position);
        // Copying the camera's rotation keeps the text parallel to the screen.
        transform.rotation = cam.transform.rotation;
    }
}
