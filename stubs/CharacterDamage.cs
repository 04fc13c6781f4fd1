// Stand-in for the player's damage script of the same first-person weapons asset; the game calls nothing on it.
using UnityEngine;

public class CharacterDamage : MonoBehaviour
{
}
