// Stand-in for the first-person package: player health and kills.
using UnityEngine;

public class FPSPlayer : MonoBehaviour
{
    public static FPSPlayer instance;
    public float hitPoints = 100;

    void Awake()
    {
        instance = this;
    }
}

public class WeaponBehavior : MonoBehaviour
{
    public static int count;
}
