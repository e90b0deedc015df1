/*
 * Runs a clock that starts at 12:00:0 and advances one second per frame, not per real second. It
 * writes the time to the TextMesh on the "WorldTime" object, wrapping 12 to 1 as a 12-hour clock.
 * It also dims this object's Light from 1.0 by a fixed step each frame.
 */
using UnityEngine;

public class WorldTime_Script : MonoBehaviour {

    public int hour;
    public int minute;
    public int seconds;

    private GameObject worldTime;
    private TextMesh textMesh;
    private Light light_Comp;
    private float maxDayIntensity; //1.

    // Use this for initialization
    void Start () {

        hour = 12;
        minute = 0;
        seconds = 0;

        worldTime = GameObject.Find("WorldTime");
        textMesh = worldTime.GetComponent<TextMesh>();
        light_Comp = GetComponent<Light>();
        maxDayIntensity = 1.0f;

        light_Comp.intensity = maxDayIntensity;

    }

    // Update is called once per frame
    void Update () {

        //Nicer looking clock.
        if (minute < 10) {

            // Only minutes are zero-padded. For example, hour 3, minute 5, seconds 7 reads
            // "3:05:7".
            textMesh.text = hour.ToString() + ":" + 0 + minute.ToString() + ":" + seconds.ToString();

        } else if (minute >= 10) {

            textMesh.text = hour.ToString() + ":" + minute.ToString() + ":" + seconds.ToString();

        }

        //Starting timer.
        WorldTime();

    }

    void WorldTime() {

        //Increase seconds.
        seconds++;

        //Fading light.
        if (light_Comp.intensity > 0) {
            // At 0.00001 per frame, intensity falls from 1.0 to zero after about 100,000 frames.
            light_Comp.intensity -= 0.00001f;
        }

        if (seconds > 59) {
            seconds = 0;
            minute++;
        }

        // After this block raises 11 to 12 it also sets minute to 0, so the hour == 12 check below
        // does not fire in the same frame. For example, 11:59:59 becomes 12:00:0, and 12:59:59
        // becomes 1:00:0.
        if (hour != 12) {
            if (minute > 59) {
                minute = 0;
                hour++;
            }
        }

        if (hour == 12) {
            if (minute > 59) {
                minute = 0;
                hour = 1;
            }
        }
    }

}
