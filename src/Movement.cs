/*
 * Steers a falling block: Update moves it along x and z from the joystick axes and rotates it by
 * 90 degrees when a button is released. FixedUpdate lowers it at a fixed speed by setting its
 * position directly. When a physics step shows less descent than expected, the block counts as
 * stuck, gravity is handed to the rigidbody, and haveIToSpawn starts returning true so the spawner
 * sends the next piece.
 */
using UnityEngine;

public class Movement : MonoBehaviour
{
    private Transform trn;
    private Rigidbody rb;
    public AudioSource collisionSound;



    //Variabili per il movimento
    public float yVel;
    public float xVel;
    public float zVel;
    public float controlsThreshold = 0;
    public spawner spawn;
    

    private float y;
    private float x;
    private float z;
    private bool hasEnded = false;
    private bool isStuck = false;
    private float lastY;


    void Start()
    {
        trn = GetComponent<Transform>();
        rb = GetComponent<Rigidbody>();
        // The descent check measures against the spawn height, so the block has to start at
        // spawner.initY.
        lastY = spawner.initY;
        x = trn.position.x; z = trn.position.z;
    }

    void Update()
    {
       //Changed the controller input to allow to move the block slowly and quickly, proportional to the movement of the controller.
        if (!hasEnded)
        {
            if (Input.GetAxis("Horizontal") > controlsThreshold)
            {
                // Movement scales with how far the axis is pushed; for example, xVel 4 with axis
                // 0.5 over 0.02 s moves the block 0.04 units.
                x = trn.position.x + (xVel * Time.deltaTime) * Input.GetAxis("Horizontal");

            }
            if (Input.GetAxis("Horizontal") < -controlsThreshold)
            {
                x = trn.position.x + (xVel * Time.deltaTime) * Input.GetAxis("Horizontal");

            }
            if (Input.GetAxis("Vertical") > controlsThreshold)
            {
                z = trn.position.z + (zVel * Time.deltaTime) * Input.GetAxis("Vertical");

            }
            if (Input.GetAxis("Vertical") < -controlsThreshold)
            {
                z = trn.position.z + (zVel * Time.deltaTime) * Input.GetAxis("Vertical");
            }
            if (Input.GetButtonUp("Fire1")) //button A
            {
                trn.RotateAround(trn.position, new Vector3(0, 0, 1), 90);
            }

            if (Input.GetButtonUp("Fire2")) //button B
            {
                trn.RotateAround(trn.position, new Vector3(1, 0, 0), 90);
            }
        }
    }

    void FixedUpdate()
    {
        if (!hasEnded || !isStuck)
        {
            y = trn.position.y - yVel * Time.deltaTime;
            trn.position = new Vector3(x, y, z);
        }


        // this part of the code checks if the block is stuck in something, if yes the block can be spawned again
        if(!isStuck){
            float delta = lastY - trn.position.y;
            float theoricalDelta = yVel * Time.deltaTime;

            // With yVel 5 and a 0.02 s step the expected drop is 0.1, so any drop under 0.09 marks
            // the block stuck.
            if(delta < theoricalDelta - theoricalDelta * 0.1f){
                isStuck = true;
                endDescent();
            } else {
                lastY = trn.position.y;
            }
        } 

    }

    private void OnCollisionEnter(Collision collision)
    {
        collisionSound.Play();
            
    }

    public bool haveIToSpawn()
    {
        return hasEnded;
    }

    private void endDescent()
    {
        Ended();
    }

    private void Ended()
    {
        hasEnded = true;
        // From here on, gravity and collisions decide where the block comes to rest.
        GetComponent<Rigidbody>().useGravity = true;
    }


}
