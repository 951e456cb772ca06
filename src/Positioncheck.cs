using UnityEngine;

public class Positioncheck : MonoBehaviour
{
    /// <summary>
    /// Logs x and y of this object's world position once, when it starts.
    /// </summary>
    void Start()
    {
        Debug.Log("x" + transform.position.x);
        Debug.Log("Y" + transform.position.y);


    }

    // Update is called once per frame

    void Update()
    {

    }





}
