using UnityEngine;

public class GirlFriendLevel2Condition : MonoBehaviour
{

		// Use this for initialization
		void Start ()
		{
	
		}
	
		// Update is called once per frame
		void Update ()
		{
	
		}


		/// <summary>
		/// Any collision with an object tagged Player ends the level as cleared.
		/// </summary>
		void OnCollisionEnter (Collision other)
		{
			if (other.gameObject.tag == "Player") {
				GameManager.LevelCleared = true;
			}



		}

}
