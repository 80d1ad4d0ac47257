using UnityEngine;

// DevilAI declares a field of this type and calls nothing on it.
public class BallBounce : MonoBehaviour
{
}
