/*
 * Runs the end screen: it restarts the level on Fire1 or on the restart button, and turns the
 * building's score into a value from 0 to 60 that is sent over serial.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class gameOverLogic : MonoBehaviour
{
    public ArduinoOwner arduino;
    public Button restartButton;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        RestartScene();
    }
    public void sendScore(Building build)
    {
        restartButton.onClick.AddListener(() => SceneManager.LoadScene("Lvl_1"));
        float Score = build.getScore();
        Debug.Log(Score);
        // For example, a distance sum of 20 becomes 34 and sends 26; any sum above about 35.3 is
        // clamped, which sends 0.
        Score *= 1.7f;
        Debug.Log((int)(60 - Score));
        if (Score > 60f)
        {
            Score = 60f;
        }
        arduino.WriteScoreToArduino((int)(60 - Score));
        RestartScene();
    }
    public void RestartScene() {
        if (Input.GetButtonDown("Fire1"))
        {
            SceneManager.LoadScene("Lvl_1");
        }
    }
}
