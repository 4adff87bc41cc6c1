/*
 * Drives the round: two seconds after Start it spawns the first piece, then each frame it checks
 * whether the current block has stopped and, if so, spawns the next. Once the container is empty
 * it waits six seconds, shows both end panels and passes the building to the score logic.
 */
using UnityEngine;


public class spawner : MonoBehaviour
{
    public static float initY = 20;
    public float spawnRate;

    //object that contains the pieces that need to be spawned
    public HPContainer container;
    public Building build;
    public Pezzo currentPezzo;
    public GameObject UIP1;
    public GameObject UIP2;

    void Start()
    {
        container = new HPContainer(build);
        this.Invoke(nameof(SpawnBlock), 2);
    }

    void SpawnBlock()
    {
        //if there are pieces left spawn the next one
        currentPezzo = container.GetNextHousePiece();
        if (currentPezzo != null)
        {
            currentPezzo.instantiatePezzo();
        }
        else
        {
            this.Invoke(nameof(gameOver), 6);
        }
    }
    public void gameOver()
    {
        this.UIP1.SetActive(true);
        this.UIP2.SetActive(true);
        this.UIP1.GetComponent<gameOverLogic>().sendScore(build);
        
    }
    void Update()
    {
        if (currentPezzo != null)
        {
            // Reads the spawned instance's Movement, because instantiatePezzo replaced BlockPrefab
            // with that instance.
            if (currentPezzo.BlockPrefab.GetComponent<Movement>().haveIToSpawn())
            {
                SpawnBlock();
            }
        }
    }
}
