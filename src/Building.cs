/*
 * Holds the target layout of the structure as a list of levels, each a list of pieces with a
 * colour code, material, prefab and target centre. It is built in Awake, so it exists before other
 * scripts read it in Start, and getScore sums every piece's distance from its target, so lower is
 * closer.
 */
using System.Collections.Generic;
using UnityEngine;

public class Building : MonoBehaviour
{
    public List<List<Pezzo>> levels;
    public Material red;
    public Material green;
    public Material purple;
    public Material blue;
    public Material yellow;


    public GameObject Rect;
    public GameObject halfCross;
    public GameObject bigSquare;
    public GameObject littlesquare;
    public GameObject L;
    public GameObject Egypt;
    public ArduinoOwner arduino;


    private void Awake()
    {
        // Level one has six pieces and level two has one; this order is not kept, because
        // HPContainer shuffles each level in place.
        List<Pezzo> level1 = new List<Pezzo>();
        level1.Add(new Pezzo(arduino, "P", purple, bigSquare, new Vector3(0.3f, 6.1f, 0.8f)));
        level1.Add(new Pezzo(arduino, "P", purple, Rect, new Vector3(2.3f, 5.8f, -2f)));
        level1.Add(new Pezzo(arduino, "B", blue, Rect, new Vector3(2.3f, 6.5f, 2.8f)));
        level1.Add(new Pezzo(arduino, "R", red, Rect, new Vector3(-2.5f, 5.8f, 2.8f)));
        level1.Add(new Pezzo(arduino, "Y", yellow, Rect, new Vector3(-2.5f, 5.8f, 0.4f)));
        level1.Add(new Pezzo(arduino, "G", green, L, new Vector3(2.3f, 6.2f, 0.4f)));
        List<Pezzo> level2 = new List<Pezzo>();
        level2.Add(new Pezzo(arduino, "B", blue, halfCross, new Vector3(2.5f, 6.9f, 1.5f)));
        levels = new List<List<Pezzo>>();
        levels.Add(level1);
        levels.Add(level2);
    }
    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    public float getScore()
    {
        float score = 0f;
        foreach(List<Pezzo> level in levels)
        {
            foreach(Pezzo p in level)
            {
                // Each term is a Euclidean distance in world units; for example, a piece resting 3
                // units from its centroid adds 3.
                score += p.getDifference();
            }
        }
        return score;
    }

}
