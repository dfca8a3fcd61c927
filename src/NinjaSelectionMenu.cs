using UnityEngine;

/// <summary>
/// Holds the weapon and cloth preview models of the menu scene, browsed by MenuManager's item
/// screens through the static indices.
/// </summary>
public class NinjaSelectionMenu : MonoBehaviour
{
	public static int weaponIndex;
	public static int clothIndex;
	public GameObject[] weapons;
	public GameObject[] ninjaCloths;

	// Only the weapon and the cloth at the current indices are shown.
	void Update ()
	{
		for (int i = 0; i < weapons.Length; i++) {
			weapons [i].SetActive (i == weaponIndex);
		}
		for (int i = 0; i < ninjaCloths.Length; i++) {
			ninjaCloths [i].SetActive (i == clothIndex);
		}
	}
}
