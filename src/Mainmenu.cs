/*
 * Handles clicks on main-menu objects and picks the action by the clicked object's name: one name
 * loads the game scene, and two others open web pages. Holding Escape quits.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Mainmenu : MonoBehaviour
{
    AudioSource audioData;
    void OnMouseDown()
    {
        // The names must match exactly, so a click on an object with any other name does nothing.
        if (transform.name == "langurburja")
        {
            Application.LoadLevel("LangurBurja");
        }
        else if (transform.name == "rateus")
        {
            Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.langurburja");
        }
        else if (transform.name == "othergames")
        {
            Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
        }

    }
    // Update is called once per frame
    void Update()
    {

        if (Input.GetKey(KeyCode.Escape))
        {
            Application.Quit();
        }

    }
}
