using UnityEngine;

public class EnterStartStunts : MonoBehaviour
{
    /// <summary>
    /// Cleared by LevelComplete when the level is left or reloaded.
    /// </summary>
    public static bool startedstunts;
}
