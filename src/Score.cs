using UnityEngine;

/// <summary>
/// Ends the mission. The scene's one Score sets _instance when it wakes, so the traps can reach it.
/// </summary>
public class Score : MonoBehaviour
{
    public static Score _instance;
    public GameObject missionFailedPanel;

    void Awake()
    {
        _instance = this;
    }

    public void MissionFailed()
    {
        missionFailedPanel.SetActive(true);
    }
}
