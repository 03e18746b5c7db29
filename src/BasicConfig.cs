/*
 * Holds one static, globally shared base speed value, default one.
 */
using UnityEngine;

public class BasicConfig {
    public static float BaseSpeed = 1;
}
