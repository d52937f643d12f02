using UnityEngine;

//The state of the game that picks the music
public class GameInfo : MonoBehaviour
{
	public bool Playing;
	public int LevelNumber;
}
