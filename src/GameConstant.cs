/*
 * Holds a static flag, false at start, that keeps its value across scene loads.
 */
using UnityEngine;

public class GameConstant : MonoBehaviour {

    public static bool soomlaInit = false;
}
