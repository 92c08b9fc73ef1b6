/*
 * Subclass that adds nothing; Scenes.Level10 makes the fourth detector this type.
 */
using UnityEngine;

public class BeatDetectorLevel9 : BeatDetector {
}
