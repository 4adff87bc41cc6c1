using UnityEngine;

public class logghetto : MonoBehaviour
{
    public GameObject me;
    public string name;
    // Start is called before the first frame update
    void Start()
    {
        // Logs the world-space bounds center once, the same point Pezzo.getDifference compares
        // against targets.
        Debug.Log(name + ": " + me.GetComponent<Renderer>().bounds.center);
    }

    // Update is called once per frame
    void Update()
    {

    }
}
