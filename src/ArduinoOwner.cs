/*
 * Owns one serial connection, opened at 115200 baud when the component wakes and closed when it is
 * destroyed. Other scripts call its write methods to send newline-terminated text lines, and each
 * line is flushed at once.
 */
using System.IO.Ports;
using UnityEngine;

public class ArduinoOwner : MonoBehaviour
{
    private SerialPort stream;
    public string asd;

    private void Awake()
    {
        stream = new SerialPort("COM3", 115200);
        try
        {
            // If opening fails, the exception is caught and ignored, so stream stays non-null and
            // later writes fail inside their own catch blocks.
            stream.Open();
        }
        catch (System.Exception e)
        {
            
        }
    }

    private void OnDestroy()
    {
        stream.Close();
    }

    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }



    public void WriteToArduino(string message)
    {
        // Send the request
        if (stream != null)
        {
            try
            {
                stream.Write(message + "\n");
                stream.BaseStream.Flush();
            }
            catch (System.Exception e)
            {
            }

        }
    }

    public void WriteScoreToArduino(int score)
    {
        if (stream != null)
        {
            try
            {
                stream.Write("0" + score + "\n");
                stream.BaseStream.Flush();
            }
            catch (System.Exception e)
            {
            }

        }

    }
}
