/*
 * Carries the kill target and difficulty; destroyThis removes its GameObject.
 */
using UnityEngine;

public class LevelLoader : MonoBehaviour
{
    public int targetToKill;
    public int difflevel;

    public void destroyThis()
    {
        Destroy(gameObject);
    }
}
