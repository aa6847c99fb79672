/*
 * Shows the stored best score and its time when the scene starts, reading the same Map1 keys that
 * GameManager.SaveData writes. With nothing saved, both default to 0 and display as "0" and
 * "00:00:00".
 */
using UnityEngine;

public class GameScore : MonoBehaviour
{
    public UnityEngine.UI.Text maxScoreText;
    public UnityEngine.UI.Text maxTimeText;

    private void Start()
    {
        string map = "Map1";
        int maxScore = PlayerPrefs.GetInt(map + "MaxScore", 0);
        float maxTime = PlayerPrefs.GetFloat(map + "MaxTime", 0);
        maxScoreText.text = maxScore.ToString();
        maxTimeText.text = FloatForTime(maxTime);
    }

    string FloatForTime(float time)
    {
        // Truncates to whole seconds and pads each part to two digits, so 65.5 seconds prints
        // "00:01:05".
        int intTime = (int)time;

        int hour = intTime / 3600;
        int minute = intTime % 3600 / 60;
        int seconds = intTime % 3600 % 60;
        string hourStr = "00";
        string minuteStr = "00";
        string secondsStr = "00";

        if (hour <= 9)
        {
            hourStr = "0" + hour.ToString();
        }
        else
        {
            hourStr = hour.ToString();
        }
        if (minute <= 9)
        {
            minuteStr = "0" + minute.ToString();
        }
        else
        {
            minuteStr = minute.ToString();
        }
        if (seconds <= 9)
        {
            secondsStr = "0" + seconds.ToString();
        }
        else
        {
            secondsStr = seconds.ToString();
        }

        string str = hourStr + ":" + minuteStr + ":" + secondsStr;
        return str;
    }
}
