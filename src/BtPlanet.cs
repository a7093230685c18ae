/*
 * Static store for the campaign map that Program.BuildScene sets.
 */
using UnityEngine;

public class BtPlanet : MonoBehaviour
{
	public static int selectedMap;
}
