/*
 * Holds enviormentNo, starting at 1, and animalPicked, starting false, as statics shared across
 * scenes.
 */
using UnityEngine;

public static class GameConstants {

    public static int enviormentNo = 1;
    public static bool animalPicked;
}
