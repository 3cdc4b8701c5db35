/*
 * Spins the object a fixed amount each frame, so its speed follows the frame rate.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Meme : MonoBehaviour
{

    public bool active;

    void Update()
    {
        transform.Rotate(25, 25, 500);
    }
}
