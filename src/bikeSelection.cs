using UnityEngine;

/// <summary>
/// The bike selection scene's script. The main menu sets bikeCount before it loads that scene.
/// </summary>
public class bikeSelection : MonoBehaviour
{
	public static int bikeCount;
}
