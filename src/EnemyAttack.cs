using UnityEngine;

/// <summary>
/// The enemy of a level scene. startWelcome is its welcome phase at the start of a fight, which
/// GameManager.startEnd ends two seconds after the start key.
/// </summary>
public class EnemyAttack : MonoBehaviour
{
		public static bool startWelcome;

		void Start ()
		{
			// Static fields keep their values across scene loads, so every level starts the
			// welcome phase again here.
			startWelcome = true;
		}
}
