/*
 * Declares an empty MonoBehaviour: no fields and no engine messages.
 */
using UnityEngine;

public class Score : MonoBehaviour
{
}
