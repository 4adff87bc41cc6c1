/*
 * Describes one piece: where to spawn it, how to colour it and where it should end up.
 * getDifference measures how far the spawned block lies from that target.
 */
using UnityEngine;

public class Pezzo
{
    public GameObject BlockPrefab;
    private Material material;
    private string color;
    private Vector3 centroid;
    public ArduinoOwner arduino;

    public Pezzo(ArduinoOwner arduino, string color, Material material, GameObject BlockPrefab, Vector3 centroid)
    {
        this.material = material;
        this.BlockPrefab = BlockPrefab;
        this.arduino = arduino;
        this.color = color;
        this.centroid = centroid;
    }


    public void instantiatePezzo()
    {

        // The field is overwritten with the spawned instance, so getDifference measures the placed
        // block only after this call.
        BlockPrefab = MonoBehaviour.Instantiate(BlockPrefab, new Vector3(Random.Range(-4.5f, 4.5f), spawner.initY, Random.Range(-4.5f, 4.5f)), Quaternion.identity);
        BlockPrefab.GetComponent<Renderer>().material = material;
        // The one-letter colour code is sent out to the serial device.
        arduino.WriteToArduino(color);

    }

    public float getDifference()
    {
        Vector3 centering = BlockPrefab.GetComponent<Renderer>().bounds.center;
        float square = 0;
        square += Mathf.Pow(centering.x - centroid.x, 2);
        square += Mathf.Pow(centering.y - centroid.y, 2);
        square += Mathf.Pow(centering.z - centroid.z, 2);

        
        return Mathf.Sqrt(square);
    }
}
